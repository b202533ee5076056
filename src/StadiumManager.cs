/*
 * Swaps the scene's stadium object in step with game-state changes. While enabled, the component
 * listens to GameStateManager.OnEnterState: entering Over or NotStart removes the current stadium,
 * and entering PlayAnimation builds a fresh one from the store selection.
 */
using UnityEngine;

public class StadiumManager : MonoBehaviour 
{
    /// <summary>
    /// Static, so the object made by the public static generator is the same one the state handler
    /// later destroys.
    /// </summary>
    static GameObject currentStadium;

    void OnEnable()
    {
        GameStateManager.OnEnterState += OnEnterState;
    }

    void OnDisable()
    {
        GameStateManager.OnEnterState -= OnEnterState;
    }

    void OnEnterState(GameState state)
    {
        if(state == GameState.Over || state == GameState.NotStart)
        {
            CleanAllStadiums ();
        }

        if(state == GameState.PlayAnimation)
        {
            GenerateNewStadium ();
        }
    }

    static void CleanAllStadiums()
    {
        // Unity's overloaded null check also treats an already-destroyed object as null, so
        // repeated cleanups skip it.
        if (currentStadium != null) 
        {
            Destroy (currentStadium);
        }
    }


    public static void GenerateNewStadium()
    {
        // Removes the previous stadium before loading its replacement.
        CleanAllStadiums ();
        Debug.Log (StoreManager.selectedItemArray [3]);

        // The fourth entry of the store selection picks the prefab: values 0 to 4 map to Stadium01
        // through Stadium05, so 2 loads Stadium03.
        if (StoreManager.selectedItemArray [3] == 0)
        {
            currentStadium = Instantiate(Resources.Load<GameObject> ("Prefabs/Stadiums/Stadium01")) as GameObject;
        }

        if (StoreManager.selectedItemArray [3] == 1)
        {
            currentStadium = Instantiate(Resources.Load<GameObject> ("Prefabs/Stadiums/Stadium02")) as GameObject;
        }

        if (StoreManager.selectedItemArray [3] == 2)
        {
            currentStadium = Instantiate(Resources.Load<GameObject> ("Prefabs/Stadiums/Stadium03")) as GameObject;
        }

        if (StoreManager.selectedItemArray [3] == 3)
        {
            currentStadium = Instantiate(Resources.Load<GameObject> ("Prefabs/Stadiums/Stadium04")) as GameObject;
        }

        if (StoreManager.selectedItemArray [3] == 4)
        {
            currentStadium = Instantiate(Resources.Load<GameObject> ("Prefabs/Stadiums/Stadium05")) as GameObject;
        }


        // Places the new stadium at the world origin, whatever position the prefab was saved with.
        currentStadium.transform.position = Vector3.zero;
    }
}
