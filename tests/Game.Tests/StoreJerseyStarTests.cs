// Store, jersey select, star players and play-with-stars from the Menu scene, driven through its buttons.
using System.Linq;
using UnityEngine;
using Xunit;

public class StoreJerseyStarTests : GameTest
{
    /// <summary>
    /// Fails with the button's name when the click does not land, then waits, by default 0.6 s, for
    /// the screen to react.
    /// </summary>
    static void Tap(string button, float wait = 0.6f)
    {
        Assert.True(GameHost.Click(button), button);
        GameHost.Wait(wait);
    }

    /// <summary>Reaches level 4 (star players) through the level director, then restarts to the main menu.</summary>
    void BootAtLevel4()
    {
        BootToMenu();
        Main.levelDirector.GiveXP(150);
        // The restart brings the main menu up fresh with level 4 already stored, which the star
        // player screen needs before it opens.
        Restart();
        GameHost.Wait(8f);
    }

    static string Ramp(string part)
    {
        // First throws when no renderer has the part name; the result is the name of the part's
        // _ColorRamp texture, which begins with the kit piece it shows.
        Renderer r = Object.FindObjectOfType<UX_JerseySelectStudio>().GetComponentsInChildren<Renderer>().First(x => x.name == part);
        return r.material.GetTexture("_ColorRamp").name;
    }

    [Fact]
    public void StoreShowsPricesAndEveryPurchaseComesBackUnpaid()
    {
        BootToMenu();
        Tap("Store");
        Assert.Equal(UI.STORE, Main.currentUI);
        Assert.Contains("Amount: 250\nPrice: $0.99\nAmount: 600\nPrice: $1.99\nAmount: 1200\nPrice: $2.99\nLabel: REMOVE ADS\nPrice: $1.99", Screen());

        // Without a paid answer from billing, each purchase logs as cancelled, so the coins stay
        // at 0 and ads stay on.
        var log = Log(() => { foreach (string b in new[] { "BuyCoins250", "RemoveAds" }) Tap(b, 0.1f); });
        foreach (string id in new[] { "cp01", "removead" })
            Assert.Contains(log, l => l.StartsWith("BILLING: omp.iap." + id) && l.EndsWith("not paid: purchase cancelled"));
        Assert.Equal(0, Main.storeDirector.GetCoins());
        Assert.True(Main.storeDirector.HasAds());
        Assert.Contains("Price: $0.99", Screen());

        Tap("Back");
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        Assert.DoesNotContain("Price:", Screen());
        AssertNoExceptions();
    }

    [Fact]
    public void APaidAdRemovalIsSentAsAPurchaseNotARestore()
    {
        BootToMenu();
        // Makes billing answer paid; the ad removal must then be reported as a purchase, not a
        // restore, and ads must turn off.
        Soomla.Store.BillingStandIn.AnswerPaid = true;
        Tap("Store");
        var log = Log(() => Tap("RemoveAds", 0.1f));
        Assert.Contains(log, l => l.StartsWith("SPIL EVENT iapPurchased skuId=omp.iap.removead"));
        Assert.DoesNotContain(log, l => l.StartsWith("SPIL EVENT iapRestored"));
        Assert.False(Main.storeDirector.HasAds());
        AssertNoExceptions();
    }

    [Fact]
    public void JerseyPreviewsUnlocksForCoinsAndTheKitHoldsAfterARestart()
    {
        BootToMenu();
        // 25 XP and 150 coins are stored before the restart, so the jersey screen opens with them.
        Main.levelDirector.GiveXP(25);
        Main.storeDirector.GiveCoins(150);
        Restart();
        GameHost.Wait(8f);
        Tap("Jerseys");
        Assert.Equal(UI.JERSEY, Main.currentUI);
        GameHost.Swipe("left");
        Tap("Jersey2");
        Tap("Shorts3");
        Assert.StartsWith("Jersey2_", Ramp("player_body"));
        Assert.StartsWith("Shorts3_", Ramp("player_legs"));
        Assert.Contains("Price: 100", Screen());

        // The next kit needs level 3 and a real-money price; its purchase is cancelled, so jersey
        // type 2 stays locked.
        GameHost.Swipe("left");
        Assert.Contains("UnlockAt: UNLOCKS AT LEVEL 3 \nPrice: $0.99", Screen());
        Assert.Contains(Log(() => Tap("Buy")), l => l.StartsWith("BILLING: omp.iap.jer03") && l.EndsWith("not paid: purchase cancelled"));
        Assert.False(Main.storeDirector.HasJerseyType(2));

        GameHost.Swipe("right");
        // Buying the previewed kit costs 100 of the 150 coins, leaving 50, and returns to the main
        // menu with the new jersey texture.
        Tap("BuyWithCoins");
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        Assert.Equal(50, Main.storeDirector.GetCoins());
        Assert.Equal("Textures/Players/Model02/Jersey", Main.mainTextureDirector.jerseyTexture);

        Tap("Jerseys");
        Tap("Jersey3");
        // 50 coins are not enough for the third kit, so the store opens instead, the balance stays
        // 50, and Back returns to the jersey screen.
        Tap("BuyWithCoins");
        Assert.Equal(UI.STORE, Main.currentUI);
        Assert.Equal(50, Main.storeDirector.GetCoins());
        Tap("Back");
        Assert.Equal(UI.JERSEY, Main.currentUI);

        Restart();
        GameHost.Wait(8f);
        GameStorage s = Main.gameStorage;
        // Model 1 with Type2 and Type3 survives the restart, and the kit's unlock row marks only
        // the second entry.
        Assert.Equal((1, "Type2", "Type3"), (s.modelNumber, s.jeryseyType, s.shortType));
        Assert.Equal(new[] { 0, 1, 0, 0 }, s.GetModelJerseyUnlockData(1));
        Tap("Jerseys");
        Assert.Contains("Label: PICK", Screen());
        AssertNoExceptions();
    }

