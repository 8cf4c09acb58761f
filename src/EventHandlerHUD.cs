/*
 * Drives the gameplay HUD. Button handlers set animator parameters on the robot or dragon, start
 * attacks through the References singleton and advance the per-level tutorial, and other methods
 * set the player and enemy health bar fills. Awake resets the static attack and level flags and
 * sets up audio. Start then refreshes the score label and hides the loading image after three
 * seconds. Once setPreyCount sees points reach the level target, it freezes enemies and a second
 * later hides this canvas and calls GameOverManager. Cooldown bars drain in a coroutine that
 * ResetButtonNotinRange cuts short through the shared endTimer flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using BehaviorDesigner.Runtime;

public class EventHandlerHUD : MonoBehaviour
{
	public Text preyCountLabel;
	private bool insidegrab = false;



	[ReadOnly] public bool jumpPunchStompAttack;
	public Image playerHealthBar;
	public Image enemyHealthBar;
	/// <summary>
	/// Fraction added to the player bar by each updateHealthBar call; Start sets it to 0.3.
	/// </summary>
	private float healthBarIncreaseFactor;
	public GameObject LoadingImage, GrabCallOut;
	public GameObject enemy_health_bar;

	[Header("Attack Timer References")]
	public Image stomp_attack_timer;
	public Image simple_attack_timer;
	public Image special_attack_timmer;
	public GameObject TailAttack;
	public GameObject FireAttack,MissleFire,GunFire;
	public GameObject BallThrowBtn;
	public GUITexture BG, Cursor;
	private ReferenceScript spriteReferences;
	/// <summary>
	/// endTimer asks a running FillAttackBar to stop early. levelComplete makes setPreyCount ignore
	/// later calls once the target has been met.
	/// </summary>
	private bool endTimer,levelComplete;
	private GameObject joystick;
	private GameObject[] npc_super_villian,enemy;
	void Awake()
	{
		// The Variables flags are static, so they keep their values from a previous level until
		// they are reset here.
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		insidegrab = false;
		Variables.isAttack = false;
		Variables.isLevelFail = false;
		Variables.isLevelComplete = false;
		LoadingImage.SetActive(true);
		AudioHandler();
		// The enemy bar stays hidden until a villain comes within its attack range and shows it.
		enemy_health_bar.SetActive(false);
	}

	void Start()
	{
		healthBarIncreaseFactor = 0.3f;
		// Levels after 3 have no tutorial, so the flag is forced on, which lets ShowDinoControls
		// and ShowRoboControls reveal the attack buttons.
		if(UserPrefs.currentLevel > 3)
		{
			UserPrefs.isTutorialFinished =true;
		}
		setPreyCount();
		ReferrerHandler();
		// Invoked by method name. A CancelInvoke from StopEverything within these three seconds
		// would leave the loading image showing.
		Invoke("DisableLoadingImage",3f);
    }

    public void BallThrow()
    {
        SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack", 6);
    }

	public void BulletFire()
	{
		SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("attack", 1);

		if (UserPrefs.currentLevel.Equals( 2))
		{
			SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
			UserPrefs.isTutorialFinished =true;
			UserPrefs.Save();
		}
	}

	public void Wreckball()
	{
		SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 1);
	}
    
	public void RobotPick()
	{
		// Closes and saves the level 2 tutorial only if it is still open, then sets superattack 4
		// and asks the NPC detection manager for a pick attack.
		if (UserPrefs.currentLevel.Equals(2) && !UserPrefs.isTutorialFinished)
		{
			SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
			UserPrefs.isTutorialFinished =true;
			UserPrefs.Save();
		}
		SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack", 4);
		SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.PICKROBOT);
	}

	public void IronHammer()
	{
		// Hammer swing: sets animator value 5, plays the hammer sound 0.3 s later and runs the
		// kill attack 0.5 s later through SimplePunch, so the sound plays before the hit.
		if (UserPrefs.currentLevel.Equals(2) && !UserPrefs.isTutorialFinished)
		{
			SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.HUMANPICK);
		}
		SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack", 5);

	    	Invoke("HammerAttackSound",0.3f);
	            StartCoroutine(SimplePunch());

	}

	public void HammerAttackSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HAMMERATTACK);
	}
    
	/// <summary>
	/// Used by IronHammer and StartBulletFire. It delays the kill attack by half a second after the
	/// animator value is set.
	/// </summary>
	private IEnumerator SimplePunch()
	{
		yield return new WaitForSeconds(0.5f);
		SingletonForScripts<References>.Instance._npcDetectionManager.AttackTarget(Constants.AttackType.KILL);
	}

	public void SimpleAttack()
	{

		// Ignored while Variables.isAttack is set, which GrabButton turns on. On level 0 with the
		// tutorial open, it only advances the tutorial and skips CheckAttack.
		if (!Variables.isAttack)
		{
			SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", 0);
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack", 5);

			if (UserPrefs.currentLevel.Equals(0) && !UserPrefs.isTutorialFinished)
			{
				SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
			}
			else
			{
				SingletonForScripts<References>.Instance._playerAttackController.CheckAttack();
			}
		}
	}

	public void StompAttack()
	{
		if (UserPrefs.currentLevel.Equals( 1) && !UserPrefs.isTutorialFinished)
		{
			SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
		}

		// The robot is checked first, so if both animators are active only the robot stomps. If
		// neither is active, nothing is triggered.
		if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy)
		{
			SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("superattack", 1);
		}
		else if (SingletonForScripts<References>.Instance.DragonAnimator.gameObject.activeInHierarchy)
		{
			SingletonForScripts<References>.Instance.DragonAnimator.SetInteger("superattack", 1);
		}
	}

	/// <summary>
	/// Disables the stomp button and fills its timer image. FillAttackBar then drains the image and
	/// re-enables the button.
	/// </summary>
	public void StompAttackTimer()
	{
		SingletonForScripts<References>.Instance._tutorialManager.StompAttackButton.GetComponent<Button>().enabled = false;
		stomp_attack_timer.fillAmount = 1;
		StartCoroutine(FillAttackBar(stomp_attack_timer, SingletonForScripts<References>.Instance._tutorialManager.StompAttackButton));
	}

	public void StartBulletFire()
	{
		SingletonForScripts<References>.Instance.RoboAnimator.SetInteger("attack", 2);
		StartCoroutine(SimplePunch());
		Invoke("PunchAttackSound",0.4f);
	}

	public void PunchAttackSound()
	{
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PUNCHATTACK);
    }
	public void StopBulletFire()
	{
		// When the robot is inactive, the dinosaur's tail attack runs instead of stopping fire.
		if (SingletonForScripts<References>.Instance.RoboAnimator.gameObject.activeInHierarchy)
		{
			SingletonForScripts<References>.Instance._RoboAttackController.StopFire();
		}
		else
		{
			SingletonForScripts<References>.Instance._DinoAttackController.tailAttack();
		}

		if (UserPrefs.currentLevel.Equals(0) && !UserPrefs.isTutorialFinished)
		{
			SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
		}
	}

	/// <summary>
	/// Removes 0.005 every 0.03 s, so a full bar of 1 takes 200 steps, about six seconds, and
	/// longer at low frame rates because each wait ends on a frame. The button is re-enabled
	/// whichever way the loop ends.
	/// </summary>
	private IEnumerator FillAttackBar(Image image, GameObject button)
	{
		while (image.fillAmount > 0 && !endTimer)
		{
			yield return new WaitForSeconds(.03f);
			image.fillAmount -= .005f;
		}
		button.GetComponent<Button>().enabled = true;
		// Early stop: empties the bar and clears endTimer so the next timer can run its full
		// length. If endTimer was set while no timer was running, the next timer skips its loop
		// and ends here at once.
		if (endTimer)
		{
			image.fillAmount = 0;
			button.GetComponent<Button>().enabled = true;
			endTimer = false;
		}
	}
	public void ResetButtonNotinRange()
	{
		// Stops a running FillAttackBar through endTimer and shows the not-in-range popup.
		endTimer = true;
		SingletonForScripts<References>.Instance._tutorialManager.EnablePopupNotInRange();
	}
	public void GrabButton()
	{
		// While this flag stays set, SimpleAttack does nothing and villain hits skip their hit
		// feedback. ResetAttack clears it.
		Variables.isAttack = true;
		SingletonForScripts<References>.Instance._playerAttackController.GrabAttack();
		if (UserPrefs.currentLevel.Equals(2) && !UserPrefs.isTutorialFinished)
		{
			SingletonForScripts<References>.Instance._tutorialManager.ManageTutorials(TutorialManager.TutorialState.NONE);
			SingletonForScripts<References>.Instance._tutorialManager.EnableAllButtons(true);
			UserPrefs.isTutorialFinished =true;
			UserPrefs.Save();

		}
	}

    void ResetAttack()
    {
		Variables.isAttack = false;
	}

	public void RefillHealth()
	{
		playerHealthBar.fillAmount = 1;
	}

	void DisableLoadingImage()
	{
		MenuManager.loadingCalled = false;
		LoadingImage.SetActive(false);
	}

	public void setEnemyHealth(int currentHealth, int totalHealth)
	{
		// Casts both values to float, so 3 of 4 gives 0.75 instead of the 0 that integer division
		// would give.
		enemyHealthBar.fillAmount = ((float)currentHealth / (float)totalHealth);
	}

	public void setEnemyHealth(float currentHealth, float totalHealth)
	{
		enemyHealthBar.fillAmount = currentHealth / totalHealth;
	}

	public void OnPauseClick()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
    }

    public void updateHealthBar()
	{
		// Adds 0.3 per call. Unity's Image keeps fillAmount between 0 and 1, so repeated calls
		// stop at full.
		playerHealthBar.fillAmount += healthBarIncreaseFactor;
	}

	public void UpdateHealth(float currentHealth, float maxHealth)
	{
		float health = currentHealth / maxHealth;
		// A zero or negative ratio is skipped, so the bar keeps its last positive value; for
		// example, health 10 of 100 followed by -5 leaves it at 0.1.
		if (health > 0)
		{
			playerHealthBar.fillAmount = health;
		}
	}

	public void StopEverything()
	{
		// Cancels every pending Invoke on this component, such as the delayed attack sounds and
		// the loading image hide. Coroutines such as SimplePunch keep running.
		CancelInvoke();
	}

	public void UpdateHealthEnemy(float currentHealth, float maxHealth)
	{
		float health = currentHealth / maxHealth;
		enemyHealthBar.fillAmount = health;
	}

	void AudioHandler()
	{
		// Applies the saved sound and music settings to SoundManager, then selects the gameplay
		// sound state.
		if (UserPrefs.isSound)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteSound();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteSound();
		}
		if (UserPrefs.isMusic)
		{
			SingeltonBase<SoundManager>.Instance.UnMuteMusic();
		}
		else
		{
			SingeltonBase<SoundManager>.Instance.MuteMusic();
		}
		SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);
	}
	void ReferrerHandler()
	{
		if (GameObject.FindWithTag("Referrer") != null)
		{
		}
	}

	/// <summary>
	/// Runs a second after the target is met. It hides this HUD's CanvasGroup and blocks its input,
	/// turns off any object tagged Joystick, stops robot motion and calls
	/// GameOverManager.LevelComplete.
	/// </summary>
	private IEnumerator InvokeLevelComplete()
	{
		yield return new WaitForSeconds(1f);
		GetComponent<CanvasGroup>().alpha = 0;
		GetComponent<CanvasGroup>().interactable = false;
		joystick = GameObject.FindWithTag("Joystick");
		if(joystick)
		{
			joystick.SetActive(false);
		}
		SingletonForScripts<References>.Instance.RoboAnimator.SetFloat("motion", 0);
		FindObjectOfType<GameOverManager>().LevelComplete();
	}

	public void setPreyCount()
	{
		if(levelComplete)
		{
			return;
		}
		// Clamps points to the level target before display; for example, a target of 10 with 12
		// points shows 10/10 and completes the level. The levelComplete guard makes completion
		// start only once.
		if (Variables.points > Constants.LevelTargetPoints[UserPrefs.currentLevel])
		{
			Variables.points = Constants.LevelTargetPoints[UserPrefs.currentLevel];
		}
		preyCountLabel.text = Variables.points + "/" + Constants.LevelTargetPoints[UserPrefs.currentLevel];
		if (Variables.points >= Constants.LevelTargetPoints[UserPrefs.currentLevel])
		{
			SingletonForScripts<References>.Instance.isLevelEnded = true;
			levelComplete = true;
			DisableEnemy();
			StartCoroutine(InvokeLevelComplete());
		}
	}

	/// <summary>
	/// Freezes level enemies. Objects tagged SuperVillian lose their Animator and NPCSuperVillian
	/// behaviour, so their Update stops chasing and attacking. Objects tagged Enemy stop their
	/// behaviour tree, and RockMan villains also have isAttack cleared.
	/// </summary>
	public void DisableEnemy()
	{
		npc_super_villian = GameObject.FindGameObjectsWithTag("SuperVillian");
		foreach (GameObject game_object in npc_super_villian)
		{
			game_object.GetComponent<Animator>().enabled = false;

			if (game_object.GetComponent<NPCSuperVillian>())
			{
				game_object.GetComponent<NPCSuperVillian>().enabled = false;
			}
		}

		enemy = GameObject.FindGameObjectsWithTag("Enemy"); 
		foreach (GameObject game_object in enemy)
		{
			if (game_object.GetComponent<Animator>() && game_object.name.Contains("RockMan-SuperVillian") )
			{
				game_object.GetComponent<Animator>().SetBool("isAttack", false);
			}
			if (game_object.GetComponent<BehaviorTree>())
			{
				game_object.GetComponent<BehaviorTree>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Toggles the GUITexture background and cursor that make up the joystick.
	/// </summary>
	public void ShowHideJoystick(bool value)
	{
		Cursor.enabled = value;
		BG.enabled = value;
	}

	public void ShowDinoControls()
	{
		// Reveals the five attack buttons only once the tutorial is finished. Alloff hides the
		// same five.
		if (UserPrefs.isTutorialFinished)
		{
			TailAttack.SetActive(true);
			FireAttack.SetActive(true);
			MissleFire.SetActive(true);
			BallThrowBtn.SetActive(true);
			GunFire.SetActive(true);

		}
	}

 

    public void ShowRoboControls()
	{
        if (UserPrefs.isTutorialFinished)
            {
            TailAttack.SetActive(true);
            FireAttack.SetActive(true);
            MissleFire.SetActive(true);
            BallThrowBtn.SetActive(true);
            GunFire.SetActive(true);
        }
    }
	public void Alloff()
	{
		TailAttack.SetActive(false);
		FireAttack.SetActive(false);
		MissleFire.SetActive(false);
		BallThrowBtn.SetActive(false);
		GunFire.SetActive(false);
	}
}
