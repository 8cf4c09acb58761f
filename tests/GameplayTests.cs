/*
 * Builds a gameplay scene in the stub engine, with a Manager holding References and PointsManager,
 * the main camera, a Player with robot and dragon animators and an NPCDetector, the tutorial and
 * an EventHandlerHUD. The tests drive game scripts through messages, HUD button handlers,
 * animation-state callbacks and timed frames. They then assert on animator parameters, the static
 * Variables and UserPrefs, HUD widgets and played sound names. Scene stores its key objects in
 * fields, so each test calls it after setting any static state the scene's start-up must see.
 * Enemy, Shot and Doll add the components that the kill, bullet and ragdoll paths touch.
 */
using System;
using System.Linq;
using System.Reflection;
using BehaviorDesigner.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

/// <summary>
/// The G jobs: a gameplay scene built as the level holds it, driven by messages, button handlers,
/// animation callbacks and frames.
/// </summary>
public class GameplayTests : EngineTest
{
	SoundManager sound;
	References refs;
	EventHandlerHUD hud;
	TutorialManager tutorial;
	NPCDetector detector;
	GameObject player;

	/// <summary>
	/// Clip names are kept in the order the effects source recorded them, so a sound is asserted by
	/// its name.
	/// </summary>
	string[] Played
	{
		get { return sound.effects.played.Select(c => c.name).ToArray(); }
	}

	static GameObject Obj(string name, string tag = "Untagged", Component parent = null)
	{
		var go = new GameObject(name) { tag = tag };
		// Unity's bool conversion treats a destroyed parent as none; SetParent with
		// worldPositionStays false leaves the child at its parent's origin.
		if (parent)
		{
			go.transform.SetParent(parent.transform, false);
		}
		return go;
	}

	static T Make<T>(string name, string tag = "Untagged", Component parent = null) where T : Component
	{
		return Obj(name, tag, parent).AddComponent<T>();
	}

	// A serialized private field, as the inspector fills it.
	static void Set(object target, string field, object value)
	{
		// A misspelt field name makes GetField return null, so the SetValue call throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	// The Manager (References, PointsManager), the main camera, the player with its robot and dragon
	// models and its detector, the tutorial, and the HUD with its bars, labels and buttons.
	void Scene()
	{
		// One clip is made per SoundState name, so a played clip's name is its state's name, as
		// Played and the sound assertions rely on.
		sound = SingeltonBase<SoundManager>.Instance;
		sound.stateSounds = Enum.GetNames(typeof(GameManager.SoundState)).Select(n => new AudioClip(n)).ToArray();
		GameObject manager = Obj("Manager", "Manager");
		refs = manager.AddComponent<References>();
		refs._pointsmanager = manager.AddComponent<PointsManager>();
		Camera cam = Make<Camera>("Main Camera", "MainCamera");
		cam.gameObject.AddComponent<GameOverManager>();
		cam.gameObject.AddComponent<SmoothFollowNew>();
		// The shake starts disabled; G14 expects the stomp to enable it.
		cam.gameObject.AddComponent<ObjectShake>().enabled = false;
		player = Obj("Player", "Player");
		player.AddComponent<BoxCollider>();
		player.AddComponent<PlayerController>();
		refs.player = player.transform;
		refs.RoboAnimator = Make<Animator>("Robot", "Untagged", player.transform);
		refs.DragonAnimator = Make<Animator>("Dragon", "Untagged", player.transform);
		// The dragon starts inactive so the robot is the active model; G02 swaps them to test the
		// dragon's buttons.
		refs.DragonAnimator.gameObject.SetActive(false);
		detector = refs._npcDetectionManager = Make<NPCDetector>("Detector", "Untagged", player.transform);
		refs._playerAttackController = player.AddComponent<PlayerAttackController>();
		refs._RoboAttackController = player.AddComponent<RoboAttackController>();
		refs._DinoAttackController = player.AddComponent<DinoAttackController>();
		tutorial = refs._tutorialManager = Make<TutorialManager>("Tutorial");
		tutorial.StompAttackButton = Make<Button>("Stomp").gameObject;
		tutorial.AttackButtons = new[] { tutorial.StompAttackButton, Make<Button>("Punch").gameObject };
		tutorial.HumanPickPopup = Obj("HumanPick");
		tutorial.NotInRangePopup = Obj("NotInRange");
		GameObject ui = Obj("HUD");
		// The HUD is built inactive and activated at the end, so its start-up finds every field
		// below already filled.
		ui.SetActive(false);
		ui.AddComponent<CanvasGroup>();
		hud = refs._eventHandlerHUD = ui.AddComponent<EventHandlerHUD>();
		hud.preyCountLabel = Make<Text>("Count");
		hud.playerHealthBar = Make<Image>("PlayerBar");
		hud.enemyHealthBar = Make<Image>("EnemyBar");
		hud.stomp_attack_timer = Make<Image>("StompTimer");
		hud.BG = Make<GUITexture>("BG");
		hud.Cursor = Make<GUITexture>("Cursor");
		// These names must match EventHandlerHUD's fields exactly, public or private.
		foreach (string field in new[] { "LoadingImage", "enemy_health_bar", "TailAttack", "FireAttack", "MissleFire", "GunFire", "BallThrowBtn" })
		{
			Set(hud, field, Obj(field));
		}
		ui.SetActive(true);
		// One frame runs the start-up of every script added, which G01 checks: gameplay state,
		// sound settings, the counter label and the loading image.
		Engine.Frame();
	}

	// An alien with the parts Bullet_Player's kill goes through.
	static Collider Enemy(Vector3 position)
	{
		GameObject go = Obj("Alien", "Enemy");
		go.transform.position = position;
		go.AddComponent<Animator>();
		go.AddComponent<NavMeshAgent>();
		go.AddComponent<NPCAnimationController>();
		// The collider is returned because the detector's trigger messages take a Collider.
		return go.AddComponent<BoxCollider>();
	}

	static bool Dead(Collider enemy)
	{
		// Death is read from the IsDeath bool alone, so an enemy counts as dead before it is
		// destroyed.
		return enemy.GetComponent<Animator>().GetBool("IsDeath");
	}

	static RagdollObjectRefrence Doll(GameObject host, bool menu = false)
	{
		var doll = host.AddComponent<RagdollObjectRefrence>();
		doll.isMenu = menu;
		// The ragdoll child starts inactive and carries the Rigidbody whose velocity the
		// activation tests read.
		doll.ragdollRefrence = Make<Rigidbody>("Doll", "Untagged", host.transform).gameObject;
		doll.ragdollRefrence.SetActive(false);
		return doll;
	}

	void Enter(Collider other)
	{
		// The trigger is sent straight to the detector in place of a physics overlap.
		detector.gameObject.SendMessage("OnTriggerEnter", other);
	}

	static Bullet_Player Shot()
	{
		GameObject go = Obj("Shot");
		// The shot's object gets its Rigidbody before Bullet_Player is added, so the shot finds
		// its body when it starts.
		go.AddComponent<Rigidbody>();
		return go.AddComponent<Bullet_Player>();
	}

	[Fact]
	public void G01_HudStartSetsGameplaySoundAndCounter()
	{
		// This state is set before Scene: sound off, an attack in progress, 4 points and muted
		// music.
		UserPrefs.isSound = false;
		Variables.isAttack = true;
		Variables.points = 4;
		SingeltonBase<SoundManager>.Instance.music.mute = true;
		Scene();
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.currentGameState);
		// Start-up must clear isAttack, mute the effects because isSound is off, unmute the music
		// and play the gameplay track.
		Assert.False(Variables.isAttack);
		Assert.True(sound.effects.mute);
		Assert.False(sound.music.mute);
		Assert.Equal("GAMEPLAYSOUND", sound.music.clip.name);
		// The counter shows points over a goal of 10.
		Assert.Equal("4/10", hud.preyCountLabel.text);
		Assert.True(hud.LoadingImage.activeSelf);
		Assert.False(hud.enemy_health_bar.activeSelf);
		// The loading image must be gone by 3.1 seconds.
		Engine.Run(3.1f);
		Assert.False(hud.LoadingImage.activeSelf);
	}

