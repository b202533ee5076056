/*
 * Caches the camera group's shaker at start, shakes once, and lets other code trigger shakes
 * through the static Shake.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{

    public GameObject CameraGroup;
    static WHCameraRandomShaker shaker;

    void Start()
    {
        shaker = CameraGroup.GetComponent<WHCameraRandomShaker>();
        Shake();
    }


    public static void Shake()
    {
        if (shaker)
        {
            shaker.doRandomShake();
        }
    }
}
