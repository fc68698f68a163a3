// Builds the objects of the scenes "MainMenu" and "Scene1" in code, in place of Unity's scene files
// (not in the project): names, tags, components and public fields that the scripts look up.
// Prefabs are inactive objects; sprites are blank placeholders.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Pairs each scene name with the method that builds it, so SceneManager.LoadScene can build
    /// the scene by name.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Scene1", Scene1);
    }

    // A fresh engine with the scene loaded and its scripts started.
    public static void Open(string name)
    {
        Host.Reset();
        Register();
        SceneManager.LoadScene(name);
        Host.Frame();
        Host.Frame();
    }

    // What the physics engine reports when two colliders meet: the message goes to both objects.
    public static void Contact(GameObject a, GameObject b, string message)
    {
        // Each side gets the other's Collider2D as its argument, as a trigger callback does.
        a.SendMessage(message, b.GetComponent<Collider2D>());
        b.SendMessage(message, a.GetComponent<Collider2D>());
    }

    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            // Each sprite is named by kind and index, so Sprites("clouds", 3) gives clouds_0,
            // clouds_1 and clouds_2.
            sprites[i] = new Sprite { name = name + "_" + i };
        }
        return sprites;
    }

    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        // The tag is set before SetActive, so inactive templates carry their tag too. When not
        // given, active defaults to true and the tag to "Untagged".
        o.tag = tag;
        o.SetActive(active);
        return o;
    }

    static Button MakeButton(string name, bool active = true)
    {
        // Each button gets an Image alongside its Button component.
        GameObject o = Make(name, active);
        o.AddComponent<Image>();
        return o.AddComponent<Button>();
    }

    static Text MakeText(string name)
    {
        return Make(name).AddComponent<Text>();
    }

    static GameObject Textures()
    {
        TexruresScript t = Make("textures_object").AddComponent<TexruresScript>();
        // Every array length matches what TexruresScript declares: 4 for the single-sprite kinds,
        // 16 for the platform and skin kinds, and 12 for owls, nests and bonuses.
        t.bg_01 = Sprites("bg_01", 4);
        t.bg_02 = Sprites("bg_02", 4);
        t.mountains = Sprites("mountains", 4);
        t.sky = Sprites("sky", 4);
        t.sun = Sprites("sun", 4);
        t.rocks = Sprites("rocks", 4);
        t.chain = Sprites("chain", 4);
        t.coins = Sprites("coins", 4);
        t.record_line = Sprites("record_line", 4);
        t.small_squares = Sprites("small_squares", 16);
        t.small_dotted_squares = Sprites("small_dotted_squares", 16);
        t.big_squares = Sprites("big_squares", 16);
        t.big_dotted_squares = Sprites("big_dotted_squares", 16);
        t.rectangulars = Sprites("rectangulars", 16);
        t.dotted_rectangulars = Sprites("dotted_rectangulars", 16);
        t.skin_obj_1 = Sprites("skin_obj_1", 16);
        t.skin_obj_2 = Sprites("skin_obj_2", 16);
        t.owls = Sprites("owls", 12);
        t.nests = Sprites("nests", 12);
        t.bonuses = Sprites("bonuses", 12);
        return t.gameObject;
    }

    // An object with a sprite; with a texture number it takes its sprite from textures_object,
    // and a sliding one moves down the screen.
    static GameObject Look(string name, int obj_number, GameObject textures, bool slides, bool active = true, string tag = "Untagged")
    {
        // Every look gets a SpriteRenderer and a Collider2D, so any of them can take part in
        // Contact.
        GameObject o = Make(name, active, tag);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<Collider2D>();
        // An obj_number of -1 skips TextureChoseScript, leaving the object without a sprite chosen
        // from textures_object.
        if (obj_number >= 0)
        {
            TextureChoseScript t = o.AddComponent<TextureChoseScript>();
            t.obj_number = obj_number;
            t.TextureObject = textures;
        }
        if (slides)
        {
            o.AddComponent<Rigidbody2D>();
            o.AddComponent<SlideDown>();
        }
        return o;
    }

    static GameObject Platform(string name, int obj_number, GameObject textures, bool dotted)
    {
        // Platforms are inactive templates tagged Finish that slide. Program.Nearest only
        // considers active objects, so it never picks a template itself.
        GameObject o = Look(name, obj_number, textures, true, false, "Finish");
        if (dotted)
        {
            // Only dotted platforms shake and can fall. Their FallDown starts disabled with
            // MaxTimer 3 and is not enabled anywhere in this builder.
            o.AddComponent<ShakeScript>();
            FallDown fall = o.AddComponent<FallDown>();
            fall.MaxTimer = 3;
            fall.enabled = false;
        }
        return o;
    }

    static void MainMenu()
    {
        GameObject textures = Textures();
        Look("Backround_001", 0, textures, false);
        Look("Backround_002", 1, textures, false);
        Look("Sun", 4, textures, true);
        Look("sky", 3, textures, false);
        Look("Mountains", 2, textures, true);

        GameObject canvas = Make("Canvas");
        // The Canvas needs an Image, a Button and an AudioSource next to MenuScript.
        canvas.AddComponent<Image>();
        canvas.AddComponent<Button>();
        canvas.AddComponent<AudioSource>();
        MenuScript menu = canvas.AddComponent<MenuScript>();
        menu.main_info = Make("main_info");
        menu.coins = MakeText("coins");
        menu.high_score = MakeText("high_score");
        menu.main_buttons = Make("main_buttons");
        menu.shop_panel = Make("shop_panel", false);
        menu.setting_panel = Make("setting_panel", false);
        menu.shop_backgrounds_panel = Make("shop_backgrounds_panel", false);
        menu.shop_skins_panel = Make("shop_skins_panel", false);
        menu.shop_upgrades_panel = Make("shop_upgrades_panel", false);
        menu.exit_panel = Make("exit_panel", false);
        menu.authors_panel = MakeButton("authors_panel", false);
        menu.sound_button = MakeButton("sound_button");
        menu.sound_on_sprite = new Sprite { name = "sound_on" };
        menu.sound_off_sprite = new Sprite { name = "sound_off" };
        menu.difficulty_button = MakeButton("difficulty_button");
        menu.dif_sprites = Sprites("difficulty", 3);
        menu.control_button = MakeButton("control_button");
        menu.control_sprite_1 = new Sprite { name = "control_tilt" };
        menu.control_sprite_2 = new Sprite { name = "control_touch" };
        menu.tutorial_sprites = Sprites("tutorial", 6);
        menu.lock_opened = new Sprite { name = "lock_opened" };
        menu.lock_closed = new Sprite { name = "lock_closed" };
        // These assignments need MenuScript's arrays to exist with at least 3, 4 and 12 slots. The
        // three tutorial buttons start inactive.
        for (int i = 0; i < 3; i++)
        {
            menu.tutorial_buttons[i] = MakeButton("tutorial_" + i, false);
        }
        for (int i = 0; i < 4; i++)
        {
            menu.bg_buttons[i] = MakeButton("bg_button_" + i);
            menu.sk_buttons[i] = MakeButton("sk_button_" + i);
            menu.up_buttons[i] = MakeButton("up_button_" + i);
            menu.shop_backgrounds_locks[i] = Make("bg_lock_" + i);
            menu.shop_backgrounds_locks[i].AddComponent<Image>();
            menu.shop_skins_locks[i] = Make("sk_lock_" + i);
            menu.shop_skins_locks[i].AddComponent<Image>();
            menu.shop_upgrades_progress_bars[i] = Make("up_progress_" + i).AddComponent<Image>();
        }
        for (int i = 0; i < 12; i++)
        {
            // Program prints entries 8 to 11 of these as the upgrade prices.
            menu.all_texts[i] = MakeText("price_" + i);
        }
    }

    static void Scene1()
    {
        GameObject textures = Textures();
        GameObject control = Make("Control_Object");
        control.AddComponent<Collider2D>();
        LevelsScript levels = control.AddComponent<LevelsScript>();
        levels.shag = 30;

        Camera cam = Make("Main Camera").AddComponent<Camera>();
        // An orthographic size of 5 gives a view 10 units tall. At aspect 0.5625 (width over
        // height), that view is 5.625 units wide.
        cam.orthographicSize = 5;
        cam.aspect = 0.5625f;

        // Each template gets its own obj_number, from 5 to 10, as the number handed to its
        // TextureChoseScript.
        levels.small_square = Platform("surface_small_square", 5, textures, false);
        levels.big_square = Platform("surface_big_square", 7, textures, false);
        levels.rectangular = Platform("surface_rectangular", 9, textures, false);
        levels.small_dotted_square = Platform("surface_small_dotted_square", 6, textures, true);
        levels.big_dotted_square = Platform("surface_big_dotted_square", 8, textures, true);
        levels.dotted_rectangular = Platform("surface_dotted_rectangular", 10, textures, true);
        // The baran template has no TextureChoseScript and does not slide. The cave's
        // PunchFromCaveScript is given this template, with MaxTimer 4.
        levels.baran = Look("baran", -1, textures, false, false, "Dangers");
        levels.baran.AddComponent<PunchScript>();
        levels.cave = Look("cave", -1, textures, true, false, "Surroundings");
        levels.cave.AddComponent<ShakeScript>();
        PunchFromCaveScript punch = levels.cave.AddComponent<PunchFromCaveScript>();
        punch.baran = levels.baran;
        punch.MaxTimer = 4;
        levels.rock = Look("rock", 14, textures, false, false, "Dangers");
        levels.rock.AddComponent<Rigidbody2D>();
        levels.warning_001 = Look("warning", -1, textures, false, false);
        levels.warning_001.AddComponent<WarnongDisapear>();
        levels.spawn_check_obj = Make("spawn_check", false);
        levels.spawn_check_obj.AddComponent<Collider2D>();
        levels.spawn_check_obj.AddComponent<SpawnScript>();
        levels.spawn_trigger_obj = Look("spawn_trigger", -1, textures, true, false, "Respawn");
        levels.bonus_clutch = Look("bonus_clutch", 13, textures, true, false, "Surroundings");
        levels.bonus_power = Look("bonus_power", 13, textures, true, false, "Surroundings");
        levels.bonus_shield = Look("bonus_shield", 13, textures, true, false, "Surroundings");
        levels.coin = Look("coin", 19, textures, true, false, "Surroundings");
        levels.background = Look("Background", -1, textures, true, false, "NonTouchSurroundings");
        levels.bg_001 = Look("Backround_001", 0, textures, true, false, "NonTouchSurroundings");
        levels.bg_002 = Look("Backround_002", 1, textures, true, false, "NonTouchSurroundings");
        levels.best_result_line = Look("best_result_line", 20, textures, true, false, "NonTouchSurroundings");
        // Copies of the three background templates are placed at the origin. The templates stay in
        // LevelsScript's fields.
        Object.Instantiate(levels.background, new Vector2(0, 0), Quaternion.identity);
        Object.Instantiate(levels.bg_001, new Vector2(0, 0), Quaternion.identity);
        Object.Instantiate(levels.bg_002, new Vector2(0, 0), Quaternion.identity);
        Look("Sun", 4, textures, true);
        Look("sky", 3, textures, false);
        Look("Mountains", 2, textures, true);
        GameObject clouds = Look("clouds", -1, textures, true, false);
        // The clouds template gets three sprites for RandomSpriteScript, and one copy is placed at
        // (-15.05, 2.11). Both Restart objects are given the template.
        clouds.AddComponent<RandomSpriteScript>().spr_mass = Sprites("clouds", 3);
        Object.Instantiate(clouds, new Vector2(-15.05f, 2.11f), Quaternion.identity);

        GameObject player_01 = Player("player_01", 15, textures, true);
        GameObject player_02 = Player("player_02", 16, textures, false);
        // Each player's MoveScript points at the other's ClutchScript. Space, PutBonus and Update
        // reach the partner only through this link, so both must be set before the first frame.
        player_01.GetComponent<MoveScript>().other_clutch_script = player_02.GetComponent<ClutchScript>();
        player_02.GetComponent<MoveScript>().other_clutch_script = player_01.GetComponent<ClutchScript>();
        levels.obj_one = player_01;
        levels.obj_two = player_02;
        levels.obj_chain = Look("chain", 18, textures, false);

        GameObject canvas = Make("Canvas");
        canvas.AddComponent<Image>();
        canvas.AddComponent<Button>();
        ContinueScript cont = canvas.AddComponent<ContinueScript>();
        cont.player_01 = player_01;
        cont.player_02 = player_02;
        for (int i = 0; i < 5; i++)
        {
            // Writes into ContinueScript's chains array, which needs at least 5 slots.
            cont.chains[i] = Look("chain_link_" + i, 18, textures, false);
        }
        cont.player_info = Make("player_info");
        levels.gameinfo_text = MakeText("coins_text");
        levels.player_heigh_text = MakeText("height_text");
        cont.pause_button = MakeButton("pause_button");
        cont.pause_button_sprite = new Sprite { name = "pause" };
        cont.play_button_sprite = new Sprite { name = "play" };
        cont.to_main_menu_button = MakeButton("to_main_menu_button", false);
        cont.continue_panel = Make("continue_panel", false);
        cont.pay_button = MakeButton("pay_button");
        cont.watch_ad_button = MakeButton("watch_ad_button");
        cont.control_buttons = Make("control_buttons", false);
        LongClickScript left = MakeButton("left_button").gameObject.AddComponent<LongClickScript>();
        // The UnityEvent is created before AddListener, because adding a listener to a null event
        // field would throw.
        left.OnLongClick = new UnityEvent();
        left.OnLongClick.AddListener(cont.LeftButtonPressed);
        LongClickScript right = MakeButton("right_button").gameObject.AddComponent<LongClickScript>();
        right.OnLongClick = new UnityEvent();
        right.OnLongClick.AddListener(cont.RightButtonPressed);
        MakeButton("centre_button").gameObject.AddComponent<ButtonScript>();
        cont.respawn_trigger = Make("respawn_trigger");
        cont.respawn_trigger.AddComponent<Collider2D>();
        cont.respawn_trigger.AddComponent<PlayerRespawnScript>();

        // Both Restart objects share the same panel, buttons, clouds and ContinueScript.
        foreach (string name in new[] { "Restart", "Restart (2)" })
        {
            RestartScript restart = MakeButton(name).gameObject.AddComponent<RestartScript>();
            restart.gameObject.AddComponent<Collider2D>();
            restart.continue_panel = cont.continue_panel;
            restart.pause_button = cont.pause_button;
            restart.pay_button = cont.pay_button;
            restart.ad_button = cont.watch_ad_button;
            restart.clouds = clouds;
            restart.cont_s = cont;
        }

        Make("Ads").AddComponent<GoogleMobileAdsDemoScript>().cont_scr = cont;
    }

    // player_01 starts free (hanging on the chain), player_02 clutched, as ContinueScript.Respawn sets them.
    static GameObject Player(string name, int obj_number, GameObject textures, bool free)
    {
        // A free player has mass 50, gravity 1, its distance joint and MoveScript on. A clutched
        // player has mass 100, gravity 0, its fixed joint and ClutchScript on. These are the same
        // values MoveScript.Space sets when the players swap.
        GameObject o = Look(name, obj_number, textures, false, true, "Player");
        Rigidbody2D rb2d = o.AddComponent<Rigidbody2D>();
        rb2d.mass = free ? 50 : 100;
        rb2d.gravityScale = free ? 1 : 0;
        o.AddComponent<FixedJoint2D>().enabled = !free;
        o.AddComponent<DistanceJoint2D>().enabled = free;
        o.AddComponent<ClutchScript>().enabled = !free;
        MoveScript move = o.AddComponent<MoveScript>();
        move.enabled = free;
        // Left and Right move a player sideways at 3 units per second, or 6 after a power bonus
        // doubles x.
        move.x = 3;
        move.bonus_visualization_clutch = BonusMark("bonus_visualization_clutch");
        move.bonus_visualization_power = BonusMark("bonus_visualization_power");
        move.bonus_visualization_shield = BonusMark("bonus_visualization_shield");
        return o;
    }

    static GameObject BonusMark(string name)
    {
        // Each bonus mark is an inactive template that PutBonus copies. Each copy's
        // BonusEndScript.attached is then set to a player.
        GameObject o = Make(name, false);
        o.AddComponent<SpriteRenderer>();
        o.AddComponent<BonusEndScript>();
        return o;
    }
}