    [Fact]
    public void JerseyStudioTexturesAModelSwappedInBeforeTheOldOneIsGone()
    {
        BootToMenu();
        Tap("Jerseys");
        UX_NeoJerseySelect select = Object.FindObjectOfType<UX_NeoJerseySelect>();
        // Adds a new model and changes the texture in the same frame, before the old model is
        // gone; the new model must still get both ramps.
        select.jerseySelectStudio.AddModel(select.playerModel, false);
        select.jerseySelectStudio.ChangeBaseTexture(select.textureData[0], "Type2", "Type3");
        GameHost.Wait(0.1f);
        Assert.StartsWith("Jersey2_", Ramp("player_body"));
        Assert.StartsWith("Shorts3_", Ramp("player_legs"));
        AssertNoExceptions();
    }

    [Fact]
    public void StarStudioTexturesAModelSwappedInBeforeTheOldOneIsGone()
    {
        BootToMenu();
        UX_StarPlayerStudio studio = Object.FindObjectsOfType<UX_StarPlayerStudio>().First(s => s.name == "UnlockStudio");
        PlayerTextureData d = Main.mainTextureDirector.playerTextureData[1];
        for (int i = 0; i < 2; i++)
        {
            // Two rounds of model swap and texture set in a row; Single below fails unless exactly
            // one player body is left, and that body must carry the Jersey texture.
            studio.AddModel("Prefabs/Player/player_model_for_ui", 21, false);
            studio.SetTexture(d);
        }
        GameHost.Wait(0.5f);
        Renderer body = studio.modelHolder.GetComponentsInChildren<Renderer>().Single(r => r.name == "player_body");
        Assert.Equal("Jersey", body.material.GetTexture("_MainTex")?.name);
        AssertNoExceptions();
    }

    [Fact]
    public void StarScreenShowsDetailsAndFillsAndEmptiesTheSlots()
    {
        BootToMenu();
        Tap("StarPlayers");
        // At level 1 the Star Players button leaves the main menu showing; after 150 XP and a
        // restart it opens the star player screen.
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        Main.levelDirector.GiveXP(150);
        Restart();
        GameHost.Wait(8f);
        Tap("StarPlayers");
        Assert.Equal(UI.STARPLAYER, Main.currentUI);

        Tap("Star12");
        Assert.Contains("Name: ICE\nDescription: FREEZES EVERY DEFENDER ON THE SPOT.\nDuration: 6 s\nCost: 5\nUnlockAt: UNLOCKS AT LEVEL 6 \nPrice: $0.99", Screen());
        Assert.Contains(Log(() => Tap("Buy")), l => l.StartsWith("BILLING: omp.iap.sp02") && l.EndsWith("not paid: purchase cancelled"));
        Assert.False(Main.storeDirector.HasStarPlayer(12));
        Tap("Close");

        Tap("Star11");
        Tap("AddSlot1");
        Assert.Equal(11, Main.gameStorage.starPlayer_1);
        // Filling slot 1 stores star 11 and puts the same instance from the star player set into
        // the list; both cost labels read 5, and emptying the slot brings them back to 0.
        Assert.Same(Main.starPlayerDirector.starPlayerSet.starPlayerData[11].starPlayer, Main.starPlayerDirector.starPlayerList.Single());
        Assert.Contains("Cost: 5\nPlayCost: 5", Screen());
        Assert.Equal("5", Object.FindObjectOfType<UX_MainMenu>().totalCostText.text);

        Tap("RemoveSlot1");
        Assert.Equal(0, Main.gameStorage.starPlayer_1);
        Assert.Empty(Main.starPlayerDirector.starPlayerList);
        Assert.Contains("Cost: 0\nPlayCost: 0", Screen());

        Tap("Star11");
        Tap("Back");
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        AssertNoExceptions();
    }

