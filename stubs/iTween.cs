// Replacement for iTween (a tweening library for Unity that no registry serves), written from its
// callers: Hash, and MoveTo, which moves the object in a straight line to x, y, z over `time`
// seconds, then sends `oncomplete` to `oncompletetarget` (the moved object by default). A new
// MoveTo on an object replaces its running one; easetype is taken and not applied.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 from, to;
    float time, elapsed;
    bool moving;
    string oncomplete;
    GameObject oncompletetarget;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
        Vector3 position = target.transform.position;
        tween.from = position;
        tween.to = new Vector3(Get(args, "x", position.x), Get(args, "y", position.y), Get(args, "z", position.z));
        tween.time = Get(args, "time", 1f);
        tween.elapsed = 0f;
        tween.moving = true;
        tween.oncomplete = args["oncomplete"] as string;
        tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
    }

    static float Get(Hashtable args, string key, float fallback) =>
        args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;

    void Update()
    {
        if (!moving) return;
        elapsed += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, time <= 0f ? 1f : elapsed / time);
        if (elapsed < time) return;
        moving = false;
        if (oncomplete != null) oncompletetarget.SendMessage(oncomplete);
    }
}
