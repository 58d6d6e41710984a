// Stand-in for NGUI, the UI package: widgets that hold their values, and tweens that really move
// their object over their duration and then run their onFinished callbacks.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : MonoBehaviour { }
public class UITable : MonoBehaviour { }
public class UILabel : MonoBehaviour { public string text = ""; }
public class UISprite : MonoBehaviour { public string spriteName = ""; }
public class UICamera : MonoBehaviour { public bool useMouse = true; }

public class UIProgressBar : MonoBehaviour
{
    float current;
    public float value { get => current; set => current = Mathf.Clamp01(value); }
}

/// <summary>A disabled button ignores clicks and presses; held buttons report press and release.</summary>
public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();

    public void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
    public void OnPress(bool pressed) { if (isEnabled) EventDelegate.Execute(pressed ? onPress : onRelease); }
}

public class EventDelegate
{
    public delegate void Callback();
    readonly Callback callback;
    public EventDelegate(Callback call) { callback = call; }

    public static void Add(List<EventDelegate> list, Callback call)
    {
        if (!list.Exists(d => d.callback == call)) list.Add(new EventDelegate(call));
    }
    public static void Remove(List<EventDelegate> list, Callback call) => list.RemoveAll(d => d.callback == call);

    /// <summary>Runs each callback; one may remove itself while the list runs.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; i < list.Count;)
        {
            var d = list[i];
            d.callback();
            if (i < list.Count && list[i] == d) i++;
        }
    }
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    protected float factor;

    protected abstract void Sample(float f);

    public void ResetToBeginning() { factor = 0; Sample(0); }

    void Update()
    {
        // The tween plays once, at linear speed and with no delay. NGUI's tweener also applies its
        // animation curve, its start delay and its Loop or PingPong styles.
        factor += duration > 0 ? Time.deltaTime / duration : 1f;
        Sample(Mathf.Clamp01(factor));
        if (factor >= 1f)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected internal override void Cloned() => onFinished = new List<EventDelegate>(onFinished);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Sample(float f) => transform.position = Vector3.Lerp(from, to, f);
}

public class TweenTransform : UITweener
{
    public Transform from, to;
    Vector3 start;

    protected override void Sample(float f)
    {
        if (to == null) return;
        // This stub moves only the position. NGUI's TweenTransform also blends rotation and scale
        // between the two transforms.
        transform.position = Vector3.Lerp(from != null ? from.position : start, to.position, f);
    }

    /// <summary>Adds the tween to go, or reuses it, and restarts it towards to.</summary>
    public static TweenTransform Begin(GameObject go, float duration, Transform to)
    {
        var t = go.GetComponent<TweenTransform>();
        if (t == null) t = go.AddComponent<TweenTransform>();
        t.start = go.transform.position;
        t.from = null;
        t.to = to;
        t.duration = duration;
        t.factor = 0;
        t.enabled = true;
        return t;
    }
}