	[Fact]
	public void G02_AttackButtonsDriveAnimatorsTutorialAndKills()
	{
		// Level 2 is set before the scene, and the tutorial is still unfinished, so the hammer is
		// expected to open the human-pick popup.
		UserPrefs.currentLevel = 2;
		Scene();
		Animator robo = refs.RoboAnimator;
		Collider enemy = Enemy(Vector3.forward);
		Enter(enemy);
		hud.IronHammer();
		Assert.True(tutorial.HumanPickPopup.activeSelf);
		// superattack 5 selects the hammer; its sound is heard by 0.4 s, but the enemy in reach
		// dies only between 0.4 and 0.6 s, scoring one point.
		Assert.Equal(5, robo.GetInteger("superattack"));
		Engine.Run(0.4f);
		Assert.Contains("HAMMERATTACK", Played);
		Assert.False(Dead(enemy));
		Engine.Run(0.2f);
		Assert.True(Dead(enemy));
		Assert.Equal(1, Variables.points);
		// GrabButton must finish the tutorial, set isAttack and close the popup.
		hud.GrabButton();
		Assert.True(Variables.isAttack && UserPrefs.isTutorialFinished && !tutorial.HumanPickPopup.activeSelf);
		// superattack is zeroed first, so a punch that changed it would show.
		robo.SetInteger("superattack", 0);
		hud.SimpleAttack();
		Assert.Equal(0, robo.GetInteger("superattack"));
		hud.BallThrow();
		Assert.Equal(6, robo.GetInteger("superattack"));
		// BulletFire is read through GetFloat and the start/stop pair through GetInteger of the
		// same name: 1, then 2, then 0.
		hud.BulletFire();
		Assert.Equal(1f, robo.GetFloat("attack"));
		hud.StartBulletFire();
		Assert.Equal(2, robo.GetInteger("attack"));
		hud.StopBulletFire();
		Assert.Equal(0, robo.GetInteger("attack"));
		hud.Wreckball();
		Assert.Equal(1, robo.GetInteger("attack"));
		// With the robot inactive and the dragon active, the same handlers must drive the dragon:
		// stomp gives superattack 1 and stopping fire leaves attack at 1.
		robo.gameObject.SetActive(false);
		refs.DragonAnimator.gameObject.SetActive(true);
		hud.StompAttack();
		hud.StopBulletFire();
		Assert.Equal(1, refs.DragonAnimator.GetInteger("superattack"));
		Assert.Equal(1, refs.DragonAnimator.GetInteger("attack"));
	}

