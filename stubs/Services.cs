// Stand-ins for the outside services: the ad SDK (AdsManager, AdsViewSeting, AdsUseDefine), sharing
// (SocialManager) and the developer's web page (DevConnector). None is rebuilt: each logs what it would show.
using UnityEngine;

/// <summary>The ad SDK's manager, on an object of the scene that it keeps across scenes; instance is null while none exists.</summary>
public class AdsManager : MonoBehaviour
{
    public static AdsManager instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    public void ctrlShowInters(bool flag, float delay) { Debug.Log("Ads: interstitial after " + delay + " s"); }
    public void ctrlShowWall() { Debug.Log("Ads: app wall"); }

    /// <summary>Shows a video; when it has run, the app object is told with Lock_AdsVideo.</summary>
    public void ctrlShowVideo(int type)
    {
        Debug.Log("Ads: video " + type);
        GameObject.FindWithTag("AppManager").SendMessage("Lock_AdsVideo");
    }
}

public class AdsViewSeting
{
    public static AdsViewSeting Instance { get; } = new AdsViewSeting();
    public void InitadsView(bool banner, bool icon, bool wall, bool iconSize) { Debug.Log("Ads: view banner=" + banner + " icon=" + icon + " wall=" + wall + " iconSize=" + iconSize); }
    public void adsDontView() { Debug.Log("Ads: hidden"); }
    public void adsView() { Debug.Log("Ads: shown"); }
}

public class AdsUseDefine
{
    public static AdsUseDefine Instance { get; } = new AdsUseDefine();
    public bool AdsIconDisplaySizeViewFlg;
}

public class SocialManager
{
    public static SocialManager Instance { get; } = new SocialManager();
    public void call_SNS_Default() { Debug.Log("Social: share sheet"); }
    public void call_ReviewURL() { Debug.Log("Social: store review page"); }
}

/// <summary>Opens the developer's web page; on an object of the scene, Instance is null while none exists.</summary>
public class DevConnector : MonoBehaviour
{
    public static DevConnector Instance;

    void Awake()
    {
        if (Instance == null) Instance = this;
    }

    public void OpenURL_DevWeb() { Debug.Log("DevConnector: developer's web page"); }
}
