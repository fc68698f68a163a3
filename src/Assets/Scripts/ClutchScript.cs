using UnityEngine;

/// <summary>
/// Pins the player to a platform or background through the FixedJoint2D while the trigger overlaps,
/// and drops the player on contact with "Dangers" unless the shield bonus is on.
/// </summary>
public class ClutchScript : MonoBehaviour
{
    //Public checks
    public bool is_bonus_shield_on;
    public bool is_bonus_clutch_on;
    public bool cl;

    //Private fields
    private MoveScript move_scr; //script, thas is attached to player_GO
    private FixedJoint2D self_fj2d; //fj2d, that stores "connectedBody" value
    private FallDown fall_down; //script, that called "FallDown"
    private ClutchScript self_scr; //current script
    private Rigidbody2D rb2d; //Rigidbody2D of player_GO

    void Start()
    {
        move_scr = GetComponent<MoveScript>();
        self_fj2d = GetComponent<FixedJoint2D>();
        self_scr = GetComponent<ClutchScript>();
        rb2d = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        // Writes the height into GameInfo.current every frame, so GameInfo.current must already
        // exist when this object becomes active.
        GameInfo.current.current_height = GetComponent<Transform>().position.y;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (move_scr) //if script is activate
        {
            if (collision.gameObject.tag == "Finish" || (collision.gameObject.name == "Background(Clone)" && is_bonus_clutch_on)) //if 1) collider is "Platfrom" (tag) or 2) collider is "Background" and you have clutch bonus
            {
                // Attaches only while the player is not moving and cl is set; OnTriggerStay2D
                // repeats every overlap frame, so without the cl check the player would keep
                // re-attaching.
                if (!move_scr.enabled && cl) //if player is still and cl is true (cl == true only when somethins is dropped, so if you already take or drop smth, then it false and you will not attach to "Platform"/"Background")
                {
                    self_fj2d.enabled = true; //activate FixedJoint2D script
                    if (collision.gameObject.name == "surface_big_dotted_square(Clone)" || collision.gameObject.name == "surface_dotted_rectangular(Clone)" || collision.gameObject.name == "surface_small_dotted_square(Clone)") // if collider is one of the listed above (in if)
                    {
                        fall_down = collision.gameObject.GetComponent<FallDown>(); //take FallDow script, attached to collider
                        fall_down.enabled = true; //activate it
                        // cl is cleared only for the three dotted surfaces, so each of these
                        // starts FallDown once; other platforms leave cl set and can be
                        // re-attached on later frames.
                        cl = false; //set cl to false
                    }
                    // Assigned every qualifying frame, so the joint follows whichever qualifying
                    // collider reported last.
                    self_fj2d.connectedBody = collision.gameObject.GetComponent<Rigidbody2D>(); //attach player to ""Platform"/"Background""
                }
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Dangers" && self_fj2d && !is_bonus_shield_on) //if 1) collider is dangers && 2) there is FixedJoint2D ref && 3) there is no shield bonus
        {
            // Unity still sends trigger messages to disabled scripts, so clearing cl is what stops
            // OnTriggerStay2D from re-enabling the joint after this script is disabled.
            cl = false; //set false
            self_fj2d.enabled = false; // deactivate it
            // With the joint released, mass 50 and gravity scale 1 make the player fall.
            rb2d.mass = 50;
            rb2d.gravityScale = 1;
            self_scr.enabled = false; //disable itself
        }

    }
}
