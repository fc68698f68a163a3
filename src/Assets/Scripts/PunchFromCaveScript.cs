/*
 * Repeatedly spawns the baran prefab at this object's position, shaking the object for one second
 * before each spawn as a warning.
 */
using UnityEngine;

public class PunchFromCaveScript : MonoBehaviour
{
    
    public GameObject baran;
    private float timer;
    public GameObject warning_002;
    private Transform tr;
    bool warning_flag;
    public int MaxTimer;
    void Start()
    {
        tr = GetComponent<Transform>();
        // The integer overload of Random.Range excludes its maximum, so the timer starts at 0, 1
        // or 2. This makes the first spawn come up to 2 s early.
        timer = Random.Range(0, 3);
    }

    private void Update()
    {
        timer += Time.deltaTime;
        // warning_flag makes sure the shake starts only once per cycle.
        if (timer > MaxTimer - 1 && warning_flag == false)
        {
            GetComponent<ShakeScript>().ShakeMe();
            warning_flag = true;
        }
        if (timer > MaxTimer)
        {
            Instantiate(baran, tr.position, Quaternion.identity);
            // Resetting the timer and the flag starts the next cycle.
            timer = 0;
            warning_flag = false;
        }
    }
    

}
