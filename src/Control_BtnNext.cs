/*
 * On enable, shrinks this object to zero scale after a World Cup win.
 */
using UnityEngine;

public class Control_BtnNext : MonoBehaviour {
	private void OnEnable(){
		if(WorldCupManager.CurrentState == WorldCupProcessState.WinWorldCup){
			transform.localScale = Vector3.zero;
		}
		else{
			transform.localScale = Vector3.one;
		}
	}
}
