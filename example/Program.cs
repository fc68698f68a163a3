// The host's part: loads MainMenu, runs frames and plays one short session through the
// scripts' own public methods and messages, printing what a player would see after each step.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // A fixed seed makes every value the scripts draw from UnityEngine.Random repeat from run
        // to run, so the printed session does too.
        UnityEngine.Random.InitState(3);
        // A new folder named by a new Guid means SaveLoad.Load finds no savedGame.gd from an
        // earlier run.
        Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "climbers-example-" + Guid.NewGuid());
        Scenes.Open("MainMenu");
        MenuScript menu = GameObject.Find("Canvas").GetComponent<MenuScript>();
        ShowMenu("Main menu", menu);
        menu.Tutorial(1);
        menu.Tutorial(2);
        menu.Tutorial(3);
        ShowMenu("Tutorial read", menu);

        // The lookups come after these frames, so GameObject.Find sees the objects of the scene
        // that Play opens rather than the menu's Canvas.
        menu.Play();
        Run(2);
        ContinueScript cont = GameObject.Find("Canvas").GetComponent<ContinueScript>();
        LevelsScript levels = GameObject.Find("Control_Object").GetComponent<LevelsScript>();
        ShowGame("Play: Scene1", cont, levels);

        Run(150);
        // player_02 starts clutched, so its FixedJoint2D's connectedBody is the object it holds.
        // The respawn trigger is told it met that object.
        GameObject held = cont.player_02.GetComponent<FixedJoint2D>().connectedBody.gameObject;
        Scenes.Contact(cont.respawn_trigger, held, "OnTriggerEnter2D");
        ShowGame("3 seconds later", cont, levels);

        float y = cont.player_01.transform.position.y;
        // The object must be tagged Finish and more than 1 unit above player_01, which skips the
        // platform it already swings near.
        GameObject above = Nearest(cont.player_01, o => o.tag == "Finish" && o.transform.position.y > y + 1);
        cont.player_01.transform.position = above.transform.position;
        Host.Tap();
        Run(2);
        // OnTriggerStay2D is sent both ways, as if player_01 were resting inside the platform's
        // collider when the tap is handled.
        Scenes.Contact(cont.player_01, above, "OnTriggerStay2D");
        Scenes.Contact(cont.respawn_trigger, above, "OnTriggerEnter2D");
        Run(1);
        ShowGame("Swung up to the platform above, tap: player_01 grabs it, player_02 lets go", cont, levels);

        // Nearest picks the closest coin copy to player_02. MoveScript.OnTriggerEnter2D matches
        // the name "coin(Clone)", adds one coin and destroys it.
        GameObject coin = Nearest(cont.player_02, o => o.name == "coin(Clone)");
        Scenes.Contact(cont.player_02, coin, "OnTriggerEnter2D");
        Run(1);
        ShowGame("Coin picked up", cont, levels);

        Scenes.Contact(GameObject.Find("Restart"), cont.player_02, "OnTriggerEnter2D");
        Run(1);
        ShowGame("Fell into Restart", cont, levels);

        GameObject.Find("Ads").GetComponent<GoogleMobileAdsDemoScript>().ShowAd();
        Run(50);
        ShowGame("Ad watched: respawned, one second later", cont, levels);

        cont.Pause();
        Run(1);
        ShowGame("Paused", cont, levels);

        GameObject.Find("Ads").GetComponent<GoogleMobileAdsDemoScript>().ShowExitAd();
        Run(2);
        ShowMenu("Back to the menu", GameObject.Find("Canvas").GetComponent<MenuScript>());
    }

    static void Run(int frames)
    {
        // Each Host.Frame call advances the engine by one frame.
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
        }
    }

    static GameObject Nearest(GameObject to, Func<GameObject, bool> which)
    {
        Vector3 p = to.transform.position;
        // Only active objects that pass the filter count, ranked by squared distance, which keeps
        // the same order as distance. From (0,0), (1,2) scores 5 and (3,0) scores 9, so (1,2)
        // wins. First throws when nothing matches.
        return Host.Objects.Where(o => o.activeSelf && which(o))
            .OrderBy(o => Math.Pow(o.transform.position.x - p.x, 2) + Math.Pow(o.transform.position.y - p.y, 2)).First();
    }

    static string Open(params GameObject[] panels)
    {
        // Lists the names of the active panels, or gives an empty string when none is active.
        return string.Join(", ", panels.Where(p => p.activeSelf).Select(p => p.name));
    }

    static void ShowMenu(string step, MenuScript menu)
    {
        Console.WriteLine("== " + step + " (scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ")");
        // all_texts has 12 entries, so Skip(8) prints entries 8 to 11.
        Console.WriteLine("   coins " + menu.coins.text + ", best " + menu.high_score.text
            + ", upgrade prices " + string.Join("/", menu.all_texts.Skip(8).Select(t => t.text)));
        Console.WriteLine("   open: " + Open(menu.shop_panel, menu.setting_panel, menu.exit_panel, menu.tutorial_buttons[0].gameObject,
            menu.tutorial_buttons[1].gameObject, menu.tutorial_buttons[2].gameObject, menu.authors_panel.gameObject));
    }

    static void ShowGame(string step, ContinueScript cont, LevelsScript levels)
    {
        // Space enables the grabbing player's ClutchScript and disables the other's, so if
        // player_02's is enabled, player_02 is the holder. Otherwise player_01 is taken as the
        // holder.
        string holder = cont.player_02.GetComponent<ClutchScript>().enabled ? "player_02" : "player_01";
        FixedJoint2D joint = GameObject.Find(holder).GetComponent<FixedJoint2D>();
        Console.WriteLine("== " + step + " (scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name + ")");
        // Prints "nothing" when the joint is off or its connectedBody is null or destroyed.
        Console.WriteLine("   coins " + levels.gameinfo_text.text + ", score " + levels.player_heigh_text.text
            + ", " + holder + " holds " + (joint.enabled && joint.connectedBody ? joint.connectedBody.name : "nothing")
            + ", pay " + (cont.pay_button.interactable ? "usable" : "disabled")
            + ", ad " + (cont.watch_ad_button.interactable ? "usable" : "disabled"));
        Console.WriteLine("   open: " + Open(cont.player_info, cont.continue_panel, cont.to_main_menu_button.gameObject, cont.pause_button.gameObject));
    }
}
