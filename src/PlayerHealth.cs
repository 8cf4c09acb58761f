/// <summary>
/// The player's health: NPCHealth under the player's name.
/// </summary>
public class PlayerHealth : NPCHealth
{
	public PlayerHealth (int totalHealth) : base (totalHealth)
	{
	}
}
