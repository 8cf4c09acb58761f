/*
 * Exercises gameplay and menu MonoBehaviours by building bare GameObjects in code, wiring their
 * fields, then stepping the engine through the EngineTest base and checking transforms, flags and
 * lifetimes. The helpers build tagged objects, colliders and disabled behaviours, and Car
 * assembles a waypoint-following CarMove. Each test reads as a timeline: the assertions between
 * Engine.Run calls bracket the moment a behaviour is expected to switch state. SendMessage stands
 * in for physics and visibility callbacks, so those handlers run at once without real contacts.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

/// <summary>Jobs W01..W09 on scene-like objects.</summary>
public class WorldTests : EngineTest
{
	/// <summary>
	/// Unity's built-in default tag, used wherever a test does not care about tags.
	/// </summary>
	const string U = "Untagged";

	/// <summary>
	/// The object is named after its tag, and its parent is set before its position, so x, y and z
	/// are always world coordinates.
	/// </summary>
	static GameObject Go(string tag = U, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var go = new GameObject(tag) { tag = tag };
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GameObject In(Transform parent) => Go(U, 0, 0, 0, parent);

	/// <summary>
	/// Used as the "other" argument for OnTriggerEnter/Exit, so only its tag and x offset matter.
	/// </summary>
	static Collider Col(string tag, float x = 0) => Go(tag, x).AddComponent<BoxCollider>();

	/// <summary>
	/// Adds the behaviour already disabled, so the test can check that something else later enables
	/// it.
	/// </summary>
	static T Off<T>(GameObject go) where T : Behaviour
	{
		T c = go.AddComponent<T>();
		c.enabled = false;
		return c;
	}

	/// <summary>
	/// Compares by distance under a tolerance (0.02 by default), because positions produced by
	/// frame stepping are never exact.
	/// </summary>
	static void Near(Vector3 want, Vector3 got, float tol = 0.02f) => Assert.True(Vector3.Distance(want, got) < tol, $"{got} is not {want}");

	// Its PointsParent is set before Awake, as in a scene.
	static CarMove Car(params float[] zs)
	{
		// Each point is a child of points on the z axis, in the order given, so Car(5, 10) yields
		// waypoints at z = 5 and then z = 10.
		GameObject points = Go(), car = Go();
		foreach (float z in zs) Go(U, 0, 0, z, points.transform);
		car.SetActive(false);
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarMove>().PointsParent = points;
		car.SetActive(true);
		return car.GetComponent<CarMove>();
	}

	[Fact]
	public void W01_CameraFollowsAndMenuCameraMoves()
	{
		var target = Go(U, 1, 0, 2);
		target.transform.eulerAngles = new Vector3(0, 90, 0);
		var cam = Go().AddComponent<SmoothFollowNew>();
		cam.target = target.transform;
		// The damping fields are non-public instance fields, so reflection sets them to 100; the
		// test then expects the final pose after a single frame.
		foreach (string f in new[] { "rotationDamping", "heightDamping" }) cam.GetType().GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cam, 100f);
		Engine.Frame();
		// Yaw 90 points the target's forward along +x, so (-9, 5, 2) is its position (1, 0, 2)
		// moved 10 back along that axis and 5 up.
		Near(new Vector3(-9, 5, 2), cam.transform.position);
		Near((target.transform.position - cam.transform.position).normalized, cam.transform.forward);
		var menu = Go();
		Off<TranslateObject>(menu).speed = Vector3.forward;
		menu.AddComponent<MainMenuCameraController>();
		// Until 2.9 s the menu camera must not move; by 4 s it should have travelled up to one
		// unit at its forward speed of 1.
		Engine.Run(2.9f);
		Near(Vector3.zero, menu.transform.position, 0.001f);
		Engine.Run(1.1f);
		Assert.InRange(menu.transform.position.z, 0.9f, 1f);
	}

	[Fact]
	public void W02_MenuActorsWalkSwimAndBackUp()
	{
		GameObject player = Go(), mermaid = Go();
		var walk = player.AddComponent<Animator>();
		var walker = Off<TranslateObject>(player);
		player.AddComponent<MainMenuPlayerController>();
		var swim = mermaid.AddComponent<Animator>();
		var move = mermaid.AddComponent<TranslateObject>();
		var turn = mermaid.AddComponent<RotateBehaviour>();
		mermaid.AddComponent<MainMenuMermaidController>();
		var whale = Go().AddComponent<MainMenuWhaleController>();
		// Before about 3 s neither actor has started; after 3.1 s only the player walks, and the
		// mermaid swims by 6.1 s.
		Engine.Run(2.9f);
		Assert.False(walk.GetBool("IsWalk") || move.enabled || turn.enabled);
		Engine.Run(0.2f);
		Assert.True(walk.GetBool("IsWalk") && walker.enabled && !swim.GetBool("IsSwim"));
		Engine.Run(3f);
		Assert.True(swim.GetBool("IsSwim") && move.enabled && turn.enabled);
		Near(new Vector3(0, 0, -6.1f), whale.transform.position);
	}

	[Fact]
	public void W03_SpinningAndFollowing()
	{
		// Loads build index 2, where WheelRotate is expected to stop spinning once the car is
		// stopped; the later WheelRotate test checks the opposite outside this scene.
		SceneManager.LoadSceneAsync(2);
		Engine.Run(0.1f);
		var spin = Go();
		spin.AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
		var child = In(spin.transform);
		child.transform.localEulerAngles = new Vector3(10, 20, 30);
		child.AddComponent<ResetRotation>();
		var fx = Go().AddComponent<RotateEffect>();
		Go("Player", 5, 0, 7);
		var rain = Go(U, 0, 20, 0).AddComponent<RainPositionController>();
		var car = Car(5);
		car.StopCar = true;
		var wheel = In(car.transform).AddComponent<WheelRotate>();
		Go("LightningPos", 4, 5, 6);
		var thunder = Go().AddComponent<ThunderRotation>();
		Engine.Run(0.5f);
		// 90 degrees per second for 0.5 s gives 45.
		Assert.Equal(45f, spin.transform.eulerAngles.y, 1);
		Near(spin.transform.forward, child.transform.forward);
		Assert.Contains(Mathf.RoundToInt(fx.transform.eulerAngles.z), new[] { 30, 330 });
		// The Player sits at (5, 0, 7), so rain is expected to take the player's x, keep its own
		// height of 20, and sit 3 ahead in z.
		Near(new Vector3(5, 20, 10), rain.transform.position);
		Near(Vector3.up, wheel.transform.up);
		// The thunder object stays at the origin until about 3 s and then jumps to the
		// LightningPos object.
		Engine.Run(2.4f);
		Near(Vector3.zero, thunder.transform.position);
		Engine.Run(0.2f);
		Near(new Vector3(4, 5, 6), thunder.transform.position);
	}

	[Fact]
	public void W04_LifetimesEndObjects()
	{
		GameObject timed = Go(), fx = Go(), parent = Go(), holder = Go(), body = Go(), ball = Go();
		timed.AddComponent<destroyAfter>().secondsToDestroy = 1;
		var ps = fx.AddComponent<ParticleSystem>();
		fx.AddComponent<StopParticles>();
		fx.AddComponent<DestroyParticles>();
		var sub = In(parent.transform);
		sub.AddComponent<ParticleSystem>();
		sub.AddComponent<DestroyChildParticles>();
		var kept = In(holder.transform);
		holder.AddComponent<RemoveChilds>();
		body.AddComponent<Rigidbody>();
		body.AddComponent<RemoveRigidBody>();
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<BallsMove>();
		Engine.Frame();
		// After one frame, RemoveChilds must have destroyed holder yet left its child alive and
		// unparented, and RemoveRigidBody must have removed the body's Rigidbody.
		Assert.True(!holder && kept && !kept.transform.parent && !body.GetComponent<Rigidbody>());
		// Stopping the child's particles is what lets DestroyChildParticles remove the parent.
		sub.GetComponent<ParticleSystem>().Stop();
		Engine.Run(0.5f);
		Assert.True(ball.transform.position.z > 0 && timed && parent);
		Engine.Run(0.7f);
		// At 1.2 s the one-second destroyAfter has fired and the parent is gone, while the
		// standalone particle system is still playing.
		Assert.True(!timed && !parent && ps.isPlaying);
		Engine.Run(0.5f);
		Assert.True(!ball);
		Engine.Run(1.5f);
		// At 3.2 s StopParticles has stopped fx, and DestroyParticles removes it by 4.2 s.
		Assert.True(fx && !ps.isPlaying);
		Engine.Run(1f);
		Assert.True(!fx);
	}

	[Fact]
	public void W05_FadesImageCanvasAndText()
	{
		var img = Go().AddComponent<Image>();
		img.color.a = 0;
		img.gameObject.AddComponent<ImageFader>().img = img;
		var group = Go().AddComponent<CanvasGroup>();
		group.gameObject.AddComponent<LevelCompleteFade>();
		var popup = Go("LevelComplete");
		var text = Go().AddComponent<MeshRenderer>();
		text.gameObject.AddComponent<fadeOutText>();
		text.material.color = Color.black;
		Engine.Run(1f);
		Assert.InRange(img.color.a, 0.95f, 1f);
		// Halfway through: the image is fully visible, the group is partly faded in, the
		// LevelComplete object still exists, and fadeOutText has made the text's red channel 1
		// with alpha down from 1 to 0.4.
		Assert.True(popup && group.alpha > 0.5f && group.alpha < 1f && text.material.color.r == 1);
		Assert.Equal(0.4f, text.material.color.a, 2);
		Engine.Run(1f);
		Assert.InRange(img.color.a, 0f, 0.05f);
		Assert.True(!popup && group.alpha == 1f);
		Assert.InRange(text.material.color.a, -0.01f, 0.01f);
	}

	[Fact]
	public void W06_WavesOffsetFirstFrameVertices()
	{
		var filter = Go().AddComponent<MeshFilter>();
		filter.mesh.vertices = new[] { new Vector3(1, 2, 3) };
		filter.gameObject.AddComponent<WavesGenerator>();
		Engine.Run(0.5f);
		Vector3[] v = filter.mesh.vertices;
		// Only y moves: the expected offset is 10 * sin(Time.time + 6), read after the run, and x
		// and z keep their values.
		Near(new Vector3(1, 2 + 10 * Mathf.Sin(Time.time + 6), 3), v[0]);
	}

	[Fact]
	public void W07_TrafficLoopsAndStops()
	{
		GameObject path = Go(), car = Go();
		Go(U, 0, 0, 4, path.transform);
		Go(U, 4, 0, 4, path.transform);
		car.AddComponent<Rigidbody>();
		var wheel = In(car.transform).AddComponent<RotateBehaviour>();
		var ai = car.AddComponent<TrafficAI>();
		ai.path = path.transform;
		ai.speed = 10;
		string seen = "";
		// Records the waypoint index each frame, appending only when it changes, so "0101" proves
		// the car reached the second point and looped back to the first.
		for (int i = 0; i < 90; i++, Engine.Frame()) if (!seen.EndsWith("" + ai.currentWaypointIndex)) seen += ai.currentWaypointIndex;
		Assert.StartsWith("0101", seen);
		var player = Col("Player");
		// A Player entering the trigger must freeze the traffic car and disable the wheel's
		// RotateBehaviour.
		car.SendMessage("OnTriggerEnter", player);
		Engine.Run(0.1f);
		Vector3 at = car.transform.position;
		Engine.Run(0.2f);
		Near(at, car.transform.position);
		Assert.False(wheel.enabled);
		// Registers the Fire2 prefab so that CarMove's collision handler can spawn it.
		Engine.Prefab("Effects/Fire2");
		var move = Car(5, 10);
		Engine.Run(0.6f);
		Near(new Vector3(0, 0, 5), move.transform.position);
		// Each Waypoint trigger advances CarMove to its next point; after the last one, StopCar is
		// set.
		move.SendMessage("OnTriggerEnter", Col("Waypoint"));
		Engine.Run(0.6f);
		Near(new Vector3(0, 0, 10), move.transform.position);
		move.SendMessage("OnTriggerEnter", Col("Waypoint"));
		Assert.True(move.StopCar);
		// Hitting a Player is expected to attach a Fire2 clone as the first child and push the car
		// up and forward.
		move.SendMessage("OnCollisionEnter", new Collision(Go("Player")));
		Engine.Run(0.1f);
		Assert.Equal("Fire2(Clone)", move.transform.GetChild(0).name);
		Vector3 push = move.GetComponent<Rigidbody>().velocity;
		Assert.True(push.y > 0 && push.z > 0);
		// When the Player leaves, the traffic car must move more than 0.5 units from where it
		// stopped.
		car.SendMessage("OnTriggerExit", player);
		Engine.Run(0.2f);
		Assert.True(Vector3.Distance(at, car.transform.position) > 0.5f, "moves once the Player leaves");
	}

	[Fact]
	public void W08_ButtonsDriveCarAndPartsFollow()
	{
		var car = Go();
		var cc = car.AddComponent<CarUserControl>().GetComponent<CarController>();
		var brake = Go().AddComponent<MeshRenderer>();
		brake.gameObject.AddComponent<BrakeLight>().car = cc;
		var guard = Go().AddComponent<Mudguard>();
		var arm = Go().AddComponent<Suspension>();
		var wheel = arm.wheel = In(car.transform);
		guard.carController = cc;
		var skid = In(wheel.transform);
		skid.AddComponent<SkidTrail>();
		foreach (string b in new[] { "Race", "Left" }) Engine.SetButton(b, true);
		Engine.Run(0.5f);
		// Race with Left gives full left lock of -25, and the mudguard's yaw of 335 equals 360 -
		// 25.
		Assert.Equal(-25f, cc.CurrentSteerAngle);
		Assert.True(car.transform.position.z > 0 && !brake.enabled);
		Assert.Equal(335f, guard.transform.localEulerAngles.y, 2);
		Engine.SetButton("Race", false);
		Engine.SetButton("Reverse", true);
		// Lowering the wheel checks that the suspension arm copies the wheel's local position.
		wheel.transform.localPosition = new Vector3(0, -0.1f, 0);
		Engine.Run(0.1f);
		Assert.True(brake.enabled && cc.BrakeInput == 1 && skid);
		Near(new Vector3(0, -0.1f, 0), arm.transform.localPosition);
		// Unparenting the wheel must destroy the skid trail under it.
		wheel.transform.parent = null;
		Engine.Run(0.1f);
		Assert.True(!skid);
	}

	[Fact]
	public void W09_NpcsWanderWakeAndSleep()
	{
		// A lone alien 100 units out with no Human in the scene must choose a destination within
		// 15 of the origin.
		var lost = Go(U, 100).AddComponent<NavMeshAgent>();
		lost.gameObject.AddComponent<AliensAI>();
		Engine.Frame();
		Assert.InRange(lost.destination.magnitude, 0f, 15f);
		var alien = Go().AddComponent<NavMeshAgent>();
		alien.gameObject.AddComponent<AliensAI>();
		Go("Human", 10);
		// This Human is 5 away and the other is 10, so the alien at the origin must head for the
		// nearer one, (3, 0, 4).
		Go("Human", 3, 0, 4);
		var agent = Go().AddComponent<NavMeshAgent>();
		GameObject npc = agent.gameObject;
		var anim = npc.AddComponent<Animator>();
		var c = npc.AddComponent<BoxCollider>();
		npc.AddComponent<walkRunAi>().TargetPoint = Go(U, 0, 0, 50);
		Engine.Frame();
		Near(new Vector3(3, 0, 4), alien.destination);
		Assert.True(agent.speed == 2 && anim.GetBool("Walk") && agent.destination.z == 50);
		// A Player 10 away switches the NPC from walking at speed 2 to running at 5.
		Col("Player", 10);
		Engine.Frame();
		Assert.True(agent.speed == 5 && anim.GetBool("Run"));
		var zone = Go().AddComponent<NPCDisableEnableInSpecificRange>();
		var legacy = npc.AddComponent<Animation>();
		var detach = Off<DeAttachParent>(npc);
		var rb = npc.AddComponent<Rigidbody>();
		anim.enabled = false;
		// Entering the zone disables the legacy Animation and enables DeAttachParent and the
		// Animator; exiting reverses this and makes the Rigidbody kinematic.
		zone.SendMessage("OnTriggerEnter", c);
		Assert.True(!legacy.enabled && detach.enabled && anim.enabled);
		zone.SendMessage("OnTriggerExit", c);
		Assert.True(!detach.enabled && rb.isKinematic && !anim.enabled);
		var bodyAnim = Go().AddComponent<Animator>();
		var part = In(bodyAnim.transform);
		var wander = part.AddComponent<WanderingAI>();
		part.AddComponent<RendrerPerformanceOptimization>();
		Assert.False(bodyAnim.enabled || wander.enabled);
		// Visibility toggles both the parent's Animator and the sibling WanderingAI, which start
		// disabled.
		part.SendMessage("OnBecameVisible");
		Assert.True(bodyAnim.enabled && wander.enabled);
		part.SendMessage("OnBecameInvisible");
		Assert.False(bodyAnim.enabled || wander.enabled);
	}

	[Theory]
	[InlineData("Enemy", true)]
	[InlineData("SuperVillian", true)]
	[InlineData("TrafficCar", true)]
	[InlineData("Human", false)]
	public void TrafficAI_StopsAndGoesOnlyForItsTags(string tag, bool stops)
	{
		var ai = Go().AddComponent<Rigidbody>().gameObject.AddComponent<TrafficAI>();
		// The path is a bare parent with a single child waypoint.
		ai.path = In(Go().transform).transform.parent;
		Engine.Frame();
		var other = Col(tag);
		ai.SendMessage("OnTriggerEnter", other);
		// Only Enemy, SuperVillian and TrafficCar clear active on enter; setting it to false
		// afterwards shows that exit turns it back on only for those tags.
		Assert.Equal(!stops, ai.active);
		ai.active = false;
		ai.SendMessage("OnTriggerExit", other);
		Assert.Equal(stops, ai.active);
	}

	[Fact]
	public void CarUserControl_RaceAndRightWinOverReverseAndLeft()
	{
		var cc = Go().AddComponent<CarUserControl>().GetComponent<CarController>();
		foreach (string b in new[] { "Race", "Reverse", "Left", "Right" }) Engine.SetButton(b, true);
		Engine.Run(0.1f);
		// With every button held, Race beats Reverse (brake stays 0) and Right beats Left (steer
		// +25).
		Assert.Equal(25f, cc.CurrentSteerAngle);
		Assert.Equal(0f, cc.BrakeInput);
	}

	[Fact]
	public void WheelRotate_OutsideScene2_SpinsThoughCarStopped()
	{
		var car = Car(5);
		car.StopCar = true;
		var wheel = In(car.transform).AddComponent<WheelRotate>();
		Engine.Frame();
		// The wheel's up axis must turn more than 1 unit away from world up, proving it keeps
		// spinning while the car is stopped.
		Assert.True(Vector3.Distance(Vector3.up, wheel.transform.up) > 1f);
	}

	[Theory]
	[InlineData(19.5f, 5f)]
	[InlineData(20.5f, 2f)]
	public void walkRunAi_RunsOnlyWithPlayerWithin20(float distance, float speed)
	{
		var agent = Go().AddComponent<NavMeshAgent>();
		agent.gameObject.AddComponent<Animator>();
		agent.gameObject.AddComponent<walkRunAi>().TargetPoint = Go();
		Col("Player", distance);
		Engine.Frame();
		// The run threshold is 20: a Player at 19.5 gives speed 5, and one at 20.5 leaves the walk
		// speed of 2.
		Assert.Equal(speed, agent.speed);
	}
}