	[Fact]
	public void G03_StompCooldownDrainsAndEndsOutOfRange()
	{
		Scene();
		var button = tutorial.StompAttackButton.GetComponent<Button>();
		// The cooldown disables the button and drains the fill from 1; after 1 second the fill is
		// between 0.8 and 0.9.
		hud.StompAttackTimer();
		Engine.Run(1f);
		Assert.InRange(hud.stomp_attack_timer.fillAmount, 0.8f, 0.9f);
		Assert.False(button.enabled);
		// Going out of range must end the cooldown early: the popup shows, and within 0.05 s the
		// fill is 0 and the button is enabled again.
		hud.ResetButtonNotinRange();
		Assert.True(tutorial.NotInRangePopup.activeSelf);
		Engine.Run(0.05f);
		Assert.Equal(0f, hud.stomp_attack_timer.fillAmount);
		Assert.True(button.enabled);
		// A full cooldown still has the button disabled at 6 seconds and enabled again by 7.
		hud.StompAttackTimer();
		Engine.Run(6f);
		Assert.False(button.enabled);
		Engine.Run(1f);
		Assert.True(button.enabled);
	}

	[Fact]
	public void G04_HealthBarsFollowTheirValues()
	{
		Scene();
		// From an empty bar, updateHealthBar must give 0.3.
		hud.playerHealthBar.fillAmount = 0;
		hud.updateHealthBar();
		Assert.Equal(0.3f, hud.playerHealthBar.fillAmount, 3);
		// UpdateHealth(5, 10) gives 0.5, and the later UpdateHealth(0, 10) must leave it at 0.5.
		hud.UpdateHealth(5, 10);
		hud.UpdateHealth(0, 10);
		Assert.Equal(0.5f, hud.playerHealthBar.fillAmount, 3);
		hud.RefillHealth();
		Assert.Equal(1f, hud.playerHealthBar.fillAmount);
		// Values are taken as current and maximum, so 30 of 100 and 0.25 of 1 give their ratios,
		// and 3 of 4 gives 0.75.
		hud.setEnemyHealth(30, 100);
		Assert.Equal(0.3f, hud.enemyHealthBar.fillAmount, 3);
		hud.setEnemyHealth(0.25f, 1f);
		Assert.Equal(0.25f, hud.enemyHealthBar.fillAmount, 3);
		hud.UpdateHealthEnemy(3, 4);
		Assert.Equal(0.75f, hud.enemyHealthBar.fillAmount, 3);
	}

	[Fact]
	public void G05_GoalCapsCounterStopsEnemiesAndCompletesOnce()
	{
		Scene();
		Animator villain = Make<Animator>("Villain", "SuperVillian");
		BehaviorTree tree = Make<BehaviorTree>("Alien", "Enemy");
		// With 12 points, already past the goal of 10, one more score must cap the label at 10/10
		// and end the level.
		Variables.points = 12;
		refs._pointsmanager.updateScore("human");
		Assert.Equal("10/10", hud.preyCountLabel.text);
		Assert.True(refs.isLevelEnded);
		// Ending the level disables the super villain's Animator and the enemies' behaviour trees.
		Assert.False(villain.enabled || tree.enabled);
		// Completion comes between 0.9 and 1.1 seconds; it hides the HUD through its CanvasGroup
		// and moves to RATEUS.
		Engine.Run(0.9f);
		Assert.False(Variables.isLevelComplete);
		Engine.Run(0.2f);
		Assert.True(Variables.isLevelComplete);
		Assert.Equal(0f, hud.GetComponent<CanvasGroup>().alpha);
		Assert.Equal(GameManager.GameState.RATEUS, GameManager.Instance.currentGameState);
		// Once the level has ended, a further tag-based score must not complete it a second time.
		Variables.isLevelComplete = false;
		refs._pointsmanager.updateScoreTagBased("Robot");
		Engine.Run(1.5f);
		Assert.False(Variables.isLevelComplete);
	}

	[Fact]
	public void G06_ControlsShowAfterTutorialAndPauseOpensMenu()
	{
		Scene();
		GameObject[] extra = { hud.TailAttack, hud.FireAttack, hud.MissleFire, hud.GunFire, hud.BallThrowBtn };
		// The extra attack buttons stay hidden, even after ShowDinoControls, until
		// isTutorialFinished is set.
		hud.Alloff();
		Assert.All(extra, b => Assert.False(b.activeSelf));
		hud.ShowDinoControls();
		Assert.All(extra, b => Assert.False(b.activeSelf));
		UserPrefs.isTutorialFinished = true;
		hud.ShowRoboControls();
		Assert.All(extra, b => Assert.True(b.activeSelf));
		// Hiding the joystick disables both its GUITextures.
		hud.ShowHideJoystick(false);
		Assert.False(hud.BG.enabled || hud.Cursor.enabled);
		// Pausing must switch to PAUSEMENU and play the click sound.
		hud.OnPauseClick();
		Assert.Equal(GameManager.GameState.PAUSEMENU, GameManager.Instance.currentGameState);
		Assert.Contains("BUTTONCLICKSOUND", Played);
	}

