/*
 * Moves this object horizontally opposite to the Player's scaled position, wrapping it into a
 * 32-unit cycle.
 */
using UnityEngine;

public class Scroll : MonoBehaviour {

    public float speed;

    private Player player;

    // Use this for initialization
    void Start()
    {
        player = GameObject.Find("Player").GetComponent<Player>();
    }

    // Update is called once per frame
    void Update()
    {
        float pos = player.pos*speed;
        if (player.pos < 0)
        {
            pos += 32;
        }
        // For example, a pos of 40 becomes 8, which sets x to -8.
        pos -= (int)pos / 32 * 32;
        Vector3 myPos = this.transform.position;
        this.transform.position = new Vector3(pos * -1, myPos.y, myPos.z);
    }
}
