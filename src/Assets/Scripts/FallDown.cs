/*
 * Shakes its object during the final second of a MaxTimer-second lifetime and then destroys it.
 */
using UnityEngine;

public class FallDown : MonoBehaviour
{
    private float timer;
    bool warning_flag;
    public GameObject warning_002;
    public int MaxTimer;

    private void Update()
    {
        timer += Time.deltaTime;
        // warning_flag is never set here, so ShakeMe is called on every frame after MaxTimer - 1.
        if (timer > MaxTimer - 1 && warning_flag == false)
        {
            GetComponent<ShakeScript>().ShakeMe();
        }
        if (timer > MaxTimer)
        {
            Destroy(gameObject);
        }
    }
}
