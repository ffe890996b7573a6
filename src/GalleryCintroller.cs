/*
 * Builds the gallery list from the Gallery save string, one entry per character, spaced 95 units
 * downward. Entries marked '1' get a button argument and a numbered sprite; any other character
 * gets the closed prefab. Awake clears the scene-move flag and starts a fade overlay. Start builds
 * the list and then turns app buttons back on.
 */
using UnityEngine;

public class GalleryCintroller : MonoBehaviour
{
    // SetObjectに使用孔でGameObject
    public GameObject ParentObj_1;

    void Awake()
    {
        GameDataManager.Instance._SceneMoveFlg = false;
        GameManager.Brack_IN();
    }

    void Start()
    {
        SetObject();
    }

    /// <summary>
    /// Stops running iTween tweens and asks Unity to unload assets no longer referenced.
    /// </summary>
    void OnDestroy()
    {
        iTween.Stop();
        Resources.UnloadUnusedAssets();
    }

    void SetObject()                                                                                //セットオブジェクト
    {
        int ObjectInterval = -95;              //間隔

        string strGalleryData = GameDataManager.Instance._ReturnGameData("Gallery");

        Debug.Log("strGalleryData" + strGalleryData);

        int GalleryDataMaxNo = strGalleryData.Length;

        GameObject GalleryOpen = Resources.Load("Gallery/GalleryOPEN") as GameObject;
        GameObject GalleryClose = Resources.Load("Gallery/GalleryCLOSE") as GameObject;

        // Entry numbers start at 1 to match the button argument and sprite name. For example, the
        // third character gives entry 3 at y = -95 * 2 = -190 with sprite GalleryButton3.
        for (int num = 1; num <= GalleryDataMaxNo; num++)
        {
            GameObject SetObj;

            if (strGalleryData[num - 1] == '1')
            {
                SetObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(GalleryOpen, ParentObj_1.transform, Vector3.one
                                                                               , new Vector3(0, ObjectInterval * (num - 1), 0));
                SetObj.GetComponent<AppButtonManager>().intArgument = num;
                SetObj.transform.FindChild("img").GetComponent<UISprite>().spriteName = "GalleryButton" + num.ToString("0");
            }
            else
            {
                SetObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(GalleryClose, ParentObj_1.transform, Vector3.one
                                                                               , new Vector3(0, ObjectInterval * (num - 1), 0));
            }
        }

        GalleryOpen = null;
        GalleryClose = null;

        BtnActController.AppButtonFlg = true;
    }
}
