/*
 * Registers an Android app id in Awake, then in Start starts the ad library with those ids and
 * "RevShow" and shows a fullscreen ad at once. The other methods only write a log line, one per ad
 * event.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class RevAdsImpl : MonoBehaviour
{
    private Dictionary<string, string> APP_IDS = new Dictionary<string, string>();

    private RevMob revmob;

    private RevMobBanner banner;

    /// <summary>
    /// Awake runs before Start, so the dictionary is already filled when Start passes it on.
    /// </summary>
    public virtual void Awake() => APP_IDS["Android"] = "YOUR_REVMOB_APP_ID";

    public virtual void Start()
    {
        revmob = RevMob.Start(APP_IDS, "RevShow");
        revmob.CreateFullscreen().Show();
    }

    public virtual void AdDidReceive(object adUnitType) => Debug.Log("[RevMob Sample App - JavaScript] Ad did received");

    public virtual void AdDidFail(object adUnitType) => Debug.Log("[RevMob Sample App - JavaScript] Ad did fail");

    public virtual void AdDisplayed(object adUnitType) => Debug.Log("[RevMob Sample App - JavaScript] Ad displayed");

    public virtual void UserClickedInTheAd(object adUnitType) => Debug.Log("[RevMob Sample App - JavaScript] Ad clicked");

    public virtual void UserClosedTheAd(object adUnitType) => Debug.Log("[RevMob Sample App - JavaScript] Ad closed");
}
