// Stand-in for Unity's rendering parts (Camera, Light, renderers, Material, Mesh, ParticleSystem, ReflectionProbe): kept as state, nothing drawn.
using UnityEngine.Rendering;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off = 0,
		On = 1
	}
}

namespace UnityEngine
{
	public enum LightShadows
	{
		None = 0,
		Hard = 1
	}

	public class Camera : Behaviour
	{
		// The first enabled Camera on an active object tagged MainCamera, else null.
		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType<Camera>())
				{
					if (c.enabled && c.gameObject.activeInHierarchy && c.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}
	}

	public class Light : Behaviour
	{
		public LightShadows shadows { get; set; }
	}

	public class Material : Object
	{
		public Material()
		{
		}

		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		Material[] _materials;

		public bool enabled { get; set; } = true;
		public ShadowCastingMode shadowCastingMode { get; set; } = ShadowCastingMode.On;
		public bool receiveShadows { get; set; } = true;

		// The first material; a renderer without one gets a new Material on first use.
		public Material material
		{
			get
			{
				if (_materials == null || _materials.Length == 0)
				{
					_materials = new Material[] { new Material() };
				}
				return _materials[0];
			}
			set
			{
				if (_materials == null || _materials.Length == 0)
				{
					_materials = new Material[1];
				}
				_materials[0] = value;
			}
		}

		// A copy of the array, as in Unity.
		public Material[] materials
		{
			get { return _materials == null ? new Material[0] : (Material[])_materials.Clone(); }
			set { _materials = value == null ? null : (Material[])value.Clone(); }
		}

		protected internal override void OnClone()
		{
			base.OnClone();
			if (_materials != null)
			{
				_materials = (Material[])_materials.Clone();
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];

		// Reading gives a copy; writing copies the given array in.
		public Vector3[] vertices
		{
			get { return (Vector3[])_vertices.Clone(); }
			set { _vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
		}

		public void RecalculateNormals()
		{
		}
	}

	public class MeshFilter : Component
	{
		Mesh _mesh;

		// A filter without a mesh gets a new one on first use.
		public Mesh mesh
		{
			get
			{
				if (_mesh == null)
				{
					_mesh = new Mesh();
				}
				return _mesh;
			}
			set { _mesh = value; }
		}

		// A copy gets its own mesh, so changing one copy's vertices leaves the others alone.
		protected internal override void OnClone()
		{
			base.OnClone();
			if (_mesh != null)
			{
				Mesh m = new Mesh();
				m.name = _mesh.name;
				m.vertices = _mesh.vertices;
				_mesh = m;
			}
		}
	}

	public class ParticleSystem : Component
	{
		public bool playOnAwake = true;
		// How long the last particles live after Stop.
		public float startLifetime = 1;

		bool _playing;
		float _left;

		public bool isPlaying { get { return _playing; } }

		void Awake()
		{
			if (playOnAwake)
			{
				_playing = true;
			}
		}

		// Play, Stop and IsAlive take the child systems along, as Unity does by default.
		public void Play()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
			{
				p._playing = true;
				p._left = 0;
			}
		}

		public void Stop()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
			{
				if (p._playing)
				{
					p._playing = false;
					p._left = p.startLifetime;
				}
			}
		}

		public bool IsAlive()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
			{
				if (p._playing || p._left > 0)
				{
					return true;
				}
			}
			return false;
		}

		void Update()
		{
			if (!_playing && _left > 0)
			{
				_left -= Time.deltaTime;
			}
		}
	}

	public class ReflectionProbe : Behaviour
	{
		// How many times RenderProbe was called.
		public int renderCount { get; private set; }

		public int RenderProbe()
		{
			renderCount++;
			return renderCount;
		}
	}
}
