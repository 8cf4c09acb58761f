// Stand-in for Unity's animation (Animator, StateMachineBehaviour, Animation): parameters and IK goals kept as state, no clips played.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum AvatarIKGoal
	{
		LeftFoot = 0,
		RightFoot = 1,
		LeftHand = 2,
		RightHand = 3
	}

	public struct AnimatorStateInfo
	{
	}

	public class ScriptableObject : Object
	{
	}

	// The host calls these callbacks itself, as the Animator's state machine would.
	public class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public class Animation : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		// Triggers live with the bools: GetBool tells whether a trigger is set.
		Dictionary<string, bool> _bools = new Dictionary<string, bool>();
		Dictionary<string, float> _floats = new Dictionary<string, float>();
		Dictionary<string, int> _ints = new Dictionary<string, int>();
		float[] _ikPositionWeights = new float[4];
		float[] _ikRotationWeights = new float[4];
		Vector3[] _ikPositions = new Vector3[4];
		Quaternion[] _ikRotations = { Quaternion.identity, Quaternion.identity, Quaternion.identity, Quaternion.identity };

		/// <summary>
		/// Any name is stored, and a name never set reads as false or 0 without a message; Unity
		/// warns when its controller lacks the parameter.
		/// </summary>
		public void SetBool(string name, bool value) { _bools[name] = value; }
		public bool GetBool(string name) { bool v; _bools.TryGetValue(name, out v); return v; }
		public void SetFloat(string name, float value) { _floats[name] = value; }
		public float GetFloat(string name) { float v; _floats.TryGetValue(name, out v); return v; }
		public void SetInteger(string name, int value) { _ints[name] = value; }
		public int GetInteger(string name) { int v; _ints.TryGetValue(name, out v); return v; }
		/// <summary>
		/// Nothing consumes a trigger here, so it stays set until ResetTrigger; in Unity a
		/// transition resets it.
		/// </summary>
		public void SetTrigger(string name) { _bools[name] = true; }
		public void ResetTrigger(string name) { _bools[name] = false; }

		// No controller here: no layers and no states.
		public bool HasState(int layerIndex, int stateID) { return false; }
		public int GetLayerIndex(string layerName) { return -1; }

		// CRC-32 of the name's UTF-8 bytes.
		public static int StringToHash(string name)
		{
			return Mathf.Crc32(Encoding.UTF8.GetBytes(name));
		}

		/// <summary>
		/// IK values are only stored and move no bone; Unity warns when these are used outside
		/// OnAnimatorIK or OnStateIK.
		/// </summary>
		public void SetIKPositionWeight(AvatarIKGoal goal, float value) { _ikPositionWeights[(int)goal] = value; }
		public float GetIKPositionWeight(AvatarIKGoal goal) { return _ikPositionWeights[(int)goal]; }
		public void SetIKRotationWeight(AvatarIKGoal goal, float value) { _ikRotationWeights[(int)goal] = value; }
		public float GetIKRotationWeight(AvatarIKGoal goal) { return _ikRotationWeights[(int)goal]; }
		public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) { _ikPositions[(int)goal] = goalPosition; }
		public Vector3 GetIKPosition(AvatarIKGoal goal) { return _ikPositions[(int)goal]; }
		public void SetIKRotation(AvatarIKGoal goal, Quaternion goalRotation) { _ikRotations[(int)goal] = goalRotation; }
		public Quaternion GetIKRotation(AvatarIKGoal goal) { return _ikRotations[(int)goal]; }

		protected internal override void OnClone()
		{
			base.OnClone();
			_bools = new Dictionary<string, bool>(_bools);
			_floats = new Dictionary<string, float>(_floats);
			_ints = new Dictionary<string, int>(_ints);
			_ikPositionWeights = (float[])_ikPositionWeights.Clone();
			_ikRotationWeights = (float[])_ikRotationWeights.Clone();
			_ikPositions = (Vector3[])_ikPositions.Clone();
			_ikRotations = (Quaternion[])_ikRotations.Clone();
		}
	}
}
