/*
 * Checks start-up timing and start-up state from a fresh boot. The splash is visible with its
 * first image opaque at 0.5 s, that image has faded by 2 s, and by 3.5 s the title is showing but
 * the main menu is not. By 8 s the title has played its three sounds in order and the main menu is
 * up. The other tests check that a later camera turn overrides one still running, that coins and
 * language survive a restart, and that Back on the main menu sends the app to the back.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartShowsSplashThenTitleThenMainMenu()
    {
        Boot();
        UX_Manager manager = Object.FindObjectOfType<UX_Manager>();
        GameHost.Wait(0.5f);
        Assert.True(manager.splash.gameObject.activeSelf);
        Assert.Equal(1f, manager.splash.daltavik.color.a);
        GameHost.Wait(1.5f);
        Assert.Equal(0f, manager.splash.daltavik.color.a);
        Assert.Equal(1f, manager.splash.jalritia.color.a);
        var log = Log(() => GameHost.Wait(1.5f));
        Assert.False(manager.splash.gameObject.activeSelf);
        Assert.True(manager.title.gameObject.activeSelf);
        Assert.NotEqual(UI.MAINMENU, Main.currentUI);

        // Appends to the log started above, so the sound order check covers the whole title
        // sequence.
        log.AddRange(Log(() => GameHost.Wait(4.5f)));
        Assert.False(manager.title.gameObject.activeSelf);
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        Assert.Equal(new[] { "TitleBounce", "TitleCombine", "TitleExit" },
            log.Where(l => l.StartsWith("AudioSource.PlayOneShot Title")).Select(l => l.Split(' ')[1]));
        Assert.Equal(16f, Object.FindObjectOfType<UX_BackgroundTileSprite>().GetComponent<Image>().material.GetFloat("RepeatY"));
        string screen = Screen();
        Assert.Contains("LEVEL 1", screen);
        Assert.Contains("CoinCount: 0", screen);
        Assert.Contains("STAR PLAYERS", screen);
        AssertNoExceptions();
    }

    [Fact]
    public void CameraEndsOnItsLastLookWhenAnEarlierTurnIsStillRunning()
    {
        BootToMenu();
        UX_Manager manager = Object.FindObjectOfType<UX_Manager>();
        // Starts a one-second turn, then after 0.2 s issues a zero-length turn to the main menu
        // pose; the camera must end on the later pose, not the earlier one.
        manager.backgroundCamera.LookAtPos(manager.gameOver.gameOverCameraPosition, manager.gameOver.gameOverCameraRotation, 1f);
        GameHost.Wait(0.2f);
        manager.backgroundCamera.LookAtPos(manager.mainMenu.mainMenuPosition, manager.mainMenu.mainMenuRotation, 0f);
        GameHost.Wait(1.2f);
        Assert.True(Vector3.Distance(manager.mainMenu.mainMenuRotation, manager.backgroundCamera.transform.localEulerAngles) < 0.01f);
        AssertNoExceptions();
    }

    [Fact]
    public void SecondStartShowsTheSavedLanguageAndCoins()
    {
        BootToMenu();
        Main.storeDirector.GiveCoins(75);
        Assert.True(GameHost.Click("More"));
        Assert.True(GameHost.Click("Settings"));
        // One step right from English is Spanish, so after the restart the level label reads NIVEL
        // 1.
        Assert.True(GameHost.Click("LanguageRight"));

        Restart();
        GameHost.Wait(8f);
        string screen = Screen();
        Assert.Contains("CoinCount: 75", screen);
        Assert.Contains("NIVEL 1", screen);
        AssertNoExceptions();
    }

    [Fact]
    public void BackOnTheMainMenuMovesTheTaskToTheBack()
    {
        BootToMenu();
        var log = Log(GameHost.Back);
        Assert.Contains(log, l => l.Contains("moveTaskToBack(True)"));
        AssertNoExceptions();
    }
}
