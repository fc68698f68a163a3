/*
 * Remembers the last trigger tagged "Finish" that the player touched, so it can be used as the
 * respawn point.
 */
using UnityEngine;

public class PlayerRespawnScript : MonoBehaviour
{
    public GameObject respawn_obj;

    void OnTriggerEnter2D(Collider2D collision)
    {
            if (collision.gameObject.tag == "Finish")
            {
                respawn_obj = collision.gameObject;
            }
    }
}
