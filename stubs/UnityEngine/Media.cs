// Engine stand-in (not Unity): materials, renderers, particles, the camera and audio, with no
// rendering and no sound. A material keeps its colours; an AudioSource plays for its clip's length.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material(string name) { this.name = name; }
		public Material(Material source) : this(source.name) { foreach (var c in source.colors) colors[c.Key] = c.Value; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string property) { return colors.TryGetValue(property, out Color c) ? c : Color.white; }
		public void SetColor(string property, Color value) { colors[property] = value; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool own;

		/// <summary>This renderer's own copy of its material, made on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (!own && sharedMaterial != null)
				{
					sharedMaterial = new Material(sharedMaterial);
					own = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				own = false;
			}
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class ParticleSystem : Component { }

	/// <summary>A perspective camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		float HalfHeight(float depth) { return depth * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		static float Aspect { get { return Screen.width / (float)Screen.height; } }

		/// <summary>x and y in pixels, z the depth in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z);
			return transform.position + new Vector3((p.x / Screen.width * 2 - 1) * h * Aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 d = p - transform.position;
			float h = HalfHeight(d.z);
			return new Vector3((d.x / (h * Aspect) + 1) / 2 * Screen.width, (d.y / h + 1) / 2 * Screen.height, d.z);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = lengthSamples / (float)frequency };
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float until;

		public bool isPlaying { get { return clip != null && Time.realtimeSinceStartup < until; } }
		public void Play() { until = clip == null ? 0 : Time.realtimeSinceStartup + clip.length; }
		public void Stop() { until = 0; }
	}
}