	[Fact]
	public void G07_PlayerBulletKillsEnemyAndScores()
	{
		Scene();
		Collider enemy = Enemy(new Vector3(0, 0, 10));
		Rigidbody body = enemy.gameObject.AddComponent<Rigidbody>();
		// The enemy's body rests as kinematic; after the hit its velocity has to point back along
		// -z.
		body.isKinematic = true;
		Bullet_Player shot = Shot();
		// The shot moves by itself and reaches positive z within 0.1 seconds.
		Engine.Run(0.1f);
		Assert.True(shot.transform.position.z > 0);
		shot.gameObject.SendMessage("OnCollisionEnter", new Collision(enemy.gameObject));
		// One frame completes the shot's destruction.
		Engine.Frame();
		Assert.True(shot == null);
		// The hit must untag the enemy, set its death, disable its NavMeshAgent, score one point
		// and play ALIENDEATH1.
		Assert.Equal("Untagged", enemy.tag);
		Assert.True(Dead(enemy));
		Assert.False(enemy.GetComponent<NavMeshAgent>().enabled);
		Assert.True(body.velocity.z < 0);
		Assert.Equal("1/10", hud.preyCountLabel.text);
		Assert.Contains("ALIENDEATH1", Played);
		// The corpse stays for 5.8 seconds and is gone by 6.1.
		Engine.Run(5.8f);
		Assert.False(enemy == null);
		Engine.Run(0.3f);
		Assert.True(enemy == null);
		Bullet_Player stray = Shot();
		// A shot that hits a plain object stays for 4.9 seconds and is gone by 5.1.
		stray.gameObject.SendMessage("OnCollisionEnter", new Collision(Obj("Wall")));
		Engine.Run(4.9f);
		Assert.False(stray == null);
		Engine.Run(0.2f);
		Assert.True(stray == null);
	}

	[Fact]
	public void G08_FallingRocksKillEachEnemyOnce()
	{
		Scene();
		var rocks = Make<FallingRockCollision>("Rocks");
		Collider enemy = Enemy(Vector3.zero);
		// Two particle hits on the same enemy must score only one point.
		rocks.gameObject.SendMessage("OnParticleCollision", enemy.gameObject);
		rocks.gameObject.SendMessage("OnParticleCollision", enemy.gameObject);
		Assert.True(Dead(enemy) && Variables.points == 1);
		// The dead enemy is removed within 6.1 seconds.
		Engine.Run(6.1f);
		Assert.True(enemy == null);
	}

	[Fact]
	public void G09_PlayerHealthTakesHitsByLevelAndFails()
	{
		Scene();
		// The frame lets HealthControllerCar start with health 10 already set.
		var health = player.AddComponent<HealthControllerCar>();
		health.health = 10;
		Engine.Frame();
		GameObject shot = Obj("Alien-Bullet", "Bullet");
		Collider shotCollider = shot.AddComponent<BoxCollider>();
		// A bullet collision at the default level costs 1.8 of 10, shown on the bar as 0.82.
		player.SendMessage("OnCollisionEnter", new Collision(shot));
		Assert.Equal(8.2f, health.health, 3);
		Assert.Equal(0.82f, hud.playerHealthBar.fillAmount, 3);
		Assert.Contains("PLAYERHITSOUND", Played);
		// At level 5 the loss is 6, from 8.2 to 2.2.
		UserPrefs.currentLevel = 5;
		health.ReducePlayerHealth();
		Assert.Equal(2.2f, health.health, 3);
		Assert.Equal(0.22f, hud.playerHealthBar.fillAmount, 3);
		// At level 12 the loss is 10, taking health to -7.8, yet the collision path alone does not
		// fail the level.
		UserPrefs.currentLevel = 12;
		health.ReduceHealth();
		Assert.Equal(-7.8f, health.health, 3);
		Assert.False(Variables.isLevelFail);
		// Failure comes from the trigger message: it sets isLevelFail and LEVELFAIL, and the
		// bullet is gone by the next frame.
		player.SendMessage("OnTriggerEnter", shotCollider);
		Assert.True(Variables.isLevelFail);
		Assert.Equal(GameManager.GameState.LEVELFAIL, GameManager.Instance.currentGameState);
		Engine.Frame();
		Assert.True(shot == null);
		// FillHealth restores the full 10, not the starting value of any later change.
		health.FillHealth();
		Assert.Equal(10f, health.health);
	}

	[Fact]
	public void G10_SuperVillainChasesAttacksAndRagdolls()
	{
		Scene();
		// The on-foot HealthController starts at 100 and takes the villain's hits.
		var foot = player.AddComponent<HealthController>();
		foot.health = 100;
		GameObject villain = Obj("Villain", "SuperVillian");
		villain.transform.position = new Vector3(0, 0, 20);
		var agent = villain.AddComponent<NavMeshAgent>();
		var anim = villain.AddComponent<Animator>();
		RagdollObjectRefrence doll = Doll(villain);
		Obj("hit_effect_transform", "Untagged", villain.transform);
		var npc = villain.AddComponent<NPCSuperVillian>();
		// From 20 away the villain must run and set its agent's destination to the player.
		Engine.Frame();
		Assert.True(anim.GetBool("isRun"));
		Assert.Equal(player.transform.position, agent.destination);
		// With the agent off and the villain 3 away, the first frame deals 3 and shows the enemy
		// bar; the next hit lands between 2.9 and 3.1 seconds later.
		agent.enabled = false;
		villain.transform.position = new Vector3(0, 0, 3);
		Engine.Frame();
		Assert.Equal(97f, foot.health);
		Assert.True(hud.enemy_health_bar.activeSelf);
		Engine.Run(2.9f);
		Assert.Equal(97f, foot.health);
		Engine.Run(0.2f);
		Assert.Equal(94f, foot.health);
		// 100 damage leaves the villain alive; one more kills it, scores a point, hides the bar
		// and leaves the ragdoll active as a root.
		npc.ReduceHeath(100);
		Assert.Equal(0, Variables.points);
		npc.ReduceHeath(1);
		Assert.Equal(1, Variables.points);
		Assert.False(hud.enemy_health_bar.activeSelf);
		Assert.True(doll.ragdollRefrence.activeSelf && doll.ragdollRefrence.transform.parent == null);
		// The villain is destroyed by the end of the next frame.
		Engine.Frame();
		Assert.True(villain == null);
	}

