// Stand-in for the iTween plug-in: a small working replacement with only the calls the scripts make.
// Each tween is an iTween component that moves or swings its object in scaled time and removes
// itself when done; the one ease type the scripts name, linear, is the only one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }

    Hashtable args;
    Vector3 from;
    float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        MoveTo(target, Hash("position", position, "time", time));
    }

    /// <summary>Keys "position" and "time"; "islocal" changes nothing, as nothing here has a parent.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    /// <summary>Keys "z" and "time": eulerAngles.z swings out to z and back to 0.</summary>
    public static void PunchRotation(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.components.OfType<iTween>())
            Destroy(tween);
    }

    void Start()
    {
        from = transform.position;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float done = Math.Min(elapsed / Convert.ToSingle(args["time"]), 1);
        if (args.ContainsKey("position"))
            transform.position = from + ((Vector3)args["position"] - from) * done;
        else
            transform.eulerAngles = new Vector3(0, 0, Convert.ToSingle(args["z"]) * (float)Math.Sin(Math.PI * done));
        if (done == 1)
            Destroy(this);
    }
}
