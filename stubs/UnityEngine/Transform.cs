// Stand-in for Unity's Transform: a hierarchy node whose world pose is computed from the parent chain (scale ignored).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform()
		{
		}

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p)
		{
			SetParent(p, true);
		}

		// Refused when p is this transform or one of its descendants, as in Unity.
		public void SetParent(Transform p, bool worldPositionStays)
		{
			for (Transform t = p; (object)t != null; t = t._parent)
			{
				if ((object)t == this)
				{
					return;
				}
			}
			Vector3 pos = position;
			Quaternion rot = rotation;
			if ((object)_parent != null)
			{
				_parent._children.Remove(this);
			}
			_parent = p;
			if ((object)p != null)
			{
				p._children.Add(this);
			}
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
			}
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t._parent != null)
				{
					t = t._parent;
				}
				return t;
			}
		}

		public int childCount { get { return _children.Count; } }

		public Transform GetChild(int index)
		{
			// An index outside 0..childCount-1 throws the list's ArgumentOutOfRangeException here,
			// where Unity throws a UnityException.
			return _children[index];
		}

		// "a/b" walks direct children by name, inactive ones included; null when a step is missing.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t._children)
				{
					if (c.gameObject.name == part)
					{
						next = c;
						break;
					}
				}
				if ((object)next == null)
				{
					return null;
				}
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path)
		{
			return Find(path);
		}

		// The children keep their world pose and become roots.
		public void DetachChildren()
		{
			foreach (Transform c in _children.ToArray())
			{
				c.SetParent(null, true);
			}
		}

		public IEnumerator GetEnumerator()
		{
			// A snapshot of the children taken at the call is enumerated, so reparenting inside a
			// foreach skips nothing; Unity's enumerator reads the live children by index.
			return _children.ToArray().GetEnumerator();
		}

		public Vector3 position
		{
			get { return (object)_parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return (object)_parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}

		// No change when the target is at this position.
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir != Vector3.zero)
			{
				rotation = Quaternion.LookRotation(dir);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			Rotate(eulers.x, eulers.y, eulers.z);
		}

		public void Rotate(float x, float y, float z)
		{
			localRotation = localRotation * Quaternion.Euler(x, y, z);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Translate(float x, float y, float z)
		{
			Translate(new Vector3(x, y, z));
		}
	}
}
