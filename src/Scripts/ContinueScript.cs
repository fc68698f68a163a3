/*
 * Runs the in-run pause and continue flow for a two-player rope-climbing game and keeps the run's
 * progress in the shared GameInfo.current record. Pause toggles time, audio and HUD. Respawn puts
 * both players, their joints and the five chain links back at the respawn point, and it can be
 * reached by paying coins or through the ad script's reward callback. Retry, ExitToMainMenu, the
 * hardware keys and quitting all fold the run's results into the save and call SaveLoad.Save,
 * while GameInfo's constructor reads that save back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(Button))]

public class ContinueScript : MonoBehaviour
{

    public GameObject continue_panel;
    public Button pause_button;
    public Button to_main_menu_button;
    public Sprite pause_button_sprite, play_button_sprite;
    /// <summary>
    /// Each chain link's offset from the respawn object. Respawn adds the respawn position to it,
    /// so entry i is where link i lands.
    /// </summary>
    private Vector3[] chains_tr_pos_plus = new Vector3[5];
    /// <summary>
    /// Rotation each chain link is reset to. Start fills all five entries with the identity
    /// rotation.
    /// </summary>
    private Quaternion[] chains_tr_rot = new Quaternion[5];
    public GameObject[] chains = new GameObject[5];
    public GameObject player_01, player_02;
    /// <summary>
    /// True while the game is paused. Respawn sets it to true before calling Pause, so Pause takes
    /// its resume branch.
    /// </summary>
    private bool pause_flag;
    public GameObject player_info;
    public GameObject active_obj;
    public GameObject control_buttons;
    public GameObject respawn_trigger;
    public Button pay_button, watch_ad_button;
    /// <summary>
    /// Set only by a successful Pay. Nothing in this class reads it back.
    /// </summary>
    public bool payed = false;
    // Use this for initialization
    void Start()
    {

        // The on-screen control buttons are shown only when the saved settings turn on touch
        // controls.
        if (GameInfo.current.control == true)
        {
            control_buttons.SetActive(true);
        }
        for (int i = 0; i < 5; ++i)
        {
            chains_tr_rot[i] = Quaternion.identity;
        }
        // The x offsets run from -1.80 to -0.32. Respawn places player_01 at x -2.096 and
        // player_02 at 0 from the respawn point, so the links sit between the two players.
        chains_tr_pos_plus[0] = new Vector3(-1.8043426f, 0.033273f, -0.328125f);
        chains_tr_pos_plus[1] = new Vector3(-1.4357522f, 0.034272f, -0.328125f);
        chains_tr_pos_plus[2] = new Vector3(-1.0707525f, 0.022273f, -0.328125f);
        chains_tr_pos_plus[3] = new Vector3(-0.704752f, 0.019273f, -0.328125f);
        chains_tr_pos_plus[4] = new Vector3(-0.320752f, 0.013273f, -0.328125f);
    }

    /// <summary>
    /// Respawns at once and then locks the ad button, so it gives one continue per scene.
    /// </summary>
    public void WatchAdd()
    {
        Respawn();
        watch_ad_button.interactable = false;
    }

    /// <summary>
    /// Toggles pause. Freezing sets timeScale to 0 and mutes all audio. Resuming runs only while
    /// continue_panel is hidden, so the game can't be unpaused while the continue offer is on
    /// screen.
    /// </summary>
    public void Pause()
    {
        if (pause_flag == false)
        {
            if (GameInfo.current.control == true)
            {
                control_buttons.SetActive(false);
            }

            Time.timeScale = 0;
            AudioListener.pause = true;
            pause_button.image.overrideSprite = play_button_sprite;
            to_main_menu_button.gameObject.SetActive(true);
            player_info.SetActive(false);
            pause_flag = true;
        }
        else if (continue_panel.activeSelf == false)
        {
            if (GameInfo.current.control == true)
            {
                control_buttons.SetActive(true);
            }

            Time.timeScale = 1;
            AudioListener.pause = false;
            pause_button.image.overrideSprite = pause_button_sprite;
            to_main_menu_button.gameObject.SetActive(false);
            player_info.SetActive(true);
            pause_flag = false;
        }
    }

    /// <summary>
    /// Charges 50 coins against the banked coins plus this run's coins. For example, 40 banked and
    /// 15 earned: 55 is at least 50, so player_coins becomes 40 + (15 - 50) = 5 and current_coins
    /// becomes 0. With 30 and 10 nothing happens.
    /// </summary>
    public void Pay()
    {
        if (GameInfo.current.player_coins + GameInfo.current.current_coins >= 50)
        {
            GameInfo.current.player_coins += GameInfo.current.current_coins - 50;
            GameInfo.current.current_coins = 0;
            Respawn();
            pay_button.interactable = false;
            payed = true;
        }
    }
    /// <summary>
    /// Resets the run after a fall. player_01 becomes the mover and player_02 the anchor, held by a
    /// FixedJoint2D to the respawn trigger's respawn_obj. Velocities, bonuses and chain links are
    /// reset, the continue panel is hidden and the game is unpaused.
    /// </summary>
    public void Respawn()
    {
        // The mass, gravity and DistanceJoint2D settings are rewritten only when player_01 is the
        // clutching player. Otherwise they are left as they are.
        if (player_01.GetComponent<ClutchScript>().enabled == true)
        {
            player_01.GetComponent<Rigidbody2D>().mass = 50f;
            player_01.GetComponent<Rigidbody2D>().gravityScale = 1f;
            player_01.GetComponent<DistanceJoint2D>().enabled = true;
            player_02.GetComponent<Rigidbody2D>().mass = 100f;
            player_02.GetComponent<Rigidbody2D>().gravityScale = 0f;
            player_02.GetComponent<DistanceJoint2D>().enabled = false;
        }

        player_01.GetComponent<Transform>().position = respawn_trigger.GetComponent<PlayerRespawnScript>().respawn_obj.GetComponent<Transform>().position + new Vector3(-2.0959997f, 0.038f, 0f);
        player_02.GetComponent<Transform>().position = respawn_trigger.GetComponent<PlayerRespawnScript>().respawn_obj.GetComponent<Transform>().position;

        // Three bonus slots per player are assumed. A slot is moved only when both its
        // this_bonuses and other_bonuses entries exist, and only for a player whose MoveScript is
        // enabled, that is, before the role swap below.
        for (int i = 0; i < 3; i++)
        {
            if (player_01.GetComponent<MoveScript>().enabled == true)
            {
                if ((player_01.GetComponent<MoveScript>().this_bonuses[i] != null) && (player_01.GetComponent<MoveScript>().other_bonuses[i] != null))
                {
                    player_01.GetComponent<MoveScript>().this_bonuses[i].GetComponent<Transform>().position = player_01.GetComponent<Transform>().position;
                    player_01.GetComponent<MoveScript>().other_bonuses[i].GetComponent<Transform>().position = player_02.GetComponent<Transform>().position;
                }
            }
            if (player_02.GetComponent<MoveScript>().enabled == true)
            {
                if ((player_02.GetComponent<MoveScript>().this_bonuses[i] != null) && (player_02.GetComponent<MoveScript>().other_bonuses[i] != null))
                {
                    player_02.GetComponent<MoveScript>().this_bonuses[i].GetComponent<Transform>().position = player_02.GetComponent<Transform>().position;
                    player_02.GetComponent<MoveScript>().other_bonuses[i].GetComponent<Transform>().position = player_01.GetComponent<Transform>().position;
                }
            }
        }
        // The joint and script swap makes player_02 the anchor and player_01 the mover. Both
        // clutch flags are cleared.
        player_01.GetComponent<FixedJoint2D>().connectedBody = null;
        player_01.GetComponent<FixedJoint2D>().enabled = false;
        player_02.GetComponent<FixedJoint2D>().enabled = true;
        player_02.GetComponent<FixedJoint2D>().connectedBody = respawn_trigger.GetComponent<PlayerRespawnScript>().respawn_obj.GetComponent<Rigidbody2D>();
        player_01.GetComponent<ClutchScript>().cl = false;
        player_02.GetComponent<ClutchScript>().cl = false;
        player_01.GetComponent<ClutchScript>().enabled = false;
        player_02.GetComponent<ClutchScript>().enabled = true;
        player_02.GetComponent<MoveScript>().enabled = false;
        player_01.GetComponent<MoveScript>().enabled = true;
        player_01.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        player_02.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        for (int i = 0; i < 5; ++i)
        {
            chains[i].GetComponent<Transform>().position = chains_tr_pos_plus[i] + respawn_trigger.GetComponent<PlayerRespawnScript>().respawn_obj.GetComponent<Transform>().position;
            chains[i].GetComponent<Transform>().rotation = chains_tr_rot[i];
        }
        continue_panel.SetActive(false);
 
        pause_button.gameObject.SetActive(true);
 
        // Forcing the flag to true makes the following Pause call resume play, since
        // continue_panel was just hidden.
        pause_flag = true;
        Pause();
    }

    public void Retry()
    {
        Save_Your_Stuff();
        SaveLoad.Save();
        // timeScale and audio pause are global, so they are restored here. Otherwise a scene
        // loaded from the pause menu would start frozen and silent.
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene("Scene1");
    }

    public void ExitToMainMenu()
    {
        Save_Your_Stuff();
        SaveLoad.Save();
        Time.timeScale = 1;
        AudioListener.pause = false;
        SceneManager.LoadScene("MainMenu");
    }

    /// <summary>
    /// Folds this run into the saved totals for the current difficulty_level (used as an index into
    /// the three-entry arrays). The best score is raised when beaten. Best height is stored with
    /// best time, and on a tied time the equal or greater height wins. current_coins is zeroed so
    /// that a second call, such as Escape followed by Exit, doesn't bank the coins twice.
    /// </summary>
    void Save_Your_Stuff()
    {
        GameInfo.current.player_coins += GameInfo.current.current_coins;
        if (GameInfo.current.current_score > GameInfo.current.player_max_score[GameInfo.current.difficulty_level])
        {
            GameInfo.current.player_max_score[GameInfo.current.difficulty_level] = GameInfo.current.current_score;
        }
        if (GameInfo.current.current_time > GameInfo.current.player_max_time[GameInfo.current.difficulty_level])
        {
            GameInfo.current.player_max_time[GameInfo.current.difficulty_level] = GameInfo.current.current_time;
            GameInfo.current.player_max_height[GameInfo.current.difficulty_level] = GameInfo.current.current_height;
        }
        else if (GameInfo.current.current_time == GameInfo.current.player_max_time[GameInfo.current.difficulty_level])
        {
            if (GameInfo.current.current_height >= GameInfo.current.player_max_height[GameInfo.current.difficulty_level])
            {
                GameInfo.current.player_max_height[GameInfo.current.difficulty_level] = GameInfo.current.current_height;
            }
        }
        GameInfo.current.current_coins = 0;
    }

    /// <summary>
    /// Sends input to whichever player has MoveScript enabled. If both are enabled, player_02 wins.
    /// If neither is, the previous active_obj is used.
    /// </summary>
    public void LeftButtonPressed()
    {
        if (player_01.GetComponent<MoveScript>().enabled)
        {
            active_obj = player_01;
        }
        if (player_02.GetComponent<MoveScript>().enabled)
        {
            active_obj = player_02;
        }
        active_obj.GetComponent<MoveScript>().Left();
    }

    public void RightButtonPressed()
    {
        if (player_01.GetComponent<MoveScript>().enabled)
        {
            active_obj = player_01;
        }
        if (player_02.GetComponent<MoveScript>().enabled)
        {
            active_obj = player_02;
        }
        active_obj.GetComponent<MoveScript>().Right();
    }

    public void CentreButtonPressed()
    {
        if (player_01.GetComponent<MoveScript>().enabled)
        {
            active_obj = player_01;
        }
        if (player_02.GetComponent<MoveScript>().enabled)
        {
            active_obj = player_02;
        }
        active_obj.GetComponent<MoveScript>().Space();
    }

    void Update()
    {
        // Escape, Menu and Home each toggle pause and save. Pressing one while paused therefore
        // resumes play, and still saves.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Pause();
            Save_Your_Stuff();
            SaveLoad.Save();
            
        }
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            Pause();
            Save_Your_Stuff();
            SaveLoad.Save();
            
        }
        if (Input.GetKeyDown(KeyCode.Home))
        {
            Pause();
            Save_Your_Stuff();
            SaveLoad.Save();
        }
    }

   
    void OnApplicationQuit()
    {
        Save_Your_Stuff();
        SaveLoad.Save();
    }
    
}

[System.Serializable]
public class GameInfo
{
    /// <summary>
    /// Single shared game state used by every script. The save data is also a GameInfo read by
    /// SaveLoad.
    /// </summary>
    public static GameInfo current;
    public int player_coins, current_coins;
    public float[] player_max_time = new float[3];
    public float[] player_max_height = new float[3];
    public float[] player_max_score = new float[3];
    public float current_time, current_height, current_score;
    /// <summary>
    /// Default unlocks when no save file exists: background 3 and skin 0. They match current_bg = 3
    /// and current_skin = 0.
    /// </summary>
    public bool[] player_bgs = new bool[4] { false, false, false, true };
    public bool[] player_skins = new bool[4] { true, false, false, false };
    public float[] player_ups = new float[4];
    public int current_bg = 3, current_skin;
    public bool sound = true, control = false;
    public int difficulty_level;

    /// <summary>
    /// Uses the defaults above unless the save file exists, in which case it overwrites them from
    /// SaveLoad.savedGame. Loading happens inside the constructor, so each new GameInfo reads the
    /// file again.
    /// </summary>
    public GameInfo()
    {
        if (System.IO.File.Exists(Application.persistentDataPath + "/savedGame.gd"))
        {
            SaveLoad.Load();
            player_coins = SaveLoad.savedGame.player_coins + current_coins;
            // These three arrays take the loaded object's arrays themselves. The four-entry arrays
            // below are copied element by element, so the loaded arrays need at least four
            // entries.
            player_max_height = SaveLoad.savedGame.player_max_height;
            player_max_time = SaveLoad.savedGame.player_max_time;
            player_max_score = SaveLoad.savedGame.player_max_score;
            for (int j = 0; j < 4; j++)
            {
                player_bgs[j] = SaveLoad.savedGame.player_bgs[j];
                player_skins[j] = SaveLoad.savedGame.player_skins[j];
                player_ups[j] = SaveLoad.savedGame.player_ups[j];
            }
            current_bg = SaveLoad.savedGame.current_bg;
            current_skin = SaveLoad.savedGame.current_skin;
            sound = SaveLoad.savedGame.sound;
            control = SaveLoad.savedGame.control;
            difficulty_level = SaveLoad.savedGame.difficulty_level;
        }
    }
}