	[Fact]
	public void G11_ShooterFacesAndFiresBulletsAtPlayer()
	{
		Scene();
		GameObject prefab = Engine.Prefab("Bullet");
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<Bullet>();
		GameObject shooter = Obj("Shooter");
		shooter.transform.position = new Vector3(3, 0, 0);
		var anim = shooter.AddComponent<Animator>();
		var sc = shooter.AddComponent<ShooterController>();
		sc.bullet = prefab;
		sc.bulletPosition = shooter.transform;
		var gun = Make<BoxCollider>("Gun", "Untagged", shooter.transform);
		// The gun starts with its collider off and a kinematic body, which ReleaseGun has to
		// reverse.
		gun.enabled = false;
		gun.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		// Gun and gunShotEffect are private, so they are set by name.
		Set(sc, "Gun", gun.gameObject);
		Set(sc, "gunShotEffect", Make<ParticleSystem>("Muzzle", "Untagged", shooter.transform));
		var range = Make<TriggerEnter>("Range", "Untagged", shooter.transform);
		Engine.Frame();
		// The player entering the range trigger must start firing on the next frame.
		range.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Engine.Frame();
		Assert.True(sc.isFire && anim.GetBool("IsShoot"));
		// The shooter at x = 3 must face the player at the origin, along -x, which is a yaw of 270
		// degrees.
		Assert.InRange(shooter.transform.eulerAngles.y, 269.9f, 270.1f);
		// The animation event spawns a bullet, which must move toward the player, below x = 3
		// after 0.2 seconds.
		sc.FireAnimationEvent();
		Transform shot = GameObject.Find("Bullet(Clone)").transform;
		Engine.Run(0.2f);
		Assert.True(shot.position.x < 3f);
		// Leaving the range stops firing at once, without a frame.
		range.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
		Assert.False(sc.isFire || anim.GetBool("IsShoot"));
		// After death, ReleaseGun must leave the gun as a free root body that ignores the player's
		// collider.
		sc.ShooterDead();
		sc.ReleaseGun();
		Assert.True(gun.enabled && gun.transform.parent == null && !gun.GetComponent<Rigidbody>().isKinematic);
		Assert.True(Physics.GetIgnoreCollision(gun, player.GetComponent<BoxCollider>()));
	}

	[Fact]
	public void G12_RocketSeeksPlayerAndExplodesOnHit()
	{
		Scene();
		GameObject rocket = Obj("Rocket");
		// Starting 20 behind the player, the rocket must be 8 to 10 away after 0.5 seconds, so it
		// moves 10 to 12 units, about 20 to 24 per second.
		rocket.transform.position = new Vector3(0, 0, -20);
		var rc = rocket.AddComponent<RocketController>();
		Set(rc, "rocketExplosionEffect", Engine.Prefab("Effects/RocketBlast"));
		Engine.Run(0.5f);
		Assert.InRange(rocket.transform.position.z, -10f, -8f);
		// Hitting the player spawns the blast and sets the robot's hit bool; the rocket is
		// destroyed by the next frame.
		rocket.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
		Assert.NotNull(GameObject.Find("RocketBlast(Clone)"));
		Assert.True(refs.RoboAnimator.GetBool("hit"));
		Engine.Frame();
		Assert.True(rocket == null);
	}

