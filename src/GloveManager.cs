/*
 * Keeps at most one gloves object and one shadow, both from the "Pool" pool, in static fields.
 * CreateGlovesAndShadow spawns only whichever is missing and links a new shadow to the gloves when
 * they exist, Clean despawns and nulls both, and Shake needs the gloves created first.
 */
using UnityEngine;
using PathologicalGames;

public class GloveManager : MonoBehaviour {

	private static Transform gvTrans;
	private static Transform gsTrans;

	private static WHCameraRandomShaker shaker;

	public static void CreateGlovesAndShadow()
	{
		if(!gvTrans)
		{
			// A store selection of 0 gives "Gloves_01_GRP", and 9 would give "Gloves_010_GRP".
			gvTrans = PoolManager.Pools["Pool"].Spawn("Gloves_0" + (StoreManager.selectedItemArray[2]+1).ToString() + "_GRP", 
			                                          new Vector3(0,0.8f,-94), Quaternion.identity);
			shaker = gvTrans.GetComponent<WHCameraRandomShaker>();
		}

		if(!gsTrans)
		{
			gsTrans = PoolManager.Pools["Pool"].Spawn("Gloves_Shadow", 
			                                            new Vector3(0,0.6f,-94), Quaternion.identity);
			if(gvTrans)
			{
				gsTrans.GetComponentInChildren<GloveShadowConstrain>().target = gvTrans;
				gsTrans.GetComponentInChildren<GloveShadow>().gloveTrans = gvTrans;
			}

		}

	}
	
	public static void Clean()
	{
		if(gvTrans)
		{
			PoolManager.Pools["Pool"].Despawn(gvTrans);
			gvTrans = null;
		}
		
		if(gsTrans)
		{
			PoolManager.Pools["Pool"].Despawn(gsTrans);
			gsTrans = null;
		}

	}

	public static void Shake()
	{
		shaker.doRandomShake();
	}
}
