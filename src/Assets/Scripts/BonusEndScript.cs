/*
 * Limits how long a picked-up bonus lasts, blinks its marker sprite near the end, and then turns
 * the bonus off on the attached player. The object's clone name tells which bonus it is. That name
 * sets the duration in Start and picks which MoveScript flags and slots FixedUpdate clears when
 * time runs out.
 */
using UnityEngine;

public class BonusEndScript : MonoBehaviour
{    
    /// <summary>
    /// Seconds since spawn, summed from Time.deltaTime in FixedUpdate, where Unity returns the
    /// fixed step.
    /// </summary>
    private float timer;
    public float max_timer;
    public GameObject attached;
    public int bonus_number;
    bool flag;
    int n;

    /// <summary>
    /// Duration is 12 seconds plus 20 per upgrade level, so level 1 gives 32 s. Any other name
    /// keeps the Inspector value.
    /// </summary>
    void Start()
    {
        switch (gameObject.name)
        {
            case "bonus_visualization_clutch(Clone)":
                max_timer = 12 + GameInfo.current.player_ups[2]*20;
                break;

            case "bonus_visualization_power(Clone)":
                max_timer = 12 + GameInfo.current.player_ups[3]*20;
                break;

            case "bonus_visualization_shield(Clone)":
                max_timer = 12 + GameInfo.current.player_ups[1]*20;
                break;
        }
    }

    void FixedUpdate()
    {
        timer += Time.deltaTime;
        // In the last second, every fifth fixed step flips the renderer on or off, which makes the
        // marker blink.
        if (timer > max_timer - 1 && n % 5 == 0)
        {
            gameObject.GetComponent<SpriteRenderer>().enabled = flag;
            flag = !flag;
        }
        n += 1;
        // Slot indices 0, 1 and 2 in this_bonuses and other_bonuses match clutch, power and
        // shield. Both arrays are cleared so neither side keeps a reference to this object.
        if (timer > max_timer)
        {
            if (gameObject.name == "bonus_visualization_clutch(Clone)")
            {
                attached.GetComponent<MoveScript>().is_bonus_clutch_on = false;
                attached.GetComponent<MoveScript>().other_clutch_script.is_bonus_clutch_on = false;

                attached.GetComponent<MoveScript>().this_bonuses[0] = null;
                attached.GetComponent<MoveScript>().other_bonuses[0] = null;
            }
            if (gameObject.name == "bonus_visualization_power(Clone)" && attached.GetComponent<MoveScript>().is_bonus_power_on == true)
            {
                attached.GetComponent<MoveScript>().is_bonus_power_on = false;
                // Halving x reverses the boost that the power bonus applied. The is_bonus_power_on
                // check stops it from being halved twice.
                attached.GetComponent<MoveScript>().x = attached.GetComponent<MoveScript>().x / 2;
                attached.GetComponent<MoveScript>().this_bonuses[1] = null;
                attached.GetComponent<MoveScript>().other_bonuses[1] = null;
            }
            if (gameObject.name == "bonus_visualization_shield(Clone)")
            {
                attached.GetComponent<MoveScript>().is_bonus_shield_on = false;
                attached.GetComponent<ClutchScript>().is_bonus_shield_on = false;

                attached.GetComponent<MoveScript>().this_bonuses[2] = null;
                attached.GetComponent<MoveScript>().other_bonuses[2] = null;
            }
            
            Destroy(gameObject);
        }
    }
}
