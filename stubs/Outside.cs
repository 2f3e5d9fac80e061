// Stand-ins for outside code that src/ calls and that can't be had here: the vehicle physics
// package (EVP), the tweening package's namespace (DG.Tweening), and the ad and analytics service
// (IntegrationManager), which only prints what it would show or record.
using UnityEngine;

namespace EVP
{
	public class VehicleAudio : MonoBehaviour
	{
	}

	// While enabled, drives its object from the keys that the touch buttons write.
	public class VehicleController : MonoBehaviour
	{
		public float maxSpeed = 10f;
		public float turnSpeed = 45f;
		float heading;

		void Update()
		{
			int drive = PlayerPrefs.GetInt("RaceForward") - PlayerPrefs.GetInt("RaceReverse");
			if (PlayerPrefs.GetInt("Handbrake") == 1)
				drive = 0;
			heading += drive * PlayerPrefs.GetInt("steerInput") * turnSpeed * Time.deltaTime;
			transform.rotation = Quaternion.Euler(0, heading, 0);
			transform.position = transform.position + transform.TransformDirection(Vector3.forward) * (drive * maxSpeed * Time.deltaTime);
		}
	}
}

namespace DG.Tweening
{
	// Only named by a using in src/.
	public static class DOTween
	{
	}
}

public class IntegrationManager
{
	public static readonly IntegrationManager Instance = new IntegrationManager();

	public void Show_Admob_Interstitial() { Debug.Log("Ad: interstitial"); }
	public void Show_Chartboost_Interstitial() { Debug.Log("Ad: second interstitial"); }
	public void ShowUnity_SkipableVideo() { Debug.Log("Ad: skippable video"); }
	public void UpdateAnalytics(string screen) { Debug.Log("Analytics: " + screen); }
}
