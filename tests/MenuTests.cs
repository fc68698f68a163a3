/*
 * Drives the main menu scene through each of its jobs. Each test saves a game with World.Saved or
 * starts with no save, opens the menu with World.Menu, calls the menu's button handlers directly,
 * and checks the widgets it exposes. Most tests also reload the save from disk to show the change
 * was written. Prices follow from the assertions: background 1 costs 100, skin 2 costs 50, and
 * upgrade level n costs n times 25.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The jobs of the main menu (shared/jobs.md M1-M11).
public class MenuTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so World.Fresh runs before each one and no save,
    /// ads state or seed carries over.
    /// </summary>
    public MenuTests()
    {
        World.Fresh();
    }

    /// <summary>
    /// A nonzero best time in difficulty 0 makes the save count as played. M1 shows that a save
    /// made this way opens without the first-run tutorial.
    /// </summary>
    static void Played(GameInfo g)
    {
        g.player_max_time[0] = 10;
    }

    [Fact]
    public void M1_OpenMenu_ShowsTheSavedGame()
    {
        World.Saved(g =>
        {
            Played(g);
            g.player_coins = 120;
            g.player_max_score[0] = 42.7f;
            g.player_bgs[0] = true;
            g.sound = false;
            g.control = true;
            // Six steps of 0.1 make six bought levels of upgrade 2. The next price is then
            // (6+1)*25 = 175, which all_texts[10] must show, and 120 coins can't pay it.
            for (int i = 0; i < 6; i++)
            {
                g.player_ups[2] += 0.1f;
            }
        });
        MenuScript menu = World.Menu();

        Assert.Equal("120", menu.coins.text);
        // A best of 42.7 shows as "42 m": the fraction is dropped, not rounded.
        Assert.Equal("42 m", menu.high_score.text);
        Assert.Equal(menu.sound_off_sprite, menu.sound_button.image.overrideSprite);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(menu.control_sprite_2, menu.control_button.image.overrideSprite);
        Assert.Equal(menu.tutorial_sprites[0], menu.tutorial_buttons[0].image.overrideSprite);
        Assert.False(menu.tutorial_buttons[0].gameObject.activeSelf);
        // Background 0 is owned here, so it reads SOLD, and backgrounds 1 and 2 show their price
        // of 100.
        Assert.Equal(new[] { "SOLD", "100", "100", "SOLD" }, new[] { menu.all_texts[0].text, menu.all_texts[1].text, menu.all_texts[2].text, menu.all_texts[3].text });
        Assert.Equal(menu.lock_opened, menu.shop_backgrounds_locks[0].GetComponent<Image>().sprite);
        Assert.Equal("50", menu.all_texts[5].text);
        Assert.Equal("175", menu.all_texts[10].text);
        // all_texts[8] belongs to upgrade 0, which has no levels bought, so it reads the
        // first-level price of 25.
        Assert.Equal("25", menu.all_texts[8].text);
        // With 120 coins, background 1 (100) and upgrade 0 (25) can be bought, but upgrade 2 (175)
        // can't.
        Assert.True(menu.bg_buttons[1].interactable);
        Assert.True(menu.up_buttons[0].interactable);
        Assert.False(menu.up_buttons[2].interactable);
    }

    [Fact]
    public void M1_OpenMenu_FirstRunOpensTheTutorialAndDisablesWhatCantBeBought()
    {
        // There is no save file, so the menu starts from a new game with zero coins.
        MenuScript menu = World.Menu();

        Assert.True(menu.tutorial_buttons[0].gameObject.activeSelf);
        Assert.Equal("0", menu.coins.text);
        // Tutorial page i shows tutorial_sprites[i] when control is on and tutorial_sprites[i+3]
        // when it is off (compare M8). A new game therefore gets sprite 3 on page 0.
        Assert.Equal(menu.tutorial_sprites[3], menu.tutorial_buttons[0].image.overrideSprite);
        // With 0 coins, every shop button is disabled and every lock stays closed.
        Assert.False(menu.bg_buttons[0].interactable);
        Assert.False(menu.sk_buttons[1].interactable);
        Assert.False(menu.up_buttons[0].interactable);
        Assert.Equal(menu.lock_closed, menu.shop_skins_locks[1].GetComponent<Image>().sprite);
    }

    [Fact]
    public void M2_Play_SavesAndLoadsScene1()
    {
        MenuScript menu = World.Menu();
        GameInfo.current.player_coins = 7;

        menu.Play();
        // The active scene is only checked after one frame has run.
        Host.Frame();

        Assert.Equal("Scene1", SceneManager.GetActiveScene().name);
        // Reload reads the file, so finding the 7 coins set just before Play proves that Play
        // saved them.
        Assert.Equal(7, World.Reload().player_coins);
    }

    [Fact]
    public void M3_Shop_OpensItsPanelsAndCloses()
    {
        MenuScript menu = World.Menu();

        menu.Shop();
        Assert.True(menu.shop_panel.activeSelf);
        Assert.False(menu.tutorial_buttons[0].gameObject.activeSelf);
        menu.Shop_Backgrounds();
        Assert.True(menu.shop_backgrounds_panel.activeSelf);
        Assert.False(menu.shop_panel.activeSelf);
        // Calling Shop from a sub-panel closes that panel and brings back the main shop panel.
        menu.Shop();
        Assert.False(menu.shop_backgrounds_panel.activeSelf);
        menu.Shop_Skins();
        Assert.True(menu.shop_skins_panel.activeSelf);
        menu.Shop();
        menu.Shop_Upgrades();
        Assert.True(menu.shop_upgrades_panel.activeSelf);
        menu.Shop();
        Assert.True(menu.shop_panel.activeSelf);
        menu.Exit_Shop();
        Assert.False(menu.shop_panel.activeSelf);
        // Shop toggles: a second call while the shop panel is open closes it.
        menu.Shop();
        menu.Shop();
        Assert.False(menu.shop_panel.activeSelf);
    }

    [Fact]
    public void M4_BuyABackgroundThenChooseIt()
    {
        World.Saved(g => { Played(g); g.player_coins = 150; });
        MenuScript menu = World.Menu();

        // The first press on an unowned background buys it: 150 - 100 leaves 50.
        menu.Shop_Backgrounds_Button(1);
        Assert.Equal("50", menu.coins.text);
        Assert.Equal("SOLD", menu.all_texts[1].text);
        Assert.Equal(menu.lock_opened, menu.shop_backgrounds_locks[1].GetComponent<Image>().sprite);
        // The 50 coins left are below the 100 price, so background 0's button turns off.
        Assert.False(menu.bg_buttons[0].interactable);
        Assert.True(World.Reload().player_bgs[1]);

        // A second press on an owned background selects it and swaps all five scene sprites to
        // index 1, without charging again (coins stay 50).
        menu.Shop_Backgrounds_Button(1);
        TexruresScript t = World.Find<TexruresScript>("textures_object");
        Assert.Equal(1, GameInfo.current.current_bg);
        Assert.Equal(t.bg_01[1], World.Find<SpriteRenderer>("Backround_001").sprite);
        Assert.Equal(t.bg_02[1], World.Find<SpriteRenderer>("Backround_002").sprite);
        Assert.Equal(t.sun[1], World.Find<SpriteRenderer>("Sun").sprite);
        Assert.Equal(t.sky[1], World.Find<SpriteRenderer>("sky").sprite);
        Assert.Equal(t.mountains[1], World.Find<SpriteRenderer>("Mountains").sprite);
        Assert.Equal(50, GameInfo.current.player_coins);
    }

    [Fact]
    public void M5_BuyASkinThenChooseIt()
    {
        World.Saved(g => { Played(g); g.player_coins = 60; });
        MenuScript menu = World.Menu();

        // 60 - 50 = 10, which is below skin 1's price of 50, so its button turns off.
        menu.Shop_Skins_Button(2);
        Assert.Equal("10", menu.coins.text);
        Assert.Equal("SOLD", menu.all_texts[6].text);
        Assert.False(menu.sk_buttons[1].interactable);
        Assert.True(World.Reload().player_skins[2]);

        // Selecting skin 0 and then skin 2 checks that the red highlight follows the latest
        // choice.
        menu.Shop_Skins_Button(0);
        menu.Shop_Skins_Button(2);
        Assert.Equal(2, GameInfo.current.current_skin);
        Assert.Equal(Color.red, menu.sk_buttons[2].image.color);
        Assert.Equal(Color.red, menu.sk_buttons[2].colors.normalColor);
        Assert.Equal(255, menu.sk_buttons[0].image.color.g);
    }

    [Fact]
    public void M6_BuyUpgradeLevels_TheTenthReadsSold()
    {
        World.Saved(g => { Played(g); g.player_coins = 1400; });
        MenuScript menu = World.Menu();

        // Level 1 of upgrade 3 costs 25, leaving 1375, and the label moves to the level 2 price of
        // 50.
        menu.Shop_Upgrades_Button(3);
        Assert.Equal("1375", menu.coins.text);
        Assert.Equal("50", menu.all_texts[11].text);
        // Each pass checks the label for level i+1, which costs (i+1)*25, then buys it. Levels 2
        // to 10 cost 25*(2+...+10) = 1350.
        for (int i = 1; i < 10; i++)
        {
            Assert.Equal(((i + 1) * 25).ToString(), menu.all_texts[11].text);
            menu.Shop_Upgrades_Button(3);
        }
        Assert.Equal("SOLD", menu.all_texts[11].text);
        // 1400 - 25 - 1350 = 25. All ten levels cost 1375 in total.
        Assert.Equal(25, GameInfo.current.player_coins);
        Assert.True(menu.shop_upgrades_progress_bars[3].fillAmount >= 1);

        // A press on a maxed upgrade charges nothing, and the saved coins stay 25.
        menu.Shop_Upgrades_Button(3);
        Assert.Equal(25, GameInfo.current.player_coins);
        Assert.Equal(25, World.Reload().player_coins);
    }

    [Fact]
    public void M7_DifficultyCycles_AndTheBestFollows()
    {
        World.Saved(g => { Played(g); g.player_max_score = new float[] { 10, 20, 30 }; });
        MenuScript menu = World.Menu();

        // Difficulty cycles 0 → 1 → 2 → 0. The high score label shows player_max_score for the
        // current level.
        menu.Difficulty_Change();
        Assert.Equal("20 m", menu.high_score.text);
        Assert.Equal(menu.dif_sprites[1], menu.difficulty_button.image.overrideSprite);
        menu.Difficulty_Change();
        Assert.Equal("30 m", menu.high_score.text);
        // The level is written to the save on each change, so it reads back as 2 after two
        // presses.
        Assert.Equal(2, World.Reload().difficulty_level);
        menu.Difficulty_Change();
        Assert.Equal("10 m", menu.high_score.text);
        Assert.Equal(menu.dif_sprites[0], menu.difficulty_button.image.overrideSprite);
    }

    [Fact]
    public void M8_Settings_SoundAndControls()
    {
        World.Saved(Played);
        MenuScript menu = World.Menu();

        // Settings toggles the panel, and Exit_Settings closes it too.
        menu.Settings();
        Assert.True(menu.setting_panel.activeSelf);
        menu.Settings();
        Assert.False(menu.setting_panel.activeSelf);
        menu.Settings();
        menu.Exit_Settings();
        Assert.False(menu.setting_panel.activeSelf);

        // Sound toggles AudioListener.volume between 0 and 1 and saves the flag.
        menu.Sound();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(menu.sound_off_sprite, menu.sound_button.image.overrideSprite);
        Assert.False(World.Reload().sound);
        menu.Sound();
        Assert.Equal(1, AudioListener.volume);
        Assert.True(World.Reload().sound);

        // Controls swaps the button sprite and tutorial page 2 between tutorial_sprites[2] and
        // [5], following the i / i+3 rule.
        menu.Controls();
        Assert.Equal(menu.control_sprite_2, menu.control_button.image.overrideSprite);
        Assert.Equal(menu.tutorial_sprites[2], menu.tutorial_buttons[2].image.overrideSprite);
        Assert.True(World.Reload().control);
        menu.Controls();
        Assert.Equal(menu.control_sprite_1, menu.control_button.image.overrideSprite);
        Assert.Equal(menu.tutorial_sprites[5], menu.tutorial_buttons[2].image.overrideSprite);
        Assert.False(World.Reload().control);
    }

    [Fact]
    public void M9_TutorialPagesAndAuthors()
    {
        MenuScript menu = World.Menu();

        // Tutorial(n) hides the page before n and shows page n. Tutorial(3) only closes page 2,
        // since there are only pages 0 to 2.
        menu.Tutorial(1);
        Assert.False(menu.tutorial_buttons[0].gameObject.activeSelf);
        Assert.True(menu.tutorial_buttons[1].gameObject.activeSelf);
        menu.Tutorial(2);
        Assert.True(menu.tutorial_buttons[2].gameObject.activeSelf);
        menu.Tutorial(3);
        Assert.False(menu.tutorial_buttons[2].gameObject.activeSelf);

        menu.Settings();
        // Opening the authors panel hides the settings panel.
        menu.Authors(true);
        Assert.True(menu.authors_panel.gameObject.activeSelf);
        Assert.False(menu.setting_panel.activeSelf);
        menu.Authors(false);
        Assert.False(menu.authors_panel.gameObject.activeSelf);
    }

    [Fact]
    public void M10_BackKey_ClosesThenAsksThenExits()
    {
        MenuScript menu = World.Menu();

        // On a first run, the first Escape closes the open tutorial instead of asking to exit.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.tutorial_buttons[0].gameObject.activeSelf);
        Assert.False(menu.exit_panel.activeSelf);

        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(menu.exit_panel.activeSelf);
        menu.CancelExit();
        Assert.False(menu.exit_panel.activeSelf);

        // With the shop open, Escape closes the shop first. The next press opens the exit panel
        // (no quit yet), and only the third press quits.
        menu.Shop();
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.False(menu.shop_panel.activeSelf);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.False(Host.quit);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.quit);
    }

    [Fact]
    public void M11_MenuMusicPlays()
    {
        MenuScript menu = World.Menu();

        // PlaySound is called directly, and the test checks only that the canvas's AudioSource is
        // playing.
        menu.PlaySound();

        Assert.True(menu.GetComponent<AudioSource>().isPlaying);
    }
}
