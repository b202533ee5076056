/*
 * On each physics step with a touch during Playing or PlayAnimation, moves this object to the
 * touch point projected 2.8 units in front of the main camera, shifted by offset's x and y and
 * clamped to the play area.
 */
using UnityEngine;

public class GlovesMove : MonoBehaviour {
			
	public Vector3 offset = Vector3.zero ;
	
	
	Transform myTrans;

	void Start () {		
		myTrans = transform;
	}
	
	void FixedUpdate () {
		

		ProcessPosition();
	}
	
	/// <summary>
	/// A trigger collider gets no collision response or OnCollisionEnter calls, so false lets the
	/// ball pass through the gloves.
	/// </summary>
	public void CanBlock(bool can){
		if (can){
			collider.isTrigger = false;		
		}else{
			collider.isTrigger = true;	
		}
	}
	
	void ProcessPosition(){		
		if (TouchManager.touchCount>0){
			if (GameStateManager.currentState == GameState.Playing || GameStateManager.currentState == GameState.PlayAnimation){
				Vector3 mouseScreen 	= TouchManager.myTouch.touchPosition;

				mouseScreen.z = 2.8f;
				
				Vector3 mouseWorld = 		Camera.main.ScreenToWorldPoint(mouseScreen);
				
				mouseWorld.y = Mathf.Clamp(mouseWorld.y+offset.y, 0.33f,2.42f);
				
				// For example, with AutoAdjust.Xmax at 2, x stays within -1.65 to 1.65.
				mouseWorld.x = Mathf.Clamp(mouseWorld.x+offset.x,-(AutoAdjust.Xmax-0.35f),AutoAdjust.Xmax-0.35f);			
				
				myTrans.position= mouseWorld;			
			}
		
		}
			
	}

}
