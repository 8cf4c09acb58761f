// Stand-in for UnityEngine.GameObject: components, tags, activation, look-ups and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_IsAsset;
		internal bool m_DontDestroy;
		readonly Transform m_Transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			components.Add(m_Transform);
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// <summary>
		/// Any string is accepted as a tag here, where Unity throws when a tag that is not defined
		/// in the project is assigned.
		/// </summary>
		public string tag { get; set; }

		public bool activeSelf
		{
			get { return m_Active; }
		}

		public bool activeInHierarchy
		{
			get { return m_Active && (m_Transform._parent == null || m_Transform._parent.gameObject.activeInHierarchy); }
		}

		internal bool isAsset
		{
			get { return transform.root.gameObject.m_IsAsset; }
		}

		public void SetActive(bool value)
		{
			if (value == m_Active)
			{
				return;
			}
			bool wasActive = activeInHierarchy;
			m_Active = value;
			if (!wasActive && activeInHierarchy)
			{
				Engine.Wake(this);
			}
			else if (wasActive && !activeInHierarchy)
			{
				Engine.Sleep(this);
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(require.m_Type0) == null)
				{
					AddComponent(require.m_Type0);
				}
			}
			var c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			components.Add(c);
			if (activeInHierarchy && !isAsset)
			{
				Engine.Awaken(c);
			}
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var found = new List<T>();
			Collect(transform, found, includeInactive);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
			{
				return;
			}
			found.AddRange(t.gameObject.components.OfType<T>());
			foreach (Transform child in t._children)
			{
				Collect(child, found, includeInactive);
			}
		}

		public T GetComponentInParent<T>()
		{
			// This walk also returns a match on an inactive object or parent, unlike Unity's
			// default GetComponentInParent, which passes over inactive objects.
			for (Transform t = transform; t != null; t = t._parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null)
				{
					return c;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Calls the method of that name on every component of this object, with the argument when it takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToArray())
			{
				if (!c.m_Destroyed)
				{
					Engine.Call(c, methodName, value);
				}
			}
		}

		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (go.activeInHierarchy && go.name == parts[0] && (parts.Length == 1 || go.transform._parent == null))
				{
					if (parts.Length == 1)
					{
						return go;
					}
					Transform child = go.transform.Find(parts[1]);
					if (child != null && child.gameObject.activeInHierarchy)
					{
						return child.gameObject;
					}
				}
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array here, so FindWithTag gives null,
			// unlike Unity, which throws for an undefined tag.
			return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}
}
