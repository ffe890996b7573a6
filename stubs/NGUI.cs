// Stand-in for NGUI: the widgets (UISprite, UILabel) and the alpha tween that the game's scripts use.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1f;
}

public class UISprite : UIWidget
{
    public string spriteName;
    public Material material = new Material();
}

public class UILabel : UIWidget
{
    public string text;
}

/// <summary>Fades the widget's alpha from "from" to "to" over duration, then sends callWhenFinished to eventReceiver.</summary>
public class TweenAlpha : MonoBehaviour
{
    public float from = 1f;
    public float to = 1f;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;
    float factor;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween.from = go.GetComponent<UIWidget>().alpha;
        tween.to = alpha;
        tween.duration = duration;
        tween.factor = 0f;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
        GetComponent<UIWidget>().alpha = from + (to - from) * factor;
        if (factor < 1f) return;
        enabled = false;
        if (eventReceiver != null && callWhenFinished != "") eventReceiver.SendMessage(callWhenFinished);
    }
}
