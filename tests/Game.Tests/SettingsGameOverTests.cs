// Settings, language, credits, game over, level-ups, the gift kick, achievements, reminders and the back
// button, driven from the host. The match tests play a match to its end; here a match ends the way
// GameDirector hands over: GameStorage.AddPlayerScore, MainDirector.currentScore, currentUI = GAMEOVER,
// then LoadScene("Menu").
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SettingsGameOverTests : GameTest
{
    /// <summary>
    /// Looks the manager up on every access rather than caching it, so each read finds the
    /// UX_Manager of the scene now loaded, including after a Restart or the LoadScene in EndMatch.
    /// </summary>
    static UX_Manager Menu { get { return UnityEngine.Object.FindObjectOfType<UX_Manager>(); } }

    /// <summary>
    /// Sets the score, the current screen and the stored result before LoadScene, so the Menu scene
    /// that loads opens straight on the game-over screen; the short wait lets the load finish
    /// before callers read the screen.
    /// </summary>
    static void EndMatch(int score)
    {
        Main.gameStorage.AddPlayerScore(score);
        Main.currentScore = score;
        Main.currentUI = UI.GAMEOVER;
        SceneManager.LoadScene("Menu");
        GameHost.Wait(0.1f);
    }

    static void OpenSettings()
    {
        Assert.True(GameHost.Click("More"));
        Assert.True(GameHost.Click("Settings"));
        Assert.Equal(UI.SETTINGS, Main.currentUI);
    }

    /// <summary>
    /// The three-second wait comes before the click, and the reward menu must be open before the
    /// swipe; callers pass the swipe direction ("up", "left", "right") that kicks the gift ball.
    /// </summary>
    static void KickGift(string swipe)
    {
        GameHost.Wait(3f);
        Assert.True(GameHost.Click("Gift"));
        GameHost.Wait(1.2f);
        Assert.Equal(UI.REWARDMENU, Main.currentUI);
        GameHost.Swipe(swipe);
    }

    [Fact]
    public void SettingsTogglesHoldAfterARestartAndItsButtonsWork()
    {
        BootToMenu();
        OpenSettings();
        // Each toggle starts on, so one click on each turns all three off, which the combined
        // check below confirms.
        Assert.True(GameHost.Click("Sound"));
        Assert.True(GameHost.Click("Shadows"));
        Assert.True(GameHost.Click("Reminders"));
        Assert.False(Main.gameStorage.hasSound || Main.gameStorage.hasShadows || Main.gameStorage.hasReminders);
        Assert.True(Main.audioDirector.audioSource_2.mute);
        Assert.Equal(LightShadows.None, Menu.settings.mainMenuLight.shadows);

        // Restore shows the connecting panel for about three seconds; the waits just past that
        // check it has closed again.
        Assert.True(GameHost.Click("Restore"));
        Assert.True(Menu.settings.connectingPanel.activeSelf);
        GameHost.Wait(3.1f);
        Assert.False(Menu.settings.connectingPanel.activeSelf);
        var log = Log(() => { GameHost.Click("Feedback"); GameHost.Click("RateUs"); });
        Assert.Contains(log, l => l.StartsWith("Application.OpenURL mailto:support@"));
        Assert.Contains(log, l => l == "Application.OpenURL market://details?id=com.example.game");
        // Ends the tutorial first so that the Tutorial button has a finished tutorial to start
        // again; after the click isTutorial is back to true.
        Main.gameStorage.EndTutorial(); // as a finished tutorial match does (GameDirector.EndTutorial)
        Assert.True(GameHost.Click("Tutorial"));
        Assert.True(Main.gameStorage.isTutorial);

        // Restart with an 8 s wait covers the splash and title sequence that StartTests times,
        // which also takes 8 s; the toggles must then read OFF from storage, and turning sound
        // back on unmutes the second audio source.
        Restart();
        GameHost.Wait(8f);
        OpenSettings();
        string screen = Screen();
        Assert.Contains("Label: SOUND OFF", screen);
        Assert.Contains("Label: SHADOWS OFF", screen);
        Assert.Contains("Label: REMINDERS OFF", screen);
        Assert.True(Main.audioDirector.audioSource_2.mute);
        Assert.True(GameHost.Click("Sound"));
        Assert.Contains("Label: SOUND ON", Screen());
        Assert.False(Main.audioDirector.audioSource_2.mute);
        AssertNoExceptions();
    }

    [Fact]
    public void LanguageStepsThroughItsListAndRerendersEveryText()
    {
        BootToMenu();
        OpenSettings();
        // Left from the start lands on English; then Right, Right, Left is one net step to the
        // right, which is Spanish, and every label shown must already be in that language.
        Assert.True(GameHost.Click("LanguageLeft"));
        Assert.Contains("Current: ENGLISH", Screen());
        Assert.True(GameHost.Click("LanguageRight"));
        Assert.True(GameHost.Click("LanguageRight"));
        Assert.True(GameHost.Click("LanguageLeft"));
        string screen = Screen();
        Assert.Contains("Current: ESPAÑOL", screen);
        Assert.Contains("Title: AJUSTES", screen);
        Assert.Contains("Label: SONIDO: SÍ", screen);
        Assert.Contains("Level: NIVEL 1", screen);

        // The chosen language must survive a restart, both as the "es" code in the language
        // director and in the main menu text.
        Restart();
        GameHost.Wait(8f);
        Assert.Equal("es", Menu.languageDirector.currentLanguage);
        Assert.Contains("FreePlayText: JUEGO LIBRE", Screen());
        AssertNoExceptions();
    }

    [Fact]
    public void CreditsOpenCloseAndOpenTheirUrls()
    {
        BootToMenu();
        OpenSettings();
        Assert.True(GameHost.Click("Credits"));
        Assert.Equal(UI.CREDITS, Main.currentUI);
        Assert.Contains("Title: CREDITS", Screen());
        var log = Log(() => { GameHost.Click("Developer"); GameHost.Click("Publisher"); });
        Assert.Contains("Application.OpenURL http://social.example/developer", log);
        Assert.Contains("Application.OpenURL http://social.example/publisher", log);
        // Back from the credits must hide them and return to settings, not to the main menu.
        Assert.True(GameHost.Click("Back"));
        Assert.False(Menu.credits.gameObject.activeSelf);
        Assert.Equal(UI.SETTINGS, Main.currentUI);
        AssertNoExceptions();
    }

    [Fact]
    public void MatchEndShowsTheScoresGivesXpAndShowsTheUnlocksInTurn()
    {
        BootToMenu();
        var levels = new System.Collections.Generic.List<int>();
        // Records every level-change event, so the test can check that a single 200-point match
        // raises levels 1, 2 and 3 in order.
        Main.levelDirector.onLevelChange += (level, data) => levels.Add(level);
        EndMatch(200);
        Assert.Equal(UI.GAMEOVER, Main.currentUI);
        Assert.Contains("Score: 200", Screen());
        Assert.Contains("HighScore: 200", Screen());
        Assert.Equal(200, Main.gameStorage.PlayerHighScore);
        Assert.Equal(200f, Main.levelDirector.currentXP);
        Assert.Equal(new[] { 1, 2, 3 }, levels);
        GameStorage storage = Main.gameStorage;
        // The LEVEL_10 achievement progress counts the level reached, which is 4 here.
        Assert.Equal(4, storage.GetAchievementProgress(ACHIEVEMENTS.LEVEL_10));

        // After 6 s the level meter has finished filling; its expected scale is 10 × 50 / 150 ≈
        // 3.333, compared to three decimal places.
        GameHost.Wait(6f);
        Assert.Equal(10f * 50 / 150, Menu.gameOver.levelMeter.levelMeter.localScale.x, 3);
        Assert.Contains("Level: LEVEL 4", Screen());
        // Unlocks come one screen at a time: the star player screen first, then one jersey unlock
        // screen per new jersey (two here), and only then the game-over screen again.
        Assert.Equal(UI.STARPLAYERUNLOCK, Main.currentUI);
        Assert.True(Main.storeDirector.HasStarPlayer(11));
        Assert.True(GameHost.Click("Close"));
        Assert.Equal(UI.NEWJERSEYUNLOCK, Main.currentUI);
        Assert.True(GameHost.Click("Close"));
        Assert.Equal(UI.NEWJERSEYUNLOCK, Main.currentUI);
        Assert.True(GameHost.Click("Close"));
        Assert.Equal(UI.GAMEOVER, Main.currentUI);
        Assert.True(Main.storeDirector.HasJerseyType(1) && Main.storeDirector.HasJerseyType(2));

        Assert.Contains("GiftText: COLLECT GIFT", Screen());
        // Without a Play Games sign-in, Leaderboards and, further down, Achievements only log that
        // sign-in is unavailable.
        var log = Log(() => GameHost.Click("Leaderboards"));
        Assert.Contains("PLAY GAMES: sign-in unavailable, not signed in", log);
        Assert.True(GameHost.Click("MainMenu"));
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        Assert.True(storage.GetAchievements()[ACHIEVEMENTS.FIRST_STAR_PLAYER]);
        Assert.Equal(3, storage.GetAchievementProgress(ACHIEVEMENTS.ALL_JERSEYS));
        Assert.Contains("PLAY GAMES: sign-in unavailable, not signed in", Log(() => { GameHost.Click("More"); GameHost.Click("Achievements"); }));
        AssertNoExceptions();
    }

    [Fact]
    public void AverageScoreKeepsTheLatestMatchesAcrossARestart()
    {
        BootToMenu();
        // Set again after the Restart below, because the restarted game starts from its own
        // default.
        Main.gameStorage.noOfMatchesToAverage = 3; // no scene sets it on the director made on first use
        foreach (int score in new[] { 10, 20, 30 }) { EndMatch(score); Assert.True(GameHost.Click("MainMenu")); }
        Restart();
        GameHost.Wait(8f);
        Main.gameStorage.noOfMatchesToAverage = 3;
        EndMatch(40);
        // Only the latest three scores count: with 10, 20, 30 and then 40 saved, the window is 20,
        // 30, 40, whose average is 30.
        Assert.Equal(30, Main.gameStorage.GetAverageScore());
        AssertNoExceptions();
    }

    [Fact]
    public void MiddleBarOffersShareNearTheBestAndNeverAnAdThatIsNotThere()
    {
        BootToMenu();
        EndMatch(20);
        // The first match's gift is collected, so later game-over screens in this test do not
        // offer it.
        KickGift("up");
        GameHost.Wait(4f);
        Assert.True(GameHost.Click("MainMenu"));

        // A score of 15, close to the best of 20, should put Share in the middle bar.
        EndMatch(15);
        GameHost.Wait(3f);
        Assert.Contains("ShareText: SHARE YOUR SCORE", Screen());
        var log = Log(() => { GameHost.Click("Share"); GameHost.Wait(0.5f); });
        Assert.Contains("ANDROID android.content.Intent.putExtra(\"\", \"Beat my score: 15 \")", log);
        string image = DataPath + "/Image0.png";
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(image).Take(4));
        Assert.Contains(log, l => l.Contains("parse(\"file://" + image + "\")"));
        Assert.Contains(log, l => l.Contains("startActivity"));
        Assert.True(GameHost.Click("MainMenu"));

        // With a score of 0 and no ad ready, the ad slot stays hidden and WatchAd cannot be
        // clicked; the bar shows rate or gift instead.
        EndMatch(0);
        GameHost.Wait(3f);
        Assert.False(Menu.gameOver.ads.activeSelf);
        Assert.False(GameHost.Click("WatchAd"));
        Assert.True(Menu.gameOver.rate.activeSelf || Menu.gameOver.gift.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void ANewHighScoreOffersItsShareBeforeAReadyAd()
    {
        BootToMenu();
        // Moves the next gift ten minutes ahead, so the gift cannot take the middle bar.
        Main.gameStorage.giftFixedInterval = DateTime.Now.AddMinutes(10).ToString();
        EndMatch(20);
        Assert.True(GameHost.Click("MainMenu"));
        // Ads are never ready by default, so the test marks one ready before the second match.
        Main.adsDirector.isAdReady = true; // Spil's stand-in never has one
        // 30 beats the earlier best of 20, and the share offer must win over the ready ad.
        EndMatch(30);
        Assert.True(Menu.gameOver.share.activeSelf);
        Assert.False(Menu.gameOver.ads.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void AnAdOfferShownThreeTimesUnwatchedRestsOneRoundThenComesBack()
    {
        BootToMenu();
        Main.gameStorage.giftFixedInterval = DateTime.Now.AddMinutes(10).ToString();
        var shown = new System.Collections.Generic.List<bool>();
        for (int i = 0; i < 5; i++)
        {
            // Marked ready before each match, so the only reason the ad slot can be hidden is the
            // rest after three unwatched showings: shown, shown, shown, hidden, shown.
            Main.adsDirector.isAdReady = true;
            EndMatch(0);
            shown.Add(Menu.gameOver.ads.activeSelf);
            Assert.True(GameHost.Click("MainMenu"));
        }
        Assert.Equal(new[] { true, true, true, false, true }, shown);
        AssertNoExceptions();
    }

    [Fact]
    public void GiftKickBySwipeFliesTheBallPaysOnceAndSetsTheNextGift()
    {
        BootToMenu();
        EndMatch(10);
        Assert.True(Menu.gameOver.gift.GetComponent<Button>().enabled);
        KickGift("right");
        GameHost.Wait(0.5f);
        // A swipe to the right sends the ball toward positive x.
        Assert.True(Menu.gameOver.perodicReward.ball.transform.localPosition.x > 0);
        GameHost.Wait(3f);
        Assert.Equal(UI.GAMEOVER, Main.currentUI);
        // The gift pays 50 coins, counts as gift number 1, and moves the next gift about six
        // minutes ahead, with the button disabled until then.
        Assert.Equal(50, Main.storeDirector.GetCoins());
        Assert.Equal(1, Main.gameStorage.giftNumber);
        double minutes = (DateTime.Parse(Main.gameStorage.giftFixedInterval) - DateTime.Now).TotalMinutes;
        Assert.InRange(minutes, 5.9, 6.0);
        Assert.False(Menu.gameOver.gift.GetComponent<Button>().enabled);
        // The label shows whole minutes left, rounded down: just under six minutes shows 00:05,
        // and 62 s shows 00:01 below.
        Assert.Contains("GiftText: GIFT IN 00:05", Screen());
        AssertNoExceptions();
    }

    [Fact]
    public void TapSkipsTheGiftAnimationAndStillPaysOnce()
    {
        BootToMenu();
        EndMatch(10);
        KickGift("left");
        GameHost.Wait(2.3f);
        Assert.True(Menu.gameOver.perodicReward.ball.transform.localPosition.x < 0);
        // A tap during the left-kick animation ends it at once and returns to game over; waiting 2
        // s more must not pay a second time.
        GameHost.Tap();
        Assert.Equal(UI.GAMEOVER, Main.currentUI);
        Assert.Equal(50, Main.storeDirector.GetCoins());
        GameHost.Wait(2f);
        Assert.Equal(50, Main.storeDirector.GetCoins());
        AssertNoExceptions();
    }

    [Fact]
    public void GiftTurnsOnWhenTheSavedTimeComesDue()
    {
        BootToMenu();
        Main.gameStorage.giftFixedInterval = DateTime.Now.AddSeconds(62).ToString();
        EndMatch(10);
        Assert.False(Menu.gameOver.perodicTimer.isGiftAvailable());
        Assert.Equal("GIFT IN 00:01", Menu.gameOver.perodicTimer.buttonText.text);

        // Set one second in the past before restarting, so the next game-over screen finds the
        // gift due and enables its button.
        Main.gameStorage.giftFixedInterval = DateTime.Now.AddSeconds(-1).ToString();
        Restart();
        GameHost.Wait(8f);
        EndMatch(10);
        Assert.True(Menu.gameOver.perodicTimer.isGiftAvailable());
        Assert.True(Menu.gameOver.gift.GetComponent<Button>().enabled);
        Assert.Equal("COLLECT GIFT", Menu.gameOver.perodicTimer.buttonText.text);
        AssertNoExceptions();
    }

    [Fact]
    public void ReminderIsScheduledOnPauseAfterTheFirstGiftAndCancelledOnResume()
    {
        BootToMenu();
        // Before any gift has been collected, pausing schedules no reminder.
        Assert.DoesNotContain(Log(() => GameHost.Pause(true)), l => l.StartsWith("NOTIFICATION"));
        GameHost.Pause(false);
        EndMatch(10);
        KickGift("up");
        GameHost.Wait(4f);

        var log = Log(() => GameHost.Pause(true));
        // The reminder line is matched by its start and end only, leaving its middle free;
        // resuming cancels the same reminder, #1.
        Assert.Contains(log, l => l.StartsWith("NOTIFICATION scheduled #1 in 29") && l.EndsWith("\"One More Pass\" \"Your free gift is ready!\" sound vibrate lights"));
        Assert.Contains("NOTIFICATION cancelled #1", Log(() => GameHost.Pause(false)));
        AssertNoExceptions();
    }

    [Fact]
    public void BackButtonClosesEachScreenAsTheManagerSays()
    {
        BootToMenu();
        OpenSettings();
        Assert.True(GameHost.Click("Credits"));
        GameHost.Back();
        Assert.Equal(UI.SETTINGS, Main.currentUI);
        Assert.False(Menu.credits.gameObject.activeSelf);
        GameHost.Back();
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        Assert.False(Menu.settings.gameObject.activeSelf);

        EndMatch(200);
        GameHost.Wait(6f);
        Assert.Equal(UI.STARPLAYERUNLOCK, Main.currentUI);
        GameHost.Back();
        Assert.Equal(UI.NEWJERSEYUNLOCK, Main.currentUI);
        Assert.False(Menu.gameOver.starPlayerUnlocked.gameObject.activeSelf);
        // Two presses, one for each of the two jersey unlock screens that this 200-point match
        // brings up.
        GameHost.Back();
        GameHost.Back();
        Assert.Equal(UI.GAMEOVER, Main.currentUI);
        Assert.False(Menu.gameOver.jerseyUnlocked.gameObject.activeSelf);
        Assert.True(GameHost.Click("Gift"));
        GameHost.Wait(1.2f);
        // Back while the gift reward menu is open closes it and returns to game over; one more
        // Back returns to the main menu.
        GameHost.Back();
        Assert.Equal(UI.GAMEOVER, Main.currentUI);
        Assert.False(Menu.gameOver.perodicReward.gameObject.activeSelf);
        GameHost.Back();
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        Assert.False(Menu.gameOver.gameObject.activeSelf);
        AssertNoExceptions();
    }

    [Fact]
    public void ReachingTheTopLevelStillShowsItsUnlockAndBringsInTheBars()
    {
        BootToMenu();
        // With 24990 XP given before the match, the match's 20 points reach the top level; its
        // star player unlock is still shown, the bottom bar comes in and the level label reads MAX
        // LEVEL.
        Main.levelDirector.GiveXP(24990);
        EndMatch(20);
        GameHost.Wait(3f);
        Assert.Equal(UI.STARPLAYERUNLOCK, Main.currentUI);
        Assert.True(Main.storeDirector.HasStarPlayer(35));
        Assert.Equal(0f, Menu.gameOver.bottomBar.pivot.y);
        Assert.Contains("Level: MAX LEVEL", Screen());
        AssertNoExceptions();
    }

    [Fact]
    public void EquipOnAnUnlockOpensItsScreenAndBackReturnsToTheNextUnlock()
    {
        BootToMenu();
        EndMatch(200);
        GameHost.Wait(6f);
        // Equip on the star player unlock opens the star player details; two Backs leave the
        // details and then the star player list, landing on the next unlock, whose Equip opens the
        // jersey screen, and from there one Back returns.
        Assert.True(GameHost.Click("Equip"));
        GameHost.Wait(0.6f);
        Assert.Equal(UI.STARPLAYERDETAILS, Main.currentUI);
        GameHost.Back();
        GameHost.Back();
        GameHost.Wait(0.5f);
        Assert.Equal(UI.NEWJERSEYUNLOCK, Main.currentUI);
        Assert.False(Menu.starPlayerSelect.gameObject.activeSelf);
        Assert.True(GameHost.Click("Equip"));
        GameHost.Wait(0.6f);
        Assert.Equal(UI.JERSEY, Main.currentUI);
        GameHost.Back();
        Assert.Equal(UI.NEWJERSEYUNLOCK, Main.currentUI);
        AssertNoExceptions();
    }
}
