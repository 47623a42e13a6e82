/*
 * Static fields hold forward and reverse times, percentages and display text, readable from any
 * scene.
 */
using UnityEngine;

public class ScoreManager {
	public static string fwdTimeText = "0:00";

	public static string revTimeText = "0:00";

	public static float fwdPercent;
	public static float revPercent;

	public static float fwdTime;
	public static float revTime;

	public static bool onSecondPlayThrough = false;
}
