/*
 * Static game state shared process-wide: score, attack and level-outcome flags, camera settings,
 * mission and rating counters, and the pending rewarded-ad type.
 */
using UnityEngine;

public class Variables  {
	
	
	public static int points;
	public static bool isAttack;
	public static float cameraHeight;
	public static float cameraDistance=4.5f;
	public static float fadding_time=0.5f;
	
	public static int currentMissionCount;
	public enum VideoAdReward {REVIVE, PLAYER_UNLOCK, FREE_COINS,LEVEL_UNLOCK};
	public static VideoAdReward videoAdRewardType;
	public static int rateCount;
	
	public static bool isLevelComplete;
	public static bool isLevelFail;
	public static bool isLevelEnd;
	
	public static int repetitionFire;
	
	


}
