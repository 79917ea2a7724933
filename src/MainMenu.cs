/*
 * Routes main-menu button presses by name. Play shows an interstitial ad and opens the
 * current-equipment menu, and reward requests a rewarded video. More and Review open store pages,
 * Exit quits the app, and Store swaps to the store menu.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject MainMenuParent;
    public GameObject CreditsMenuParent;
    public GameObject StoreMunuParent;
    public GameObject PlayerSelectionmenuParent;
    public GameObject ExitButton;
    public GameObject currentequpmentmenu;

    // Use this for initialization
    void Start()
    {

       // Time scale is global and carries across scene loads, so resetting it here lets the menu
       // run at normal speed if it was left at 0 earlier.
       Time.timeScale = 1.0f;
    }

    public void OnButtunClick(string ButtonName)
    {
        switch (ButtonName)
        {
            case "Play":
                // The ad is requested before the menus are switched.
                AdManager.Instance.ShowInterstitial();
                SoundController.Static.PlayClickSound();
                MainMenuParent.SetActive(false);
                currentequpmentmenu.SetActive(true);

                SoundController.Static.PlayClickSound();

                break;


            case "reward":
                AdManager.Instance.ShowRewardVideo();

                SoundController.Static.PlayClickSound();

                break;

               
            case "More":

             Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGameStudio");
Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGameStudio");
                SoundController.Static.PlayClickSound();

                break;
            case "Review":

                Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegamestudio.badland.dangerous.zombie.road");
Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegamestudio.badland.dangerous.zombie.road");

                SoundController.Static.PlayClickSound();
                break;
            case "Exit":
                SoundController.Static.PlayClickSound();
                // Application.Quit has no effect inside the Unity editor.
                Application.Quit();
                break;


            case "Store":
                StoreMunuParent.SetActive(true);
                MainMenuParent.SetActive(false);
                SoundController.Static.PlayClickSound();
                break;

            // Unknown button names are ignored.
            default:
                break;
        }


    }

}
