using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manager of all soccer object
/// </summary>
public class SoccerManagerArcade : MonoBehaviour {
    //All soccer prefabs.
    private  List <UnityEngine.Object>	soccerPrefabs = new List<UnityEngine.Object>();
    //All player prefabs.
    private  List <UnityEngine.Object>	playerPrefabs = new List<UnityEngine.Object>();
    //All material to be use for player heads.
    private  List <Material>	playerMaterials = new List<Material>();

   //Used for spawning new object in the game
    private Transform			spawnPoint;
    //Which pos to show the target
    public GameObject			target;

    //List of all live soccers that is spawn in the game.
    private static List<GameObject> liveSoccers = new List<GameObject>();
    //The live player that spawn in the game
    private static GameObject	livePlayer;
    //Can spawn
    private static bool			canSpawn = true;
    //Force of banana selected if any.
    private float				bananaForce;
    //Force of kick
    private float				kickForce;
    //Direction of kick
    private Vector3				kickDirection;
    //Style of the current ball
    private static BallStyle	currentBallStyle;
    //The current soccer
    private static Soccer		currentSoccer;

    public static BallStyle		CurrentBallStyle {
        get {return currentBallStyle;}
    }

    public static Soccer CurrentSoccer {
        get { return currentSoccer; }
    }

	void Start () {
        Reset();
	}

    private void Reset(){
        // State is static, so it outlives the scene. Cleaning first destroys objects left from an
        // earlier round and reopens spawning.
        Clean();

        // The scene must contain an object named SoccerSpawnPoint. Every spawn position and aim
        // direction is taken from it.
        spawnPoint = GameObject.Find("SoccerSpawnPoint").transform;
        if(!spawnPoint){ print("No soccer Spawn point found!"); }
        //Loading all soccer prefab into the list.
        foreach(GameObject prefab in Resources.LoadAll("Prefabs/Soccer", typeof(GameObject))){ 
            soccerPrefabs.Add(prefab); 
        }
        //Loading all player prefab into the list.
        foreach(GameObject prefab in Resources.LoadAll("Prefabs/Player", typeof(GameObject))){ 
            playerPrefabs.Add(prefab); 
        }
       //Loading all player head material into the list.
        foreach(Material material in Resources.LoadAll<Material>("Prefabs/PlayerMaterial")){
            playerMaterials.Add(material);
        }
    }

    /// <summary>
    /// Clear all memory use and game state related.
    /// </summary>
    public static void Clean(){
        // Shared by every instance, because the fields are static.
        Destroy(livePlayer);
        foreach(GameObject soccer in liveSoccers){
            Destroy(soccer);
        }
        liveSoccers.Clear();
        canSpawn = true;
    }

    void Update(){
        //If need to spawn new soccer.
        if(canSpawn && GameStateManager.currentState == GameState.Playing){
            // Only one ball is in play at a time. SpawnSoccerWithEffect clears canSpawn, and only
            // ReduceLiveSoccer emptying the list or Clean sets it again.
            ProcessSpawn();
        }
    }

    /// <summary>
    /// Randomize the consequence with probability.
    /// </summary>
    private void ProcessSpawn(){
        //Threshold value for deciding is it spawn banana
        float bananaProb = Mathf.Lerp(70, 90, (GameManager.playingTime-120) / (120));

        //Calculations
        kickForce = GetKickForce();
        kickDirection = GetKickDirection();

        bananaForce = 0;
        float x = Random.Range(0f,bananaProb);
            //normal soccer
            ProcessSpawnSoccer();
        ProcessSpawnPlayer();
    }

    /// <summary>
    /// Get kick force.
    /// </summary>
    /// <returns>The kick force.</returns>
    private float GetKickForce(){
        // Force ramps from 600 at the start to 1000 at 360s and then holds, because Lerp clamps t
        // to 0..1. The result is drawn from the 50 below it: at 180s, 800 gives 750..800.
        float force = Mathf.Lerp(600 , 1000f, GameManager.playingTime/(360f));
        return Random.Range(force-50f, force);
    }

