using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for one gameplay scene. It builds the scene's objects as the scene
/// holds them, sets their fields as the inspector would, then shoots player bullets into the enemies
/// and runs frames until the level's goal is met, printing what it sees.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// The managers, as the game creates them.
		GameManager game = SingeltonBase<GameManager>.Instance;
		SingeltonBase<SoundManager>.Instance.stateSounds = new AudioClip[Enum.GetNames(typeof(GameManager.SoundState)).Length];

		GameObject manager = new GameObject("Manager") { tag = "Manager" };
		References references = manager.AddComponent<References>();
		references._pointsmanager = manager.AddComponent<PointsManager>();

		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<GameOverManager>();

		GameObject player = new GameObject("Player") { tag = "Player" };
		player.AddComponent<BoxCollider>();
		references.player = player.transform;
		references.RoboAnimator = player.AddComponent<Animator>();

		// The HUD is inactive until its fields are set, as a scene loads it.
		GameObject hudObject = new GameObject("HUD");
		hudObject.SetActive(false);
		hudObject.AddComponent<CanvasGroup>();
		EventHandlerHUD hud = hudObject.AddComponent<EventHandlerHUD>();
		hud.preyCountLabel = new GameObject("PreyCount").AddComponent<Text>();
		hud.playerHealthBar = new GameObject("PlayerHealth").AddComponent<Image>();
		hud.enemyHealthBar = new GameObject("EnemyHealth").AddComponent<Image>();
		hud.LoadingImage = new GameObject("Loading");
		hud.enemy_health_bar = new GameObject("EnemyHealthBar");
		references._eventHandlerHUD = hud;
		hudObject.SetActive(true);

		RagdollSetter[] enemies = new RagdollSetter[12];
		for (int i = 0; i < enemies.Length; i++)
		{
			enemies[i] = Enemy("Alien" + i, new Vector3(i * 2 - 11, 0, 8));
		}

		Engine.Frame();
		Console.WriteLine("State: " + game.GetCurrentGameState() + ", counter " + hud.preyCountLabel.text);

		for (int i = 0; i < enemies.Length && !Variables.isLevelEnd; i++)
		{
			if (!SingletonForScripts<References>.Instance.isLevelEnded)
			{
				Shoot(player.transform, enemies[i].gameObject);
				Console.WriteLine("Shot " + enemies[i].name + ": counter " + hud.preyCountLabel.text);
			}
			Engine.Run(0.25f);
		}
		Engine.Run(1.5f);

		Console.WriteLine("State: " + game.GetCurrentGameState() + " (after " + game.GetPreviousGameState() + ")");
		Console.WriteLine("Level complete: " + Variables.isLevelComplete + ", next level unlocked: " + (UserPrefs.unlockLevelsArrays[0] > 1));
	}

	/// <summary>
	/// An alien whose death is a ragdoll: its model, its ragdoll and the ragdoll's pelvis.
	/// </summary>
	static RagdollSetter Enemy(string name, Vector3 position)
	{
		GameObject enemy = new GameObject(name) { tag = "Enemy" };
		enemy.SetActive(false);
		enemy.transform.position = position;
		enemy.AddComponent<Animator>();
		enemy.AddComponent<Rigidbody>();
		enemy.AddComponent<BoxCollider>();
		GameObject model = new GameObject("Model");
		model.transform.SetParent(enemy.transform, false);
		GameObject ragdoll = new GameObject("Ragdoll");
		ragdoll.transform.SetParent(enemy.transform, false);
		ragdoll.SetActive(false);
		Rigidbody pelvis = ragdoll.AddComponent<Rigidbody>();
		RagdollSetter setter = enemy.AddComponent<RagdollSetter>();
		Inspector(setter, "nonRagdollObjects", new[] { model });
		Inspector(setter, "ragdollObject", ragdoll);
		Inspector(setter, "pelvisRagdoll", pelvis);
		enemy.SetActive(true);
		return setter;
	}

	static void Inspector(object component, string field, object value)
	{
		component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
	}

	/// <summary>
	/// A player bullet flies at the enemy; when it gets there, the engine's collision message is sent.
	/// </summary>
	static void Shoot(Transform player, GameObject enemy)
	{
		GameObject bullet = new GameObject("Bullet");
		bullet.transform.position = player.position;
		bullet.transform.LookAt(enemy.transform);
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Bullet_Player>();
		while (bullet && Vector3.Distance(bullet.transform.position, enemy.transform.position) > 0.5f)
		{
			Engine.Frame();
		}
		if (bullet)
		{
			bullet.SendMessage("OnCollisionEnter", new Collision(enemy));
		}
		Engine.Frame();
	}
}
