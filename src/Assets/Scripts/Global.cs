/*
 * Static flags and counters that the game's scripts share. Being static, they keep their values
 * through scene loads unless a script resets them.
 */
using UnityEngine;

public class Global
{
	public static bool isPause = false;
	public static bool isSucess = false;
	public static bool attack = false;
	public static bool selectGuns = false;
	public static bool attackOnPlayer = false;
	public static bool perachute = false;
	public static bool gun1 = false;
	public static bool gun2 = false;
	public static bool gun3 = false;
	public static int deadCount = 0;
	public static int enemyCounter = 0;
}
