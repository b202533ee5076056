/*
 * Moves this object under the tagged glove in LateUpdate, copying the glove's position only when
 * it has moved since the last copy; lockY pins the height at 0.015.
 */
using UnityEngine;

public class GloveShadowConstrain : MonoBehaviour {
	
	public Transform target;
	
	public bool lockY = true;
	
	Transform _myTrans ;
	
	Vector3 _targetLastPosition;
	
	void Start () {
		target = GameObject.FindGameObjectWithTag("Gloves").transform;
		
		_myTrans = transform;
		
		_targetLastPosition = target.position;
	}
	
	void LateUpdate (){
		ProcessConstrain();
	}
	
	void ProcessConstrain(){
		if (target && target.position - _targetLastPosition != Vector3.zero){			
			if (lockY){
				_myTrans.position = new Vector3(target.position.x,0.015f,target.position.z);
			}else{
				_myTrans.position = new Vector3(target.position.x,target.position.y,target.position.z);				
			}							
			_targetLastPosition = target.position;			
		}		
		
		// This runs even when the glove is still, so the rotation stays zero every frame.
		_myTrans.eulerAngles = Vector3.zero;
		
	}	
}
