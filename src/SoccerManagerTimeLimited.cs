using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manager of all soccer object
/// </summary>
public class SoccerManagerTimeLimited : MonoBehaviour {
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

    public static Soccer		CurrentSoccer {
        get {return currentSoccer;}
    }

	void Start () {
        Reset();
	}

    private void Reset(){
        // State is static and outlives the scene. Cleaning first destroys leftovers from an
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
        print(GameManager.playingTime);
        //If need to spawn new soccer.
        if(canSpawn && GameStateManager.currentState == GameState.Playing){
            // The limit is checked only while canSpawn is set, so the game ends between kicks and
            // the ball in flight is played out first. Settings.Timetype is cast to int and
            // compared with playingTime.
            if(GameManager.playingTime <= (int)Settings.Timetype){
                ProcessSpawn();
            }
            else{
                // Once the limit is passed, no further ball is spawned.
                GameStateManager.EnterGameState(GameState.Over);
            }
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
        // Force ramps from 600 to 1000 over 360s of play, clamped after that, then drawn from the
        // 50 below: at 90s, 700 gives 650..700.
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
        // Vertical aim range shrinks from 4.0 to 2.6 over 300s. At 150s it is 3.3.
        float yRange = Mathf.Lerp(4.0f, 2.6f, GameManager.playingTime/(300f));
        Vector3 target = new Vector3(Random.Range(-xRange,xRange), Random.Range(0.0f, yRange), -94);
        // The aim point lies on the plane z = -94. Only the direction is returned, so kickForce
        // sets the speed.
        return Vector3.Normalize(target - spawnPoint.position);
    }


    /// <summary>
    /// Spawns the soccer.
    /// </summary>
    private void ProcessSpawnSoccer(){
        SpawnSoccerWithEffect("Soccer01_Normal");
        currentBallStyle = BallStyle.Normal;
    }

    /// <summary>
    /// Instantiate random player.
    /// </summary>
    private void ProcessSpawnPlayer(){
        //Select random material
        int index = Random.Range(0, 32);

        //Process player randomly, for now only 1 playerPrefab exists.
        if(playerPrefabs[0]){
            // The material index is 0..31, so at least 32 materials must be loaded, plus at least
            // one player prefab.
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
        // Replaced on every spawn.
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
        // Spawning reopens only when no tracked ball remains. A ball not in the list leaves the
        // count as it is.
        if(liveSoccers.Count == 0){canSpawn = true;}
    }
}
