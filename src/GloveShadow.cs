/*
 * Fades this object's material alpha as the tagged glove rises: 0.5 at height 0.3, 0.15 at 2.35.
 */
using UnityEngine;

public class GloveShadow : MonoBehaviour {
	
	public Transform gloveTrans;
	
	float Ymin = 0.3f;
	float Ymax = 2.35f;
	
	
	void Start () {
		gloveTrans = GameObject.FindGameObjectWithTag("Gloves").transform;
		
	}
	void Update () {
		renderer.material.SetColor("_Color",new Vector4(1,1,1,(0.15f+(Ymax - gloveTrans.position.y)/(Ymax-Ymin)*0.35f)));
		
	}
}
