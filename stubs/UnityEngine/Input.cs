// Stand-in for Unity's Input: a device stand-in whose axes, buttons, keys and touches the host part sets through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<string> buttons = new HashSet<string>();
		internal static readonly HashSet<string> nextKeys = new HashSet<string>();
		internal static readonly List<Touch> nextTouches = new List<Touch>();
		static readonly HashSet<string> keys = new HashSet<string>();
		static readonly List<Touch> touches = new List<Touch>();

		public static float GetAxis(string axisName)
		{
			// An axis name that was never set reads 0 here, unlike Unity, which throws for an axis
			// that is not set up.
			return axes.TryGetValue(axisName, out float value) ? value : 0f;
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return GetKeyDown(key.ToString().ToLowerInvariant());
		}

		public static bool GetKeyDown(string name)
		{
			// An unknown key name gives false here, where Unity throws.
			return keys.Contains(name);
		}

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		/// <summary>
		/// Keys and touches given for the next frame hold for that frame only.
		/// </summary>
		internal static void BeginFrame()
		{
			keys.Clear();
			keys.UnionWith(nextKeys);
			nextKeys.Clear();
			touches.Clear();
			touches.AddRange(nextTouches);
			nextTouches.Clear();
		}

		internal static void Reset()
		{
			axes.Clear();
			buttons.Clear();
			nextKeys.Clear();
			nextTouches.Clear();
			BeginFrame();
		}
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None,
		Space,
		Escape,
		Return,
		K
	}
}
