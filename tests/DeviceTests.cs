/*
 * Drives the game's device, effect and helper scripts inside the stub engine: each test builds
 * GameObjects, sends Unity-style messages or calls handlers, moves time with Engine.Frame or
 * Engine.Run and asserts on component state, animator parameters and found clones. EngineTest
 * gives every test a reset engine and fresh static state, so no test depends on another. Go,
 * Ragdoll and Shadows build the shared fixtures; F reaches private fields by reflection; Near
 * compares vectors within 0.001.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using Xunit;

public class DeviceTests : EngineTest
{
	/// <summary>
	/// Parent is assigned before position, and the stub's parent setter keeps the world pose, so x,
	/// y and z always end up as world coordinates; with no parent the object stays a root.
	/// </summary>
	static GameObject Go(string name, string tag = "Untagged", Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	// A root Animator and one bone (Rigidbody, collider).
	static Rigidbody Ragdoll(out GameObject root)
	{
		root = Go("Ragdoll");
		root.AddComponent<Animator>();
		GameObject bone = Go("Bone", parent: root.transform);
		bone.AddComponent<BoxCollider>();
		// The bone's Rigidbody is returned for the isKinematic and velocity checks, while the root
		// comes back through out for its Animator.
		return bone.AddComponent<Rigidbody>();
	}

	/// <summary>
	/// Only non-public instance fields declared on the runtime type are found; a public or
	/// base-class private field gives null, and GetValue or SetValue on it then throws.
	/// </summary>
	static FieldInfo F(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);

	/// <summary>
	/// The failure message carries the actual vector, since the assertion itself reports only true
	/// or false.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-3f, "got " + actual);

	[Fact]
	public void W10_NpcAnimationFlagsAndHealthDeath()
	{
		Animator anim = Go("NPC").AddComponent<Animator>();
		NPCAnimation npc = new NPCAnimation(anim);
		// locomotionAnimation must both set IsLocomotion and clear IsIdle.
		npc.locomotionAnimation();
		Assert.True(npc.currentAnimationEquals("IsLocomotion") && !anim.GetBool("IsIdle"));
		npc.deathAnimation();
		npc.turnOffAnimator();
		Assert.True(anim.GetBool("IsDeath") && !anim.GetBool("IsLocomotion") && !anim.enabled);
		// From 10, a hit of 4 leaves 6 and alive; a further 10 overshoots zero and must report
		// death.
		NPCHealth health = new NPCHealth(10);
		health.reduceHealth(4);
		Assert.Equal((6, false), (health.getCurrentHealth(), health.getDeathStatus()));
		health.reduceHealth(10);
		Assert.True(health.getDeathStatus());
	}

	[Fact]
	public void W11_RagdollsFreeTheirBodies()
	{
		Collider player = Go("Player", "Player").AddComponent<BoxCollider>();
		Rigidbody killed = Ragdoll(out GameObject r1);
		RagdollTest test = r1.AddComponent<RagdollTest>();
		// The bone has to be kinematic as soon as RagdollTest is added, because Ragdoll never sets
		// isKinematic itself.
		Assert.True(killed.isKinematic);
		// Kill has to free the bone, launch it upward at 400 or more, disable the root Animator
		// and make the bone ignore the Player collider.
		test.Kill();
		Assert.True(!killed.isKinematic && killed.velocity.y >= 400 && !r1.GetComponent<Animator>().enabled && Physics.GetIgnoreCollision(killed.GetComponent<Collider>(), player));
		Rigidbody spaced = Ragdoll(out GameObject r2);
		r2.AddComponent<RagdollScript>();
		Rigidbody dismounted = Ragdoll(out GameObject r3);
		r3.AddComponent<RagdollHelper>();
		StairDismount stair = r3.AddComponent<StairDismount>();
		Rigidbody dropped = Ragdoll(out GameObject r4);
		r4.AddComponent<PreyRigidbodyFPSDrop>();
		// One frame starts all three other setups: RagdollScript must keep its bone kinematic
		// until Space, StairDismount must become the parts' mainScript, and PreyRigidbodyFPSDrop
		// must leave an enabled RigidBodyFPSDrop.
		Engine.Frame();
		Assert.True(spaced.isKinematic && dropped.GetComponent<RigidBodyFPSDrop>().enabled);
		Assert.Same(stair, dismounted.GetComponent<RagdollPartScript>().mainScript);
		// The key is pressed before the frame so that RagdollScript reads it during that frame.
		Engine.PressKey(KeyCode.Space);
		Engine.Frame();
		Assert.True(!spaced.isKinematic && !r2.GetComponent<Animator>().enabled);
		// No frame follows this call, so RagdollHelper has to switch to ragdolled at once.
		stair.ragdollbutton();
		Assert.True(r3.GetComponent<RagdollHelper>().ragdolled);
	}

	[Fact]
	public void W12_AnimatorStatesClearTheirFlags()
	{
		Animator anim = Go("NPC").AddComponent<Animator>();
		// Each state is paired with the animator bools it must clear, written space-separated.
		var states = new (StateMachineBehaviour state, string flags)[]
		{
			(new Hit(), "isIdle isWalkBack isRun isDie isAttack"), (new Death(), "Death"),
			(new JumpAndLand(), "isIdle"), (new JumpAttack(), "JumpAttack isRun isIdle"),
			(new NormalAttack(), "NormalAttack"), (new RunForNPC(), "isIdle isAttack"),
			(new Walk(), "Run"), (new WalkForNPC(), "Run"), (new hitNPC(), "IsHit"),
			(new setRunTrue(), "BiteLow BiteHigh Walk Swim GetHit"),
		};
		foreach (var s in states)
		{
			string[] flags = s.flags.Split(' ');
			// Every listed flag is set true first, so only the state call can clear it.
			Array.ForEach(flags, f => anim.SetBool(f, true));
			(s.state is JumpAttack || s.state is NormalAttack ? (Action<Animator, AnimatorStateInfo, int>)s.state.OnStateExit : s.state.OnStateEnter)(anim, default, 0);
			// JumpAttack and NormalAttack are called through OnStateExit and the rest through
			// OnStateEnter, with default state info and layer 0; the message names the state and
			// the flag it left set.
			Assert.All(flags, f => Assert.False(anim.GetBool(f), s.state.GetType().Name + " left " + f));
		}
	}

	[Fact]
	public void W13_PlayerHitSpawnsSparksAndBreaksTheBoat()
	{
		// Both clones are later found by the prefab name plus (Clone).
		Engine.Prefab("Sparks");
		Engine.Prefab("Props/wood_animation_for_boat_ 1");
		GameObject player = Go("Player", "Player", x: 5);
		// The Player-tagged object collides with the hurdle at (1, 2, 3), so the sparks must
		// appear at the hurdle and not at the player at x = 5.
		Go("Hurdle", x: 1, y: 2, z: 3).AddComponent<HurdleEffectController>().SendMessage("OnCollisionEnter", new Collision(player));
		GameObject boat = Go("Boat");
		boat.AddComponent<PlayerTriggersWithBoat>().SendMessage("OnCollisionEnter", new Collision(player));
		Near(new Vector3(1, 2, 3), GameObject.Find("Sparks(Clone)").transform.position);
		// The boat's destruction completes only at the end of a frame; after it, the Unity-style
		// == null comparison sees the boat as gone.
		Engine.Frame();
		Assert.True(boat == null);
		string debris = "wood_animation_for_boat_ 1(Clone)";
		// The debris must spawn at the player's (5, 0, 0) and be gone within 2 seconds.
		Near(new Vector3(5, 0, 0), GameObject.Find(debris).transform.position);
		Engine.Run(2);
		Assert.Null(GameObject.Find(debris));
	}

	[Fact]
	public void W14_FpsScreenshotJoystickMovieRecordingIkProbe()
	{
		Text fps = Go("FPS").AddComponent<Text>();
		fps.gameObject.AddComponent<CSharpFPS>();
		Go("Shot").AddComponent<ScreenShot>();
		Go("Touch").AddComponent<JoyStickInsantiate>();
		Engine.Prefab("Single Joystick").tag = "Single Joystick";
		Go("Movie").AddComponent<PlayMovie>();
		Go("Cam", "MainCamera", x: 1, y: 5, z: 2).AddComponent<Camera>();
		ReflectionProbe probe = Go("Probe").AddComponent<ReflectionProbe>();
		probe.gameObject.AddComponent<RealtimeReflection>();
		// ScreenShot is expected to write testscreen-0.png under dataPath/Desktop; the folder is
		// made first, and the finally block deletes the file even when an assertion fails.
		string dir = Application.dataPath + "/Desktop/", file = dir + "testscreen-0.png";
		Directory.CreateDirectory(dir);
		try
		{
			// In the same frame, k triggers the screenshot and a Began touch at (10, 20) must
			// place the joystick there.
			Engine.PressKey("k");
			Engine.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(10, 20) });
			Engine.Frame();
			Near(new Vector3(10, 20, 0), GameObject.FindWithTag("Single Joystick").transform.position);
			// A touch ending on the next frame must remove the joystick.
			Engine.AddTouch(new Touch { phase = TouchPhase.Ended });
			Engine.Frame();
			Assert.Null(GameObject.FindWithTag("Single Joystick"));
			// Only the file's first eight bytes are compared, against a fixed header.
			Assert.Equal(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, File.ReadAllBytes(file)[..8]);
		}
		finally
		{
			File.Delete(file);
		}
		// After 0.6 seconds of frames the label must read exactly FPS = 60.00.
		Engine.Run(0.6f);
		Assert.Equal("FPS = 60.00", fps.text);
		Assert.Contains("PlayFullScreenMovie: TestVideo.mp4", Engine.Logs);
		// The probe is expected at the camera's (1, 5, 2) with y negated.
		Near(new Vector3(1, -5, 2), probe.transform.position);
		RecordingScript rec = Go("Rec").AddComponent<RecordingScript>();
		// Reads a private bool of RecordingScript by name.
		bool Is(string flag) => (bool)F(rec, flag).GetValue(rec);
		// A click before OnReadyForRecording(true) must not start recording.
		rec.recordingClicked();
		Assert.False(Is("recording"));
		rec.OnReadyForRecording(true);
		// Once ready, the first click starts and the second stops, so both recording and stopped
		// end true.
		rec.recordingClicked();
		rec.recordingClicked();
		Assert.True(Is("recording") && Is("stopped"));
		GameObject arm = Go("Arm");
		Animator anim = arm.AddComponent<Animator>();
		IKCtrl ik = arm.AddComponent<IKCtrl>();
		(float, float) Weights() => (anim.GetIKPositionWeight(AvatarIKGoal.RightHand), anim.GetIKRotationWeight(AvatarIKGoal.RightHand));
		// ikActive is private, so reflection switches it; on gives full right-hand IK position and
		// rotation weights, off gives zero.
		F(ik, "ikActive").SetValue(ik, true);
		arm.SendMessage("OnAnimatorIK");
		Assert.Equal((1f, 1f), Weights());
		F(ik, "ikActive").SetValue(ik, false);
		arm.SendMessage("OnAnimatorIK");
		Assert.Equal((0f, 0f), Weights());
	}

	// Set up inactive, so that Awake sees the arrays.
	static Light Shadows(bool wereOn, out MeshRenderer mesh)
	{
		GameObject go = Go("Shadows");
		go.SetActive(false);
		ShadowsPerDevice spd = go.AddComponent<ShadowsPerDevice>();
		mesh = go.AddComponent<MeshRenderer>();
		Light light = go.AddComponent<Light>();
		// Each setting starts opposite to the expected result, so the assertions only pass if
		// ShadowsPerDevice changes it.
		mesh.shadowCastingMode = wereOn ? ShadowCastingMode.On : ShadowCastingMode.Off;
		mesh.receiveShadows = wereOn;
		light.shadows = wereOn ? LightShadows.Hard : LightShadows.None;
		(spd.ObjectsCastingShadows, spd.ObjectsReciveingShadows, spd.Lights) = (new[] { mesh }, new[] { mesh }, new[] { light });
		// Activation runs Awake with the arrays already in place.
		go.SetActive(true);
		return light;
	}

	[Fact]
	public void W15_ShadowsFollowStaticVariablesFromSystemInfo()
	{
		// At a fresh start StaticVariables must mirror SystemInfo.
		Assert.Equal((SystemInfo.systemMemorySize, SystemInfo.supportsShadows), (StaticVariables.SystemMemorySize, StaticVariables.supportShadows));
		// Expected rule: shadows only with support and at least 1000 MB of memory.
		bool on = SystemInfo.supportsShadows && SystemInfo.systemMemorySize >= 1000;
		Light light = Shadows(!on, out MeshRenderer mesh);
		Assert.Equal((on, on, on), (light.shadows == LightShadows.Hard, mesh.shadowCastingMode == ShadowCastingMode.On, mesh.receiveShadows));
	}

	[Fact]
	public void W16_SpritesSilhouettePopupAndArrowToNearestPole()
	{
		// Per the assertions below, img1 and img3 end on a 250x200 sprite of the 300x250 t1, img2
		// keeps its own 100x80 size but moves to t1, and img4 shows all of the 64x32 t4; t2 and t3
		// never appear.
		Texture2D t1 = new Texture2D(300, 250), t2 = new Texture2D(1, 1), t3 = new Texture2D(1, 1), t4 = new Texture2D(64, 32);
		Image[] img = new Image[4];
		for (int i = 0; i < 4; i++)
		{
			img[i] = Go("img" + (i + 1)).AddComponent<Image>();
			tempScript s = img[i].gameObject.AddComponent<tempScript>();
			(s.img1, s.img2, s.img3, s.img4) = (t1, t2, t3, t4);
		}
		img[1].sprite = Sprite.Create(new Texture2D(100, 80), new Rect(0, 0, 100, 80), default);
		// The popup prefab gets a Panel with a lbl_congratulations Text, which its clone must fill
		// when the silhouette is triggered.
		Transform panel = Go("Panel", parent: Engine.Prefab("uGUIMenus/DecorateHomePopup").transform).transform;
		Go("lbl_congratulations", parent: panel).AddComponent<Text>();
		Collider player = Go("Player", "Player").AddComponent<BoxCollider>();
		Go("chairSilhoutte").AddComponent<SilhoutteController>().SendMessage("OnTriggerEnter", player);
		ArrowController arrow = Go("Arrow").AddComponent<ArrowController>();
		// Hud targets 10 away on z and 5 away on x; the arrow must aim at the nearer one, so
		// forward ends as +x.
		Go("Far", "Hud", z: 10);
		Go("Near", "Hud", x: 5);
		// The arrow gets one frame before EnableHintArrow, called with an empty list, and one
		// after.
		Engine.Frame();
		arrow.EnableHintArrow(new List<int>());
		Engine.Frame();
		Assert.Equal(new[] { t1, t1, t1, t4 }, Array.ConvertAll(img, i => i.sprite.texture));
		Assert.Equal("250x200 100x80 250x200 64x32", string.Join(" ", Array.ConvertAll(img, i => i.sprite.rect.width + "x" + i.sprite.rect.height)));
		// The chair's name sits between fixed line breaks in the expected text.
		Assert.Equal("Find \nChair\n in the \nworld to unlock", GameObject.Find("DecorateHomePopup(Clone)/Panel/lbl_congratulations").GetComponent<Text>().text);
		Near(Vector3.right, arrow.transform.forward);
	}

	[Fact]
	public void W17_ThankyouHidesUnlockedTextAndOkRemovesPopup()
	{
		GameObject popup = Go("LevelThankyou", "LevelThankyou");
		LevelThankyouListener listener = popup.AddComponent<LevelThankyouListener>();
		listener.successful_purchase_text = Go("Purchased", parent: popup.transform).AddComponent<Image>();
		listener.successul_unlocked_text = Go("Unlocked", parent: popup.transform).AddComponent<Image>();
		Engine.Frame();
		// One frame is enough for the unlocked image to be disabled.
		Assert.False(listener.successul_unlocked_text.enabled);
		// OnOkBtnClick must destroy the popup, which compares equal to null after the frame.
		listener.OnOkBtnClick();
		Engine.Frame();
		Assert.True(popup == null);
	}

	[Fact]
	public void W18_GeometryHelpersFoldScaleAndTurn()
	{
		// From yaw 10 to yaw 350 the expected difference is folded to -20 rather than 340.
		Near(new Vector3(0, -20, 0), UtilityFunctions.eulerAnglesBetween(Quaternion.Euler(0, 10, 0), Quaternion.Euler(0, 350, 0)));
		// 5 lies halfway through 0..10, so the expected 50 lies halfway through 0..100.
		Assert.Equal(50f, UtilityFunctions.scale(0, 10, 0, 100, 5), 4);
		Transform turner = Go("Turner").transform, flat = Go("Flat").transform, target = Go("Target", x: 10, y: 10).transform;
		Engine.Frame();
		// The target is at (10, 10, 0): after one call with 60, lookAtTarget must face (1, 1, 0)
		// normalized, and the horizontal version must drop the height and face +x.
		UtilityFunctions.lookAtTarget(turner, target, 60);
		UtilityFunctions.lookAtTargetHorizontal(flat, target, 60);
		Near(new Vector3(1, 1, 0).normalized, turner.forward);
		Near(Vector3.right, flat.forward);
	}

	// Rules the jobs rest on.

	[Theory]
	[InlineData(10, 350, -20)]
	[InlineData(350, 10, 20)]
	public void EulerAnglesBetweenFoldsEveryAxisBothWays(float a, float b, float folded)
	{
		// x and z go from a to b while y goes from b to a, so y takes the negated fold; with 10
		// and 350, x and z fold to -20 and y to 20.
		Near(new Vector3(folded, -folded, folded), UtilityFunctions.eulerAnglesBetween(Quaternion.Euler(a, b, a), Quaternion.Euler(b, a, b)));
	}

	[Fact]
	public void NpcHealthDiesAtExactlyZero()
	{
		NPCHealth health = new NPCHealth(10);
		// Losing exactly the full 10 has to count as death, not only going below zero.
		health.reduceHealth(10);
		Assert.True(health.getDeathStatus());
	}

	[Theory]
	[InlineData(999, true, false)]
	[InlineData(1000, true, true)]
	[InlineData(4000, false, false)]
	public void ShadowsNeedSupportAndAThousandMegabytes(int memory, bool supported, bool on)
	{
		// The cached values are written directly, so the rule is checked through StaticVariables:
		// 999 with support stays off, 1000 with support turns on, 4000 without support stays off.
		StaticVariables.SystemMemorySize = memory;
		StaticVariables.supportShadows = supported;
		Assert.Equal(on ? LightShadows.Hard : LightShadows.None, Shadows(!on, out _).shadows);
	}

	[Theory]
	[InlineData("Enemy")]
	[InlineData("player")]
	public void OnlyThePlayerTagSpawnsEffectsAndPopups(string tag)
	{
		// Neither Enemy nor lowercase player may spawn sparks or the popup, so the Player tag
		// match has to be exact.
		GameObject other = Go("Other", tag);
		Go("Hurdle").AddComponent<HurdleEffectController>().SendMessage("OnCollisionEnter", new Collision(other));
		Go("chairSilhoutte").AddComponent<SilhoutteController>().SendMessage("OnTriggerEnter", other.AddComponent<BoxCollider>());
		Assert.True(GameObject.Find("Sparks(Clone)") == null && GameObject.Find("DecorateHomePopup(Clone)") == null);
	}
}
