/// <summary>
/// Values shared by the gameplay scripts.
/// </summary>
public static class Constants
{
	public enum AttackType {KILL, PICKROBOT, STOMP};

	/// <summary>
	/// Points needed to finish each of the 40 levels, indexed by UserPrefs.currentLevel.
	/// </summary>
	public static readonly int[] LevelTargetPoints = new int[]
	{
		10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
		10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
		10, 10, 10, 10, 10, 10, 10, 10, 10, 10,
		10, 10, 10, 10, 10, 10, 10, 10, 10, 10
	};
}