    [Fact]
    public void PlayWithStarsPaysTheLoadoutOrOpensTheStore()
    {
        BootAtLevel4();
        Tap("StarPlayers");
        Tap("Star11");
        Tap("AddSlot1");
        Tap("Back");

        // With no coins the loadout costing 5 cannot be paid, so the store opens, no star player
        // is active and the music keeps playing.
        Tap("PlayWithStars", 1.5f);
        Assert.Equal(UI.STORE, Main.currentUI);
        Assert.False(Main.activeStarPlayer);
        Assert.True(Main.audioDirector.audioSource_2.isPlaying);
        Tap("Back");

        Main.storeDirector.GiveCoins(20);
        // 20 coins minus the loadout cost of 5 leaves 15; the background player kicks, and 2 s
        // later the match scene is loaded with the star player still active.
        Tap("PlayWithStars", 0.1f);
        Assert.Equal(15, Main.storeDirector.GetCoins());
        Assert.True(Main.activeStarPlayer);
        Assert.True(Object.FindObjectOfType<UX_BackgroundPlayer>().GetComponent<Animator>().GetBool("kick"));
        GameHost.Wait(2f);
        Assert.Equal("DirectorTest", Engine.ActiveScene);
        Assert.True(Main.activeStarPlayer);
        AssertNoExceptions();
    }

    [Fact]
    public void EveryCoinLabelShowsTheBalanceAfterAGiftAndAPayment()
    {
        BootToMenu();
        // The true flag also finds inactive labels, so all five, hidden or not, must show the
        // balance after the gift of 150 and after the 100-coin jersey.
        UX_Coins[] labels = Object.FindObjectOfType<UX_Manager>().GetComponentsInChildren<UX_Coins>(true);
        Assert.Equal(5, labels.Length);
        Main.storeDirector.GiveCoins(150);
        Assert.All(labels, c => Assert.Equal("150", c.coinText.text));

        Tap("Jerseys");
        Tap("Jersey2");
        Tap("BuyWithCoins");
        Assert.All(labels, c => Assert.Equal("50", c.coinText.text));
        AssertNoExceptions();
    }

    [Fact]
    public void AndroidBackLeavesEachScreenForTheOneItCameFrom()
    {
        BootAtLevel4();
        foreach (string screen in new[] { "Store", "Jerseys", "StarPlayers" })
        {
            Tap(screen);
            Assert.NotEqual(UI.MAINMENU, Main.currentUI);
            GameHost.Back();
            GameHost.Wait(0.5f);
            Assert.Equal(UI.MAINMENU, Main.currentUI);
            // A newline is prepended so that a title on the first line of the screen text also
            // counts; no title may remain after returning.
            Assert.DoesNotContain("\nTitle: ", "\n" + Screen());
        }

        // Back before the jersey screen's entry animation has ended.
        Tap("Jerseys", 0.1f);
        GameHost.Back();
        GameHost.Wait(1f);
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        AssertNoExceptions();

        Tap("Jerseys");
        Tap("Jersey2");
        // A kit the 50 coins cannot pay opens the store, and Back from there returns to the jersey
        // screen, not the main menu.
        Tap("BuyWithCoins");
        Assert.Equal(UI.STORE, Main.currentUI);
        GameHost.Back();
        Assert.Equal(UI.JERSEY, Main.currentUI);

        GameHost.Back();
        Tap("StarPlayers");
        Tap("Star11");
        Assert.Equal(UI.STARPLAYERDETAILS, Main.currentUI);
        // Back from the star details returns to the star list with the details of the last star
        // tapped no longer on screen.
        GameHost.Back();
        GameHost.Wait(0.5f);
        Assert.Equal(UI.STARPLAYER, Main.currentUI);
        Assert.DoesNotContain("Name: FLASH", Screen());
        GameHost.Back();
        Assert.Equal(UI.MAINMENU, Main.currentUI);
        AssertNoExceptions();
    }

    [Fact]
    public void ReopeningAScreenDuringItsExitKeepsItOpenWithItsWayBack()
    {
        BootAtLevel4();
        foreach (var (button, title) in new[] { ("Store", "STORE"), ("Jerseys", "JERSEYS"), ("StarPlayers", "STAR PLAYERS") })
        {
            Tap(button);
            // Back waits only 0.1 s, so the screen is reopened during its exit; it must stay open
            // with its title, and Back must still lead to the main menu.
            Tap("Back", 0.1f);
            Tap(button, 1f);
            // Newlines wrap both sides so that only a whole title line can match.
            Assert.Contains("\nTitle: " + title + "\n", "\n" + Screen() + "\n");
            GameHost.Back();
            GameHost.Wait(0.5f);
            Assert.Equal(UI.MAINMENU, Main.currentUI);
        }
        AssertNoExceptions();
    }
}
