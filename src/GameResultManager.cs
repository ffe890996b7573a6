/*
 * Finds and caches the scene's GameResultManager, searching again once the cached one is null or
 * destroyed. Lock_AdsVideo passes GameDataManager's result number minus one to _SAVEGameDate for
 * Gallery, so result 3 is saved at index 2.
 */
using UnityEngine;

/************************************************
 * 
 * 
目的：結果画面の管理
 *
 * ***********************************************/

public class GameResultManager : MonoBehaviour
{
    private static GameResultManager myInstance;
    public static GameResultManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(GameResultManager)) as GameResultManager;
            }
            return myInstance;
        }
    }

    /// <summary>
    /// 動画広告を見た後、今の結果（1から）を図鑑で開放して保存
    /// </summary>
    public void Lock_AdsVideo()
    {
        GameDataManager.Instance._SAVEGameDate("Gallery", GameDataManager.Instance._ResultsNo - 1);
    }
}
