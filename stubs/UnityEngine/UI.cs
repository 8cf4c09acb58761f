// Stand-in for Unity's UI components (UnityEngine.UI): Text, Image and Button, kept as state; nothing is drawn.
using UnityEngine;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		// The cross-fade moves color.a.
		public Color color = new Color(1, 1, 1, 1);
		float _fillAmount = 1;
		float _fadeFrom, _fadeTo, _fadeDuration, _fadeTime;
		bool _fading, _fadeIgnoreTimeScale;

		public float fillAmount
		{
			get { return _fillAmount; }
			set { _fillAmount = Mathf.Clamp(value, 0, 1); }
		}

		// Moves the alpha linearly from its current value to alpha over duration seconds.
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			_fadeFrom = color.a;
			_fadeTo = alpha;
			_fadeDuration = duration;
			_fadeTime = 0;
			_fadeIgnoreTimeScale = ignoreTimeScale;
			_fading = duration > 0;
			if (!_fading)
			{
				color.a = alpha;
			}
		}

		void Update()
		{
			if (!_fading)
			{
				return;
			}
			_fadeTime += _fadeIgnoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
			float t = Mathf.Clamp(_fadeTime / _fadeDuration, 0, 1);
			color.a = _fadeFrom + (_fadeTo - _fadeFrom) * t;
			_fading = t < 1;
		}
	}

	public class Button : MonoBehaviour
	{
	}
}
