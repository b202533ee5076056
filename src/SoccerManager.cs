/*
 * Drives the ball-spawning loop of a play session. Each frame in the Playing state, Update checks
 * the mode's time limit; when the static canSpawn flag is set, it calls ProcessSpawn. ProcessSpawn
 * rolls a ball style, stages kick force and direction, and spawns balls and a player model from
 * the PathologicalGames pool named "Pool", either at once or after a delayed Invoke. canSpawn
 * stays false until ReduceLiveSoccer has despawned every ball in the static liveSoccers list, or
 * until Clean resets everything. The chosen style and the last real Soccer spawned are exposed
 * through static properties.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class SoccerManager : MonoBehaviour {
	/// <summary>
	/// Set by the constructor, so it points at the most recently constructed instance; Instance
	/// only constructs one itself when none exists yet.
	/// </summary>
	private static SoccerManager instance = null;
	/// <summary>
	/// Pooled effect transforms of every ball still in play, fake balls included; canSpawn is only
	/// restored once this list is emptied.
	/// </summary>
	private static List<Transform> liveSoccers = new List<Transform>();
	/// <summary>
	/// Most recent player model. Clean despawns it only if the pool still counts it as spawned,
	/// since each player also gets a timed 1.5 s despawn.
	/// </summary>
	private static Transform livePlayer = null;
	/// <summary>
	/// Gate for ProcessSpawn: cleared at the end of each spawn and set again by Clean, or when
	/// ReduceLiveSoccer removes the last live ball.
	/// </summary>
	private static bool canSpawn = true;

	private Transform spawnPoint;
	public GameObject target;
	/// <summary>
	/// ProcessSpawn or ProcessSpawn3Soccers stage the kick parameters in these fields, and they are
	/// copied onto each Soccer at spawn time, so a delayed Invoke uses whatever values are current
	/// when it fires.
	/// </summary>
	private float bananaForce;
	private float kickForce;
	private Vector3 kickDirection;
	/// <summary>
	/// Filled from Resources by Reset. Arcade and TimeLimited index it randomly; WorldCup indexes
	/// it by WorldCupManager.IndexOfOpponentCountry.
	/// </summary>
	private List<Material> playerMaterials = new List<Material>();

	/// <summary>
	/// Style of the ball being spawned. ProcessSpawnSoccer and ProcessSpawnFakeSoccer may overwrite
	/// it to AddLife or RealFake before it is copied onto the Soccer.
	/// </summary>
	private static BallStyle currentBallStyle;
	private static Soccer currentSoccer;

	public SoccerManager() {
		instance = this;
	}

	public static SoccerManager Instance {
		get {
			if( instance == null )
				instance = new SoccerManager();
			
			return instance;
		}
	}

	public static BallStyle CurrentBallStyle {
		get{ return currentBallStyle;}
	}

	public static Soccer CurrentSoccer {
		get{ return currentSoccer;}
	}

	void Start () {
		Reset();
	}

	/// <summary>
	/// Clears leftovers first, then locates the spawn point by object name. It then loads every
	/// Material under Resources/Prefabs/PlayerMaterial, appending them to whatever playerMaterials
	/// already holds.
	/// </summary>
	void Reset()
	{
		Clean();

		spawnPoint = GameObject.Find( "SoccerSpawnPoint" ).transform;

		if( spawnPoint == null )
			print( "No soccer Spawn point found!" );

		Material[] materials = Resources.LoadAll<Material>( "Prefabs/PlayerMaterial" );
		foreach( Material material in materials ) {
			playerMaterials.Add( material );
		}
	}

	/// <summary>
	/// Returns the manager to a spawn-ready state. It despawns the player and every tracked ball,
	/// empties the list, reopens canSpawn and cancels pending Invokes, so delayed spawns scheduled
	/// by ProcessSpawn cannot fire into the next round.
	/// </summary>
	public void Clean()
	{
		if( livePlayer != null ) {
			if( PoolManager.Pools[ "Pool" ].IsSpawned( livePlayer ) )
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer );
			
			livePlayer = null;
		}

		if( liveSoccers .Count > 0 ) {
			foreach( Transform soccer in liveSoccers ) {
				PoolManager.Pools[ "Pool" ].Despawn( soccer );
			}
			
			liveSoccers.Clear();
		}

		canSpawn = true;

		CancelInvoke();
	}

	void Update () {
		// Spawning only happens in the Playing state. TimeLimited and WorldCup end the game once
		// playingTime exceeds their limit, and this is checked every frame regardless of canSpawn.
		if( GameStateManager.currentState == GameState.Playing ) {
			switch( Settings.CurrentGameMode ) {
			case GameMode.Arcade:
			case GameMode.Endless:
				if( canSpawn )
					ProcessSpawn();
				break;

			case GameMode.TimeLimited:
				// The Timetype enum's integer value serves as the limit compared against
				// playingTime; reaching it exactly still allows a spawn.
				if( GameManager.playingTime <= (int)Settings.Timetype ) {
					if( canSpawn )
						ProcessSpawn();
				} else {
					GameManager.GameOver ();
				}
				break;

			case GameMode.WorldCup:
				if( GameManager.playingTime <= WorldCupManager.RoundTime ) {
					if( canSpawn )
						ProcessSpawn();
				} else {
					GameManager.GameOver ();
				}
				break;
			}
		}
	}

	/// <summary>
	/// Picks how the next ball is delivered. Default kick force and direction are computed first so
	/// every style starts from them, and some special styles override them. Whatever branch runs,
	/// canSpawn is cleared at the end, even when the actual spawn is only scheduled by Invoke.
	/// </summary>
	private void ProcessSpawn()
	{
		// The roll's upper bound rises from 80 at playingTime 0 to 100 from playingTime 60 on,
		// because Lerp clamps t to 0..1. Only rolls above 60 pick a special style, so that chance
		// grows from 20/80 = 25% to 40/100 = 40%.
		float maxSpawnPercent = Mathf.Lerp( 80, 100, GameManager.playingTime / 60 );

		kickForce = GetKickForce();
		kickDirection = GetKickDirection();
		bananaForce = 0;

		float spawnProb = UnityEngine.Random.Range( 0f, maxSpawnPercent );
				
		if( spawnProb > 60 )
		{
			// Integer Range excludes the maximum, so this yields 0 to 4, each with equal chance.
			int banOrthUltra = UnityEngine.Random.Range(0, 5);
			switch( banOrthUltra )
			{
			case 0: //banana
				// Banana keeps the default force and direction and only adds sideways curl. The
				// icon shows for 1.5 s, and the ball and player are invoked after the same delay;
				// CancelInvoke first drops any earlier scheduled spawns.
				bananaForce = CaculateBananaForce();
				DisplayManager.ShowPropsIcon( BallStyle.Banana, 1.5f );
				currentBallStyle = BallStyle.Banana;
				CancelInvoke();
				Invoke( "ProcessSpawnSoccer", 1.5f);
				Invoke( "ProcessSpawnPlayer", 1.5f);
				break;
			case 1: //ortho
				// Thunder replaces both force and direction with the stronger variants, whose
				// height is capped at 2.6.
				kickForce = GetThunderKickForce();
				kickDirection = GetThunderKickDirection();
				DisplayManager.ShowPropsIcon( BallStyle.Thunder, 1.5f );
				currentBallStyle = BallStyle.Thunder;
				CancelInvoke();
				Invoke( "ProcessSpawnSoccer", 1.5f);
				Invoke( "ProcessSpawnPlayer", 1.5f);
				break;
			case 2: //cornerball
				// Corner ball uses a fixed force of 750 instead of the time-scaled one, aimed at
				// one of four corner points.
				kickForce = 750f;
				kickDirection = GetCornerBallDirection();
				currentBallStyle = BallStyle.CornerBall;
				DisplayManager.ShowPropsIcon( BallStyle.CornerBall, 1.5f );
				CancelInvoke();
				Invoke( "ProcessSpawnSoccer", 1.5f);
				Invoke( "ProcessSpawnPlayer", 1.5f);
				break;
			case 3: //ultra
				currentBallStyle = BallStyle.ThreeBall;
				DisplayManager.ShowPropsIcon( BallStyle.ThreeBall, 1.5f );
				// One whistle covers the whole burst, and SpawnSoccerWithEffect skips its own
				// whistle for ThreeBall. Three waves of one ball and one player follow at 1.5, 2.5
				// and 3.5 s.
				MasterAudio.PlaySound( "Whistle" );
				CancelInvoke();
				Invoke( "ProcessSpawn3Soccers", 1.5f);
				Invoke( "ProcessSpawnPlayer", 1.5f);
				Invoke( "ProcessSpawn3Soccers", 2.5f);
				Invoke( "ProcessSpawnPlayer", 2.5f);
				Invoke( "ProcessSpawn3Soccers", 3.5f);
				Invoke( "ProcessSpawnPlayer", 3.5f);
				break;
			case 4: //real and fake
				currentBallStyle = BallStyle.RealFake;
				DisplayManager.ShowPropsIcon( BallStyle.RealFake, 1.5f );
				CancelInvoke();
				// The real and the fake ball are both scheduled at 1.5 s; the fake one draws its
				// own fresh force and direction.
				Invoke( "ProcessSpawnSoccer", 1.5f);
				Invoke( "ProcessSpawnPlayer", 1.5f);
				Invoke( "ProcessSpawnFakeSoccer", 1.5f);
				break;

			default:
				currentBallStyle = BallStyle.Normal;
				ProcessSpawnSoccer();
				ProcessSpawnPlayer();
				break;
			}
		} else {
			// Rolls of 60 or less spawn a normal ball immediately with the default force and
			// direction.
			currentBallStyle = BallStyle.Normal;
			ProcessSpawnSoccer();
			ProcessSpawnPlayer();
		}
		
		canSpawn = false;
	}
	
	/// <summary>
	/// Thunder force only ramps after playingTime 120. Before that, t = (playingTime - 120) / 120
	/// clamps to 0, giving a max of 800 and a result in [750, 800]. At 240 and later the max is
	/// 1000, giving a result in [950, 1000].
	/// </summary>
	float GetThunderKickForce()
	{
		// process kickForce
		float maxKickForce = Mathf.Lerp( 800, 1000, ( GameManager.playingTime - 120 ) / 120 );
		return UnityEngine.Random.Range( maxKickForce - 50, maxKickForce );
	}
	
	/// <summary>
	/// Same kind of target as GetKickDirection. Both Lerp calls have equal endpoints, so xMax is
	/// always AutoAdjust.Xmax and yMax is always 2.6.
	/// </summary>
	Vector3 GetThunderKickDirection()
	{
		// process kickDirection
		float xMax = Mathf.Lerp( AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60 );
		float yMax = Mathf.Lerp( 2.6f, 2.6f, GameManager.playingTime / 300 );

		Vector3 direction = new Vector3( UnityEngine.Random.Range( -xMax, xMax ), UnityEngine.Random.Range( 0, yMax ), -94 );
		
		// Subtracting the spawn position and normalizing gives a unit vector from the spawn point
		// toward a random point on the plane z = -94.
		return Vector3.Normalize( direction - spawnPoint.position );
	}
	
	/// <summary>
	/// Curl magnitude ramps with time. Before playingTime 30 the max clamps to 3, so Range(3, 3)
	/// returns 3; at 150 and later the value lies in [3, 6]. The sign comes from Range(1, 100),
	/// which yields 1 to 99: 51 to 99 (49 of 99 values) curl positive, and the other 50 curl
	/// negative.
	/// </summary>
	float CaculateBananaForce()
	{
		float bananaForce = 0;
		float bananaMaxForce = Mathf.Lerp( 3, 6, ( GameManager.playingTime - 30 ) / 120 );
		
		bananaForce = UnityEngine.Random.Range( 3f, bananaMaxForce );
		
		int orient = UnityEngine.Random.Range( 1, 100 ) > 50 ? 1 : -1;
		
		return bananaForce * orient;
	}
	
	/// <summary>
	/// Default force: the max rises from 600 at playingTime 0 to 900 at 360 and later. The result
	/// is drawn from a 50-wide band just below it, for example [550, 600] at the start.
	/// </summary>
	float GetKickForce()
	{
		// process kickForce
		float maxKickForce = Mathf.Lerp( 600, 900, GameManager.playingTime / 360 );
		return UnityEngine.Random.Range( maxKickForce - 50, maxKickForce );
	}
	
	/// <summary>
	/// Random target on the z = -94 plane within ±AutoAdjust.Xmax. Its height is drawn from 0 up to
	/// a cap that falls from 4 at playingTime 0 to 2.6 at 300, so default shots get lower as the
	/// session goes on.
	/// </summary>
	Vector3 GetKickDirection()
	{
		// process kickDirection
		float xMax = Mathf.Lerp( AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime / 60 );
		float yMax = Mathf.Lerp( 4, 2.6f, GameManager.playingTime / 300 );
		
		Vector3 direction = new Vector3( UnityEngine.Random.Range( -xMax, xMax ), UnityEngine.Random.Range( 0, yMax ), -94 );
		
		return Vector3.Normalize( direction - spawnPoint.position );
	}

	/// <summary>
	/// Spawns the real ball. An AddLife ball needs four things: Arcade or TimeLimited mode, fewer
	/// than 3 lives, a style other than RealFake, and Range(1, 100) above 70 (29 of its 99 values).
	/// In that case currentBallStyle is overwritten so the Soccer gets that style.
	/// </summary>
	void ProcessSpawnSoccer()
	{
		//spawn 
		if( currentBallStyle != BallStyle.RealFake && ( Settings.CurrentGameMode == GameMode.Arcade || Settings.CurrentGameMode == GameMode.TimeLimited ) && DataManager.Lives < 3 && UnityEngine.Random.Range( 1, 100 ) > 70 ) {
			currentBallStyle = BallStyle.AddLife;
			SpawnSoccerWithEffect( "Soccer_AddLife_New" );
		} else {
			SpawnSoccerWithEffect( "Soccer_Normal_New" );
		}
	}

	/// <summary>
	/// Style is set back to RealFake after the spawn, so later readers of CurrentBallStyle see the
	/// real/fake round.
	/// </summary>
	void ProcessSpawnFakeSoccer()
	{
		SpawnFakeSoccerWithEffect( "Soccer_Fake_New" );
		currentBallStyle = BallStyle.RealFake;
	}

	/// <summary>
	/// Recomputes default force and direction for each wave of the ThreeBall burst, so the balls
	/// fly differently. Banana force stays at the 0 set by ProcessSpawn.
	/// </summary>
	void ProcessSpawn3Soccers()
	{
		kickForce = GetKickForce();
		kickDirection = GetKickDirection();

		SpawnSoccerWithEffect( "Soccer_Normal_New" );
	}

	/// <summary>
	/// Spawns the visible player at the spawn point, picking the prefab from
	/// StoreManager.selectedItemArray[1] (0 to 11). Endless mode has no case here, so it gets no
	/// player. Each spawned player is scheduled to despawn after 1.5 s, and its material's _Color
	/// alpha is set to 0. Only prefab 0 gets a swapped material.
	/// </summary>
	void ProcessSpawnPlayer()
	{
		//spawn player
		switch( Settings.CurrentGameMode ) {
		case GameMode.Arcade:
		case GameMode.TimeLimited:
			if( StoreManager.selectedItemArray[1] == 0 ) {
				// Integer Range excludes Count, so index can land on every loaded material.
				int index = UnityEngine.Random.Range( 0, playerMaterials.Count );
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_01_Algeria", spawnPoint.position, Quaternion.identity );
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material = playerMaterials[index];
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
			} if( StoreManager.selectedItemArray[1] == 1 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_02_Santa", spawnPoint.position, Quaternion.identity );
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 2 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_03_Soldier", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 3 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_04_Gorilla", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 4 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_05_RedSamurai", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 5 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_06_Robot", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 6 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_07_Skeleton", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 7 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_08_SwordGirl", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 8 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_09_Girl", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 9 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_10_BusinessMan", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 10 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_11_FootballPlayer", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 11 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_12_Palandin", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
			}
			break;
			
		case GameMode.WorldCup:
			if( StoreManager.selectedItemArray[1] == 0 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_01_Algeria", spawnPoint.position, Quaternion.identity );
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				// The material index comes from WorldCupManager, so the order of playerMaterials
				// must match its country indices.
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material = playerMaterials[WorldCupManager.IndexOfOpponentCountry];
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
			} if( StoreManager.selectedItemArray[1] == 1 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_02_Santa", spawnPoint.position, Quaternion.identity );
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 2 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_03_Soldier", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 3 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_04_Gorilla", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 4 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_05_RedSamurai", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 5 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_06_Robot", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 6 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_07_Skeleton", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 7 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_08_SwordGirl", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 8 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_09_Girl", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 9 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_10_BusinessMan", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 10 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_11_FootballPlayer", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
				
			} else if( StoreManager.selectedItemArray[1] == 11 ) {
				livePlayer = PoolManager.Pools["Pool"].Spawn( "Player_12_Palandin", spawnPoint.position, Quaternion.identity);
				
				PoolManager.Pools[ "Pool" ].Despawn( livePlayer, 1.5f );
				livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material.SetColor( "_Color", new Color( 1f, 1f, 1f, 0 ) );
			}
			break;
		}
	}
	
	/// <summary>
	/// Builds one real ball from pooled pieces: the effect named by the caller, which carries the
	/// Soccer component and is what liveSoccers tracks; a model chosen by
	/// StoreManager.selectedItemArray[0], parented under the Soccer so it moves with it; and, for
	/// selections 8 and above, a fire effect that follows the Soccer via ConstrainSimple. Model and
	/// fire despawn on a 3.95 s timer, while the effect waits for ReduceLiveSoccer.
	/// </summary>
	void SpawnSoccerWithEffect(string name)
	{
		//spawn 
		Transform soccerEffect = PoolManager.Pools["Pool"].Spawn( name,
		                                                               spawnPoint.position,
		                                                               Quaternion.identity );
		
		Transform soccerModelT = PoolManager.Pools["Pool"].Spawn( "SoccerModel_" + StoreManager.selectedItemArray[0],
		                                                  spawnPoint.position,
		                                                  Quaternion.identity );
		
		PoolManager.Pools[ "Pool" ].Despawn( soccerModelT, 3.95f ); // Soccer3Life life time = 3.95s
		
		
		Soccer soccer = soccerEffect.GetComponentInChildren<Soccer>();	
		soccerModelT.parent = soccer.transform;
		
		if( StoreManager.selectedItemArray[0] >= 8 ) {
			Transform fireEffect = PoolManager.Pools["Pool"].Spawn( "Fire" + StoreManager.selectedItemArray[0],
			                                                  spawnPoint.position,
			                                                  Quaternion.identity );
			
			PoolManager.Pools[ "Pool" ].Despawn( fireEffect, 3.95f ); // Soccer3Life life time = 3.95s
			
			fireEffect.GetComponent<ConstrainSimple>().target = soccer.transform;
		}
		
		liveSoccers.Add( soccerEffect );
		
		// Each real ball counts as a kick; fake balls skip this.
		DataManager.AddTotalSoccerKick();
		
		// Staged kick parameters and style are copied onto the Soccer, which is also published as
		// CurrentSoccer.
		soccer.BananaForce = bananaForce;
		soccer.KickForce = kickForce;
		soccer.KickDirection = kickDirection;
		soccer.Style = currentBallStyle;
		currentSoccer = soccer;
		if( currentBallStyle != BallStyle.ThreeBall )
			MasterAudio.PlaySound( "Whistle" );
	}
	
	/// <summary>
	/// Assembles a ball the same way as SpawnSoccerWithEffect, with these differences: the effect
	/// is renamed FakeSoccer, the fire follows the model rather than the Soccer, and force and
	/// direction are freshly drawn. It also counts no kick and leaves CurrentSoccer pointing at the
	/// real ball.
	/// </summary>
	void SpawnFakeSoccerWithEffect(string name)
	{
		//spawn 
		Transform soccerEffect = PoolManager.Pools["Pool"].Spawn( name,
		                                                  spawnPoint.position,
		                                                  Quaternion.identity );
		
		Transform soccerModelT = PoolManager.Pools["Pool"].Spawn( "SoccerModel_" + StoreManager.selectedItemArray[0],
		                                                  spawnPoint.position,
		                                                  Quaternion.identity );
		
		PoolManager.Pools[ "Pool" ].Despawn( soccerModelT, 3.95f ); // Soccer3Life life time = 3.95s
		
		print( StoreManager.selectedItemArray[0] );
		
		soccerEffect.name = "FakeSoccer";

		if( StoreManager.selectedItemArray[0] >= 8 ) {
			Transform fireEffect = PoolManager.Pools["Pool"].Spawn( "Fire" + StoreManager.selectedItemArray[0],
			                                                  spawnPoint.position,
			                                                  Quaternion.identity );
			
			PoolManager.Pools[ "Pool" ].Despawn( fireEffect, 3.95f ); // Soccer3Life life time = 3.95s
			
			fireEffect.GetComponent<ConstrainSimple>().target = soccerModelT;
		}

		Soccer soccer = soccerEffect.GetComponentInChildren<Soccer>();	
		soccerModelT.parent = soccer.transform;
		
		liveSoccers.Add( soccerEffect );
		
		soccer.BananaForce = bananaForce;
		soccer.KickForce = GetKickForce();
		soccer.KickDirection = GetKickDirection();
		soccer.Style = currentBallStyle;
		if( currentBallStyle != BallStyle.ThreeBall )
			MasterAudio.PlaySound( "Whistle" );
	}

	void ShowTarget (Vector3 position)
	{
		// Creates a new instance of the target prefab outside the pool.
		Instantiate( target, position, Quaternion.identity );
	}

	/// <summary>
	/// Called with a ball's effect transform once that ball is finished. It despawns the transform
	/// and, when that was the last ball in play, reopens canSpawn so the next Update starts a new
	/// spawn.
	/// </summary>
	public static void ReduceLiveSoccer (Transform s)
	{
		PoolManager.Pools[ "Pool" ].Despawn( s );
		liveSoccers.Remove( s );

		if( liveSoccers.Count == 0 )
			canSpawn = true;
	}

	void ProcessSpawnShoeGRP ()
	{

	}
				 
	/// <summary>
	/// Range(0, 4) yields 0 to 3, one per case. Each case picks a corner point 0.3 inside
	/// ±AutoAdjust.Xmax at height 0 or 3 on the z = -94 plane, and the method returns the unit
	/// vector from the spawn point toward it.
	/// </summary>
	Vector3 GetCornerBallDirection ()
	{
		Vector3 direction;
		
		int topLeftBottomOrRight = UnityEngine.Random.Range(0, 4);
		switch( topLeftBottomOrRight ) {
		case 0: //bottom left
			direction = new Vector3( -AutoAdjust.Xmax + 0.3f, 0, -94 );
			break;
			
		case 1: //top left
			direction = new Vector3( -AutoAdjust.Xmax + 0.3f, 3, -94 );
			break;
			
		case 2: //bottom right
			direction = new Vector3( AutoAdjust.Xmax - 0.3f, 0, -94 );
			break;
			
		case 3: //top right
			direction = new Vector3( AutoAdjust.Xmax - 0.3f, 3, -94 );
			break;
			
		default:
			direction = new Vector3( -AutoAdjust.Xmax + 0.3f, 0, -94 );
			break;
		}
		
		return Vector3.Normalize( direction - spawnPoint.position );
	}
}
