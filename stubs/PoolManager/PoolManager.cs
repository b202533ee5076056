// PoolManager replacement (not PathologicalGames' code): named pools of the prefabs a scene
// registers. A despawned instance is kept inactive and reused by the next spawn of its prefab;
// OnSpawned and OnDespawned go to every object of the instance.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string poolName] { get { return pools[poolName]; } }

		/// <summary>A new pool object of this name, replacing one of an earlier scene.</summary>
		public SpawnPool Create(string poolName)
		{
			SpawnPool pool = new GameObject(poolName).AddComponent<SpawnPool>();
			return pools[poolName] = pool;
		}
	}

	public class SpawnPool : MonoBehaviour
	{
		/// <summary>The prefabs this pool spawns, by name.</summary>
		public readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
		readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		readonly List<Transform> spawned = new List<Transform>();
		readonly List<Transform> despawned = new List<Transform>();

		public Transform Spawn(string prefabName, Vector3 position, Quaternion rotation)
		{
			return Spawn(prefabName, position, rotation, transform);
		}

		public Transform Spawn(string prefabName, Transform parent)
		{
			return Spawn(prefabName, parent.position, parent.rotation, parent);
		}

		Transform Spawn(string prefabName, Vector3 position, Quaternion rotation, Transform parent)
		{
			Transform prefab = prefabs[prefabName];
			despawned.RemoveAll(t => t == null);
			Transform inst = despawned.FirstOrDefault(t => prefabOf[t] == prefab);
			if (inst == null)
			{
				inst = ((GameObject)Instantiate(prefab.gameObject, position, rotation)).transform;
				prefabOf[inst] = prefab;
				inst.parent = parent;
			}
			else
			{
				despawned.Remove(inst);
				inst.parent = parent;
				inst.position = position;
				inst.rotation = rotation;
				inst.gameObject.SetActive(true);
			}
			inst.name = prefab.name + "(Clone)";
			spawned.Add(inst);
			Broadcast(inst, "OnSpawned");
			return inst;
		}

		public void Despawn(Transform instance)
		{
			if (!spawned.Remove(instance))
			{
				Debug.LogError("Pool " + name + ": " + instance.name + " is not spawned here");
				return;
			}
			Broadcast(instance, "OnDespawned");
			instance.gameObject.SetActive(false);
			instance.parent = transform;
			despawned.Add(instance);
		}

		public void Despawn(Transform instance, float seconds)
		{
			StartCoroutine(DespawnLater(instance, seconds));
		}

		IEnumerator DespawnLater(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			if (IsSpawned(instance)) Despawn(instance);
		}

		public void DespawnAll()
		{
			foreach (Transform t in spawned.ToArray()) Despawn(t);
		}

		public bool IsSpawned(Transform instance)
		{
			return spawned.Contains(instance);
		}

		static void Broadcast(Transform t, string message)
		{
			t.gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in t) Broadcast(child, message);
		}
	}
}
