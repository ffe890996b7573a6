/*
 * Turns an NGUI click on this sprite into a SendMessage call on a target object. The target is
 * found by tag for AppManager and MainPanel, or taken as already assigned for ObjectSelect. The
 * message carries no argument, an int, a string, or a two-string array pairing the int and the
 * string. Clicks are ignored while BtnActController.GameButtonFlg is false, unless DoNotUseflags
 * is true.
 */
using UnityEngine;

/************************************************
 * 
 * 目的：ボタンのオブジェクト制御
 * 
 * 
 *　ボタンのタイプ
 * 
 *  1.ゲームステートマネジャーが管理しているゲーム内で使用するボタン,
 *  2.パネルボタンような表示、非表示を制御するボタン、
 * 
 ***********************************************/

[RequireComponent(typeof(UISprite))]
[RequireComponent(typeof(BoxCollider))]
public class GameButtonManager : MonoBehaviour
{
    /// <summary>
    /// //ターゲットをだれにするか
    /// </summary>
    [HideInInspector]
    public enum enumTargetType
    {
        AppManager,         //AppManger
        MainPanel,          //MainPanel
        ObjectSelect,       //オブジェクト移動
    }

    [HideInInspector]
    public enumTargetType TargetType;           //ターゲット設定

    [HideInInspector]
    public GameObject TargetObj;                //ターゲットの場合

    [HideInInspector]
    public bool ArgumentUseFlg;                 //引数使用するか
    [HideInInspector]
    public string functionName;                 //関数名

    [HideInInspector]
    public string strArgument;                  //引数

    [HideInInspector]
    public int intArgument;                     //引数1

    [HideInInspector]
    public bool arrFlg;                         //配列つくる

    [HideInInspector]
    public bool DoNotUseflags;                  //使うか、使わないか, ボタンが押されるとfalse

    void OnClick()                              //コンポーネント OnClickで読み込みたい場合はEventTriggerでうまくいかないので
    {
        // Either flag being true lets the click through; the single bar evaluates both sides.
        if (DoNotUseflags | BtnActController.GameButtonFlg)
        {
            // An empty function name makes the button do nothing.
            if (string.Empty == functionName) return;

            // ObjectSelect has no case here, so the TargetObj already assigned is used. The other
            // two types replace it with a tag lookup on each click, and the lookup may find
            // nothing.
            switch (TargetType)
            {
                case enumTargetType.AppManager:    //AppManager
                    TargetObj = GameObject.FindGameObjectWithTag("AppManager");
                    break;

                case enumTargetType.MainPanel:    //MainPanel
                    TargetObj = GameObject.FindGameObjectWithTag("MainPanel");
                    break;

            }

            if (null != TargetObj)
            {
                // With arrFlg and a non-empty strArgument, it sends {intArgument as text,
                // strArgument}. A non-empty strArgument alone is sent as a string. Otherwise the
                // int is sent, so intArgument 3 with an empty strArgument sends 3.
                if (true == ArgumentUseFlg)
                {
                    if (arrFlg == true && strArgument != string.Empty)
                    {
                        string[] arrAry = { intArgument.ToString(), strArgument };
                        TargetObj.SendMessage(functionName, arrAry);
                    }
                    else if (strArgument != string.Empty)
                    {
                        Debug.Log("TargetObj=" + TargetObj);
                        Debug.Log("functionName=" + functionName + "  strArgument=" + strArgument);

                        TargetObj.SendMessage(functionName, strArgument);
                    }
                    else
                    {
                        TargetObj.SendMessage(functionName, intArgument);
                    }
                }
                else
                {
                    TargetObj.SendMessage(functionName);
                }
            }
        }

    }
}
