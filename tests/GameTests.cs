/*
 * Checks the game scene end to end on the engine stub. Each test builds the scene through World
 * and Game, drives it with trigger, pointer or mouse messages and with Host.Frame or World.Run,
 * and then asserts on live objects, component fields, saved GameInfo and the active scene name.
 * xUnit makes a new GameTests for each test, so World.Fresh in the constructor runs before every
 * one. Destroy only queues, and keys, taps and scene loads are settled at the end of Host.Frame,
 * so most checks follow a frame. The ads stub plays an ad's events inside Show, so ad checks need
 * no frame.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

// The jobs of the game scene (shared/jobs.md G1-G11).
public class GameTests
{
    public GameTests()
    {
        World.Fresh();
    }

    /// <summary>
    /// Host.Objects already leaves out destroyed objects, so a platform drops out of this count
    /// only after the Host.Frame that handles its Destroy.
    /// </summary>
    static int Platforms => Host.Objects.Count(o => o.tag == "Finish" && o.activeSelf);

    [Fact]
    public void G1_Level_PlacesThePairAndSpawnsTheNextScreens()
    {
        Game game = new Game();
        int first = Platforms;
        Vector3 p2 = game.p2.transform.position;

        Assert.True(first > 5);
        Assert.Equal("Finish", game.Held.tag);
        Assert.Equal(p2.x, game.Held.transform.position.x);
        // p1 is expected 2.0959997 to the left of p2 on the held platform; G6 checks the same
        // offset after paying to continue.
        Assert.Equal(p2.x - 2.0959997f, game.p1.transform.position.x, 4);
        Assert.Equal(1, World.Count("spawn_trigger(Clone)"));

        Scenes.Contact(World.First("spawn_check(Clone)"), World.First("spawn_trigger(Clone)"), "OnTriggerEnter2D");
        Host.Frame();
        Assert.True(Platforms > first);
        Assert.Equal(2, World.Count("spawn_trigger(Clone)"));
        Assert.True(World.Count("coin(Clone)") > 0);

        GameObject control = game.levels.gameObject;
        Scenes.Contact(control, World.First("Background(Clone)"), "OnTriggerEnter2D");
        Scenes.Contact(control, World.First("Backround_001(Clone)"), "OnTriggerEnter2D");
        Host.Frame();
        Assert.Equal(2, World.Count("Background(Clone)"));
        Assert.Equal(2, World.Count("Backround_001(Clone)"));

        GameObject leaving = Host.Objects.First(o => o.tag == "Finish" && o.activeSelf);
        // Destroy only queues the platform, so the check waits for a frame; Object's bool
        // conversion reads false once Host.Frame has marked the platform destroyed.
        Scenes.Contact(control, leaving, "OnTriggerExit2D");
        Host.Frame();
        Assert.False(leaving);
    }

    [Fact]
    public void G2_HudShowsCoinsAndScore_AndTheBestLineAppears()
    {
        Game game = new Game();
        GameInfo.current.player_coins = 5;
        GameInfo.current.current_coins = 3;
        GameInfo.current.player_max_score[0] = 6;
        game.p2.transform.position = new Vector3(0, 4, 0);

        // 5 saved coins plus 3 collected give the 8 on the HUD, and p2 placed at y 4 gives a
        // height of 4, shown as "4 m".
        World.Run(100);
        Assert.Equal("8", game.levels.gameinfo_text.text);
        Assert.Equal(4, GameInfo.current.current_height);
        Assert.Equal("4 m", game.levels.player_heigh_text.text);
        Assert.Equal(0, World.Count("best_result_line(Clone)"));

        World.Run(100);
        Assert.Equal(GameInfo.current.current_time * 0.3f + 4, GameInfo.current.current_score, 3);
        Assert.Equal(1, World.Count("best_result_line(Clone)"));
    }

    [Fact]
    public void G3_Dangers_WarningThenRock_AndACaveThatPunches()
    {
        Game game = new Game();
        World.Run(360);
        Assert.Equal(1, World.Count("warning(Clone)"));
        Assert.Equal(0, World.Count("rock(Clone)"));
        World.Run(60);
        Assert.Equal(0, World.Count("warning(Clone)"));
        Assert.Equal(1, World.Count("rock(Clone)"));

        GameObject cave = game.Put(game.levels.cave);
        int frames = 0;
        // Waits up to 250 frames for a baran clone to appear after the cave is placed; the
        // frames++ < 250 bound ends the loop if none comes, and the assert below then fails.
        while (World.Count("baran(Clone)") == 0 && frames++ < 250)
        {
            Host.Frame();
        }
        Assert.Equal(1, World.Count("baran(Clone)"));
        Assert.Equal("Dangers", World.First("baran(Clone)").tag);
        World.Run(52);
        Assert.Equal(0, World.Count("baran(Clone)"));
        Assert.True(cave);
    }

    [Fact]
    public void G4_Steering_ButtonsPushAndTheGrabSwapsTheRoles()
    {
        World.Saved(g => g.control = true);
        Game game = new Game();
        Assert.True(game.cont.control_buttons.activeSelf);

        LongClickScript left = World.Find<LongClickScript>("left_button");
        // The pointer handlers are called directly, one frame each: left gives p1 a velocity x of
        // -3 and right gives +3. Left is released but right never is, which is why p2 moves at +3
        // after the swap below.
        left.OnPointerDown(new PointerEventData());
        Host.Frame();
        Assert.Equal(-3, game.p1.GetComponent<Rigidbody2D>().velocity.x);
        left.OnPointerUp(new PointerEventData());
        World.Find<LongClickScript>("right_button").OnPointerDown(new PointerEventData());
        Host.Frame();
        Assert.Equal(3, game.p1.GetComponent<Rigidbody2D>().velocity.x);

        GameObject platform = game.Held;
        game.cont.CentreButtonPressed();
        Host.Frame();
        Assert.False(game.p1.GetComponent<MoveScript>().enabled);
        Assert.True(game.p2.GetComponent<MoveScript>().enabled);
        Assert.False(game.p2.GetComponent<FixedJoint2D>().enabled);
        Assert.Null(game.p2.GetComponent<FixedJoint2D>().connectedBody);
        Assert.False(game.p2.GetComponent<ClutchScript>().enabled);
        Assert.Equal(1, game.p2.GetComponent<Rigidbody2D>().gravityScale);
        Assert.Equal(100, game.p1.GetComponent<Rigidbody2D>().mass);

        // The stay message alone, with no frame after it, is expected to joint p1 to the platform
        // that was held before the swap.
        Scenes.Contact(game.p1, platform, "OnTriggerStay2D");
        Assert.True(game.p1.GetComponent<FixedJoint2D>().enabled);
        Assert.Equal(platform.GetComponent<Rigidbody2D>(), game.p1.GetComponent<FixedJoint2D>().connectedBody);
        World.Run(2);
        Assert.Equal(3, game.p2.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void G5_Pickups_ACoinAndABonusThatEnds()
    {
        Game game = new Game();
        GameObject coin = game.Put(game.levels.coin);
        Scenes.Contact(game.p1, coin, "OnTriggerEnter2D");
        Host.Frame();
        Assert.Equal(1, GameInfo.current.current_coins);
        Assert.False(coin);

        Scenes.Contact(game.p2, game.Put(game.levels.bonus_clutch), "OnTriggerEnter2D");
        Host.Frame();
        MoveScript m1 = game.p1.GetComponent<MoveScript>(), m2 = game.p2.GetComponent<MoveScript>();
        Assert.Equal(2, World.Count("bonus_visualization_clutch(Clone)"));
        Assert.True(m1.is_bonus_clutch_on && m2.is_bonus_clutch_on);
        Assert.True(game.p1.GetComponent<ClutchScript>().is_bonus_clutch_on && game.p2.GetComponent<ClutchScript>().is_bonus_clutch_on);
        Assert.Equal(m1.this_bonuses[0], m2.other_bonuses[0]);
        Assert.Equal(game.p1, m1.this_bonuses[0].GetComponent<BonusEndScript>().attached);

        game.p1.transform.position = new Vector3(1, 2, 0);
        Host.Frame();
        Assert.Equal(1, m1.this_bonuses[0].transform.position.x);
        bool blinked = false;
        // Over 600 frames the bonus is expected to blink, meaning a frame where both visuals still
        // exist but the first has its SpriteRenderer off. Then it must end, leaving no visuals,
        // both flags off and the slot null.
        for (int i = 0; i < 600; i++)
        {
            Host.Frame();
            blinked |= World.Count("bonus_visualization_clutch(Clone)") == 2 && !World.First("bonus_visualization_clutch(Clone)").GetComponent<SpriteRenderer>().enabled;
        }
        Assert.True(blinked);
        Assert.Equal(0, World.Count("bonus_visualization_clutch(Clone)"));
        Assert.False(m1.is_bonus_clutch_on || m2.is_bonus_clutch_on);
        Assert.False(game.p1.GetComponent<ClutchScript>().is_bonus_clutch_on || game.p2.GetComponent<ClutchScript>().is_bonus_clutch_on);
        Assert.Null(m1.this_bonuses[0]);

        // a power bonus that ends after the powered player has grabbed: its force is put back
        Scenes.Contact(game.p1, game.Put(game.levels.bonus_power), "OnTriggerEnter2D");
        Host.Frame();
        // The power bonus is expected to raise m1.x from the 3 that both scripts hold once it ends
        // to 6. 620 frames are more than the 600 that were enough for the clutch bonus.
        Assert.Equal(6, m1.x);
        game.cont.CentreButtonPressed();
        World.Run(620);
        Assert.False(m1.is_bonus_power_on);
        Assert.Equal(3, m1.x);
        Assert.Equal(3, m2.x);
        Assert.Null(m1.this_bonuses[1]);
    }

    [Fact]
    public void G6_FallAndContinue_PayThenWatchAnAd()
    {
        World.Saved(g => g.player_coins = 60);
        Game game = new Game();
        GameObject platform = game.Held;
        Scenes.Contact(game.cont.respawn_trigger, platform, "OnTriggerEnter2D");
        // GameObject.Find skips inactive and destroyed objects, so Restart has to be active at
        // this point.
        GameObject restart = GameObject.Find("Restart");

        Scenes.Contact(restart, game.p1, "OnTriggerEnter2D");
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.True(game.cont.continue_panel.activeSelf);
        Assert.False(game.cont.pause_button.gameObject.activeSelf);
        Assert.True(game.cont.pay_button.interactable);

        // p1 is moved far below first so that Pay has to put it back. With 60 saved coins Pay
        // leaves 10, a price of 50.
        game.p1.transform.position = new Vector3(0, -20, 0);
        game.cont.Pay();
        Assert.Equal(10, GameInfo.current.player_coins);
        Assert.True(game.cont.payed);
        Assert.False(game.cont.continue_panel.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(platform.transform.position.x - 2.0959997f, game.p1.transform.position.x, 4);
        Assert.Equal(platform.transform.position.y, game.p2.transform.position.y);
        Assert.Equal(platform.GetComponent<Rigidbody2D>(), game.p2.GetComponent<FixedJoint2D>().connectedBody);
        // Quaternion has no equality operator of its own in the stub, so Assert.Equal compares its
        // four fields by value.
        Assert.Equal(Quaternion.identity, game.cont.chains[0].transform.rotation);

        // After a second fall, paying is expected to be off, so only the ad is left; ShowAd is
        // checked with no frame between.
        Scenes.Contact(restart, game.p1, "OnTriggerEnter2D");
        Assert.False(game.cont.pay_button.interactable);
        game.p1.transform.position = new Vector3(0, -20, 0);
        World.Find<GoogleMobileAdsDemoScript>("Ads").ShowAd();
        Assert.False(game.cont.continue_panel.activeSelf);
        Assert.False(game.cont.watch_ad_button.interactable);
        Assert.Equal(platform.transform.position.y + 0.038f, game.p1.transform.position.y, 4);

        // after a retry, a video closed before its end respawns no one, in this scene or the last
        game.cont.Retry();
        // Retry only requests Scene1. Two frames let Host.Frame load it, which destroys every
        // object of this scene, so game.cont is dead and the new ContinueScript is looked up on
        // Canvas.
        World.Run(2);
        ContinueScript cont = World.Find<ContinueScript>("Canvas");
        Scenes.Contact(GameObject.Find("Restart"), cont.player_01, "OnTriggerEnter2D");
        // Host.Reset leaves the RewardBasedVideoAd singleton in place, so any handler added to it
        // before the retry still receives this video's events. With finish false the stub raises
        // no reward, only the opening, start and close.
        AdsHost.finish = false;
        World.Find<GoogleMobileAdsDemoScript>("Ads").ShowAd();
        Assert.True(cont.continue_panel.activeSelf);
        Assert.False(cont.watch_ad_button.interactable);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void G7_PauseResume_AndTheKeysPauseAndSave()
    {
        Game game = new Game();
        game.cont.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal(game.cont.play_button_sprite, game.cont.pause_button.image.overrideSprite);
        Assert.True(game.cont.to_main_menu_button.gameObject.activeSelf);
        Assert.False(game.cont.player_info.activeSelf);
        game.cont.Pause();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(game.cont.pause_button_sprite, game.cont.pause_button.image.overrideSprite);
        Assert.True(game.cont.player_info.activeSelf);

        GameInfo.current.current_coins = 4;
        // A pressed key lasts one Host.Frame, because Frame clears Input.keys at its end. Update
        // still runs at timeScale 0 (only FixedUpdate is skipped), so keys work while paused.
        // Escape saves the 4 coins in play, then Menu adds these 2 for 6.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(4, World.Reload().player_coins);
        GameInfo.current.current_coins = 2;
        Host.PressKey(KeyCode.Menu);
        Host.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(6, World.Reload().player_coins);
        Host.PressKey(KeyCode.Home);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);

        // the back key pressed twice on the continue panel does not set the game going
        game.cont.Pause();
        Scenes.Contact(GameObject.Find("Restart"), game.p1, "OnTriggerEnter2D");
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(0, Time.timeScale);
        Assert.True(game.cont.continue_panel.activeSelf);
    }

    [Fact]
    public void G8_RetryAndExit_KeepCoinsAndTheBest()
    {
        Game game = new Game();
        GameInfo.current.current_coins = 5;
        GameInfo.current.current_score = 12;
        GameInfo.current.current_time = 30;
        GameInfo.current.current_height = 4;
        // Retry only sets the pending scene. The Host.Frame after it runs Host.Reset, builds
        // Scene1 and names it active, and only then are the saved totals checked.
        game.cont.Retry();
        Host.Frame();
        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
        GameInfo saved = World.Reload();
        Assert.Equal(5, saved.player_coins);
        Assert.Equal(12, saved.player_max_score[0]);
        Assert.Equal(30, saved.player_max_time[0]);
        Assert.Equal(4, saved.player_max_height[0]);

        game = new Game();
        GameInfo.current.current_coins = 1;
        // Application.Quit sends OnApplicationQuit to every object in the host's list; the 5 saved
        // earlier plus this 1 give 6.
        Application.Quit();
        Assert.Equal(6, World.Reload().player_coins);

        World.Find<GoogleMobileAdsDemoScript>("Ads").ShowExitAd();
        World.Run(2);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal("6", World.Find<MenuScript>("Canvas").coins.text);
    }

    [Fact]
    public void G9_Looks_SpritesForTheChosenBackgroundAndSkin_AndDrift()
    {
        World.Saved(g => { g.current_bg = 1; g.current_skin = 2; });
        Game game = new Game();
        TexruresScript t = World.Find<TexruresScript>("textures_object");

        Assert.Equal(t.sun[1], World.Find<SpriteRenderer>("Sun").sprite);
        Assert.Equal(t.skin_obj_1[6], game.p1.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(t.skin_obj_2[6], game.p2.GetComponent<SpriteRenderer>().sprite);
        Assert.Equal(t.bonuses[3], game.Put(game.levels.bonus_clutch).GetComponent<SpriteRenderer>().sprite);
        int square = System.Array.IndexOf(t.small_squares, game.Put(game.levels.small_square).GetComponent<SpriteRenderer>().sprite);
        Assert.InRange(square, 4, 7);
        GameObject cloud = World.First("clouds(Clone)");
        Assert.Contains(cloud.GetComponent<SpriteRenderer>().sprite, cloud.GetComponent<RandomSpriteScript>().spr_mass);

        float sun = World.Find<Transform>("Sun").position.y;
        World.Run(50);
        Assert.Equal(sun - 0.021f, World.Find<Transform>("Sun").position.y, 3);
        Assert.Equal(-0.24f, World.First("Backround_001(Clone)").GetComponent<Rigidbody2D>().velocity.y, 4);
        Assert.Equal(0.3f, cloud.GetComponent<Rigidbody2D>().velocity.x, 4);

        GameObject restart2 = GameObject.Find("Restart (2)");
        Scenes.Contact(restart2, cloud, "OnTriggerEnter2D");
        Scenes.Contact(restart2, cloud, "OnTriggerExit2D");
        Host.Frame();
        Assert.False(cloud);
        Assert.Equal(-15.05f, World.First("clouds(Clone)").transform.position.x, 0.01f);
    }

    [Fact]
    public void G10_ProgressIsKeptBetweenRuns()
    {
        World.Saved(g => { g.player_coins = 100; g.difficulty_level = 2; });
        // Buying background 0 with 100 saved coins leaves 0, a price of 100. The second
        // World.Menu() is read after the purchase, and difficulty_level 2 is expected to survive
        // it.
        World.Menu().Shop_Backgrounds_Button(0);

        MenuScript menu = World.Menu();

        Assert.Equal("0", menu.coins.text);
        Assert.Equal("SOLD", menu.all_texts[0].text);
        Assert.Equal(2, GameInfo.current.difficulty_level);
    }

    [Fact]
    public void G11_ATouchedButtonReportsItIsHeld()
    {
        new Game();
        ButtonScript button = World.Find<ButtonScript>("centre_button");

        // The stub's SendMessage calls OnMouseDown and OnMouseUp at once on every MonoBehaviour of
        // the object, so click changes without a frame.
        button.gameObject.SendMessage("OnMouseDown");
        Assert.True(button.click);
        button.gameObject.SendMessage("OnMouseUp");
        Assert.False(button.click);
    }
}
