/*
 * Covers the rules beneath the menu jobs and the game scene: refused purchases, how bests are
 * saved, paying to continue, grabbing platforms, hazards, bonus timing, level presets, failed ads
 * and steering. Menu tests open MainMenu through World.Menu. Game tests open Scene1 through Game,
 * place prefabs with Game.Put, fire trigger callbacks with Scenes.Contact, and advance time with
 * Host.Frame or World.Run.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests
{
    public RuleTests()
    {
        World.Fresh();
    }

    [Fact]
    public void Shop_APurchaseWithTooFewCoinsChangesNothing()
    {
        // 49 coins is below every price here: background 0 costs 100, skin 1 costs 50, and upgrade
        // 0 at 0.5 (five levels) next costs 150.
        World.Saved(g => { g.player_max_time[0] = 1; g.player_coins = 49; g.player_ups[0] = 0.5f; });
        MenuScript menu = World.Menu();

        menu.Shop_Backgrounds_Button(0);
        menu.Shop_Skins_Button(1);
        menu.Shop_Upgrades_Button(0);

        Assert.Equal(49, GameInfo.current.player_coins);
        Assert.False(GameInfo.current.player_bgs[0]);
        Assert.False(GameInfo.current.player_skins[1]);
        Assert.Equal(0.5f, GameInfo.current.player_ups[0]);
        // A refused purchase leaves the price label and the saved coins untouched.
        Assert.Equal("100", menu.all_texts[0].text);
        Assert.Equal(49, World.Reload().player_coins);
    }

    [Fact]
    public void Save_TheBestOfADifficultyIsKeptOnlyWhenBeaten()
    {
        // The stored bests for difficulty 1 are score 20, time 30 and height 5, and the game runs
        // at difficulty 1, so quitting compares against these.
        World.Saved(g => { g.player_max_score[1] = 20; g.player_max_time[1] = 30; g.player_max_height[1] = 5; g.difficulty_level = 1; });
        new Game();
        GameInfo g = GameInfo.current;

        // Time 25 is under the best of 30, so even height 9 beats nothing: all three bests stay as
        // they were.
        g.current_score = 15; g.current_time = 25; g.current_height = 9;
        Application.Quit();
        Assert.Equal(new float[] { 20, 30, 5 }, new[] { g.player_max_score[1], g.player_max_time[1], g.player_max_height[1] });

        // Time 30 reaches the best time, and height 7 then replaces 5.
        g.current_time = 30; g.current_height = 7;
        Application.Quit();
        Assert.Equal(7, g.player_max_height[1]);
        // Height 3 is below the stored 7, so it is dropped, and the file still holds 7.
        g.current_height = 3;
        Application.Quit();
        Assert.Equal(7, World.Reload().player_max_height[1]);
    }

    [Fact]
    public void Continue_PayWithFewerThan50CoinsDoesNotRespawn()
    {
        // 45 saved plus 4 picked up makes 49, one short of the 50 the pay path needs.
        World.Saved(g => g.player_coins = 45);
        Game game = new Game();
        GameInfo.current.current_coins = 4;

        // p1 touching the Restart object brings up the continue panel that the later asserts
        // check.
        Scenes.Contact(GameObject.Find("Restart"), game.p1, "OnTriggerEnter2D");
        game.cont.Pay();

        Assert.False(game.cont.pay_button.interactable);
        Assert.True(game.cont.continue_panel.activeSelf);
        Assert.False(game.cont.payed);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(49, GameInfo.current.player_coins + GameInfo.current.current_coins);
    }

    [Fact]
    public void Clutch_FastensOnlyAStillPlayerWithCl_AndADottedPlatformFalls()
    {
        Game game = new Game();
        ClutchScript clutch = game.p2.GetComponent<ClutchScript>();
        FixedJoint2D joint = game.p2.GetComponent<FixedJoint2D>();
        // held is the body p2 starts joined to. A refused grab must leave it in place.
        Rigidbody2D held = joint.connectedBody;

        // cl is still false here, so contact with a platform doesn't grab it.
        Scenes.Contact(game.p2, game.Put(game.levels.big_square), "OnTriggerStay2D");
        Assert.Equal(held, joint.connectedBody);

        // cl is set but p2's MoveScript is enabled, and the grab is still refused. A grab needs
        // both.
        clutch.cl = true;
        game.p2.GetComponent<MoveScript>().enabled = true;
        Scenes.Contact(game.p2, game.Put(game.levels.big_square), "OnTriggerStay2D");
        Assert.Equal(held, joint.connectedBody);
        game.p2.GetComponent<MoveScript>().enabled = false;

        // The background is only grabbed while the clutch bonus is on.
        GameObject background = World.First("Background(Clone)");
        Scenes.Contact(game.p2, background, "OnTriggerStay2D");
        Assert.Equal(held, joint.connectedBody);
        clutch.is_bonus_clutch_on = true;
        Scenes.Contact(game.p2, background, "OnTriggerStay2D");
        Assert.Equal(background.GetComponent<Rigidbody2D>(), joint.connectedBody);

        // Grabbing a dotted platform enables its FallDown and clears cl.
        GameObject dotted = game.Put(game.levels.dotted_rectangular);
        Scenes.Contact(game.p2, dotted, "OnTriggerStay2D");
        Assert.Equal(dotted.GetComponent<Rigidbody2D>(), joint.connectedBody);
        Assert.True(dotted.GetComponent<FallDown>().enabled);
        Assert.False(clutch.cl);

        float x = dotted.transform.position.x;
        bool shook = false;
        // Destroyed Unity objects compare as false, so `dotted &&` stops the position read once it
        // is gone. The platform has to move sideways at some point before it is destroyed within
        // 160 frames.
        for (int i = 0; i < 160; i++)
        {
            Host.Frame();
            shook |= dotted && dotted.transform.position.x != x;
        }
        Assert.True(shook);
        Assert.False(dotted);
    }

    [Fact]
    public void Danger_KnocksTheClutchedPlayerOffUnlessShielded()
    {
        Game game = new Game();
        ClutchScript clutch = game.p2.GetComponent<ClutchScript>();
        GameObject rock = game.Put(game.levels.rock);

        // With the shield on, the rock leaves the joint and clutch on.
        clutch.is_bonus_shield_on = true;
        Scenes.Contact(game.p2, rock, "OnTriggerEnter2D");
        Assert.True(game.p2.GetComponent<FixedJoint2D>().enabled);
        Assert.True(clutch.enabled);

        // Without the shield, the player comes off: joint and clutch are turned off, and mass 50
        // with gravityScale 1 makes it drop.
        clutch.is_bonus_shield_on = false;
        Scenes.Contact(game.p2, rock, "OnTriggerEnter2D");
        Assert.False(game.p2.GetComponent<FixedJoint2D>().enabled);
        Assert.False(clutch.enabled);
        Assert.Equal(50, game.p2.GetComponent<Rigidbody2D>().mass);
        Assert.Equal(1, game.p2.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void Bonuses_EndAfterTheirUpgradedTime_AndUndoWhatTheyDid()
    {
        // One level of upgrade 3 sets how long the bonuses below last.
        World.Saved(g => g.player_ups[3] = 0.1f);
        Game game = new Game();
        MoveScript m1 = game.p1.GetComponent<MoveScript>(), m2 = game.p2.GetComponent<MoveScript>();

        // The power picked up by p2 shows on p1's MoveScript (x 6 against 3), and the shield
        // picked up by p1 shows on p2's MoveScript and ClutchScript.
        Scenes.Contact(game.p2, game.Put(game.levels.bonus_power), "OnTriggerEnter2D");
        Scenes.Contact(game.p1, game.Put(game.levels.bonus_shield), "OnTriggerEnter2D");
        Host.Frame();
        Assert.Equal(6, m1.x);
        Assert.Equal(3, m2.x);
        Assert.True(m1.is_bonus_power_on);
        Assert.True(m2.is_bonus_shield_on && game.p2.GetComponent<ClutchScript>().is_bonus_shield_on);

        // After 600 frames, the shield has ended on both players and its slot is cleared, while
        // the power is still on.
        World.Run(600);
        Assert.False(m1.is_bonus_shield_on || m2.is_bonus_shield_on);
        Assert.False(game.p1.GetComponent<ClutchScript>().is_bonus_shield_on || game.p2.GetComponent<ClutchScript>().is_bonus_shield_on);
        Assert.Null(m1.this_bonuses[2]);
        Assert.True(m1.is_bonus_power_on);
        Assert.Equal(6, m1.x);

        // After 100 more frames, the power ends, x goes back to 3, and its visualization object is
        // gone.
        World.Run(100);
        Assert.False(m1.is_bonus_power_on);
        Assert.Equal(3, m1.x);
        Assert.Equal(3, m2.x);
        Assert.Equal(0, World.Count("bonus_visualization_power(Clone)"));
    }

    [Fact]
    public void Level_ThePresetsDrawnWidenWithTime()
    {
        Game game = new Game();
        string[] later = { "cave(Clone)", "surface_small_dotted_square(Clone)", "surface_big_dotted_square(Clone)", "surface_dotted_rectangular(Clone)" };
        // At the start, ten spawns draw none of the later presets.
        for (int i = 0; i < 10; i++)
        {
            game.levels.Spawn();
        }
        Assert.Equal(0, later.Sum(World.Count));

        // After setting shag to 1 and running 250 frames, the same ten spawns draw at least one of
        // the later presets.
        game.levels.shag = 1;
        World.Run(250);
        for (int i = 0; i < 10; i++)
        {
            game.levels.Spawn();
        }
        Assert.True(later.Sum(World.Count) > 0);
    }

    [Fact]
    public void Ads_AVideoThatFailsToLoadDisablesTheButtonAndShowsNothing()
    {
        // fill = false makes the rewarded video fail to load, so the watch-ad button starts
        // disabled.
        AdsHost.fill = false;
        Game game = new Game();
        Assert.False(game.cont.watch_ad_button.interactable);

        Scenes.Contact(GameObject.Find("Restart"), game.p1, "OnTriggerEnter2D");
        // Showing the ad then does nothing: the continue panel stays and time stays stopped.
        World.Find<GoogleMobileAdsDemoScript>("Ads").ShowAd();

        Assert.True(game.cont.continue_panel.activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Steering_TiltSteersAndATapGrabs()
    {
        Game game = new Game();

        // A tilt of 0.5 gives p1 a horizontal speed of 1.5.
        Host.Tilt(0.5f);
        Host.Frame();
        Assert.Equal(1.5f, game.p1.GetComponent<Rigidbody2D>().velocity.x);

        // A tap makes p1 stop moving and set cl, and hands movement to p2.
        Host.Tap();
        Host.Frame();
        Assert.False(game.p1.GetComponent<MoveScript>().enabled);
        Assert.True(game.p1.GetComponent<ClutchScript>().cl);
        Assert.True(game.p2.GetComponent<MoveScript>().enabled);
    }
}