	[Fact]
	public void G13_RagdollKillsCountOnceAndActivationsFreeTheBody()
	{
		Scene();
		GameObject alien = Obj("Alien", "Enemy");
		var anim = alien.AddComponent<Animator>();
		var own = alien.AddComponent<Rigidbody>();
		var col = alien.AddComponent<BoxCollider>();
		GameObject model = Obj("Model", "Untagged", alien.transform);
		GameObject ragdoll = Obj("Ragdoll", "Untagged", alien.transform);
		var pelvis = Make<Rigidbody>("Pelvis", "Untagged", ragdoll.transform);
		// The ragdoll hierarchy starts inactive under the alien.
		ragdoll.SetActive(false);
		var setter = alien.AddComponent<RagdollSetter>();
		Set(setter, "nonRagdollObjects", new[] { model });
		Set(setter, "ragdollObject", ragdoll);
		Set(setter, "pelvisRagdoll", pelvis);
		// Start must make the alien's own body kinematic.
		Engine.Frame();
		Assert.True(own.isKinematic);
		// The first Kill shows 3/10; the label is then cleared, so a second Kill that scored again
		// would refill it, and it must stay empty.
		Variables.points = 3;
		setter.Kill();
		Assert.Equal("3/10", hud.preyCountLabel.text);
		hud.preyCountLabel.text = "";
		setter.Kill();
		Assert.Equal("", hud.preyCountLabel.text);
		// Kill must disable the animator and collider, hide the model, activate the ragdoll and
		// throw the pelvis forward at z 200 or more and up at y 40 or more.
		Assert.False(anim.enabled || col.enabled || model.activeSelf);
		Assert.True(ragdoll.activeSelf && pelvis.velocity.z >= 200 && pelvis.velocity.y >= 40);
		// Bare has no Rigidbody, collider or non-ragdoll objects of its own.
		GameObject bare = Obj("Bare", "Enemy"), bareDoll = Obj("Ragdoll", "Untagged", bare.transform);
		bare.AddComponent<Animator>();
		bareDoll.SetActive(false);
		var bareSetter = bare.AddComponent<RagdollSetter>();
		Set(bareSetter, "nonRagdollObjects", new GameObject[0]);
		Set(bareSetter, "ragdollObject", bareDoll);
		Set(bareSetter, "pelvisRagdoll", Make<Rigidbody>("Pelvis", "Untagged", bareDoll.transform));
		Engine.Frame();
		bareSetter.Kill();
		Assert.True(bareDoll.activeSelf, "a prey with no body of its own ragdolls too");
		// There are four activation paths: ActivateRagdoll gives (0, 50, 70), its menu variant
		// gives (0, 150, -50), JustActivateRagdoll returns the freed child, and the
		// point-and-direction overload gives (0, 100, -400) for these arguments.
		RagdollObjectRefrence a = Doll(Obj("A")), menu = Doll(Obj("M"), true), just = Doll(Obj("J")), away = Doll(Obj("W"));
		a.ActivateRagdoll();
		menu.ActivateRagdoll();
		GameObject freed = just.JustActivateRagdoll();
		away.ActivateRagdoll(new Vector3(2, 0, 5), new Vector3(0, 0, 1));
		Assert.Equal(new Vector3(0, 50, 70), a.ragdollRefrence.GetComponent<Rigidbody>().velocity);
		Assert.Equal(new Vector3(0, 150, -50), menu.ragdollRefrence.GetComponent<Rigidbody>().velocity);
		Assert.True(freed.activeSelf && freed.transform.parent == null);
		Assert.Equal(new Vector3(0, 100, -400), away.ragdollRefrence.GetComponent<Rigidbody>().velocity);
		// The ragdoll objects are kept in locals before the frame, since that frame destroys the
		// alien's body and every RagdollObjectRefrence.
		GameObject kept = menu.ragdollRefrence, timed = a.ragdollRefrence;
		Engine.Frame();
		Assert.True(own == null && a == null && menu == null && just == null && away == null);
		// The game ragdoll is removed within 4 seconds, while the menu ragdoll is kept.
		Engine.Run(4f);
		Assert.True(timed == null);
		Assert.False(kept == null);
	}

	[Fact]
	public void G14_TwinLionStompsAndMenuDinoShakesCamera()
	{
		Scene();
		var dino = Make<MenuDinoAttack>("Dino");
		dino.robo = Obj("MenuRobo");
		RagdollObjectRefrence menuDoll = Doll(dino.robo, true);
		// Mouth has no children before Fire, so the count of 2 comes from Fire alone.
		dino.FirePosition1 = Obj("Mouth", "Untagged", dino);
		Transform cam = Camera.main.transform;
		// The stomp must ragdoll the menu robot and enable the shake; after 0.2 seconds the shake
		// is off and the camera is back at its start.
		Vector3 start = cam.localPosition;
		dino.SimpleStomp();
		var shake = cam.GetComponent<ObjectShake>();
		Assert.True(menuDoll.ragdollRefrence.activeSelf && shake.enabled);
		Engine.Run(0.2f);
		Assert.True(!shake.enabled && start == cam.localPosition);
		dino.Fire();
		Assert.Equal(2, dino.FirePosition1.transform.childCount);
		dino.TailEffect();
		Assert.Contains("WINROARKONG", Played);

		// The camera is expected to follow this empty child of the player once the lion's attack
		// ends.
		GameObject body = Obj("EmptyBody", "Untagged", player.transform);
		var lion = Make<Animator>("Lion");
		lion.transform.position = new Vector3(0, 0, -20);
		var twin = lion.gameObject.AddComponent<TwinLionAttack>();
		twin.target = player.transform;
		twin.cracks = Engine.Prefab("Cracks");
		// The prey stands at z = -1, between the lion at -20 and the player at the origin.
		RagdollObjectRefrence prey = Doll(Enemy(new Vector3(0, 0, -1)).gameObject);
		var robot = Make<EnemyHealthController>("Robo", "Robot");
		robot.gameObject.AddComponent<BoxCollider>();
		// The lion must move on the first frame, jump by 2 seconds and land by 3.8, killing the
		// prey and hitting the robot: two points, the robot bar at 0.7, the stomp sound and
		// cracks.
		Engine.Frame();
		Assert.Equal(1f, lion.GetFloat("motion"));
		Engine.Run(2f);
		Assert.True(lion.GetBool("Jump"));
		Engine.Run(1.8f);
		Assert.Equal(2, Variables.points);
		Assert.True(prey.ragdollRefrence.activeSelf);
		Assert.Equal(0.7f, hud.enemyHealthBar.fillAmount, 3);
		Assert.Contains("STOMPSOUND", Played);
		Assert.NotNull(GameObject.Find("Cracks(Clone)"));
		// By 5.2 seconds the TwinLionAttack component is destroyed and the camera follows
		// EmptyBody.
		Engine.Run(1.4f);
		Assert.True(twin == null);
		Assert.Equal(body.transform, Camera.main.GetComponent<SmoothFollowNew>().target);
	}

