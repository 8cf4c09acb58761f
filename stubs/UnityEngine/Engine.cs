// Stand-in for the Unity player loop: the host part (tests, the example) drives frames, time, input, prefabs and
// scene loads through Engine; Time, SceneManager and AsyncOperation are the Unity API over it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static double now;
		internal static int frameCount;
		static double fixedTime;
		internal static AsyncOperation loading;

		/// <summary>
		/// Every text given to Debug.Log, in order.
		/// </summary>
		public static readonly List<string> Logs = new List<string>();

		/// <summary>
		/// Runs one frame: Start, the fixed steps due, Update, invokes and coroutines, LateUpdate, end of frame, destroys.
		/// </summary>
		public static void Frame(float dt = 1f / 60f)
		{
			frameCount++;
			Input.BeginFrame();
			float scaled = dt * Time.timeScale;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = scaled;
			now += scaled;
			foreach (Component c in Live())
			{
				if (!c.m_Started)
				{
					c.m_Started = true;
					if (Call(c, "Start", null) is IEnumerator routine && c is MonoBehaviour mb)
					{
						mb.StartCoroutine(routine);
					}
				}
			}
			while (fixedTime + Time.fixedDeltaTime <= now + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Send("FixedUpdate");
			}
			Time.deltaTime = scaled;
			Send("Update");
			RunInvokes();
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.waitFor is WaitForSeconds ? now >= c.resumeAt - 1e-5 : !(c.waitFor is WaitForEndOfFrame) && c.frame < frameCount)
				{
					Step(c);
				}
			}
			Send("LateUpdate");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.waitFor is WaitForEndOfFrame)
				{
					Step(c);
				}
			}
			foreach (var d in destroys.ToArray())
			{
				if (now >= d.Value - 1e-5)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			}
			if (loading != null)
			{
				LoadStep();
			}
		}

		/// <summary>
		/// Runs frames of dt until the given seconds have passed.
		/// </summary>
		public static void Run(float seconds, float dt = 1f / 60f)
		{
			int frames = (int)Math.Ceiling(seconds / dt - 1e-4);
			for (int i = 0; i < frames; i++)
			{
				Frame(dt);
			}
		}

		/// <summary>
		/// Clears everything between tests: objects, time, input, prefabs, PlayerPrefs and its saved file, logs.
		/// </summary>
		public static void Reset()
		{
			Restart();
			PlayerPrefs.DeleteFile();
		}

		/// <summary>
		/// As Reset, but the saved PlayerPrefs file stays: a fresh start of the app.
		/// </summary>
		public static void Restart()
		{
			foreach (GameObject go in objects)
			{
				go.m_Destroyed = true;
				go.components.ForEach(c => c.m_Destroyed = true);
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			prefabs.Clear();
			destroys.Clear();
			Logs.Clear();
			now = fixedTime = 0;
			frameCount = 0;
			loading = null;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Time.deltaTime = Time.unscaledDeltaTime = 0f;
			Application.loadedLevel = 0;
			Application.targetFrameRate = -1;
			SceneManager.sceneLoaded = null;
			Input.Reset();
			PlayerPrefs.Reload();
		}

		/// <summary>
		/// A new asset GameObject that Resources.Load(resourcePath) returns; it and its children get no messages.
		/// </summary>
		public static GameObject Prefab(string resourcePath)
		{
			var go = new GameObject(resourcePath.Substring(resourcePath.LastIndexOf('/') + 1));
			go.m_IsAsset = true;
			prefabs[resourcePath] = go;
			return go;
		}

		public static void SetAxis(string name, float value)
		{
			Input.axes[name] = value;
		}

		public static void SetButton(string name, bool down)
		{
			if (down)
			{
				Input.buttons.Add(name);
			}
			else
			{
				Input.buttons.Remove(name);
			}
		}

		public static void PressKey(KeyCode key)
		{
			PressKey(key.ToString().ToLowerInvariant());
		}

		public static void PressKey(string key)
		{
			Input.nextKeys.Add(key);
		}

		public static void AddTouch(Touch touch)
		{
			Input.nextTouches.Add(touch);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(go => !go.isAsset).ToArray();
		}

		static IEnumerable<Component> Live()
		{
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.components.ToArray())
				{
					if (!c.m_Destroyed && c.m_Awoken && !(c is Behaviour b && !b.enabled))
					{
						yield return c;
					}
				}
			}
		}

		static void Send(string message)
		{
			foreach (Component c in Live())
			{
				// Live checks each component as it reaches it; an earlier one may have switched the object off.
				if (c.m_Started && c.gameObject.activeInHierarchy)
				{
					Call(c, message, null);
				}
			}
		}

		/// <summary>
		/// Calls a method found by name (any access, base classes too), passing the argument when it takes one.
		/// </summary>
		internal static object Call(object target, string name, object arg)
		{
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
				{
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				}
				methods[(type, name)] = method;
			}
			if (method == null)
			{
				return null;
			}
			try
			{
				return method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		/// <summary>
		/// Awake then OnEnable for a component newly on an active object.
		/// </summary>
		internal static void Awaken(Component c)
		{
			c.m_Awoken = true;
			Call(c, "Awake", null);
			if (!c.m_Destroyed && !(c is Behaviour b && !b.enabled))
			{
				Call(c, "OnEnable", null);
			}
		}

		/// <summary>
		/// An object became active: Awake its new components, OnEnable the others.
		/// </summary>
		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy || go.isAsset)
			{
				return;
			}
			foreach (Component c in go.components.ToArray())
			{
				if (!c.m_Awoken)
				{
					Awaken(c);
				}
				else if (!(c is Behaviour b && !b.enabled))
				{
					Call(c, "OnEnable", null);
				}
			}
			foreach (Transform child in go.transform._children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		/// <summary>
		/// An object became inactive: OnDisable its enabled behaviours and stop their coroutines.
		/// </summary>
		internal static void Sleep(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c.m_Awoken && c is Behaviour b && b.enabled)
				{
					Call(c, "OnDisable", null);
				}
				coroutines.RemoveAll(r => r.owner == c);
			}
			foreach (Transform child in go.transform._children.ToArray())
			{
				if (child.gameObject.m_Active)
				{
					Sleep(child.gameObject);
				}
			}
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj.m_Destroyed)
			{
				return;
			}
			if (obj is GameObject go)
			{
				if (go.transform._parent != null)
				{
					go.transform._parent._children.Remove(go.transform);
				}
				MarkDestroyed(go);
			}
			else if (obj is Component c)
			{
				c.m_Destroyed = true;
				c.gameObject.components.Remove(c);
				coroutines.RemoveAll(r => r.owner == c);
			}
			else
			{
				obj.m_Destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.m_Destroyed = true;
				coroutines.RemoveAll(r => r.owner == c);
			}
			foreach (Transform child in go.transform._children)
			{
				MarkDestroyed(child.gameObject);
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { target = target, method = method, due = now + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.OrderBy(i => i.due).ToArray())
			{
				while (invokes.Contains(i) && now >= i.due - 1e-5)
				{
					if (!i.target)
					{
						invokes.Remove(i);
						break;
					}
					if (i.repeat > 0)
					{
						i.due += i.repeat;
					}
					else
					{
						invokes.Remove(i);
					}
					Call(i.target, i.method, null);
				}
			}
		}

		/// <summary>
		/// Runs a coroutine to its next yield and records what it waits for.
		/// </summary>
		internal static void Step(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy)
			{
				coroutines.Remove(c);
				return;
			}
			while (c.stack.Count > 0)
			{
				IEnumerator top = c.stack.Peek();
				if (!top.MoveNext())
				{
					c.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					c.stack.Push(nested);
					continue;
				}
				c.waitFor = top.Current;
				c.frame = frameCount;
				if (top.Current is WaitForSeconds w)
				{
					c.resumeAt = now + w.seconds;
				}
				return;
			}
			coroutines.Remove(c);
		}

		static void LoadStep()
		{
			AsyncOperation op = loading;
			if (op.progress < 0.9f)
			{
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				return;
			}
			loading = null;
			foreach (GameObject go in SceneObjects())
			{
				if (go.transform._parent == null && !go.m_DontDestroy)
				{
					DestroyNow(go);
				}
			}
			if (op.buildIndex >= 0)
			{
				Application.loadedLevel = op.buildIndex;
			}
			op.progress = 1f;
			op.isDone = true;
			SceneManager.sceneLoaded?.Invoke(new Scene(op.buildIndex, op.sceneName), LoadSceneMode.Single);
		}

		internal sealed class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public double due;
			public float repeat;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float unscaledDeltaTime { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;

		public static float time
		{
			get { return (float)Engine.now; }
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int buildIndex = -1;
		internal string sceneName;

		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		public Scene(int buildIndex, string name)
		{
			this.buildIndex = buildIndex;
			this.name = name;
		}

		public int buildIndex { get; }
		public string name { get; }
	}

	public static class SceneManager
	{
		/// <summary>
		/// Raised once a load is done, after the old scene's objects are gone: the host builds the new scene here.
		/// </summary>
		public static Action<Scene, LoadSceneMode> sceneLoaded;

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			Engine.loading = new AsyncOperation { buildIndex = sceneBuildIndex };
			return Engine.loading;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			Engine.loading = new AsyncOperation { sceneName = sceneName };
			return Engine.loading;
		}
	}
}
