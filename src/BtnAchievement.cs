/*
 * Destroys its own game object at start in Amazon ad-version builds.
 */
using UnityEngine;

public class BtnAchievement : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (AD.adVersion == Version.Amazon)
        {
            Destroy(gameObject);
        }
    }


}
