/*
 * When a trigger tagged "Respawn" enters, asks the LevelsScript on the scene's Control_Object to
 * spawn more level.
 */
using UnityEngine;

public class SpawnScript : MonoBehaviour
{
    GameObject spawn_obj;
    void Start()
    {
        // The lookup is done once here, by object name.
        spawn_obj = GameObject.Find("Control_Object");
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Respawn")
        {
            spawn_obj.GetComponent<LevelsScript>().Spawn();
        }
    }
}
