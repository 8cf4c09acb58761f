// Stand-in for UnityEngine.Object: names, destruction, Instantiate (cloning whole hierarchies) and scene look-ups.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool m_Destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_Destroyed;
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			// Only the short type name is shown here, as in "Cube (GameObject)", where Unity shows
			// the full name with its namespace.
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>
		/// Called on a copy made by Instantiate, after its fields were copied and remapped, to deep-copy private state.
		/// </summary>
		protected internal virtual void OnClone()
		{
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj)
			{
				Engine.ScheduleDestroy(obj, t);
			}
		}

		public static void DestroyObject(Object obj, float t = 0f)
		{
			Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null)
			{
				go.transform.root.gameObject.m_DontDestroy = true;
			}
		}

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
			{
				return CloneHierarchy(go, null, null);
			}
			if (original is Component c)
			{
				GameObject clone = CloneHierarchy(c.gameObject, null, null);
				return clone.components[c.gameObject.components.IndexOf(c)];
			}
			// A copy of a plain Object keeps the original's name here, where Unity appends (Clone)
			// to it as it does for game objects.
			Object copy = (Object)original.MemberwiseClone();
			copy.OnClone();
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is GameObject go)
			{
				return CloneHierarchy(go, position, rotation);
			}
			Object copy = Instantiate(original);
			if (copy is Component c)
			{
				c.transform.position = position;
				c.transform.rotation = rotation;
			}
			return copy;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Instantiate((Object)original);
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (GameObject go in Engine.SceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				found.AddRange(go.components.Where(type.IsInstanceOfType));
			}
			return found.ToArray();
		}

		static GameObject CloneHierarchy(GameObject original, Vector3? position, Quaternion? rotation)
		{
			var map = new Dictionary<Object, Object>();
			var clones = new List<Component>();
			GameObject root = CloneObject(original, null, map, clones);
			root.name = original.name + "(Clone)";
			if (position.HasValue)
			{
				root.transform.position = position.Value;
				root.transform.rotation = rotation.Value;
			}
			foreach (Component c in clones)
			{
				Remap(c, map);
			}
			foreach (Component c in clones)
			{
				c.OnClone();
			}
			Engine.Wake(root);
			return root;
		}

		static GameObject CloneObject(GameObject original, Transform parent, Dictionary<Object, Object> map, List<Component> clones)
		{
			var go = new GameObject(original.name);
			go.tag = original.tag;
			go.m_Active = original.m_Active;
			map[original] = go;
			map[original.transform] = go.transform;
			if (parent != null)
			{
				go.transform.SetParent(parent, false);
			}
			go.transform.localPosition = original.transform.localPosition;
			go.transform.localRotation = original.transform.localRotation;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				if (c is Transform)
				{
					continue;
				}
				// MemberwiseClone copies every field, serialized or not, where Unity copies only
				// serialized fields and leaves the rest at their initial values.
				var copy = (Component)c.MemberwiseClone();
				copy.m_GameObject = go;
				copy.m_Destroyed = false;
				copy.m_Awoken = false;
				copy.m_Started = false;
				go.components.Add(copy);
				map[c] = copy;
				clones.Add(copy);
			}
			foreach (Transform child in original.transform._children.ToArray())
			{
				CloneObject(child.gameObject, go.transform, map, clones);
			}
			return go;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			// Only direct fields, arrays and generic lists are remapped, so references inside
			// nested structs or classes still point at the originals, where Unity remaps those
			// too.
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
					{
						f.SetValue(c, mapped);
					}
					else if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
					{
						var copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object m))
							{
								copy.SetValue(m, i);
							}
						}
						f.SetValue(c, copy);
					}
					else if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
					{
						var copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object e in list)
						{
							copy.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
						}
						f.SetValue(c, copy);
					}
				}
			}
		}
	}
}
