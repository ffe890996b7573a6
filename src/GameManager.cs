/*
 * Holds static state shared across scenes, including the parsed CSV text that CSVReader fills in
 * and the load and play flags. On the first Start in a run, it passes six sound entries to
 * GC.C_AudioManager. On every Start, it sets up ads for the current scene by name and then calls
 * Game_IStart, which subclasses override. Brack_IN and Brack_OUT spawn a fading overlay on the
 * EffectPanel.
 */
using UnityEngine;

/************************************************
 * 
 * 
目的：ゲーム全体の制御
 * 
 *
 * ***********************************************/

public class GameManager : MonoBehaviour
{
    public const int TextLineCount = 5;                     //一文群の組 ※ a.いろは歌＝１組

    /// <summary>
    /// ゲーム全体初期化
    /// </summary>
    private static bool GameManagerInitFlg;

    /// <summary>
    /// GameManager実行フラグ
    /// </summary>
    /// <returns>true:実行, false:その他</returns>
    public static bool GamePlayFlg = false;

    public static bool CSVLoadFlg;                          //ＣＳＶのロード完了　一度ロードすればいいフラグ
    public static string[,,] LoadText;                      //回答文お
    public static string[,] LoadResultsText;                //評価文お

    private Animation_Manager C_CharaManager;

    /// <summary>
    /// Awake()を一度きりにします。
    /// </summary>
    public void Awake()
    {
        if (!GameManagerInitFlg)
        {
            GameManagerInitFlg = true;
        }
    }

    private static bool AwakeFlg = false;

    /// <summary>
    /// スタート関数
    /// </summary>
    void Start()
    {
        // AwakeFlg is static, so the sound entries are set once per run even though each scene's
        // GameManager runs Start.
        if (!AwakeFlg)
        {
            //サウンド
            GC.C_AudioManager._SetData("BGM_Top",       enumSoundType.BGM, true, 0.8f, true);
            GC.C_AudioManager._SetData("BGM_GameMain",  enumSoundType.BGM, true, 0.8f, true);
            GC.C_AudioManager._SetData("BGM_Results",   enumSoundType.BGM, true, 0.8f, true);
            GC.C_AudioManager._SetData("SE_Button",     enumSoundType.SE,  true, 1.0f, false);
            GC.C_AudioManager._SetData("SE_GameStart",  enumSoundType.SE,  true, 1.0f, false);
            GC.C_AudioManager._SetData("SE_NadeNade",   enumSoundType.SE,  true, 1.0f, true);

            AwakeFlg = true;
        }


        // Scenes other than these three skip ad setup. SceneResults passes true as the last
        // argument, where the others pass AdsUseDefine's setting.
        switch (Application.loadedLevelName)
        {
            case "SceneTop":
                AdsViewSeting.Instance.InitadsView(true, true, false, AdsUseDefine.Instance.AdsIconDisplaySizeViewFlg);      //広告初期化
                break;

            case "ScenePlay":
                AdsViewSeting.Instance.InitadsView(true, false, false, AdsUseDefine.Instance.AdsIconDisplaySizeViewFlg);      //広告初期化
                break;

            case "SceneResults":
                AdsViewSeting.Instance.InitadsView(true, false, false, true);      //広告初期化
                break;
        }

        Game_IStart();
    }

    /// <summary>
    /// Called last in Start, after ad setup, so overrides run with ads already set up for the
    /// scene.
    /// </summary>
    protected virtual void Game_IStart() { }



    //----効果----//

    public static void Brack_IN()
    {
        // Does nothing when no object is tagged EffectPanel. Brack_IN passes 1.0 then 0.0 to the
        // alpha tween, and Brack_OUT passes the reverse. Both set blDestroyFlg so the overlay's
        // EndAnimeTarget destroys it when its end event fires.
        if (null != GameObject.FindGameObjectWithTag("EffectPanel"))
        {
            GameObject Effect_Ins = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Effect/Effect_Brack",
                                                                                   GameObject.FindGameObjectWithTag("EffectPanel").transform);
            MyLibrary.MyMethod._setTweenAlpha(ref Effect_Ins, 0.8f, 1.0f, 0.0f);
            Effect_Ins.GetComponent<EndAnimeTarget>().blDestroyFlg = true;
            Effect_Ins = null;
        }
    }

    public static void Brack_OUT()
    {
        if (null != GameObject.FindGameObjectWithTag("EffectPanel"))
        {
            GameObject Effect_Ins = MyLibrary.MyMethod._ObjectInstanceStartRetrun("Effect/Effect_Brack",
                                                                                   GameObject.FindGameObjectWithTag("EffectPanel").transform);
            MyLibrary.MyMethod._setTweenAlpha(ref Effect_Ins, 0.8f, 0.0f, 1.0f);
            Effect_Ins.GetComponent<EndAnimeTarget>().blDestroyFlg = true;
            Effect_Ins = null;
        }
    }

}
