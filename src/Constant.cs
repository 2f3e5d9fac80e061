using UnityEngine;

/// <summary>
/// Music and sound settings, saved as 0 or 1 under IsMusicOn and IsSoundOn; both are on by default.
/// </summary>
public class Constant {

	public static bool IsMusicOn(){
		return PlayerPrefs.GetInt ("IsMusicOn", 1) != 0;
	}

	public static bool IsSoundOn(){
		return PlayerPrefs.GetInt ("IsSoundOn", 1) != 0;
	}
}
