using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] LevelList;
	private LevelController lc;

	// Use this for initialization
	void Start () {
		
		InitLevel ();


	}

	void InitLevel(){

		// These statics outlive a scene load; a level starts with its clock running, at the first
		// stop, with walking pedestrians.
		checkPoint.time_true = true;
		RayCastTesting.routeStage = 0;
		checkPoint.pedestrianHit = 0;

		// Level numbers start at 1; LevelList[0] holds level 1.
		int no = LevelController.SelectedLevel - 1;

		LevelList [no].SetActive (true);
		print ("Level no: " + no);



	}


}
