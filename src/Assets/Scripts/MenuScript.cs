/*
 * Drives the main menu. On load it restores saved data, and Start fills the coin, high-score,
 * sound, control, tutorial and shop views from GameInfo.current. Button handlers open and close
 * panels, buy or select backgrounds, skins and upgrades, cycle difficulty and toggle sound and
 * controls. Each purchase or setting change writes into GameInfo.current and calls SaveLoad.Save.
 * The everething_closed flag is shared by the panel handlers and Update: if something is open,
 * Escape closes it all; if nothing is open, the first Escape shows the exit panel and the second
 * quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity adds a Button to the object when this component is added, so the object always carries
/// one.
/// </summary>
[RequireComponent(typeof(Button))]

public class MenuScript : MonoBehaviour
{
    #region Public
    public GameObject shop_panel;

    public GameObject setting_panel;

    public Button sound_button; //button for sound on/off
    public Sprite sound_off_sprite;
    public Sprite sound_on_sprite;

    public Text coins;
    public Text high_score;

    public bool sound_flag;

    public Image[] shop_upgrades_progress_bars = new Image[4]; //Array of shop_upgrades_progress_img

    public GameObject[] shop_backgrounds_locks = new GameObject[4]; //Array of shop_backgroud_lock
    public GameObject[] shop_skins_locks = new GameObject[4]; //Array of shop_skins_lock

    public GameObject shop_backgrounds_panel; //reference to shop_backgrounds_panel
    public GameObject shop_skins_panel; //reference to shop_skins_panel
    public GameObject shop_upgrades_panel; //reference to shop_upgrades_panel

    /// <summary>
    /// Shop label layout: entries 0-3 are background prices, 4-7 skin prices and 8-11 upgrade
    /// prices, matching the number offsets used by the purchase handlers.
    /// </summary>
    public Text[] all_texts = new Text[12];  //Array of text

    public Sprite lock_opened; //lock png
    public Sprite lock_closed;


    public Button difficulty_button; //button for changing difficulty
    /// <summary>
    /// Indexed directly by GameInfo.current.difficulty_level, so it needs an entry for each of the
    /// levels 0, 1 and 2 that Difficulty_Change cycles through.
    /// </summary>
    public Sprite[] dif_sprites = new Sprite[3]; //array of difficulty sprites
    
    public Button control_button; //button for changing controls
    public bool control_flag; //true == moving by touch // false == moving by acc
    public Sprite control_sprite_1; //sprite for control button - moving by acc
    public Sprite control_sprite_2; //sprite for control button - moving by touch

    public Button[] tutorial_buttons = new Button[3];
    public Sprite[] tutorial_sprites = new Sprite[6]; //0-2 touch, 3-5 acc
    
    public Button authors_panel; //authors "button"
		
   	public Button[] bg_buttons = new Button[4]; // buttons for "Buy a background"
	public Button[] sk_buttons = new Button[4];	// buttons for "Buy a skin"
	public Button[] up_buttons = new Button[4];  // buttons for "Buy an upgrade"

	public GameObject main_info; //main menu info
	public GameObject main_buttons; //main menu buttons

    public GameObject exit_panel; //reference to exit panel
    #endregion

    #region  Private
    /// <summary>
    /// True means no panel or tutorial is open. Update reads it to decide whether Escape closes
    /// panels or moves toward quitting, so every handler that opens or closes a panel must keep it
    /// in step.
    /// </summary>
    private bool everething_closed = true; //for "esc" button
    #endregion
    private void Awake()
    {
        // Runs in Awake, so the saved data and GameInfo.current are in place before Start in this
        // script reads from them.
        SaveLoad.Load();
        GameInfo.current = new GameInfo();
    }

    private void Start()
    {
        coins.text = GameInfo.current.player_coins.ToString(); //init coins value
        // The stored score is truncated to a whole number before " m" is appended, and it is
        // looked up per difficulty, so it must be refreshed whenever the difficulty changes.
        high_score.text = (int)GameInfo.current.player_max_score[GameInfo.current.difficulty_level] + " m";
        
        difficulty_button.image.overrideSprite = dif_sprites[GameInfo.current.difficulty_level];

        sound_flag = GameInfo.current.sound;
        control_flag = GameInfo.current.control;

        if (!sound_flag) //activate or diactivate sound according to sound_flag
        {
            sound_button.image.overrideSprite = sound_off_sprite;
            AudioListener.volume = 0;
        }
        else
        {
            sound_button.image.overrideSprite = sound_on_sprite;
            AudioListener.volume = 1;
        }
        
        if (!control_flag)
        {
            control_button.image.overrideSprite = control_sprite_1;
            tutorial_buttons[0].image.overrideSprite = tutorial_sprites[3];
            tutorial_buttons[1].image.overrideSprite = tutorial_sprites[4];
            tutorial_buttons[2].image.overrideSprite = tutorial_sprites[5];
        }
        else
        {
            control_button.image.overrideSprite = control_sprite_2;
            tutorial_buttons[0].image.overrideSprite = tutorial_sprites[0];
            tutorial_buttons[1].image.overrideSprite = tutorial_sprites[1];
            tutorial_buttons[2].image.overrideSprite = tutorial_sprites[2];
        }
        tutorial_buttons[0].image.SetNativeSize();
        tutorial_buttons[1].image.SetNativeSize();
        tutorial_buttons[2].image.SetNativeSize();

        // The first tutorial step opens automatically only when every one of the three max-time
        // entries is zero. everething_closed is cleared first so that Escape dismisses the
        // tutorial instead of opening the exit panel.
        if (GameInfo.current.player_max_time[0] == 0 && GameInfo.current.player_max_time[1] == 0 && GameInfo.current.player_max_time[2] == 0)
        {
            everething_closed = false;
			Tutorial(0);
        }

        for (int i = 0; i < 4; i++)
        {
            // Upgrade levels run in steps of 0.1 up to 1, so the stored level is used directly as
            // the bar's 0-1 fill amount.
            shop_upgrades_progress_bars[i].fillAmount = GameInfo.current.player_ups[i];
            if (GameInfo.current.player_ups[i] < 1.0f)
            {
                // Next-level price is (level + 0.1) × 250, truncated. For example, a level of 0
                // lists 25 coins, and a level of 0.3 lists about 100.
                all_texts[i + 8].text = ((int)((GameInfo.current.player_ups[i] + 0.1f) * 10f * 25f)).ToString();
                if (GameInfo.current.player_coins < ((int)((GameInfo.current.player_ups[i] + 0.1f) * 10f * 25f)))
                {
                    up_buttons[i].interactable = false;
                }
            }
            else
            {
                up_buttons[i].interactable = false;
                all_texts[i + 8].text = "SOLD";
            }
            

            if (GameInfo.current.player_bgs[i])
            {
                shop_backgrounds_locks[i].GetComponent<Image>().sprite = lock_opened;
                all_texts[i].text = "SOLD";
            }
            else
            {
                if (GameInfo.current.player_coins < 100)
                {
                    bg_buttons[i].interactable = false;
                }
                shop_backgrounds_locks[i].GetComponent<Image>().sprite = lock_closed;
                all_texts[i].text = "100";
            }
            if (GameInfo.current.player_skins[i])
            {
                shop_skins_locks[i].GetComponent<Image>().sprite = lock_opened;
                all_texts[i + 4].text = "SOLD";
            }
            else
            {
                if (GameInfo.current.player_coins < 50)
                {
                    sk_buttons[i].interactable = false;
                }
                shop_skins_locks[i].GetComponent<Image>().sprite = lock_closed;
                all_texts[i + 4].text = "50";
            }
        }
    }

    /// <summary>
    /// Saves before leaving, so every menu change made this session is written before "Scene1"
    /// loads.
    /// </summary>
    public void Play() //Play button
    {
        SaveLoad.Save();
        SceneManager.LoadScene("Scene1");
    }

    /// <summary>
    /// Closes sub-panels, tutorial pages, the authors view and the exit panel, then toggles the
    /// shop. Opening the shop hides settings, so at most one of the two is shown.
    /// </summary>
    public void Shop() //Shop button
    {
        CancelExit();
        shop_backgrounds_panel.SetActive(false);
        shop_skins_panel.SetActive(false);
        shop_upgrades_panel.SetActive(false);
        tutorial_buttons[0].gameObject.SetActive(false);
        tutorial_buttons[1].gameObject.SetActive(false);
        tutorial_buttons[2].gameObject.SetActive(false);
        authors_panel.gameObject.SetActive(false);

        if (shop_panel.activeSelf == false)
        {
            setting_panel.SetActive(false);
            shop_panel.SetActive(true);
            everething_closed = false;
        }
        else
        {
            shop_panel.SetActive(false);
            everething_closed = true;
        }
    }

    public void Shop_Backgrounds() //button for "Backgrounds" in shop
    {
        everething_closed = false;
        shop_panel.SetActive(false);
        shop_backgrounds_panel.SetActive(true);
    }

    /// <summary>
    /// An unbought background costs 100 coins, and tapping it with too few coins does nothing. A
    /// bought one becomes the current background instead.
    /// </summary>
    public void Shop_Backgrounds_Button(int number) //btn[0-3] for bg
    {
        if (GameInfo.current.player_bgs[number] == false) //if bg is not bought
        {
            if (GameInfo.current.player_coins >= 100) //and if player has enough coins
            {
                GameInfo.current.player_bgs[number] = true; //set isBought to true
                GameInfo.current.player_coins -= 100; //takean gold
                shop_backgrounds_locks[number].GetComponent<Image>().sprite = lock_opened; //and change lock sprite
                coins.text = GameInfo.current.player_coins.ToString(); //and change gold text value
                all_texts[number].text = "SOLD"; //change price text to "SOLD"
                // Re-checks all shop buttons because the coin total just dropped, which may leave
                // other items unaffordable.
                ButtonsIterractebleCheck();
                SaveLoad.Save();
            }

        }
        else //if bg is bought - set it as cuttent bg - songame menu
        {
            GameInfo.current.current_bg = number;
            // Each layer sprite comes from a TexruresScript array indexed by the chosen
            // background. The objects are located by name, so these scene objects must exist, or
            // Find returns null and the GetComponent call throws.
            GameObject.Find("Backround_001").GetComponent<SpriteRenderer>().sprite = GameObject.Find("textures_object").GetComponent<TexruresScript>().bg_01[GameInfo.current.current_bg];
            GameObject.Find("Backround_002").GetComponent<SpriteRenderer>().sprite = GameObject.Find("textures_object").GetComponent<TexruresScript>().bg_02[GameInfo.current.current_bg];
            GameObject.Find("Sun").GetComponent<SpriteRenderer>().sprite = GameObject.Find("textures_object").GetComponent<TexruresScript>().sun[GameInfo.current.current_bg];
            GameObject.Find("sky").GetComponent<SpriteRenderer>().sprite = GameObject.Find("textures_object").GetComponent<TexruresScript>().sky[GameInfo.current.current_bg];
            GameObject.Find("Mountains").GetComponent<SpriteRenderer>().sprite = GameObject.Find("textures_object").GetComponent<TexruresScript>().mountains[GameInfo.current.current_bg];
            
        }


    }

    /// <summary>
    /// Works like the background handler, but the price is 50 coins and the label index is offset
    /// by 4. Selecting a bought skin records it as current_skin and highlights its button.
    /// </summary>
    public void Shop_Skins_Button(int number)  //btn[0-3] for skins
    {
        if (GameInfo.current.player_skins[number] == false) //if skin is not bought
        {
            if (GameInfo.current.player_coins >= 50)//and if player has enough coins
            {
                GameInfo.current.player_skins[number] = true;
                GameInfo.current.player_coins -= 50;
                shop_skins_locks[number].GetComponent<Image>().sprite = lock_opened;
                coins.text = GameInfo.current.player_coins.ToString();
                all_texts[number + 4].text = "SOLD";
                ButtonsIterractebleCheck();
                SaveLoad.Save();
            }
        }
        
        else //if skin is bought - set it as cuttent skin - souunding in session
        {
            GameInfo.current.current_skin = number;
            
            // Resets the tint of all four skin buttons before marking the chosen one, so only one
            // stays red.
            for (int i = 0; i < 4; i++)
            {
                var cb = sk_buttons[i].colors;
                sk_buttons[i].image.color = new Color(255, 255, 255, 255);
                cb.normalColor = new Color(255, 255, 255, 255);
                sk_buttons[i].colors = cb;
            }
            var colors = sk_buttons[number].colors;
            colors.normalColor = Color.red;
            sk_buttons[number].colors = colors;
            sk_buttons[number].image.color = Color.red;
        }
    }

    /// <summary>
    /// Buys one 0.1 step of the given upgrade. Affordability is tested against the price from the
    /// level before the step, and the charge uses the level after it, which matches the shown
    /// price. For example, at level 0.2 it needs more than about 50 coins, raises the level to 0.3
    /// and deducts about 75.
    /// </summary>
    public void Shop_Upgrades_Button(int number)
    {
        if ((GameInfo.current.player_coins > ((int)(GameInfo.current.player_ups[number] * 10f * 25f))) && GameInfo.current.player_ups[number] < 1)
        {
            GameInfo.current.player_ups[number] += 0.1f;
            GameInfo.current.player_coins -= ((int)(GameInfo.current.player_ups[number] * 10f * 25f));
            shop_upgrades_progress_bars[number].fillAmount = GameInfo.current.player_ups[number];
            coins.text = GameInfo.current.player_coins.ToString();
            // At the full level the label becomes "SOLD". Otherwise it shows the price of the next
            // step, using the same formula as Start.
            if (GameInfo.current.player_ups[number] >= 1)
            {
                all_texts[number + 8].text = "SOLD";
            }
            else
            {
                all_texts[number + 8].text = ((int)((GameInfo.current.player_ups[number] + 0.1f) * 10f * 25f)).ToString();
            }
            ButtonsIterractebleCheck();
            SaveLoad.Save();
        }
    }

    /// <summary>
    /// Only ever sets interactable to false. Coins only decrease in this script, so a button
    /// disabled here stays disabled until the scene reloads and Start re-evaluates it.
    /// </summary>
    private void ButtonsIterractebleCheck() //check for available buttons/buying
    {
        for (int i = 0; i < 4; i++)
        {
            // Also catches upgrades already at the full level, whose price formula gives about
            // 275, more than any lower coin count can cover.
            if (GameInfo.current.player_coins < ((int)((GameInfo.current.player_ups[i] + 0.1f) * 10f * 25f)))
            {
                up_buttons[i].interactable = false;
            }
            // Owned skins and backgrounds stay clickable regardless of coins, because clicking
            // them selects rather than buys.
            if (GameInfo.current.player_coins < 50 && !GameInfo.current.player_skins[i])
            {
                sk_buttons[i].interactable = false;
            }
            if (GameInfo.current.player_coins < 100 && !GameInfo.current.player_bgs[i])
            {
                bg_buttons[i].interactable = false;
            }
        }
    }

    public void Shop_Skins() //button for "Skins" in shop
    {
        shop_panel.SetActive(false);
        shop_skins_panel.SetActive(true);
        everething_closed = false;
    }

    /// <summary>
    /// Unlike the other two shop sections, this leaves everething_closed unchanged. It is already
    /// false from opening the shop, so Escape still closes everything.
    /// </summary>
    public void Shop_Upgrades() //button for "Upgrides" in shop
    {
        shop_panel.SetActive(false);
        shop_upgrades_panel.SetActive(true);
    }

    public void Difficulty_Change() //button for "Difficluty" in shop
    {
        // Cycles 0 → 1 → 2 → 0. Any other stored value matches no case, so it stays unchanged but
        // is still saved.
        switch (GameInfo.current.difficulty_level)
        {
            case 0:
                GameInfo.current.difficulty_level = 1;
                difficulty_button.image.overrideSprite = dif_sprites[1];
                break;
            case 1:
                GameInfo.current.difficulty_level = 2;
                difficulty_button.image.overrideSprite = dif_sprites[2];
                break;
            case 2:
                GameInfo.current.difficulty_level = 0;
                difficulty_button.image.overrideSprite = dif_sprites[0];
                break;
        }
        SaveLoad.Save();
        high_score.text = (int)GameInfo.current.player_max_score[GameInfo.current.difficulty_level] + " m";
    }

    /// <summary>
    /// Mirrors Shop: closes the sub-panels and tutorial pages, then toggles settings, hiding the
    /// shop when settings opens.
    /// </summary>
    public void Settings() //Settings button
    {
        CancelExit();
        shop_backgrounds_panel.SetActive(false);
        shop_skins_panel.SetActive(false);
        shop_upgrades_panel.SetActive(false);
        tutorial_buttons[0].gameObject.SetActive(false);
        tutorial_buttons[1].gameObject.SetActive(false);
        tutorial_buttons[2].gameObject.SetActive(false);
        authors_panel.gameObject.SetActive(false);

        if (setting_panel.activeSelf == false)
        {
            shop_panel.SetActive(false);
            setting_panel.SetActive(true);
            everething_closed = false;
        }
        else
        { 
            setting_panel.SetActive(false);
            everething_closed = true;
        }
    }

    /// <summary>
    /// Steps through three tutorial pages. Each step hides the previous page and shows the next,
    /// and step 3 hides the last page and marks everything closed. Step 0 also hides settings, so
    /// the tutorial can be started from there.
    /// </summary>
    public void Tutorial(int n) //first time tutorial
    {
        switch (n)
        {
            case 0:
                tutorial_buttons[0].gameObject.SetActive(true);
                setting_panel.SetActive(false);
                break;
            case 1:
                tutorial_buttons[0].gameObject.SetActive(false);
                tutorial_buttons[1].gameObject.SetActive(true);
                break;
            case 2:
                tutorial_buttons[1].gameObject.SetActive(false);
                tutorial_buttons[2].gameObject.SetActive(true);
                break;
            case 3:
                tutorial_buttons[2].gameObject.SetActive(false);
                everething_closed = true;
                break;
        }


    }

    /// <summary>
    /// Opening the authors view replaces the settings panel. Closing it returns to the bare main
    /// menu and marks everything closed.
    /// </summary>
    public void Authors(bool check) //button for opening/closing Authors widow
    {
        if(check)
        {
            authors_panel.gameObject.SetActive(true);
            setting_panel.SetActive(false);

        }
        else
        {
            authors_panel.gameObject.SetActive(false);
            everething_closed = true;
        }

    }

    /// <summary>
    /// Flips between touch control (flag true, tutorial sprites 0-2) and accelerometer control
    /// (flag false, sprites 3-5). The tutorial pages are re-skinned so they always describe the
    /// active scheme.
    /// </summary>
    public void Controls() //Setting for movment
    {
        if (!control_flag) //if touch
        {
            control_button.image.overrideSprite = control_sprite_2; //set touch menu image         
            control_flag = true; //set true flag
            tutorial_buttons[0].image.overrideSprite = tutorial_sprites[0]; //control mod tutorial plus set sprite
            tutorial_buttons[1].image.overrideSprite = tutorial_sprites[1];
            tutorial_buttons[2].image.overrideSprite = tutorial_sprites[2];
        }
        else // if acc
        {
            control_button.image.overrideSprite = control_sprite_1; //set acc menu image
            control_flag = false; //set false flag
			tutorial_buttons[0].image.overrideSprite = tutorial_sprites[3]; //control mod tutorial plus set sprite
			tutorial_buttons[1].image.overrideSprite = tutorial_sprites[4];
			tutorial_buttons[2].image.overrideSprite = tutorial_sprites[5];
        }
        // The new sprites can differ in size, so each image is resized to its sprite's native
        // dimensions after the swap.
        tutorial_buttons[0].image.SetNativeSize(); //next time resize image to normal size
        tutorial_buttons[1].image.SetNativeSize();
        tutorial_buttons[2].image.SetNativeSize();
        GameInfo.current.control = control_flag;
        SaveLoad.Save();
    }

    /// <summary>
    /// These back buttons hide their panel without changing everething_closed. The next Escape
    /// therefore runs CloseEverething, and only a later press reaches the exit panel.
    /// </summary>
    public void Exit_Settings() //Back button in settings
    {
        setting_panel.SetActive(false);
    }

    public void Exit_Shop() //Back button to shop
    {
        shop_panel.SetActive(false);
    }

    /// <summary>
    /// AudioListener.volume is the global volume for all audio, so muting here silences every sound
    /// until it is set again.
    /// </summary>
    public void Sound() //Sound button
    {
        if (sound_flag) //ifn sound is on
        {
            sound_button.image.overrideSprite = sound_off_sprite; //set sound off sprite
            AudioListener.volume = 0; //set sound off
            sound_flag = false; //flag is now false (not sound on)
        }
        else //ifn sound is off
        {
            sound_button.image.overrideSprite = sound_on_sprite; //set sound on sprite
            AudioListener.volume = 1; //set sound on
            sound_flag = true; //flag is true
        }
        // Stored in GameInfo and saved, so Start applies the same mute state on the next launch.
        GameInfo.current.sound = sound_flag;
        SaveLoad.Save();
    }

    /// <summary>
    /// Escape is handled in two stages. With anything open, it closes everything. With nothing
    /// open, the first press shows the exit panel and a press while that panel is visible quits.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (everething_closed) //if everything is closed
            {
                if (exit_panel.gameObject.activeSelf) //if exit panel active
                {
                    FinalExit(); //close the game
                }
                else
                {
                    exit_panel.gameObject.SetActive(true); // else exit panel is opened
                }
            }
            else
            {
                CloseEverething(); //close everithing
            }
        }
    }

    public void FinalExit() //exit game
    {
        // Application.Quit has no effect in the Unity editor, only in a built player.
        Application.Quit();
    }

    public void CancelExit() //cancel exit -> close exit panel, go back
    {
        exit_panel.gameObject.SetActive(false);
    }

    /// <summary>
    /// Used by Escape to return to the bare main menu. It hides every panel, sub-panel and tutorial
    /// page, so it is correct whatever combination is open.
    /// </summary>
    public void CloseEverething() //close everithing (except main menu)
    {
        exit_panel.gameObject.SetActive(false);
        authors_panel.gameObject.SetActive(false);
        setting_panel.SetActive(false);
        shop_panel.SetActive(false);
        tutorial_buttons[0].gameObject.SetActive(false);
        tutorial_buttons[1].gameObject.SetActive(false);
        tutorial_buttons[2].gameObject.SetActive(false);

        //shop skins
        shop_backgrounds_panel.SetActive(false);
        shop_skins_panel.SetActive(false);
        shop_upgrades_panel.SetActive(false);

        everething_closed = true;
    }

    public void PlaySound() //menu bg sound
    {
        // Needs an AudioSource on this same object. Each call restarts the clip from the
        // beginning.
        GetComponent<AudioSource>().Play();
    }
}
