using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] LevelList;
	private LevelController lc;

	// Use this for initialization
	void Start () {
		
		InitLevel ();


	}

	void InitLevel(){


		// Level numbers start at 1; LevelList[0] holds level 1.
		int no = LevelController.SelectedLevel - 1;

		LevelList [no].SetActive (true);
		print ("Level no: " + no);



	}


}
