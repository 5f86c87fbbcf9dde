// Stand-in for the NGUI UI kit: the panel, label, sprite and slider values that the scripts set and
// read, and the alpha, scale and position tweens. Tweens run on unscaled time, as NGUI's do by
// default, and stop exactly on their ends. It is not NGUI's code.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour {

	public float alpha = 1;
}

public class UILabel : MonoBehaviour {

	public string text = "";
}

public class UISprite : MonoBehaviour {

	public int width;
}

public class UISlider : MonoBehaviour {

	public float value;
}

/// <summary>
/// Goes from "from" (factor 0) to "to" (factor 1) over duration seconds: PlayForward runs it toward
/// "to", PlayReverse back toward "from".
/// </summary>
public abstract class UITweener : MonoBehaviour {

	public float duration = 0.5f;
	public float tweenFactor;
	int direction;

	public void PlayForward () {
		direction = 1;
	}

	public void PlayReverse () {
		direction = -1;
	}

	void Update () {
		if (direction == 0) return;
		tweenFactor = Math.Clamp (tweenFactor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
		Apply (tweenFactor);
	}

	protected abstract void Apply (float factor);
}

public class TweenAlpha : UITweener {

	public float from, to = 1;

	protected override void Apply (float factor) {
		GetComponent<UIPanel> ().alpha = Mathf.Lerp (from, to, factor);
	}
}

public class TweenScale : UITweener {

	public Vector3 from, to = Vector3.one;

	protected override void Apply (float factor) {
		transform.localScale = from + (to - from) * factor;
	}
}

public class TweenPosition : UITweener {

	public Vector3 from, to;

	protected override void Apply (float factor) {
		transform.position = from + (to - from) * factor;
	}
}
