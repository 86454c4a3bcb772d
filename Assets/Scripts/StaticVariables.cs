using UnityEngine;

/// <summary>
/// State kept across scenes. DinoID and LevelCounter count from 1. reset() clears the per-level flags, so a level
/// never starts won, ended or frozen; DinoID, LevelCounter and AdsNumber stay.
/// </summary>
public class StaticVariables : MonoBehaviour {
	public static int DinoID = 1;
	public static int LevelCounter = 1;
	public static int AdsNumber;

	public static bool ExitNow;
	public static bool LevelEnd;
	public static bool GameSuccess;
	public static bool isStandAnimRunning;
	public static bool isHorseAnimatingJumporRearUp;
	public static bool game_Pause;
	public static bool isHorseMoving;
	public static bool NoSideRotate;

	public static void reset ()
	{
		ExitNow = false;
		LevelEnd = false;
		GameSuccess = false;
		isStandAnimRunning = false;
		isHorseAnimatingJumporRearUp = false;
		game_Pause = false;
		isHorseMoving = false;
		NoSideRotate = false;
	}
}
