/*
 * Runs at the end of an animation to send a named message to a target object, by default the one
 * tagged MainPanel, and then optionally destroys its own object.
 */
using UnityEngine;

public class EndAnimeTarget : MonoBehaviour
{
    public GameObject TargetObj;        //呼びたい関数があるオブジェクト
    public string stEndEvent;           //メッセージの文字
    public bool blDestroyFlg = true;        //自分が消えるか、消えないか

    void Awake()
    {
        if (null == TargetObj)
        {
            TargetObj = GameObject.FindGameObjectWithTag("MainPanel");
        }
    }

    public void EndEvent()          //メッセージ
    {
        // An empty name skips the message but still lets the destroy below run.
        if (stEndEvent.Length > 0)
        {
            TargetObj.SendMessage(stEndEvent);     //何もなく呼ぶ
        }

        if (true == blDestroyFlg)
        {
            Destroy(gameObject);          //Destroy Objectが必要な場合
        }
    }

    public void EndEvent_SetString(string EndEvent)
    {
        TargetObj.SendMessage(EndEvent);      //文字列を使用して呼ぶのがこの関数を使用する

        if (true == blDestroyFlg)
        {
            Destroy(gameObject);          //Destroy Objectが必要な場合
        }
    }

}
