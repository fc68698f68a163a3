/*
 * Destroys its object one second after it first updates.
 */
using UnityEngine;

public class PunchScript : MonoBehaviour
{
    private float timer;

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer > 1)
        {
            Destroy(gameObject);
        }
    }
}
