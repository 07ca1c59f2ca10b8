// Stand-in for LeanTween, the tweening library: moving an LTRect, eased, updated each frame by a
// hidden object in the engine's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTRect
{
	public float x, y, width, height;

	public LTRect (float x, float y, float width, float height)
	{
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}

	public Rect rect { get { return new Rect(x, y, width, height); } }
}

public enum LeanTweenType
{
	linear,
	easeOutQuad
}

public class LTDescr
{
	internal LTRect rect;
	internal Vector2 from, to;
	internal float time, passed;
	internal LeanTweenType ease;

	public LTDescr setEase (LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	/// <summary>Moves the rect; true once it has arrived.</summary>
	internal bool Step (float dt)
	{
		passed += dt;
		float k = Math.Min(1, passed / time);
		if (ease == LeanTweenType.easeOutQuad)
			k = k * (2 - k);
		rect.x = from.x + (to.x - from.x) * k;
		rect.y = from.y + (to.y - from.y) * k;
		return passed >= time;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween runner;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr move (LTRect ltRect, Vector2 to, float time)
	{
		if (runner == null)
			runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr d = new LTDescr { rect = ltRect, from = new Vector2(ltRect.x, ltRect.y), to = to, time = time };
		runner.tweens.Add(d);
		return d;
	}

	void Update ()
	{
		tweens.RemoveAll(t => t.Step(Time.deltaTime));
	}
}
