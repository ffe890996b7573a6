/*
 * Keeps a single AppMainManager alive across scene loads and turns both BtnActController flags on
 * when the first one wakes. It can show an interstitial ad or spawn a guidance prefab, chosen by
 * number. On the results scene it re-enables buttons. It forwards a pending video-ad lock to
 * GameResultManager when Lock_AdsVideoFlg was set earlier by
 * BtnActController.callVideoApp_LockFlg.
 */
using UnityEngine;
using System.Collections.Generic;

/************************************************
 * 
 * 
目的：全体のメインマネージャー
 *
 * ***********************************************/

public class AppMainManager : MonoBehaviour
{
    private static AppMainManager myInstance;
    /// <summary>
    /// Looks up the scene's AppMainManager only while none is recorded yet; if the scene has none,
    /// it still returns null.
    /// </summary>
    public static AppMainManager Instance
    {
        get
        {
            if (myInstance == null)
            {
                myInstance = FindObjectOfType(typeof(AppMainManager)) as AppMainManager;
            }
            return myInstance;
        }
    }

    [HideInInspector]
    public bool Lock_AdsVideoFlg;


    private static Dictionary<string, int> ck;

    /// <summary>
    /// When no instance is recorded, this one becomes the instance and survives scene changes;
    /// otherwise its GameObject is destroyed so that only one remains.
    /// </summary>
    public void Awake()
    {
        if (myInstance == null)
        {
            myInstance = this;
            DontDestroyOnLoad(gameObject);
            BtnActController.AppButtonFlg = true;
            BtnActController.GameButtonFlg = true;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Type 1 shows an interstitial and turns both button groups back on at once. Types 2 and 3
    /// spawn a guidance prefab under the EffectPanel's _SettingObject child and leave app buttons
    /// off. Any other value only turns app buttons off.
    /// </summary>
    void InstanceGuidance(int GuidanceType)
    {
        BtnActController.AppButtonFlg = false;
        if (GuidanceType ==  1)
        {
            AdsManager.instance.ctrlShowInters(false, 0.3f);
            BtnActController.AppButtonFlg = true;
            BtnActController.GameButtonFlg = true;
        }
        else if (GuidanceType ==  2)
        {
            MyLibrary.MyMethod._ObjectInstanceStart("Guidance/Guidance_Gyallery", GameObject.FindWithTag("EffectPanel").transform.FindChild("_SettingObject")
                                                  , Vector3.one, new Vector3(0f, -55f, 0f));
        }
        else if (GuidanceType ==  3)  //スタッフ編
        {
            MyLibrary.MyMethod._ObjectInstanceStart("Guidance/Guidance_Staff", GameObject.FindWithTag("EffectPanel").transform.FindChild("_SettingObject")
                                                  , Vector3.one, new Vector3(0f, -55f, 0f));
        }
    }

    /// <summary>
    /// Acts only in SceneResults. The flag is cleared before GameResultManager is called, so each
    /// video request triggers the lock at most once.
    /// </summary>
    public void Lock_AdsVideo()
    {
        switch (Application.loadedLevelName)
        {
            case "SceneResults":
                BtnActController.ButtonPushFlag(true);

                if (Lock_AdsVideoFlg)
                {
                    Lock_AdsVideoFlg = false;
                    GameResultManager.Instance.Lock_AdsVideo();
                }

                break;
        }
    }

}
