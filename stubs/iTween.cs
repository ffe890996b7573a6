// Stand-in for iTween: MoveTo at a speed, with its oncomplete message, and Stop. Only linear easing.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Vector3 from, to;
    float time, elapsed;
    Hashtable args;

    /// <summary>Moves the object's local position to x, y at "speed" units a second.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        Vector3 from = target.transform.localPosition;
        Vector3 to = new Vector3(args.ContainsKey("x") ? (float)args["x"] : from.x, args.ContainsKey("y") ? (float)args["y"] : from.y, from.z);
        float distance = Mathf.Sqrt((to.x - from.x) * (to.x - from.x) + (to.y - from.y) * (to.y - from.y));
        tween.from = from;
        tween.to = to;
        tween.time = distance / (float)args["speed"];
        tween.args = args;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float f = time > 0f ? Mathf.Min(1f, elapsed / time) : 1f;
        transform.localPosition = new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z);
        if (f < 1f) return;
        Destroy(this);
        if (!args.ContainsKey("oncomplete")) return;
        GameObject target = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
        if (args.ContainsKey("oncompleteparams")) target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
        else target.SendMessage((string)args["oncomplete"]);
    }

    /// <summary>Stops every tween in the scene.</summary>
    public static void Stop()
    {
        foreach (iTween tween in Host.Live().SelectMany(g => g.components).OfType<iTween>().ToList()) Destroy(tween);
    }
}
