/*
 * Builds a compact gallery list from the same Gallery save string, with entries 106 units apart.
 * Unlike the full gallery, it has no fade or scene-move flag handling. Unlocked entries set the
 * sprite on the entry object itself, not on an img child, and show a letter per entry rather than
 * a number.
 */
using UnityEngine;

public class GalleryCintroller_Mini : MonoBehaviour
{
    public GameObject ParentObj_1;

    void Start()
    {
        SetObject();
    }

    void OnDestroy()
    {
        iTween.Stop();
        Resources.UnloadUnusedAssets();
    }

    void SetObject()                                                                                //セットオブジェクト
    {
        int ObjectInterval = -106;              //間隔

        string CharacterName = string.Empty;

        string strGalleryData = GameDataManager.Instance._ReturnGameData("Gallery");

        Debug.Log("strGalleryData" + strGalleryData);

        int GalleryDataMaxNo = strGalleryData.Length;

        // Both prefabs are loaded once and reused for every entry.
        GameObject GalleryOpen = Resources.Load("Gallery/GalleryOPEN") as GameObject;
        GameObject GalleryClose = Resources.Load("Gallery/GalleryCLOSE") as GameObject;

        for (int num = 1; num <= GalleryDataMaxNo; num++)
        {
            GameObject SetObj;

            if (strGalleryData[num - 1] == '1')
            {
                SetObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(GalleryOpen, ParentObj_1.transform, Vector3.one
                                                                               , new Vector3(0, ObjectInterval * (num - 1), 0));
                SetObj.GetComponent<AppButtonManager>().intArgument = num;

                // Entries 1 to 5 map to letters A to E, and every later entry maps to F. For
                // example, entry 4 shows ResultList_D, and an unlocked seventh entry would also
                // show ResultList_F.
                if (num == 1)
                {
                    CharacterName = "A";
                }
                else if (num == 2)
                {
                    CharacterName = "B";
                }
                else if (num == 3)
                {
                    CharacterName = "C";
                }
                else if (num == 4)
                {
                    CharacterName = "D";
                }
                else if (num == 5)
                {
                    CharacterName = "E";
                }
                else
                {
                    CharacterName = "F";
                }

                SetObj.GetComponent<UISprite>().spriteName = "ResultList_" + CharacterName;

            }
            else
            {
                // Locked entries keep the closed prefab as loaded, with no argument or sprite set.
                SetObj = MyLibrary.MyMethod._ObjectInstanceStartRetrun(GalleryClose, ParentObj_1.transform, Vector3.one
                                                                               , new Vector3(0, ObjectInterval * (num - 1), 0));
            }
        }

        GalleryOpen = null;
        GalleryClose = null;

        BtnActController.AppButtonFlg = true;
    }
}
