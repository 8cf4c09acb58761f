/// <summary>
/// Houses private info about an NPC's Health.
/// </summary>
public class NPCHealth
{
	/// <summary>
	/// The total health.
	/// </summary>
	private int totalHealth;

	/// <summary>
	/// The current health. Decreases until 0 when NPC is dead.
	/// </summary>
	private int currentHealth;

	/// <summary>
	/// If the NPC is dead.
	/// </summary>
	private bool isDead;

	public NPCHealth (int totalHealth)
	{
		// Starts at full health.
		this.totalHealth = totalHealth;
		this.currentHealth = totalHealth;
		this.isDead = false;
	}

	/// <summary>
	/// Gets the total health.
	/// </summary>
	/// <returns>The total health.</returns>
	public int getTotalHealth ()
	{
		return this.totalHealth;
	}

	/// <summary>
	/// Gets the current health.
	/// </summary>
	/// <returns>The current health.</returns>
	public int getCurrentHealth ()
	{
		return this.currentHealth;
	}

	/// <summary>
	/// Sets the current health.
	/// </summary>
	/// <param name="health">Health.</param>
	public void setCurrentHealth (int health)
	{
		// Does not recompute isDead; only reduceHealth does.
		this.currentHealth = health;
	}

	/// <summary>
	/// Reduces the health.
	/// </summary>
	/// <param name="healthDecrement">Health decrease.</param>
	public void reduceHealth (int healthDecrement)
	{
		// No clamping: 10 minus 15 leaves -5 and marks dead, and a negative decrement raises
		// health.
		this.currentHealth -= healthDecrement;
		this.isDead = this.checkDeathStatus ();
	}

	/// <summary>
	/// Gets if dead.
	/// </summary>
	/// <returns>If dead.</returns>
	public bool getDeathStatus ()
	{
		return this.isDead;
	}

	/// <summary>
	/// Check to see if health is less then 0.
	/// </summary>
	/// <returns><c>true</c>, if NPC is dead, <c>false</c> otherwise.</returns>
	private bool checkDeathStatus ()
	{
		// Exactly zero health counts as dead.
		if (this.currentHealth <= 0) {
			return true;
		}
		return false;
	}
}
