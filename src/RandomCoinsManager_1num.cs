/*
 * Runs a coin-reward roll. OnRandomStart shows the UI, sets the multiplier from the combo count,
 * resets the motion counters and switches game and menu states. Update then eases this transform
 * toward p1 for timeInterval seconds, rerolling the shown digit as it rises. RandomDone multiplies
 * the digit by the multiplier, and OnRandomEnd adds that many coins and ends the match. Start must
 * run first so p1 is set.
 */
using UnityEngine;

public class RandomCoinsManager_1num : MonoBehaviour {

    public GameObject UIRoot;
    public UILabel firstUILabel;
    private int randomNum1;
    public UILabel thirdUILabel;
    public UILabel finalNumUILabel;
    public GameObject okButton;

    private int randomNum3 = 10;
    private int finalNum;
    private bool hasRandomDone = true;

    private static RandomCoinsManager_1num instance = null;
    
    
    // The singleton instance.
    public static RandomCoinsManager_1num Instance
    {
        // With no instance yet, the getter calls new, and the constructor stores that object.
        // Every constructed component overwrites the field, so the last one wins.
        get { return instance == null ? new RandomCoinsManager_1num() : instance; }
    }

    public RandomCoinsManager_1num()
    {
        instance = this;
    }
    public void OnRandomStart(int maxCombo)
    {
        SetThirdNum(maxCombo);
        SetVisible(true);
        SetRandom();

        timeCounter = 0;
        countY = 0;
        transform.position = new Vector3(0, 0, 0);

        finalNumUILabel.text = "????";
        okButton.SetActive(false);
        // Clearing this flag starts the animation loop in Update.
        hasRandomDone = false;
        GameStateManager.EnterGameState(GameState.PlayAnimation);
        MenuStateManager.EnterMenuState(MenuState.None);
    }
    public void OnRandomEnd()
    {
        DataManager.AddTotalCoins(finalNum,true);
        // Invoke finds the method by its name string, so renaming ShowParticle stops the
        // particles.
        Invoke("ShowParticle", 0.1f);
        MasterAudio.PlaySound("GetCoins");
        SetVisible(false);
        GameStateManager.EnterGameState(GameState.Over);
        GameManager.EndMatch();
  
    }
    private void ShowParticle()
    {
        DisplayManager.ShowParticle();
    }
	// Use this for initialization
	void Start () {
        // The target height equals timeInterval.
        p1 = new Vector3(0, timeInterval, 0);
        okButton.SetActive(false);
        SetVisible(false);
        
	}
    private void SetVisible(bool shown)
    {
        UIRoot.SetActive(shown);
       
    }
    public float timeInterval;
    private float timeCounter;
    private float stepY = 0.1f;
    private float countY;
	// Update is called once per frame
	void Update () {
        if (!hasRandomDone)
        {
            if (timeCounter >= timeInterval)
            {
                hasRandomDone = true;
                RandomDone();
            }
            else
            {
                timeCounter += Time.deltaTime;
                // Each frame covers 0.05/timeInterval of the remaining distance, so with
                // timeInterval 2 it covers 0.025. The speed depends on the frame rate.
                transform.position = Vector3.Lerp(transform.position, p1, 0.05f / timeInterval);
                // The digit rerolls each time the object has climbed 0.1 since the last reroll.
                if (transform.position.y - countY >= stepY)
                {
                    SetRandom();
                    countY = transform.position.y;
                }
            }
        }
	}
    private void SetRandom()
    {
        int seed = (int)(Time.realtimeSinceStartup * 100000);
        Random.seed = seed;
        // Random.value can equal 1, so the result ranges from 0 to 10.
        randomNum1 = (int)(Random.value * 10.0);
        firstUILabel.text = randomNum1.ToString();
    }
    
    private void RandomDone()
    {
        // For example, a digit of 7 with a combo of 5 pays 35 coins.
        finalNum = randomNum1 * randomNum3;
        finalNumUILabel.text = finalNum.ToString();
        okButton.SetActive(true);
    }
    private Vector3 p1;
    
    private void SetThirdNum(int num)
    {
        randomNum3 = num;
        thirdUILabel.text = randomNum3.ToString();
    }
}
