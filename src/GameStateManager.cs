using UnityEngine;

public class GameStateManager : MonoBehaviour {


	// event for changing state, similar to key event
	public delegate void _EnterGameState(GameState state);
	public static event _EnterGameState OnEnterState;
	
	// current state
	public static GameState currentState = GameState.NotStart;
	public static GameState lastState;

	void Start()
	{
		GameManager.Reset();
		EnterGameState (GameState.NotStart); //because Awake is executed before Start, so if run this script in Awake will get null event
	}


	public static void EnterGameState(GameState state)
	{
		// lastState is saved before the change so listeners can see the transition. With no
		// listeners the state still changes.
		lastState = currentState;
		currentState = state;
		// Time stands still while paused and runs at normal speed in every other state.
		Time.timeScale = state == GameState.Pause ? 0 : 1;

		if(OnEnterState != null){
			OnEnterState(state);
			print("Enter Game State: " + state.ToString());
		}
	}
}