	[Fact]
	public void G15_PropsHitByPlayerArePushedOnce()
	{
		Scene();
		Engine.Prefab("Effects/Sparks");
		// PropsUpdateScore on the player receives the controller hits below.
		player.AddComponent<PropsUpdateScore>();
		var bench = Make<BoxCollider>("Bench", "Bench");
		bench.transform.position = new Vector3(0, 0, 2);
		var hydrant = Make<BoxCollider>("Hydrant", "Hydrant");
		// A Bench hit must play robot attack 3, give the bench a Rigidbody launched at (0, 20, 9),
		// untag it and spawn sparks at its position.
		player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(bench.gameObject));
		Assert.Equal(3, refs.RoboAnimator.GetInteger("attack"));
		Rigidbody pushed = bench.GetComponent<Rigidbody>();
		Assert.Equal(new Vector3(0, 20, 9), pushed.velocity);
		Assert.Equal("Untagged", bench.tag);
		Assert.Equal(new Vector3(0, 0, 2), GameObject.Find("Sparks(Clone)").transform.position);
		// A Hydrant is launched at (0, 10, 8) and spawns a water fountain.
		player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(hydrant.gameObject));
		Assert.Equal(new Vector3(0, 10, 8), hydrant.GetComponent<Rigidbody>().velocity);
		Assert.NotNull(GameObject.Find("WaterFountain(Clone)"));
		// The bench is now untagged, so a second hit must neither attack nor change its velocity.
		refs.RoboAnimator.SetInteger("attack", 0);
		player.SendMessage("OnControllerColliderHit", new ControllerColliderHit(bench.gameObject));
		Assert.Equal(0, refs.RoboAnimator.GetInteger("attack"));
		Assert.Equal(new Vector3(0, 20, 9), pushed.velocity);
	}

	[Fact]
	public void G16_AnimationStatesDrivePlayerController()
	{
		Scene();
		var pc = player.GetComponent<PlayerController>();
		var anim = player.AddComponent<Animator>();
		var info = new AnimatorStateInfo();
		// Attack's enter marks the player busy and attacking; its exit clears both and resets
		// attack from 2 to 0.
		new Attack().OnStateEnter(anim, info, 0);
		Assert.True(pc.isBusy && Variables.isAttack);
		anim.SetInteger("attack", 2);
		new Attack().OnStateExit(anim, info, 0);
		Assert.False(pc.isBusy || Variables.isAttack);
		Assert.Equal(0, anim.GetInteger("attack"));
		var grab = new RandomGrab();
		// RandomGrab's enter must clear GotHit and mark the player busy, its update sets motion to
		// 1, and its exit frees the player.
		anim.SetBool("GotHit", true);
		grab.OnStateEnter(anim, info, 0);
		Assert.True(pc.isBusy && !anim.GetBool("GotHit"));
		grab.OnStateUpdate(anim, info, 0);
		Assert.Equal(1f, anim.GetFloat("motion"));
		grab.OnStateExit(anim, info, 0);
		Assert.False(pc.isBusy);
		// The robot model is a Player-tagged child of the player root.
		refs.RoboAnimator.gameObject.tag = "Player";
		// Both superattack 5 and a busy player are set, so IdleRobot's enter can be seen to reset
		// both.
		refs.RoboAnimator.SetInteger("superattack", 5);
		pc.isBusy = true;
		new IdleRobot().OnStateEnter(refs.RoboAnimator, info, 0);
		Assert.False(pc.isBusy);
		Assert.Equal(0, refs.RoboAnimator.GetInteger("superattack"));
		// MonkeyAttack's enter disables the controller; its exit must restore it and set camera
		// distance 6, rotation 0 and time scale 1, replacing the test's 2, 90 and 0.5.
		var cc = player.AddComponent<CharacterController>();
		var follow = Camera.main.GetComponent<SmoothFollowNew>();
		follow.distance = 2;
		follow.RotationY = 90;
		Time.timeScale = 0.5f;
		var monkey = new MonkeyAttack();
		monkey.OnStateEnter(anim, info, 0);
		Assert.True(pc.isBusy && !cc.enabled);
		monkey.OnStateExit(anim, info, 0);
		Assert.True(!pc.isBusy && cc.enabled);
		Assert.True(follow.distance == 6 && follow.RotationY == 0 && Time.timeScale == 1);
	}

	[Fact]
	public void G17_JumpAttackKillsEnemiesEnteringForOneSecond()
	{
		Scene();
		player.AddComponent<Animator>();
		var buttons = Make<TempGamePlayButtonScipt>("Buttons");
		// JumpAttack arms the detector: an enemy entering within the next second dies on entry,
		// and KillIt is off again after 1.1 seconds.
		buttons.JumpAttack();
		Assert.True(buttons.anim.GetBool("JumpAttack"));
		Collider first = Enemy(Vector3.forward);
		Enter(first);
		Assert.True(Dead(first));
		Assert.Equal(1, Variables.points);
		Engine.Run(1.1f);
		Assert.False(detector.KillIt);
		// With KillIt off, entering does not kill; PICKROBOT must take only the nearer of the two
		// in reach, 2 away against 3, and STOMP the rest, for 3 points in all.
		Collider near = Enemy(Vector3.forward * 2), far = Enemy(Vector3.forward * 3);
		Enter(far);
		Enter(near);
		Assert.False(Dead(near) || Dead(far));
		detector.AttackTarget(Constants.AttackType.PICKROBOT);
		Assert.True(Dead(near) && !Dead(far));
		detector.AttackTarget(Constants.AttackType.STOMP);
		Assert.True(Dead(far) && Variables.points == 3);
	}

	[Fact]
	public void G18_MonsterMovesAndTurnsByJoystick()
	{
		Scene();
		Make<EasyMobileJoystick>("Joystick", "Joystick");
		GameObject monster = Obj("Monster");
		monster.AddComponent<Rigidbody>().isKinematic = true;
		monster.AddComponent<Animator>();
		monster.AddComponent<MonsterController>();
		// Vertical 1 for 0.1 seconds must move the monster about 5 along z, a speed of about 50
		// per second.
		Engine.SetAxis("Vertical", 1);
		Engine.Run(0.1f);
		Assert.InRange(monster.transform.position.z, 4.9f, 5.1f);
		Engine.SetAxis("Vertical", 0);
		// Horizontal 3 for 0.1 seconds must turn it about 5 degrees.
		Engine.SetAxis("Horizontal", 3);
		Engine.Run(0.1f);
		Assert.InRange(monster.transform.eulerAngles.y, 4.9f, 5.1f);
	}

	[Fact]
	public void PunchKillsOnlyWhatIsInReachAfterTheLevelZeroTutorial()
	{
		Scene();
		Collider enemy = Enemy(Vector3.forward);
		Enter(enemy);
		// With the tutorial unfinished, a punch must only close the pick popup, even with the
		// enemy in reach.
		tutorial.HumanPickPopup.SetActive(true);
		hud.SimpleAttack();
		Assert.False(tutorial.HumanPickPopup.activeSelf || Dead(enemy));
		UserPrefs.isTutorialFinished = true;
		// With the enemy out of the trigger, a punch must show the out-of-range popup.
		detector.gameObject.SendMessage("OnTriggerExit", enemy);
		hud.SimpleAttack();
		Assert.True(!Dead(enemy) && tutorial.NotInRangePopup.activeSelf);
		// An untagged collider in the trigger counts as nothing in reach.
		Enter(enemy);
		enemy.tag = "Untagged";
		tutorial.NotInRangePopup.SetActive(false);
		hud.SimpleAttack();
		Assert.True(tutorial.NotInRangePopup.activeSelf);
		// Retagged and entered again, the enemy dies and scores one point.
		enemy.tag = "Enemy";
		Enter(enemy);
		hud.SimpleAttack();
		Assert.True(Dead(enemy));
		Assert.Equal(1, Variables.points);
	}

	[Fact]
	public void OnFootPlayerSharesTheCarBandsAndFailsOnceAtZero()
	{
		Scene();
		var car = player.AddComponent<HealthControllerCar>();
		var foot = player.AddComponent<HealthController>();
		car.health = foot.health = 100;
		Engine.Frame();
		// The car and foot controllers must lose the same amount at each sampled level; six hits
		// from 100 leave 69, so 31 in all.
		foreach (int level in new[] { 0, 4, 9, 19, 29, 39 })
		{
			UserPrefs.currentLevel = level;
			car.ReducePlayerHealth();
			foot.ReducePlayerHealth();
			Assert.Equal(car.health, foot.health);
		}
		Assert.Equal(69f, foot.health);
		// Still at level 39, a hit from 5 fails the level; after the flag is cleared, a second hit
		// takes health to -3 but must not fail it again.
		foot.health = 5;
		foot.ReducePlayerHealth();
		Assert.True(Variables.isLevelFail);
		Variables.isLevelFail = false;
		foot.ReducePlayerHealth();
		Assert.False(Variables.isLevelFail);
		Assert.Equal(-3f, foot.health);
	}

	[Fact]
	public void StompStopsTrafficAndRemovesADeadRobot()
	{
		Scene();
		// The path has one point, 100 ahead of the car.
		GameObject path = Obj("Path");
		Obj("Far", "Untagged", path.transform).transform.position = new Vector3(0, 0, 100);
		GameObject car = Obj("Car", "TrafficCar");
		car.transform.position = new Vector3(0, 0, 2);
		car.AddComponent<BoxCollider>();
		car.AddComponent<Rigidbody>().isKinematic = true;
		// The wheel's RotateBehaviour has to be disabled along with the traffic AI.
		var wheel = Make<RotateBehaviour>("Wheel", "Untagged", car.transform);
		var traffic = car.AddComponent<TrafficAI>();
		traffic.path = path.transform;
		traffic.speed = 5;
		var robot = Make<EnemyHealthController>("Robo", "Robot");
		robot.health = 30;
		robot.gameObject.AddComponent<BoxCollider>();
		var lion = Make<Animator>("Lion");
		var twin = lion.gameObject.AddComponent<TwinLionAttack>();
		twin.cracks = Engine.Prefab("Cracks");
		Engine.Frame();
		// A stomp must stop the traffic AI and push the car forward, empty the 30-health robot's
		// bar and score 2 points; within 0.1 seconds the AI and wheel are disabled and the dead
		// robot is destroyed.
		twin.SimpleStomp();
		Assert.True(!traffic.active && car.GetComponent<Rigidbody>().velocity.z > 0);
		Assert.True(hud.enemyHealthBar.fillAmount == 0 && Variables.points == 2);
		Engine.Run(0.1f);
		Assert.False(traffic.enabled || wheel.enabled);
		Assert.True(robot == null);
	}
}
