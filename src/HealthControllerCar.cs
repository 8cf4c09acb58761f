/*
 * Tracks this object's health and lowers it through bullet collisions, bullet triggers and two
 * level-scaled damage calls, sending each new value to the HUD through the References singleton.
 * Bullet contact only counts when this object is tagged Player. In that case it also plays a hit
 * sound during gameplay and starts effects chosen by the bullet's name. Death only acts on
 * Player-tagged objects, where it triggers LevelFail.
 */
using UnityEngine;

public class HealthControllerCar : MonoBehaviour
{
    public float health;
    public float maxHealth;
    Animator animator;

    void Start()
    {
        // The health set before Start becomes the maximum, so later HUD updates and FillHealth are
        // measured against it.
        maxHealth = health;
        getHud();
    }

    void getHud()
    {
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Bullet" && gameObject.tag == "Player") //For Player
        {
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY))
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
            }
            // Damage is subtracted only while health is above zero, so health can go negative and
            // Death runs on the next hit, not the one that crosses zero; from 1, a 1.8 hit leaves
            // -0.8 without calling Death.
            if (health > 0)
            {
                if (transform.CompareTag("Player"))
                {
                }
                health -= 1.8f;
            }
            else
            {
                Death();
            }
            // The HUD is refreshed on every bullet hit, including the one that calls Death.
            SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);

            if (collision.gameObject.name.Contains("Laser"))
            {
                // Laser hits spawn Sparks at the bullet's position, and that copy is destroyed two
                // seconds later.
                var effect = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), collision.transform.position, Quaternion.identity);
                Destroy(effect, 2.0f);
            }
            // Each effect child is looked up by name and played only if it exists under this
            // object.
            if (collision.gameObject.name.Contains("Alien-Bullet") && transform.Find("ElectricBallHitEffect"))
            {
                transform.Find("ElectricBallHitEffect").GetComponent<ParticleSystem>().Play();
            }
            if (collision.gameObject.name.Contains("FireBall") && transform.Find("FireBallAfterEffect"))
            {
                transform.Find("FireBallAfterEffect").GetComponent<ParticleSystem>().Play();
            }
        }
    }
    public void ReduceHealth()
    {
        animator = transform.gameObject.GetComponent<Animator>();
        float damage = 0;
        // Enemy damage rises in level bands: level 12 falls in the below-19 band and loses 10,
        // while level 39 or above loses 20.
        if (UserPrefs.currentLevel < 9)
        {
            damage = 8;
        }
        else if (UserPrefs.currentLevel < 19)
        {
            damage = 10;
        }
        else if (UserPrefs.currentLevel < 29)
        {
            damage = 13;
        }
        else if (UserPrefs.currentLevel < 39)
        {
            damage = 18;
        }
        else
        {
            damage = 20;
        }
        if (health > 0)
        {
            health -= damage;
        }
        else
        {
            Death();
        }
        // This path reports to the enemy health display rather than the player one.
        SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealthEnemy(health, maxHealth);
    }

    public void Death()
    {
        if (transform.gameObject.tag == "Player")
        {
            Debug.Log("Dead");
            // Requires the main camera to carry a GameOverManager component.
            Camera.main.GetComponent<GameOverManager>().LevelFail();
        }
    }
    public void FillHealth()
    {
        health = maxHealth;
    }

    void OnTriggerEnter(Collider collide)
    {
        if (collide.CompareTag("Bullet") && gameObject.tag == "Player")
        {
            if (SingeltonBase<GameManager>.Instance.GetCurrentGameState().Equals(GameManager.GameState.GAMEPLAY))
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.PLAYERHITSOUND);
            }
            if (health > 0)
            {
                // Trigger hits cost a flat 1 point, unlike the 1.8 of a physical collision.
                health--;
            }
            else
            {
                Death();
            }
            var effect = (GameObject)Instantiate(Resources.Load("Effects/Sparks"), transform.position, Quaternion.identity);
            Destroy(effect, 2.0f);

            SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);
            // The bullet itself is destroyed here, which the collision path does not do.
            Destroy(collide.gameObject);
        }
    }

    /// <summary>
    /// Levels 0-3 take 3, 4-8 take 6, then 9-18 drop back to 3 before rising to 5, 6 and 8.
    /// The on-foot HealthController takes the same bands.
    /// </summary>
    public static float PlayerDamageForCurrentLevel()
    {
        float damage = 0;
        if (UserPrefs.currentLevel < 4)
        {
            damage = 3;
        }
        else if (UserPrefs.currentLevel < 9)
        {
            damage = 6;
        }
        else if (UserPrefs.currentLevel < 19)
        {
            damage = 3;
        }
        else if (UserPrefs.currentLevel < 29)
        {
            damage = 5;
        }
        else if (UserPrefs.currentLevel < 39)
        {
            damage = 6;
        }
        else
        {
            damage = 8;
        }
        return damage;
    }

    public void ReducePlayerHealth()
    {
        // At level 5 each call removes 6; as elsewhere, Death needs a further call once health is
        // at or below zero.
        float damage = PlayerDamageForCurrentLevel();
        if (health > 0)
        {
            health -= damage;
        }
        else
        {
            Death();
        }
        SingletonForScripts<References>.Instance._eventHandlerHUD.UpdateHealth(health, maxHealth);
    }
}
