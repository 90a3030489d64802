/*
 * Wraps the legacy Unity Ads API. Awake initializes ads with a per-platform game id, and clicadd
 * or ShowAds shows the default placement when an ad is ready, otherwise running initialization
 * again. Only clicadd's result handler acts, reviving the player through the UI, movement and
 * check singletons.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UnityAds : MonoBehaviour {

    public string idadsAndroid;
    public string idadsIphone;
    public static UnityAds instance;

    void Awake()
    {
        LoadADS();
        instance = this;
    }

    public void LoadADS()
    {
        
        if (Advertisement.isSupported)
        {
            // Initialization happens only where ads are supported; the platform checks below pick
            // the iPhone id on iOS.
            Advertisement.Initialize(idadsAndroid, false);
            if (Application.platform == RuntimePlatform.Android)
            {
                Advertisement.Initialize(idadsAndroid, false);

            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Advertisement.Initialize(idadsIphone, false);
            }

        }
    }
   public void clicadd()
    {
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResuld };
            // Passing null shows the default placement; the callback receives the result when the
            // ad ends.
            Advertisement.Show(null, options);
        }
        else
        {
            // When no ad is ready nothing is shown this time; initialization is run again so a
            // later call may succeed.
            LoadADS();
        }

    }
    public void ShowAds()
    {
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResuldadmod };
            Advertisement.Show(null, options);
        }
        else
        {
            LoadADS();
        }

    }

    private void HandleShowResuld(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
                // Skipped and Finished are treated alike: the Animator's diead is set to 2 and the
                // player is resumed and moved back through PlayerMoving and Playercheck, while
                // Failed changes nothing.
                Uimanager.instance.GetComponent<Animator>().SetInteger("diead", 2);
                PlayerMoving.instance.PlayOnWhachADS();
                Playercheck.instance.BackMainTranformOnClicADS();
                break;
            case ShowResult.Finished:
                Uimanager.instance.GetComponent<Animator>().SetInteger("diead", 2);
                PlayerMoving.instance.PlayOnWhachADS();
                Playercheck.instance.BackMainTranformOnClicADS();
                break;
            default:
                break;
        }
    }
    private void HandleShowResuldadmod(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Failed:
                break;
            case ShowResult.Skipped:
            break;
            case ShowResult.Finished:


                break;
            default:
                break;
        }
    }
}
