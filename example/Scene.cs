/*
 * Builds the menu scene's game objects, attaches the menu scripts and fills their fields, then
 * serves as the entry point for clicks and for a text snapshot of what is visible. Click passes a
 * screen name and a button name to the matching script or, for the equipment menu, opens a
 * selection menu itself through Open. Show reads only active flags, label texts, PlayerPrefs and
 * the showcase angle, so it can be called after any click or frame without changing state. The
 * equipment and not-enough-coins objects are single instances shared by every script that holds
 * them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part for the menu scene: builds its objects from the real scripts, wires their fields as
/// the inspector would, routes the buttons' clicks and tells what the screen shows.
/// </summary>
public class Scene
{
    public readonly AdManager adManager;
    public readonly MainMenu mainMenu;
    public readonly Gunselection gunselection;
    public readonly Playerselection playerselection;
    public readonly buyPopUPForGun gunPopup;
    public readonly buyPopUPForVehicles vehiclePopup;
    /// <summary>
    /// Every object made through Screen, in creation order; Show lists the active ones on its first
    /// line, so model parents, buttons and labels made with Make stay out of it.
    /// </summary>
    readonly List<GameObject> screens = new List<GameObject>();

    public Scene(int coins)
    {
        // Components are added to active objects, so Awake runs right here, before any field below
        // is set; Start and Update wait for the first Engine.Frame, which comes after all wiring.
        // Building the scene is expected to print one request for each kind of ad.
        adManager = new GameObject("AdManager").AddComponent<AdManager>();
        var sound = new GameObject("SoundController").AddComponent<SoundController>();
        sound.clickSound = new GameObject("ClickSound").AddComponent<AudioSource>();
        // The balance is written after Awake has already set TotalCoins.Static, so the scripts
        // read this value through Static.
        new GameObject("TotalCoins").AddComponent<TotalCoins>().totalCoins = coins;

        // One equipment object and one not-enough-coins object are handed to every script that
        // holds them, so hiding the equipment menu through one script hides it for all.
        var equipment = Screen("EquipmentMenu", false);
        var notEnoughCoins = Screen("NotEnoughCoins", false);
        // Model parents start hidden and are not screens; Open shows them and the selection
        // scripts' Back hides them.
        var vehicleModels = Make("VehicleModels", false);
        var gunModels = Make("GunModels", false);

        mainMenu = new GameObject("MainMenu").AddComponent<MainMenu>();
        mainMenu.MainMenuParent = Screen("MainMenu", true);
        mainMenu.CreditsMenuParent = Screen("CreditsMenu", false);
        mainMenu.StoreMunuParent = Screen("StoreMenu", false);
        mainMenu.ExitButton = Make("ExitButton", true);
        mainMenu.currentequpmentmenu = equipment;

        gunselection = new GameObject("Gunselection").AddComponent<Gunselection>();
        // Gun 0 is expected to be free, so the scene starts with play shown and buy hidden,
        // matching what the script shows for index 0.
        gunselection.buyButton = Make("GunBuyButton", false);
        gunselection.playButton = Make("GunPlayButton", true);
        gunselection.buyPopUp = Screen("GunBuyPopUp", false);
        gunselection.GunSelectionMenu = Screen("GunSelectionMenu", false);
        gunselection.UnsufficentCoinsForPlayerselection = notEnoughCoins;
        gunselection.currentequpmentmenu = equipment;
        gunselection.vehicleMeshObjectParent = vehicleModels;
        gunselection.gunMeshObjectParent = gunModels;
        // Six guns, indices 0 to 5, with only Gun0 active; browsing wraps between 0 and 5.
        gunselection.GunMeshObjs = Models("Gun");
        gunselection.GunNameText = Label("GunName");
        gunselection.GunPriceDisplayText = Label("GunPrice");
        gunselection.headingText = Label("GunHeading");

        playerselection = new GameObject("Playerselection").AddComponent<Playerselection>();
        playerselection.buyButton = Make("VehicleBuyButton", false);
        playerselection.playButton = Make("VehiclePlayButton", true);
        playerselection.buyPopUp = Screen("VehicleBuyPopUp", false);
        playerselection.vehicleSelectionMenu = Screen("VehicleSelectionMenu", false);
        playerselection.UnsufficentCoinsForPlayerselection = notEnoughCoins;
        playerselection.currentequpmentmenu = equipment;
        playerselection.vehicleMeshObjectParent = vehicleModels;
        playerselection.gunMeshObjectParent = gunModels;
        // Starts active, and the showcase test expects it to turn only while it stays active.
        playerselection.Showcase = Make("Showcase", true);
        playerselection.vehicleMeshObjs = Models("Vehicle");
        playerselection.Nitrous = Models("Nitrous");
        playerselection.vehicleNameText = Label("VehicleName");
        playerselection.vehiclePriceDisplayText = Label("VehiclePrice");
        playerselection.headingText = Label("VehicleHeading");
        // The main menu gets the very same object as the vehicle menu, so it is listed only once
        // on the screen line.
        mainMenu.PlayerSelectionmenuParent = playerselection.vehicleSelectionMenu;

        // Popups are added to hidden objects, so their Awake does not run here and the frame loop
        // skips them until they are shown; the back-reference is set right after.
        gunPopup = gunselection.buyPopUp.AddComponent<buyPopUPForGun>();
        gunPopup.gunselection = gunselection;
        vehiclePopup = playerselection.buyPopUp.AddComponent<buyPopUPForVehicles>();
        vehiclePopup.playerselection = playerselection;
    }

    /// <summary>
    /// A click on the button ButtonName of a screen: menu, guns, vehicles, the buy popups gunpopup and
    /// vehiclepopup, or the equipment menu's own buttons Guns and Vehicles, which open that menu with
    /// its models.
    /// </summary>
    public void Click(string screen, string ButtonName)
    {
        // Any other screen, and any equipment button other than Guns or Vehicles, matches no case
        // and is ignored; button names are passed on as typed, including case and spacing.
        switch (screen)
        {
            case "menu":
                mainMenu.OnButtunClick(ButtonName);
                break;
            case "guns":
                gunselection.OnButtonClick(ButtonName);
                break;
            case "vehicles":
                playerselection.OnButtonClick(ButtonName);
                break;
            case "gunpopup":
                gunPopup.OnButtonClick(ButtonName);
                break;
            case "vehiclepopup":
                vehiclePopup.OnButtonClick(ButtonName);
                break;
            case "equipment" when ButtonName == "Guns":
                // Guns and Vehicles on the equipment menu have no script in this scene, so Open
                // does their work here.
                Open(gunselection.GunSelectionMenu, gunselection.gunMeshObjectParent);
                break;
            case "equipment" when ButtonName == "Vehicles":
                Open(playerselection.vehicleSelectionMenu, playerselection.vehicleMeshObjectParent);
                break;
        }
    }

    /// <summary>
    /// Returns lines joined with newlines: the active screens, a guns line and a vehicles line only
    /// while their menus are active, then the balance, the saved indices and the showcase angle.
    /// For a freshly built scene the first line is screen: MainMenu.
    /// </summary>
    public string Show()
    {
        var lines = new List<string> { "screen: " + Names(screens) };
        if (gunselection.GunSelectionMenu.activeSelf)
        {
            // Models come first, then play and buy, then the quoted texts, so a locked gun 1 reads
            // guns: Gun1, GunBuyButton | "Select Player " | "Refill Gun" | "1000 ".
            lines.Add("guns: " + Names(gunselection.GunMeshObjs.Append(gunselection.playButton)
                .Append(gunselection.buyButton)) + Texts(gunselection.headingText, gunselection.GunNameText,
                gunselection.GunPriceDisplayText));
        }
        if (playerselection.vehicleSelectionMenu.activeSelf)
        {
            // Vehicle and nitrous models are listed together, so one browsed vehicle shows two
            // model names, such as Vehicle1 and Nitrous1.
            lines.Add("vehicles: " + Names(playerselection.vehicleMeshObjs.Concat(playerselection.Nitrous)
                .Append(playerselection.playButton).Append(playerselection.buyButton)) +
                Texts(playerselection.headingText, playerselection.vehicleNameText,
                    playerselection.vehiclePriceDisplayText));
        }
        // Keys that were never written read as 0 through the default, so both indices show 0
        // before anything is saved.
        lines.Add($"coins: {TotalCoins.Static.totalCoins}  gunindex: {PlayerPrefs.GetInt("gunindex", 0)}  " +
            $"VehicleIndex: {PlayerPrefs.GetInt("VehicleIndex", 0)}  " +
            $"showcase: {playerselection.Showcase.transform.eulerAngles.y}°");
        return string.Join("\n", lines);
    }

    /// <summary>
    /// All three scripts hold the same equipment object, so hiding it through gunselection also
    /// serves the vehicle case.
    /// </summary>
    void Open(GameObject menu, GameObject models)
    {
        gunselection.currentequpmentmenu.SetActive(false);
        menu.SetActive(true);
        models.SetActive(true);
    }

    GameObject Screen(string name, bool active)
    {
        var screen = Make(name, active);
        screens.Add(screen);
        return screen;
    }

    /// <summary>
    /// A new GameObject starts active, so the flag is set afterwards; components added later to an
    /// inactive object get no Awake.
    /// </summary>
    static GameObject Make(string name, bool active)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Models("Gun") yields Gun0 active and Gun1 to Gun5 inactive, which is the state the scripts
    /// show for index 0.
    /// </summary>
    static GameObject[] Models(string name)
    {
        return Enumerable.Range(0, 6).Select(i => Make(name + i, i == 0)).ToArray();
    }

    /// <summary>
    /// The label object stays active and its text starts empty, so Show prints "" until a script
    /// writes to it.
    /// </summary>
    static Text Label(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    /// <summary>
    /// Keeps the given order and drops inactive objects; with none active the result is an empty
    /// string.
    /// </summary>
    static string Names(IEnumerable<GameObject> gameObjects)
    {
        return string.Join(", ", gameObjects.Where(g => g.activeSelf).Select(g => g.name));
    }

    /// <summary>
    /// The three texts "A", "B" and "" give | "A" | "B" | "" with a leading space, which is
    /// appended directly after the names.
    /// </summary>
    static string Texts(params Text[] texts)
    {
        return string.Concat(texts.Select(t => $" | \"{t.text}\""));
    }
}
