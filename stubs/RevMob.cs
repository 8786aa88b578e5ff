// Stand-in for the RevMob ad SDK, written from what RevAdsImpl calls: no real ad, network or
// billing. Showing a fullscreen ad writes one line and calls the listener object back by name.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
    internal readonly string appId;

    internal readonly string listenerName;

    private RevMob(string appId, string listenerName)
    {
        this.appId = appId;
        this.listenerName = listenerName;
    }

    /// <summary>
    /// Keeps the "Android" app id and the name of the object that hears the ad's callbacks.
    /// </summary>
    public static RevMob Start(Dictionary<string, string> appIds, string listenerName) => new RevMob(appIds["Android"], listenerName);

    public RevMobFullscreen CreateFullscreen() => new RevMobFullscreen(this);
}

public class RevMobFullscreen
{
    private readonly RevMob revmob;

    internal RevMobFullscreen(RevMob revmob) => this.revmob = revmob;

    public void Show()
    {
        Engine.Say("Ad fullscreen " + revmob.appId);
        var listener = GameObject.Find(revmob.listenerName);
        listener?.SendMessage("AdDidReceive", "Fullscreen");
        listener?.SendMessage("AdDisplayed", "Fullscreen");
    }
}

public class RevMobBanner
{
}
