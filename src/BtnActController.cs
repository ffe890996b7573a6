/*
 * Holds two static flags that gate input: one for app buttons and one for game buttons. Other
 * managers turn them off during transitions and back on when done. The handlers load scenes and
 * store result data before opening the results scene. They also call social, ad and web services
 * and turn both flags back on. The two video handlers set or clear AppMainManager's
 * Lock_AdsVideoFlg, so AppMainManager.Lock_AdsVideo knows whether to forward a lock on the results
 * scene.
 */
using UnityEngine;

/************************************************
 * 
 * 
 目的：ボタンのオブジェクト制御
       ボタンを押せないパターン制御
 * 
 * ***********************************************/

public class BtnActController : MonoBehaviour
{
    /// <summary>
    /// ボタン制御フラグ
    /// </summary>
    /// <returns>true押す, false押さない</returns>
    public static bool GameButtonFlg { get; set; }
    public static bool AppButtonFlg { get; set; }

    /// <summary>
    /// Sets each group on its own; the overload below sets both to one value, true when called with
    /// no argument.
    /// </summary>
    public static void ButtonPushFlag(bool AppFlg, bool GameFlg)
    {
        AppButtonFlg = AppFlg;
        GameButtonFlg = GameFlg;
    }

    public static void ButtonPushFlag(bool AllButtonFlg = true)
    {
        AppButtonFlg = AllButtonFlg;
        GameButtonFlg = AllButtonFlg;
    }

    //ゲーム部分
    /// <summary>
    /// Sceneを読み込む
    /// </summary>
    private void AppLoadTitle()
    {
        Application.LoadLevel("SceneTop");
    }
    private void AppLoadStart()
    {
        Application.LoadLevel("ScenePlay");
    }
    private void AppLoadIllustratedBook()
    {
        Application.LoadLevel("SceneIllustratedBook");
    }
    /// <summary>
    /// Result numbers 1 to 5 store 100, 75, 55, 35 or 20 percent, and any other number, such as 0
    /// or 6, stores 0. Both values are written to GameDataManager before the scene load so the
    /// results scene can read them.
    /// </summary>
    private void AppLoadResult(int inResultsNo)
    {
        GameDataManager.Instance._ResultsNo = inResultsNo;

        if (inResultsNo == 1)
        {
            GameDataManager.Instance._Percentage = 100.0f;
        }
        else if (inResultsNo == 2)
        {
            GameDataManager.Instance._Percentage = 75.0f;
        }
        else if (inResultsNo == 3)
        {
            GameDataManager.Instance._Percentage = 55.0f;
        }
        else if (inResultsNo == 4)
        {
            GameDataManager.Instance._Percentage = 35.0f;
        }
        else if (inResultsNo == 5)
        {
            GameDataManager.Instance._Percentage = 20.0f;
        }
        else
        {
            GameDataManager.Instance._Percentage = 0.0f;
        }

        AppSceneLoad.SceneLoad("SceneResults");
    }

    public void callLine()
    {
        ButtonPushFlag(true);
        SocialManager.Instance.call_SNS_Default();
    }
    public void callTwitter()
    {
        ButtonPushFlag(true);
        SocialManager.Instance.call_SNS_Default();

    }
    public void callReview()
    {
        ButtonPushFlag(true);
        SocialManager.Instance.call_ReviewURL();
    }

    /// <summary>
    /// A NullReferenceException from the ad call, such as when AdsManager.instance is null, is only
    /// logged. Buttons are turned back on in both cases so input does not stay blocked.
    /// </summary>
    public void callWallApp()
    {
        try
        {
            AdsManager.instance.ctrlShowWall();
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log("ERROR NullReferenceException >> " + e);
        }

        ButtonPushFlag(true);
    }

    public void callWall_And_VideoApp()
    {
        callWallApp();
    }

    /// <summary>
    /// The flag is set before the video is requested, so it is already true when
    /// AppMainManager.Lock_AdsVideo runs on the results scene.
    /// </summary>
    public void callVideoApp_LockFlg()
    {
        AppMainManager.Instance.Lock_AdsVideoFlg = true;

        ButtonPushFlag(true);
        try
        {
            AdsManager.instance.ctrlShowVideo(0);
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log("ERROR NullReferenceException >> " + e);
        }
    }

    /// <summary>
    /// Clears the flag so that this video does not trigger the lock handled by
    /// AppMainManager.Lock_AdsVideo.
    /// </summary>
    public void callVideoApp()
    {
        AppMainManager.Instance.Lock_AdsVideoFlg = false;

        ButtonPushFlag(true);
        try
        {
            AdsManager.instance.ctrlShowVideo(0);
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log("ERROR NullReferenceException >> " + e);
        }
    }

    public void callWebView()
    {
        ButtonPushFlag(true);
        try
        {
            DevConnector.Instance.OpenURL_DevWeb();
        }
        catch (System.NullReferenceException e)
        {
            Debug.Log("ERROR NullReferenceException >> " + e);
        }
    }
}
