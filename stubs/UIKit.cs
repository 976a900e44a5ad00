// Stand-in for the UI kit that the game's scripts use (labels, panels, textures, tweens): outside
// code that can't be had here, so a small working replacement written from its callers. Widgets
// hold what the code sets; a tween moves its object over game time and calls back when it ends.
using System.Linq;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
	public float alpha = 1;
}

public class UIPanel : MonoBehaviour
{
}

public class UITexture : MonoBehaviour
{
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { BounceIn, BounceOut }

	public Method method;
	public float duration = 1;
	public GameObject eventReceiver;
	public string callWhenFinished;

	float elapsed;
	bool finished;

	protected abstract void Sample(float factor);

	void Update()
	{
		if (finished)
			return;
		elapsed += Time.deltaTime;
		float t = elapsed >= duration ? 1 : elapsed / duration;
		Sample(method == Method.BounceIn ? 1 - BounceOut(1 - t) : BounceOut(t));
		if (t < 1)
			return;
		finished = true;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			foreach (Component component in eventReceiver.components.ToList())
				component.Call(callWhenFinished);
	}

	static float BounceOut(float t)
	{
		if (t < 1 / 2.75f)
			return 7.5625f * t * t;
		if (t < 2 / 2.75f)
			return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
		if (t < 2.5f / 2.75f)
			return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
		return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
	}

	protected static Vector3 Lerp(Vector3 from, Vector3 to, float f) =>
		new Vector3(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) => transform.localScale = Lerp(from, to, factor);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor) => transform.localPosition = Lerp(from, to, factor);
}
