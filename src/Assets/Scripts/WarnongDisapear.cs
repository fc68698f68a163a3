/*
 * Destroys its object one second after it first updates.
 */
using UnityEngine;

public class WarnongDisapear : MonoBehaviour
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
