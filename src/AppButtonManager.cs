using UnityEngine;

/************************************************
 * 
 * 目的：アプリ全体のボタン（図鑑の行など）
 *       AppManagerに関数名と引数を送る
 * 
 ***********************************************/

[RequireComponent(typeof(UISprite))]
[RequireComponent(typeof(BoxCollider))]
public class AppButtonManager : MonoBehaviour
{
    public string functionName;                 //関数名
    public int intArgument;                     //引数

    void OnClick()
    {
        // The press closes the app lock; the handler that receives it opens it again.
        if (BtnActController.AppButtonFlg)
        {
            BtnActController.AppButtonFlg = false;
            GameObject.FindGameObjectWithTag("AppManager").SendMessage(functionName, intArgument);
        }
    }
}
