/*
 * Jiggles an object sideways for one second and leaves it 0.3 units lower than where it started.
 * ShakeMe starts the ShakeNow coroutine, which raises is_shaking. While that flag is up,
 * FixedUpdate moves the object 0.05 right or left on alternate steps.
 */
using System.Collections;
using UnityEngine;


public class ShakeScript : MonoBehaviour
{
    bool is_shaking;
    int n;


    void FixedUpdate()
    {
        if (is_shaking == true)
        {
            // Mathf.Pow(-1, n) alternates between +1 and -1, so the offsets cancel in pairs.
            transform.position += (new Vector3(0.05f, 0, 0)) * Mathf.Pow(-1, n);
            n += 1;
        }
    }

    public void ShakeMe()
    {
        StartCoroutine("ShakeNow");
    }

    IEnumerator ShakeNow()
    {
        // The position is captured before shaking so that the final placement ignores any leftover
        // horizontal offset.
        Vector3 originalPos = transform.position;
        if (is_shaking == false)
        {
            is_shaking = true;
        }
        yield return new WaitForSeconds(1);
        is_shaking = false;
        originalPos.y -= 0.3f;
        transform.position = originalPos;
    }
}
