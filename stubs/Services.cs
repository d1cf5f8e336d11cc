// Stand-ins for the services the scripts call: analytics (GoogleAnalyticsV3), the phone's share
// sheet (NativeShare), rewarded-video ads (ShowAdmob) and the Facebook SDK that Security.cs names.
// None of them is rebuilt: each prints what it would send or show.
using UnityEngine;
using UnityEngine.Events;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public void LogScreen(string title)
    {
        Engine.Print("analytics: screen " + title);
    }
}

public class NativeShare : MonoBehaviour
{
    public void ShareScreenshotWithText(string text)
    {
        Engine.Print("share: " + text);
    }
}

public class ShowAdmob : MonoBehaviour
{
    public static ShowAdmob Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Stands for a rewarded video watched to its end: the reward is invoked.</summary>
    public void videoButtonClicked(UnityEvent onRewarded)
    {
        Engine.Print("ad: rewarded video played");
        onRewarded.Invoke();
    }
}

namespace Facebook.Unity
{
    /// <summary>Security.cs names this namespace; nothing of the SDK is called.</summary>
    internal static class FacebookSdk
    {
    }
}
