/*
 * Drives the free player of a linked pair and swaps which player holds on. Each MoveScript reaches
 * its partner through other_clutch_script. Space makes this player the clutched one and frees the
 * partner, then disables itself, so input is read by the MoveScript of whichever player is free.
 * Update steers by tilt when GameInfo.current.control is false and keeps bonus marks on both
 * players. Left and Right set a fixed sideways speed. Trigger contacts collect coins and bonuses,
 * and PutBonus records each mark in mirrored arrays on both scripts.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour
{
    public float x; //how hard the free player is pushed sideways
    public ClutchScript other_clutch_script;

    //0 - clutch, 1 - power, 2 - shield
    public GameObject[] this_bonuses = new GameObject[3];
    /// <summary>
    /// Slot i holds the partner's mark for bonus i. PutBonus stores the same two objects here and,
    /// crossed over, in the partner's script.
    /// </summary>
    public GameObject[] other_bonuses = new GameObject[3];
    /// <summary>
    /// The clutch and shield flags are set on both players' scripts. The power flag is set only on
    /// the player that was free when the bonus was taken.
    /// </summary>
    public bool is_bonus_clutch_on;
    public bool is_bonus_power_on;
    public bool is_bonus_shield_on;

    public GameObject bonus_visualization_clutch;
    public GameObject bonus_visualization_power;
    public GameObject bonus_visualization_shield;

    void Update()
    {
        // Horizontal speed is tilt times x, and vertical speed is left as it is. For example, a
        // tilt of 0.5 with x = 3 gives 1.5 sideways.
        if (!GameInfo.current.control) //moving by acc
        {
            Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
            rb2d.velocity = new Vector2(Input.acceleration.x * x, rb2d.velocity.y);
            // In the code shown, a tap calls Space only while tilt steering is on.
            if (Input.GetMouseButtonDown(0))
            {
                Space();
            }
        }
        for (int i = 0; i < 3; i++) //keep the bonus marks on the players
        {
            // Both marks of a pair must exist. A destroyed mark compares equal to null in Unity,
            // so that pair is no longer moved.
            if (this_bonuses[i] != null && other_bonuses[i] != null)
            {
                this_bonuses[i].GetComponent<Transform>().position = GetComponent<Transform>().position;
                // The partner's mark follows the object that other_clutch_script sits on, which is
                // the partner itself.
                other_bonuses[i].GetComponent<Transform>().position = other_clutch_script.GetComponent<Transform>().position;
            }
        }
    }

    public void Left()
    {
        Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
        // Sideways speed is replaced, not added to. With x = 3 this gives -3, or -6 after a power
        // bonus.
        rb2d.velocity = new Vector2(-x, rb2d.velocity.y);
    }

    public void Right()
    {
        Rigidbody2D rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(x, rb2d.velocity.y);
    }

    public void Space() //grab: this player clutches, the other lets go
    {
        GameObject other = other_clutch_script.gameObject;

        // This player becomes the anchor: mass 100, gravity 0 and zero velocity, so it stops where
        // it grabs. Its distance joint is turned off.
        GetComponent<ClutchScript>().enabled = true;
        GetComponent<ClutchScript>().cl = true;
        GetComponent<Rigidbody2D>().mass = 100f;
        GetComponent<Rigidbody2D>().gravityScale = 0f;
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        GetComponent<DistanceJoint2D>().enabled = false;

        // The partner's fixed joint is disabled and its connectedBody cleared, so it no longer
        // stays fixed to what it held. It gets mass 50, gravity 1, its distance joint and its own
        // MoveScript.
        other.GetComponent<FixedJoint2D>().enabled = false;
        other.GetComponent<FixedJoint2D>().connectedBody = null;
        other_clutch_script.cl = false;
        other_clutch_script.enabled = false;
        other.GetComponent<Rigidbody2D>().mass = 50f;
        other.GetComponent<Rigidbody2D>().gravityScale = 1f;
        other.GetComponent<DistanceJoint2D>().enabled = true;
        other.GetComponent<MoveScript>().enabled = true;
        // This is disabled last, so the next Update and tap are handled by the partner's script.
        enabled = false;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        MoveScript other_move_script = other_clutch_script.GetComponent<MoveScript>();
        // Only copies match, because Instantiate appends "(Clone)" to the name. The inactive
        // templates, which keep their plain names, never match.
        switch (collision.gameObject.name)
        {
            case "coin(Clone)":
                // One coin per contact. Destroying the coin stops it from counting again.
                GameInfo.current.current_coins += 1;
                Destroy(collision.gameObject);
                break;

            // The flag goes to all four scripts, so it holds whichever player clutches next.
            case "bonus_clutch(Clone)":
                Destroy(collision.gameObject);
                PutBonus(bonus_visualization_clutch, 0);
                is_bonus_clutch_on = true;
                other_move_script.is_bonus_clutch_on = true;
                GetComponent<ClutchScript>().is_bonus_clutch_on = true;
                other_clutch_script.is_bonus_clutch_on = true;
                break;

            case "bonus_power(Clone)":
                Destroy(collision.gameObject);
                PutBonus(bonus_visualization_power, 1);
                // The power bonus goes to the free player, which is this one if this script is
                // enabled and the partner otherwise. x doubles each time: 3 becomes 6, and a
                // second power bonus gives 12, with no limit in the code shown.
                MoveScript free_move_script = enabled ? this : other_move_script;
                free_move_script.is_bonus_power_on = true;
                free_move_script.x = free_move_script.x * 2;
                break;

            case "bonus_shield(Clone)":
                Destroy(collision.gameObject);
                PutBonus(bonus_visualization_shield, 2);
                is_bonus_shield_on = true;
                other_move_script.is_bonus_shield_on = true;
                GetComponent<ClutchScript>().is_bonus_shield_on = true;
                other_clutch_script.is_bonus_shield_on = true;
                break;
        }
    }

    /// <summary>
    /// Two copies are made of the same template, and each copy's BonusEndScript.attached is set to
    /// its own player. A second bonus of the same kind overwrites slot number, so Update stops
    /// moving the older marks.
    /// </summary>
    void PutBonus(GameObject bonus_visualization, int number) //a mark on each player
    {
        MoveScript other_move_script = other_clutch_script.GetComponent<MoveScript>();
        GameObject this_mark = Instantiate(bonus_visualization, GetComponent<Transform>().position, Quaternion.identity);
        GameObject other_mark = Instantiate(bonus_visualization, other_clutch_script.GetComponent<Transform>().position, Quaternion.identity);
        this_mark.GetComponent<BonusEndScript>().attached = gameObject;
        other_mark.GetComponent<BonusEndScript>().attached = other_clutch_script.gameObject;

        this_bonuses[number] = this_mark;
        other_bonuses[number] = other_mark;
        // The arrays are mirrored, so from either script, this_bonuses[i] is its own player's mark
        // and other_bonuses[i] is the partner's.
        other_move_script.this_bonuses[number] = other_mark;
        other_move_script.other_bonuses[number] = this_mark;
    }
}
