/*
 * Runs a level-select screen. On enable it makes sure PlayerPrefs holds an unlocked-level count,
 * unlocks, numbers and stars that many buttons, and animates a loading bar each frame. A click
 * stores the level and loads GamePlay after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelController : MonoBehaviour {

	public static int SelectedLevel;
	public Sprite imgOn;
	public Button[ ] levelsList;

	public GameObject Loading_img;

	public Transform loadingBar;
	public Transform TextIndicator;
	public Transform TextLoading;

	[SerializeField ]private float currentAmount;
	[SerializeField] private float speed;



	private AsyncOperation async;
	void OnEnable () {
		InitLevel();
		UpdateLevelsUI();
	}
	
	void Start () {
	}

	void InitLevel(){

		// A fresh install unlocks level 1 only.
		if( !PlayerPrefs.HasKey("TotalLevelsUnlock")){
			PlayerPrefs.SetInt("TotalLevelsUnlock",1);
		}
	} // void InitLevel
	

	void UpdateLevelsUI() {
		int totalLevelsUnlock = PlayerPrefs.GetInt("TotalLevelsUnlock");
		// Buttons count from zero and labels from one, so with 3 unlocked, buttons 0–2 read 1–3.
		for(int i = 0 ; i < totalLevelsUnlock ; i++)
		{

			levelsList[i].interactable = true;
			levelsList[i].image.sprite = imgOn;

			Text buttonText = levelsList[i].transform.FindChild("Text").GetComponent<Text>(); //  use FindChild as we need Child component even if it is inactive
			buttonText.text = (i+1).ToString();

			// Update stars on levelList
			int earnedStar = PlayerPrefs.GetInt((i+1)+"_Star_");
			// A missing star key reads as 0 and enables no stars; 2 enables star1 and star2.
			for(int j=1 ; j<=earnedStar ; j++){
				levelsList[i].transform.FindChild("star"+j).GetComponent<Image>().enabled = true; // use FindChild as we need Child component even if it is inactive
			}
		}
	}// void UpdateLevelsUI()

	void Update(){

		if (currentAmount < 100) {
			// speed is in percent per second, so at 50 the bar fills in two seconds.
			currentAmount += speed * Time.deltaTime;
			TextIndicator.GetComponent<Text> ().text = ((int)(currentAmount)).ToString () + "%";
			TextLoading.gameObject.SetActive (true);

		} else {
			TextLoading.gameObject.SetActive (true);
			TextIndicator.GetComponent<Text> ().text = "Done";
		}

		loadingBar.GetComponent<Image> ().fillAmount = currentAmount / 100;
	}

	public void LevelClicked(int levelNum) {
		Time.timeScale = 1f;
		Loading_img.SetActive (true);
		// The static survives the scene load, where LevelManager uses it to pick the level to
		// activate.
		SelectedLevel = levelNum;

		PlayerPrefs.SetInt("LevelNo", levelNum);

		StartCoroutine (LoadingDelay ());


	}// void LevelClicked


	IEnumerator LoadingDelay(){

		yield return new WaitForSeconds (0.2f);

		async = Application.LoadLevelAsync ("GamePlay");

	

		StopAllCoroutines ();
	


	}


}
