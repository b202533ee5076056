/*
 * Shows this label at full scale only after a World Cup win; otherwise collapses it to zero.
 */
using UnityEngine;

public class Control_WinLabel : MonoBehaviour {
	private void OnEnable(){
		print("check win________________________");
		if(WorldCupManager.CurrentState != WorldCupProcessState.WinWorldCup){
			transform.localScale = Vector3.zero;
		}
		else{
			transform.localScale = Vector3.one;
		}
	}
}
