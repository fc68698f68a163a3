/*
 * Acts as the fail zone: when the player enters it, the game freezes and the continue panel opens.
 * The instance named "Restart (2)" also keeps the clouds looping: it spawns a new clouds copy at a
 * fixed point when one arrives and destroys the old copy when it leaves.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Button))]
public class RestartScript : MonoBehaviour
{
    public GameObject continue_panel;
    public Button pause_button;
    public GameObject clouds;
    public Button pay_button, ad_button; 
    public ContinueScript cont_s;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // A timeScale of 0 stops physics and scaled time, so the level halts behind the panel.
            Time.timeScale = 0;
            // After a paid continue, the pay button state is left unchanged. Otherwise, paying
            // needs banked coins plus run coins of at least 50, so 30 + 25 = 55 enables it.
            if (cont_s.payed == false)
            {
                if (GameInfo.current.player_coins + GameInfo.current.current_coins < 50)
                {
                    pay_button.interactable = false;
                }
                else
                {
                    pay_button.interactable = true;
                }
                
            }
            if (GameInfo.current.control == true)
            {
                cont_s.control_buttons.SetActive(false);
            }
            AudioListener.pause = true;
            pause_button.gameObject.SetActive(false);
            continue_panel.SetActive(true);
        }
        if (collision.gameObject.name == "clouds(Clone)" && this.name == "Restart (2)")
        {
             Instantiate(clouds, new Vector2(-15.05f, 2.11f), Quaternion.identity);
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.name == "clouds(Clone)" && this.name == "Restart (2)")
        {
            Destroy(collision.gameObject);
        }
    }

}