    /// <summary>
    /// Get kick direction.
    /// </summary>
    /// <returns>The kick direction.</returns>
    private Vector3 GetKickDirection(){
		//change condition to fit risky kick
        float xRange = Mathf.Lerp(AutoAdjust.Xmax, AutoAdjust.Xmax, GameManager.playingTime/(60f));
        // Vertical aim range shrinks from 4.0 to 2.6 over the first 300s and is clamped after
        // that. At 150s it is 3.3.
        float yRange = Mathf.Lerp(4.0f, 2.6f, GameManager.playingTime/(300f));
        Vector3 target = new Vector3(Random.Range(-xRange,xRange), Random.Range(0.0f, yRange), -94);
        // The aim point lies on the plane z = -94. Only the unit direction is returned, so the
        // speed comes from kickForce alone.
        return Vector3.Normalize(target - spawnPoint.position);
    }


    /// <summary>
    /// Spawns the soccer.
    /// </summary>
    private void ProcessSpawnSoccer(){
        // An extra-life ball is offered only while Lives is below 3. Random.Range with ints
        // excludes the max, so the roll is 1..99 and 71..99 wins: 29 in 99, about 29%.
        if(DataManager.Lives<3 && (Random.Range(1,100)>70)){
            print ("SoccerAddLife");
            currentBallStyle = BallStyle.AddLife;
            SpawnSoccerWithEffect("Soccer02_AddLife");
        }else{
            currentBallStyle = BallStyle.Normal;
            SpawnSoccerWithEffect("Soccer01_Normal");
        }
    }

    /// <summary>
    /// Instantiate random player.
    /// </summary>
    private void ProcessSpawnPlayer(){
        //Select random material
		int index = Random.Range(0, 32);

        //Process player randomly, for now only 1 playerPrefab exists.
        if(playerPrefabs[0]){
            // The material index is 0..31 (int max excluded), so Prefabs/PlayerMaterial must hold
            // at least 32 materials. At least one player prefab must also be loaded for
            // playerPrefabs[0].
            livePlayer = (GameObject)Instantiate(playerPrefabs[0], spawnPoint.position, Quaternion.identity);
            //Change to random configuration
            livePlayer.GetComponentInChildren<SkinnedMeshRenderer>().material = playerMaterials[index];
        }
    }

    /// <summary>
    /// Spawns the soccer with effect.
    /// </summary>
    /// <param name="name">Name.</param>
    private void SpawnSoccerWithEffect(string name){
        // The name must match a prefab under Resources/Prefabs/Soccer.
        GameObject singleSoccer = (GameObject) Instantiate(
                                                            Resources.Load<GameObject>("Prefabs/Soccer/"+name),
                                                            spawnPoint.position,
                                                            Quaternion.identity);
        Soccer soccer = singleSoccer.GetComponentInChildren<Soccer>();
        // Tracked so Clean can destroy it and ReduceLiveSoccer can count it down.
        liveSoccers.Add(singleSoccer);
        DataManager.AddTotalSoccerKick();
        soccer.BananaForce = bananaForce;
        soccer.KickForce = kickForce;
        soccer.KickDirection = kickDirection;
        soccer.Style = currentBallStyle;
        // Overwritten on every spawn, so CurrentSoccer points at the latest ball.
        currentSoccer = soccer;
        if(currentBallStyle != BallStyle.ThreeBall){
        }

        //Play sound effect
        MasterAudio.PlaySound("Whistle");
        //Stop spawning.
        canSpawn = false;
    }

    /// <summary>
    /// Shows the target
    /// </summary>
    /// <param name="position">Position to show the aiming target.</param>
    private void ShowTarget(Vector3 position){
        Instantiate(target, position, Quaternion.identity);
    }

    /// <summary>
    /// Callback when soccer is destroy or kick too far. Reduce the ball.
    /// </summary>
    public static void ReduceLiveSoccer(GameObject s){
        liveSoccers.Remove(s);
        // Spawning resumes only once the last tracked ball is removed. Removing a ball that is not
        // in the list leaves the count unchanged.
        if(liveSoccers.Count == 0){canSpawn = true;}
    }
}
