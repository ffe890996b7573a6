/*
 * Guidance screen that hides ads while open and closes once it has been tapped more than SkipCount
 * times.
 */
using UnityEngine;
using System.Collections;

public class Guidane : MonoBehaviour {

    public int SkipCount;       //スキップして良い回数

    private int intCount; //ボタンの押された回数
    private bool IePlayFlg;

    void Awake()
    {
        BtnActController.AppButtonFlg = true;
    }
    // Use this for initialization
    void Start()
    {
        AdsViewSeting.Instance.adsDontView();
    }
    /// <summary>
    /// ガイド画面が閉ざれる
    /// </summary>
    public void CloseGuidane()
    {
        // Closes on tap number SkipCount + 1: with SkipCount 2, the first two taps only count and
        // the third starts Close. IePlayFlg blocks further taps while closing.
        if (!IePlayFlg && intCount >= SkipCount)
        {
            BtnActController.AppButtonFlg = false;
            IePlayFlg = true;

            StartCoroutine("Close");
        }
        else if (!IePlayFlg)
        {
            intCount++;
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the lines after it still run. They restore
    /// ads and app buttons, then enable GameMain.GameMainFlg during play or the game buttons
    /// otherwise.
    /// </summary>
    IEnumerator Close()
    {
        float WaitTime = 0.765f;

        yield return new WaitForSeconds(WaitTime);

        Destroy(gameObject);
        AdsViewSeting.Instance.adsView();

        Resources.UnloadUnusedAssets();
        
        BtnActController.AppButtonFlg = true;

        if (GameManager.GamePlayFlg)
        {
            GameMain.GameMainFlg = true;
        }
        else
        {
            BtnActController.GameButtonFlg = true;
        }

    }
}
