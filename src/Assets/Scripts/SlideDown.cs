/*
 * Gives each scrolling layer a constant Rigidbody2D velocity chosen by object name. The different
 * rates create a parallax effect.
 */
using UnityEngine;

public class SlideDown : MonoBehaviour
{
    public bool direction;
    public float speed = 7.3f;

    void Start()
    {
        // This overwrites any Inspector value, so every rate comes from 0.3. The Sun moves down at
        // 0.021, Mountains at 0.03, Backround_001 at 0.24 and Backround_002 at 0.18. Clouds move
        // right at 0.3, and anything else moves down at 0.3.
        speed = 0.3f;
        switch (name)
        {
            case "Sun":
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, -speed * 0.07f);
                break;

            case "clouds(Clone)":
                GetComponent<Rigidbody2D>().velocity = new Vector2(speed, 0);
                break;

            case "Mountains":
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, -speed * 0.1f);
                break;

            case "Backround_001(Clone)":
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, -speed * 0.8f);
                break;

            case "Backround_002(Clone)":
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, -speed * 0.6f);
                break;

            default:
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, -speed);
                break;
        }
    }
}
