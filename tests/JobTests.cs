/*
 * Drives the menu scene the way the example program does and checks the scripts' visible effects.
 * Each test builds a new Scene with 5000 coins, clicks through Scene.Click, advances time with
 * Engine.Frame, and reads active flags, label texts, PlayerPrefs, the coin balance and printed
 * lines. Console output is redirected into a per-instance writer, so printed markers such as ad
 * requests, sounds and script messages can be counted. The constructor clears the statics that
 * survive between tests before the scene is built. Ad loads and ad answers arrive only at the next
 * frame, so tests call Engine.Frame before showing an ad and again to deliver the user's answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts keep static state (indices, singletons, PlayerPrefs, Time): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Clicks through the menu scene, each test on a fresh scene built as the example builds it.
/// </summary>
public class JobTests
{
    readonly StringWriter output = new StringWriter();
    readonly Scene scene;

    /// <summary>
    /// Order matters: statics are cleared and output is redirected before the scene is built,
    /// because building it already runs Awake and prints the ad requests that the first test
    /// counts. Clearing AdManager.Instance lets the new scene's manager take the slot, and both
    /// browse indices restart at 0 so every test starts on the free gun and the free vehicle.
    /// </summary>
    public JobTests()
    {
        Engine.Reset();
        AdManager.Instance = null;
        Gunselection.GunIndex = 0;
        Playerselection.vehicleIndex = 0;
        Console.SetOut(output);
        scene = new Scene(5000);
    }

    /// <summary>
    /// Counts non-overlapping matches of the literal text across everything printed so far;
    /// Regex.Escape keeps brackets such as "[sound]" from being read as a character class.
    /// </summary>
    int Printed(string text) => Regex.Matches(output.ToString(), Regex.Escape(text)).Count;

    static string[] Shown(Text heading, Text name, Text price) => new[] { heading.text, name.text, price.text };

    /// <summary>
    /// Only the active objects, in array order; browsing is expected to leave exactly one.
    /// </summary>
    static GameObject[] Active(GameObject[] gameObjects) => gameObjects.Where(g => g.activeSelf).ToArray();

    [Fact]
    public void OpeningTheSceneKeepsOneAdManagerRequestsBothAdsAndSetsTimeScaleBack()
    {
        // Building the scene alone requested each ad once; nothing has loaded yet, because loads
        // land at the next frame.
        Assert.Equal(1, Printed("[ads] interstitial requested"));
        Assert.Equal(1, Printed("[ads] reward video requested"));
        // Time scale 0 and a second manager with Givehim set are the inputs. After one frame the
        // first manager is expected to remain Instance, no reward is expected for the second one,
        // the scale should be back at 1, and the reward video requested during building should
        // have loaded.
        Time.timeScale = 0;
        var second = new GameObject("AdManager").AddComponent<AdManager>();
        second.Givehim = true;
        Engine.Frame(1);

        Assert.Same(scene.adManager, AdManager.Instance);
        Assert.Equal(0, Printed("player is rewarded"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
    }

    [Fact]
    public void PlayShowsTheLoadedInterstitialAndOpensTheEquipmentMenu()
    {
        // This frame completes the loads posted while the scene was built, so Play finds a loaded
        // interstitial.
        Engine.Frame(1);
        scene.Click("menu", "Play");

        Assert.Equal(1, Printed("[ads] interstitial shown"));
        Assert.Equal(1, Printed("Interstitial Loaded and Showed"));
        Assert.True(scene.adManager.InterstitialLoaded);
        Assert.Equal(2, Printed("[sound]"));
        Assert.False(scene.mainMenu.MainMenuParent.activeSelf);
        Assert.True(scene.mainMenu.currentequpmentmenu.activeSelf);

        // Show cleared the loaded flag and the new request has not loaded yet, so the second Play
        // is expected to print not Loaded yet and show nothing.
        scene.Click("menu", "Play");
        Assert.Equal(1, Printed("not Loaded yet"));
        Assert.Equal(1, Printed("[ads] interstitial shown"));
    }

    [Fact]
    public void AWatchedRewardVideoRewardsThePlayer()
    {
        Engine.Frame(1);
        // The second click finds the video already used, so it is shown once; the reward answer is
        // posted and reaches the manager only at the next frame, which is why Givehim is still
        // false before that frame.
        scene.Click("menu", "reward");
        scene.Click("menu", "reward");
        Assert.False(scene.adManager.Givehim);
        Engine.Frame(1);

        Assert.Equal(1, Printed("[ads] reward video shown"));
        Assert.True(scene.adManager.Givehim);
        Assert.Equal(1, Printed("player is rewarded"));
    }

    [Fact]
    public void ClosingTheInterstitialRequestsAFreshOne()
    {
        // The first frame loads the ad, Play shows it, and the second frame delivers the close
        // event.
        Engine.Frame(1);
        scene.Click("menu", "Play");
        Engine.Frame(1);

        Assert.Equal(1, Printed("interstitial is closed"));
        Assert.False(scene.adManager.InterstitialLoaded);
        Assert.True(scene.adManager.IntersititialClosed);
        // Three requests in total, one of them from building the scene.
        Assert.Equal(3, Printed("[ads] interstitial requested"));
    }

    [Fact]
    public void MoreAndReviewOpenTheStorePages()
    {
        // Each click prints an open line; the asserted prefixes match the developer page and the
        // app page of the store.
        scene.Click("menu", "More");
        scene.Click("menu", "Review");

        Assert.Contains("[open] https://play.google.com/store/apps/developer?id=ExampleGameStudio", output.ToString());
        Assert.Contains("[open] https://play.google.com/store/apps/details?id=com.examplegamestudio.", output.ToString());
    }

    [Fact]
    public void ExitQuitsTheApplication()
    {
        var quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed right after, because quitting is a static event and would
        // otherwise stay attached for later tests.
        Application.quitting += onQuit;
        scene.Click("menu", "Exit");
        Application.quitting -= onQuit;

        Assert.True(quit);
    }

    [Fact]
    public void StoreReplacesTheMainMenu()
    {
        scene.Click("menu", "Store");

        Assert.True(scene.mainMenu.StoreMunuParent.activeSelf);
        Assert.False(scene.mainMenu.MainMenuParent.activeSelf);
    }

    [Fact]
    public void BrowsingGunsShowsOneAtATimeAndWrapsAtBothEnds()
    {
        var guns = scene.gunselection;
        // The saved gun index is preset to 2 to show that browsing to a locked gun leaves it
        // alone, while landing on the free gun 0 overwrites it with 0. Clicks go straight to the
        // script without opening the menu first.
        PlayerPrefs.SetInt("gunindex", 2);
        scene.Click("guns", "Next");

        Assert.Equal(new[] { guns.GunMeshObjs[1] }, Active(guns.GunMeshObjs));
        Assert.Equal(new[] { "Select Player ", "Refill Gun", "1000 " }, Shown(guns.headingText, guns.GunNameText, guns.GunPriceDisplayText));
        Assert.True(guns.buyButton.activeSelf);
        Assert.False(guns.playButton.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("gunindex", 0));

        // Two Previous clicks go from 1 to 0 and then wrap to 5; one Next from 5 wraps back to 0.
        scene.Click("guns", "Previous");
        scene.Click("guns", "Previous");
        Assert.Equal(new[] { guns.GunMeshObjs[5] }, Active(guns.GunMeshObjs));
        Assert.Equal("Name : FFF", guns.GunNameText.text);

        scene.Click("guns", "Next");
        Assert.Equal(new[] { guns.GunMeshObjs[0] }, Active(guns.GunMeshObjs));
        Assert.Equal(new[] { "Shot Gun", "FREE " }, new[] { guns.GunNameText.text, guns.GunPriceDisplayText.text });
        Assert.True(guns.playButton.activeSelf);
        Assert.False(guns.buyButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("gunindex", 2));
    }

    [Fact]
    public void BuyingAGunOpensThePopupOnlyWithEnoughCoins()
    {
        var guns = scene.gunselection;
        // Next moves to gun 1, priced 1000: 999 coins are one short, so only the not-enough screen
        // appears over the still open menu, while exactly 1000 is enough.
        scene.Click("equipment", "Guns");
        TotalCoins.Static.totalCoins = 999;
        scene.Click("guns", "Next");
        scene.Click("guns", "Buy");
        Assert.True(guns.UnsufficentCoinsForPlayerselection.activeSelf);
        Assert.True(guns.GunSelectionMenu.activeSelf);
        Assert.False(guns.buyPopUp.activeSelf);

        TotalCoins.Static.totalCoins = 1000;
        scene.Click("guns", "Buy");
        // The price reaches the popup through its static PlayerCost; nothing is paid until Yes.
        Assert.Equal(1000, buyPopUPForGun.PlayerCost);
        Assert.True(guns.buyPopUp.activeSelf);
        Assert.False(guns.GunSelectionMenu.activeSelf);
        Assert.Equal(1000, TotalCoins.Static.totalCoins);
    }

    [Fact]
    public void TooFewCoinsForTheDearestGunsAlsoHideTheGunMenu()
    {
        var guns = scene.gunselection;
        scene.Click("equipment", "Guns");
        // Previous wraps from 0 to gun 5, which 5000 coins do not cover; unlike the gun 1 case,
        // the gun menu is expected to close as well.
        scene.Click("guns", "Previous");
        scene.Click("guns", "Buy");

        Assert.True(guns.UnsufficentCoinsForPlayerselection.activeSelf);
        Assert.False(guns.GunSelectionMenu.activeSelf);
        Assert.False(guns.buyPopUp.activeSelf);
    }

    [Fact]
    public void ConfirmingTheGunPurchasePaysAndUnlocksItAndCancellingTakesNothing()
    {
        var guns = scene.gunselection;
        scene.Click("equipment", "Guns");
        scene.Click("guns", "Next");
        // No must leave the balance and the unlock flag untouched; the later Yes pays 5000 - 1000
        // = 4000, writes isPlayer1Purchased, refreshes gun 1 as unlocked and saves it as the
        // current gun.
        scene.Click("guns", "Buy");
        scene.Click("gunpopup", "No");
        Assert.Equal(5000, TotalCoins.Static.totalCoins);
        Assert.False(guns.buyPopUp.activeSelf);
        Assert.True(guns.GunSelectionMenu.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("isPlayer1Purchased", 0));

        scene.Click("guns", "Buy");
        scene.Click("gunpopup", "Yes");
        Assert.Equal(4000, TotalCoins.Static.totalCoins);
        Assert.Equal(1, PlayerPrefs.GetInt("isPlayer1Purchased", 0));
        Assert.False(guns.buyPopUp.activeSelf);
        Assert.True(guns.GunSelectionMenu.activeSelf);
        Assert.Equal("UnLocked ", guns.GunPriceDisplayText.text);
        Assert.True(guns.playButton.activeSelf);
        Assert.False(guns.buyButton.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("gunindex", 0));
    }

    [Fact]
    public void LeavingTheGunMenuSavesTheShownGunAndBackAlsoHidesTheModels()
    {
        var guns = scene.gunselection;
        // The preset 3 must be replaced by the shown gun 0 on Select. Select keeps the gun models
        // parent visible; Back hides it along with the vehicle one.
        PlayerPrefs.SetInt("gunindex", 3);
        scene.Click("equipment", "Guns");
        scene.Click("guns", "Select");
        Assert.Equal(0, PlayerPrefs.GetInt("gunindex", 3));
        Assert.False(guns.GunSelectionMenu.activeSelf);
        Assert.True(guns.currentequpmentmenu.activeSelf);
        Assert.True(guns.gunMeshObjectParent.activeSelf);

        scene.Click("equipment", "Guns");
        scene.Click("guns", "Back");
        Assert.False(guns.GunSelectionMenu.activeSelf);
        Assert.True(guns.currentequpmentmenu.activeSelf);
        Assert.False(guns.gunMeshObjectParent.activeSelf);
        Assert.False(guns.vehicleMeshObjectParent.activeSelf);

        // With gun 5 marked purchased, wrapping back to it and selecting saves 5, so Select also
        // saves unlocked guns other than 0.
        PlayerPrefs.SetInt("isPlayer5Purchased", 1);
        scene.Click("guns", "Previous");
        scene.Click("guns", "Select");
        Assert.Equal(5, PlayerPrefs.GetInt("gunindex", 0));
    }

    [Fact]
    public void BrowsingVehiclesShowsOneWithItsNitrousAndWraps()
    {
        var vehicles = scene.playerselection;
        // Each vehicle has a nitrous model at the same index that switches along with it: Next
        // gives 1 and 1, and two Previous clicks give 0 and then 5.
        scene.Click("vehicles", "Next");
        Assert.Equal(new[] { vehicles.vehicleMeshObjs[1] }, Active(vehicles.vehicleMeshObjs));
        Assert.Equal(new[] { vehicles.Nitrous[1] }, Active(vehicles.Nitrous));
        Assert.Equal(new[] { "Select Player ", "Miltry car  ::   Speed 90km/h", "1000 " },
            Shown(vehicles.headingText, vehicles.vehicleNameText, vehicles.vehiclePriceDisplayText));
        Assert.True(vehicles.buyButton.activeSelf);
        Assert.False(vehicles.playButton.activeSelf);

        scene.Click("vehicles", "Previous");
        scene.Click("vehicles", "Previous");
        Assert.Equal(new[] { vehicles.Nitrous[5] }, Active(vehicles.Nitrous));
        // The preset VehicleIndex 4 is overwritten with 0 when Next wraps from 5 to the free
        // vehicle 0.
        PlayerPrefs.SetInt("VehicleIndex", 4);
        scene.Click("vehicles", "Next");
        Assert.Equal(new[] { vehicles.vehicleMeshObjs[0] }, Active(vehicles.vehicleMeshObjs));
        Assert.Equal("vintage cutlass ::   Speed 80km/h", vehicles.vehicleNameText.text);
        Assert.True(vehicles.playButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("VehicleIndex", 4));
    }

    [Fact]
    public void BuyingAVehicleOpensThePopupOnlyWithEnoughCoins()
    {
        var vehicles = scene.playerselection;
        scene.Click("equipment", "Vehicles");
        // Previous wraps to vehicle 5, which 5000 coins do not cover, and the vehicle menu stays
        // open; one more Previous reaches vehicle 4, whose price of exactly 5000 opens the popup.
        scene.Click("vehicles", "Previous");
        scene.Click("vehicles", "Buy");
        Assert.True(vehicles.UnsufficentCoinsForPlayerselection.activeSelf);
        Assert.True(vehicles.vehicleSelectionMenu.activeSelf);
        Assert.False(vehicles.buyPopUp.activeSelf);

        scene.Click("vehicles", "Previous");
        scene.Click("vehicles", "Buy");
        Assert.Equal(5000, buyPopUPForVehicles.PlayerCost);
        Assert.True(vehicles.buyPopUp.activeSelf);
        Assert.False(vehicles.vehicleSelectionMenu.activeSelf);
    }

    [Fact]
    public void ConfirmingTheVehiclePurchasePaysAndUnlocksItAndCancellingTakesNothing()
    {
        var vehicles = scene.playerselection;
        scene.Click("equipment", "Vehicles");
        // Two Next clicks reach vehicle 2; Yes then takes its price of 3000, leaving 5000 - 3000 =
        // 2000, and saves 2 as the current vehicle.
        scene.Click("vehicles", "Next");
        scene.Click("vehicles", "Next");
        scene.Click("vehicles", "Buy");
        scene.Click("vehiclepopup", "No");
        Assert.Equal(5000, TotalCoins.Static.totalCoins);
        Assert.False(vehicles.buyPopUp.activeSelf);
        Assert.True(vehicles.vehicleSelectionMenu.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("isPlayer2Purchased", 0));

        scene.Click("vehicles", "Buy");
        scene.Click("vehiclepopup", "Yes");
        Assert.Equal(2000, TotalCoins.Static.totalCoins);
        Assert.Equal(1, PlayerPrefs.GetInt("isPlayer2Purchased", 0));
        Assert.False(vehicles.buyPopUp.activeSelf);
        Assert.True(vehicles.vehicleSelectionMenu.activeSelf);
        Assert.Equal("UnLocked ", vehicles.vehiclePriceDisplayText.text);
        Assert.True(vehicles.playButton.activeSelf);
        Assert.False(vehicles.buyButton.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("VehicleIndex", 0));
    }

    [Fact]
    public void LeavingTheVehicleMenuSavesTheShownVehicleAndHidesBothModelParents()
    {
        var vehicles = scene.playerselection;
        // Select and Back are expected to behave the same here: both save the shown vehicle 0 over
        // the preset 2 and hide both model parents.
        foreach (var button in new[] { "Select", "Back" })
        {
            scene.Click("equipment", "Vehicles");
            PlayerPrefs.SetInt("VehicleIndex", 2);
            scene.Click("vehicles", button);

            Assert.Equal(0, PlayerPrefs.GetInt("VehicleIndex", 2));
            Assert.False(vehicles.vehicleSelectionMenu.activeSelf);
            Assert.True(vehicles.currentequpmentmenu.activeSelf);
            Assert.False(vehicles.vehicleMeshObjectParent.activeSelf);
            Assert.False(vehicles.gunMeshObjectParent.activeSelf);
        }

        // Once marked purchased, vehicle 4 is reached by wrapping from 0 to 5 to 4, and Select
        // saves 4.
        PlayerPrefs.SetInt("isPlayer4Purchased", 1);
        scene.Click("vehicles", "Previous");
        scene.Click("vehicles", "Previous");
        scene.Click("vehicles", "Select");
        Assert.Equal(4, PlayerPrefs.GetInt("VehicleIndex", 0));
    }

    [Fact]
    public void TheShowcaseTurnsWithScaledTimeWhileActive()
    {
        var showcase = scene.playerselection.Showcase;
        // A two-second frame at scale 1 gives 20 degrees, so the expected rate is 10 degrees per
        // scaled second.
        Engine.Frame(2);
        Assert.Equal(20, showcase.transform.eulerAngles.y);

        // At scale 0 deltaTime is 0, so that frame turns nothing; after deactivation the angle is
        // expected to stay at 20 as well.
        Time.timeScale = 0;
        Engine.Frame(2);
        Time.timeScale = 1;
        showcase.SetActive(false);
        Engine.Frame(2);
        Assert.Equal(20, showcase.transform.eulerAngles.y);
    }

    [Fact]
    public void AnUnknownButtonNameChangesNothing()
    {
        // Button names are matched exactly: a lowercase name and one with a trailing space are
        // ignored, leaving no sound, no screen change, index 0 and the empty label.
        scene.Click("menu", "play");
        scene.Click("guns", "next");
        scene.Click("vehicles", "Buy ");

        Assert.Equal(0, Printed("[sound]"));
        Assert.True(scene.mainMenu.MainMenuParent.activeSelf);
        Assert.False(scene.mainMenu.currentequpmentmenu.activeSelf);
        Assert.Equal(0, Gunselection.GunIndex);
        Assert.Equal("", scene.gunselection.GunNameText.text);
        Assert.False(scene.playerselection.buyPopUp.activeSelf);
    }
}
