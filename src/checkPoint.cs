/*
 * Runs one bus level. Each frame it counts the timer down, updates the lives and time labels,
 * checks for a loss or a win, and reacts to static pickup and drop flags set by RayCastTesting. A
 * flag starts a coroutine that stops and freezes the bus and fades a grey image in over ten frames
 * through checkPointChecker, counter and speed. After one second it moves the bus to a reset point
 * under the bus stop camera, and after eight more it gives control back. Drops spawn passengers
 * and add random fares, GameComplete compares them with targetMoney, and hitting a "Man" ends the
 * level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class checkPoint : MonoBehaviour {

	/// <summary>
	/// Static, so its value is shared by every instance and survives a scene reload. Update only
	/// counts the timer down while it is true. A loss, a win and a pedestrian hit all set it false,
	/// and nothing in this class sets it back to true.
	/// </summary>
	public static bool time_true=true;
	public GameObject BusStopCamera;
	public GameObject MainCamera;	
	/// <summary>
	/// SwitchCamera turns on BusStopCamera for 1 and MainCamera for 0. Any other value leaves both
	/// cameras as they are.
	/// </summary>
	public int CameraStatus;

	/// <summary>
	/// Public_N are the passengers of stop N, set walking at pickup. CreatePublic_N copies
	/// Public_N[i] at DropN_CreationPointN[i], so each creation point array must be at least as
	/// long as its passenger array.
	/// </summary>
	public GameObject[] Public,Public_2,Public_3,Public_4,Public_5,
					  Drop_CreationPoint1,Drop2_CreationPoint2,Drop3_CreationPoint3,Drop4_CreationPoint4,
					  Drop5_CreationPoint5 ;

	/// <summary>
	/// Points the bus is moved to by ChangePosition_N during pickup N.
	/// </summary>
	public GameObject pikUp_1_Reset_Position;
	public GameObject pikUp_2_Reset_Position;
	public GameObject pikUp_3_Reset_Position;
	public GameObject pikUp_4_Reset_Position;
	public GameObject pikUp_5_Reset_Position;

	/// <summary>
	/// Points the bus is moved to by Bus_Reset_Position_DropN during drop N.
	/// </summary>
	public GameObject bus_reset_drop1;
	public GameObject bus_reset_drop2;
	public GameObject bus_reset_drop3;
	public GameObject bus_reset_drop4;
	public GameObject bus_reset_drop5;

	
	/// <summary>
	/// Its Image component is tinted each step of the fade in Update.
	/// </summary>
	public GameObject Image;
	/// <summary>
	/// While true, Update advances the fade by one step per frame. Each coroutine resets counter
	/// before setting it.
	/// </summary>
	bool checkPointChecker;

	public byte currentAmount;
	public GameObject fadeImage;

/// <summary>
/// Alpha values for the fade steps. Update reads indices 0 to 9, so it needs at least ten entries.
/// </summary>
public byte[] speed;
	public Vector3[] StartPositoin;
	
	/// <summary>
	/// Index into speed for the next fade step. It is shared by every coroutine that starts a fade.
	/// </summary>
	int counter;
	/// <summary>
	/// Seconds left. Reaching zero ends the level, and its value at the win picks the star count.
	/// </summary>
	public float timer;
	public Text timer_text;
	public int health;
	public Text moneyText;
	public Text lifves_text;
	/// <summary>
	/// Only targetMoney decides the win. target_money_show is just the number printed on the label,
	/// so the two must be set to agree.
	/// </summary>
	public int targetMoney;
	public Text target_money_text;
	public int target_money_show;
	public bool over, complete;
	/// <summary>
	/// The fares earned in this level; a reload starts it again at zero. GameComplete also sets it
	/// back to zero, at the moment the target is reached.
	/// </summary>
	int total_Given_Money;
	/// <summary>
	/// Static and set to 1 by a pedestrian hit. It is not read in this class.
	/// </summary>
	public static int pedestrianHit; 

	/// <summary>
	/// Spawned at the position of a hit pedestrian.
	/// </summary>
	public GameObject affects; //partcile effect
	/// <summary>
	/// Star images. Given_Stars enables one to three of them.
	/// </summary>
	public GameObject img1;
	public GameObject img2;
	public GameObject img3;

	SoundController soundController;
	int starCount;
	/// <summary>
	/// Set false whenever the game over or complete panel is shown. It is not read in this class.
	/// </summary>
	public bool game_over_check = true;

	void Start () {

		// May be null; every music call checks it first.
		soundController = FindObjectOfType<SoundController> ();

		Image.GetComponent<Image> ();
		target_money_text.text = "TARGET: " + target_money_show.ToString () + "$";
	}

	void Update () {
			// Clamps health so the label never shows a negative count.
			if (health <= 0) {
				health = 0;
			}
			lifves_text.text = "LIVES: " + health.ToString ();
			// A missing key reads as 1. When it is 1, vehicle audio is turned off, otherwise on.
			// Because this runs every frame, it wins over the enabled value the stop coroutines
			// set.
			int music = PlayerPrefs.GetInt("IsMusicOn",1);
			if (music == 1) {
						GetComponent<EVP.VehicleAudio> ().enabled = false;
			} else {
					GetComponent<EVP.VehicleAudio> ().enabled = true;
			}

		// The "f0" format shows whole seconds rounded, so 12.6 shows as "13".
		timer_text.text = timer.ToString("f0");
			if(time_true){
			// The timer can dip a little below zero in the frame before GameOver_Check stops it.
			timer -=Time.deltaTime;
						
			}

		// Once over is set, the check stops running, so GameOver_Panel is not called again every
		// frame, and the level can no longer complete. The pedestrian hit sets over itself so it
		// can show the panel after its own delay.
		if ( !over)
			GameOver_Check ();

		// Skipped once complete or over is set, so the win fires at most once. A loss found
		// earlier in the same frame also blocks it.
		if (!complete && !over)
			GameComplete ();






			// One fade step per frame, ten steps from speed[0] to speed[9]. When counter reaches
			// 10 the flag clears; the coroutine also clears it after one second.
			if (checkPointChecker) {
				if (counter < 10) {

					currentAmount = speed [counter];
					// A fixed grey whose alpha comes from speed.
					Image.GetComponent<Image> ().color = new Color32 (85, 85, 85, currentAmount);
					counter++;
				
				} else
						checkPointChecker = false; 
			}
			// The RayCastTesting flags are static and each is set back to false right after use,
			// so each flag starts its coroutine once. If several are set in one frame, their
			// coroutines run together and share counter, checkPointChecker and CameraStatus.
			if (RayCastTesting.pik_up_5_) {
					print ("iam in");
					EnablePublic_5 ();
					fadeImage.SetActive (true);
					CameraStatus = 1;
					StartCoroutine (ImageFadePickUp5 ());
					RayCastTesting.pik_up_5_ = false;
			}
			if (RayCastTesting.drop_5_) {
					print ("Drop 3 :");
					fadeImage.SetActive (true);
					StartCoroutine (ImageFadeDownUp_5 ());
					RayCastTesting.drop_5_ = false;
			}
			if (RayCastTesting.pik_up_4_) {
					print ("iam in");
					EnablePublic_4 ();
					fadeImage.SetActive (true);
					CameraStatus = 1;
					StartCoroutine (ImageFadePickUp4 ());
					RayCastTesting.pik_up_4_ = false;
			}
			if (RayCastTesting.drop_4_) {
					print ("Drop 3 :");
					fadeImage.SetActive (true);
					StartCoroutine (ImageFadeDownUp_4 ());
					RayCastTesting.drop_4_ = false;
			}
			if (RayCastTesting.pik_up_3_) {
					print ("iam in");
					EnablePublic_3 ();
					fadeImage.SetActive (true);
					CameraStatus = 1;
					StartCoroutine (ImageFadePickUp3 ());
					RayCastTesting.pik_up_3_ = false;
			}
			if (RayCastTesting.drop_3_) {
					print ("Drop 3 :");
					fadeImage.SetActive (true);
					StartCoroutine (ImageFadeDownUp_3 ());
					RayCastTesting.drop_3_ = false;
			}
			if (RayCastTesting.pik_up_1_) {
					EnablePublic ();
					fadeImage.SetActive (true);
					CameraStatus = 1;
					StartCoroutine (ImageFadePickUp ());
					RayCastTesting.pik_up_1_ = false;
			}
			if (RayCastTesting.drop_1_) {
					// Drop 1 also stops the bus here; its coroutine zeroes velocity again.
					GetComponent<Rigidbody> ().velocity = Vector3.zero;
					fadeImage.SetActive (true);
					StartCoroutine (ImageFadeDownUp ());
					RayCastTesting.drop_1_ = false;
			}
			if (RayCastTesting.pik_up_2_) {
					print ("iam in");
					EnablePublic_2 ();
					fadeImage.SetActive (true);
					CameraStatus = 1;
					StartCoroutine (ImageFadePickUp_2 ());
					RayCastTesting.pik_up_2_ = false;
			}
			if (RayCastTesting.drop_2_) {
					fadeImage.SetActive (true);
					StartCoroutine (ImageFadeDownUp_2 ());
					RayCastTesting.drop_2_ = false;
			}
		
	}





		/// <summary>
		/// A "HealthDemage" trigger takes one life, and the loss is found by GameOver_Check in the
		/// next Update. A "public" trigger is hidden, and a "DropPoint" trigger does nothing here.
		/// </summary>
		void OnTriggerEnter(Collider other){
				if (other.gameObject.tag == "HealthDemage") {
						health -= 1; 
				}
				lifves_text.text = "LIVES: " + health.ToString ();

				if(other.gameObject.tag == "public")
						{other.gameObject.SetActive (false);
				

				}

				else if(other.gameObject.tag == "DropPoint"){
						
				}
				
		}

/// <summary>
/// Hitting a "Man" kills that walker and ends the level. Driving, the timer and further checks
/// stop, the bus is frozen under the bus stop camera, and Man_Collider_Fade_Image shows the game
/// over panel after its delays.
/// </summary>
void OnCollisionEnter (Collision other)			//touch with men
		{
		if (other.gameObject.tag == "Man") {
			pedestrianHit=1;
			other.gameObject.GetComponent<Animator>().SetBool("Die",true);
			other.gameObject.GetComponent<CharacterController>().enabled=false;
			other.gameObject.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled=false;
			// Takes driving away so the frozen bus gets no further input.
			Enable_Disable_BussController(false);
			// Flag read by the hit walker's Walking_Person.
			other.gameObject.GetComponent<Walking_Person>().isPoint_A=true;
			fadeImage.SetActive (true);
			CameraStatus =1;
			SwitchCamera (CameraStatus);
			GetComponent<Rigidbody> ().velocity = Vector3.zero;
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX |
				RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
				RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			// Used only for its transform, which is the walker's own, to place the particle
			// effect.
			CharacterController characterController = other.gameObject.GetComponent<CharacterController> ();
			Instantiate (affects,characterController.transform.position,characterController.transform.rotation);

			GetComponent<EVP.VehicleAudio>().enabled = false;
			// Setting over here keeps GameOver_Check and GameComplete from running, so only the
			// coroutine shows the panel.
			over = true;
			time_true=false;
			fadeImage.SetActive (true);
			StartCoroutine (Man_Collider_Fade_Image ());
			}


		}

	/// <summary>
	/// Runs the fade for one second, hides the fade image, then waits three seconds. After that it
	/// applies the current CameraStatus and shows the game over panel, four seconds after the hit
	/// in all.
	/// </summary>
	IEnumerator Man_Collider_Fade_Image(){

		counter = 0;
		checkPointChecker = true;
		yield return new WaitForSeconds (1f);
	
		checkPointChecker = false;
		fadeImage.SetActive (false);
	
		yield return new WaitForSeconds (3f);
		SwitchCamera (CameraStatus);
		GameOver_Panel ();

	}
	/// <summary>
	/// Ends the level when time runs out or lives reach zero. Health is forced to 0 for the label,
	/// the timer and driving stop, and over is set so Update calls this only once.
	/// </summary>
	void GameOver_Check(){

		if (timer <= 0 || health <= 0) {
			health=0;
			time_true=false;
				Enable_Disable_BussController(false);
			 over=true;
			GameOver_Panel();
		
		} 

	}
	/// <summary>
	/// Compares the fares with targetMoney. For example, a target of 50 with fares of 52 wins.
	/// complete is set first so Update never starts a second panel coroutine.
	/// </summary>
	void GameComplete(){
			if (total_Given_Money >= targetMoney) {
					complete = true;
					total_Given_Money = 0;
					Enable_Disable_BussController (false);
				
				StartCoroutine (GameComplete_Panel());
					time_true=false;
			}
	
	}

	/// <summary>
	/// Looks up the object named "Canvas" on each call, which must carry a UI_Controller.
	/// </summary>
	void GameOver_Panel(){
		UI_Controller uiController = GameObject.Find ("Canvas").GetComponent<UI_Controller> ();
				uiController.GameOver ();
				game_over_check = false;
		}

/// <summary>
/// Stores the best star count under a per-level key, so level 3 uses "3_Star_". It also stores the
/// level just played as "PrevLevel". If that level is the highest unlocked one, it moves
/// SelectedLevel on by one and unlocks it. The panel appears three seconds later.
/// </summary>
IEnumerator GameComplete_Panel(){
	
		starCount = 0;
		
		Given_Stars ();
		// A missing key reads as 0, so the first win always stores its star count.
		int prevStars=PlayerPrefs.GetInt(LevelController.SelectedLevel+"_Star_");
		if (prevStars > starCount) {
			PlayerPrefs.SetInt (LevelController.SelectedLevel + "_Star_", prevStars);
		} else {
			PlayerPrefs.SetInt (LevelController.SelectedLevel + "_Star_", starCount);
		}
		PlayerPrefs.SetInt ("PrevLevel", LevelController.SelectedLevel);

		
		int totalUnlockLevel= PlayerPrefs.GetInt("TotalLevelsUnlock");
		// For example, with 4 unlocked, winning level 4 makes SelectedLevel 5 and stores 5, while
		// winning level 2 changes nothing. Winning level 10 moves SelectedLevel to 11 but stores
		// nothing, as the limit is 10.
		if (totalUnlockLevel == LevelController.SelectedLevel) {
			LevelController.SelectedLevel++;
			if(LevelController.SelectedLevel <=10)
			PlayerPrefs.SetInt ("TotalLevelsUnlock", LevelController.SelectedLevel);
		}
	
		yield return new WaitForSeconds (3f);
		UI_Controller uiController = GameObject.Find ("Canvas").GetComponent<UI_Controller> ();
				uiController.GameComplete ();
				 game_over_check = false;
	}





		/// <summary>
		/// The callers set CameraStatus to 1 first, so both SwitchCamera calls keep the bus stop
		/// camera active around the move.
		/// </summary>
		void ChangePosition(){

				SwitchCamera (CameraStatus);

				transform.position = pikUp_1_Reset_Position.transform.position;

				SwitchCamera (CameraStatus);
		}

		void ChangePosition_2(){
		SwitchCamera (CameraStatus);
		transform.position = pikUp_2_Reset_Position.transform.position;
		SwitchCamera (CameraStatus);
		}

		void ChangePosition_3(){
		SwitchCamera (CameraStatus);

				transform.position = pikUp_3_Reset_Position.transform.position;

				SwitchCamera (CameraStatus);
		}

	void ChangePosition_4(){
		SwitchCamera (CameraStatus);
				
				transform.position = pikUp_4_Reset_Position.transform.position;
				
				SwitchCamera (CameraStatus);
		}

	void ChangePosition_5(){
		SwitchCamera (CameraStatus);
				
				transform.position = pikUp_5_Reset_Position.transform.position;
				
				SwitchCamera (CameraStatus);
		}

		/// <summary>
		/// Same pattern as the pickup moves, using the drop reset point.
		/// </summary>
		void Bus_Reset_Position_Drop1(){
				
				SwitchCamera (CameraStatus);
				
				transform.position = bus_reset_drop1.transform.position;
				
				SwitchCamera (CameraStatus);
		}

	void Bus_Reset_Position_Drop2(){
		
		SwitchCamera (CameraStatus);
		
		transform.position = bus_reset_drop2.transform.position;
		
		SwitchCamera (CameraStatus);
	}

	void Bus_Reset_Position_Drop3(){
		
		SwitchCamera (CameraStatus);
		
		transform.position = bus_reset_drop3.transform.position;
		
		SwitchCamera (CameraStatus);
	}

	void Bus_Reset_Position_Drop4(){
		
		SwitchCamera (CameraStatus);
		
		transform.position = bus_reset_drop4.transform.position;
		
		SwitchCamera (CameraStatus);
	}

	void Bus_Reset_Position_Drop5(){
		
		SwitchCamera (CameraStatus);
		
		transform.position = bus_reset_drop5.transform.position;
		
		SwitchCamera (CameraStatus);
	}





	
		/// <summary>
		/// Every passenger of stop 1 needs an AMINATIONController, or the loop stops at the first
		/// one without it.
		/// </summary>
		void EnablePublic(){

				for (int i = 0; i < Public.Length; i++) {
						
						Public [i].GetComponent<AMINATIONController> ().CanWalk (true);
				}
		
		}


	void EnablePublic_2(){
		
		for (int i = 0; i < Public_2.Length; i++) {
			
			Public_2 [i].GetComponent <AMINATIONController> ().CanWalk(true);
		}
		
	}

	void EnablePublic_3(){
		
		for (int i = 0; i < Public_3.Length; i++) {
			
			Public_3 [i].GetComponent <AMINATIONController> ().CanWalk(true);
		}
		
	}

	void EnablePublic_4(){
		
		for (int i = 0; i < Public_4.Length; i++) {
			
			Public_4 [i].GetComponent <AMINATIONController> ().CanWalk(true);
		}
		
	}

	void EnablePublic_5(){
		
		for (int i = 0; i < Public_5.Length; i++) {
			
			Public_5 [i].GetComponent <AMINATIONController> ().CanWalk(true);
		}
		
		}




	/// <summary>
	/// Turns one camera off before turning the other on, so only one is active afterwards.
	/// </summary>
	void SwitchCamera ( int cameraStatus){
		if (cameraStatus == 1) {
			MainCamera.SetActive (false);
			BusStopCamera.SetActive (true);
		} else if(cameraStatus==0){
			BusStopCamera.SetActive (false);
			MainCamera.SetActive (true);
		}
		
		
	}


		/// <summary>
		/// Only stop 1's passengers are stopped, and every drop coroutine calls this.
		/// </summary>
		void DisablePublic(){
				for (int i = 0; i < Public.Length; i++) {
					
					Public [i].GetComponent <AMINATIONController> ().CanWalk(false);
				}
		
		}




		void PublicPosition(){

				
		
		}



		/// <summary>
		/// Copies each stop-1 passenger to its creation point and sets it walking. It adds a fare
		/// from Random.Range(5, 10), which is 5 to 9 because the int form never returns its upper
		/// bound. Three passengers add 15 to 27, and the label shows the new total.
		/// </summary>
		void CreatePublic(){

				for (int i = 0; i < Public.Length; i++) {
						
						GameObject passenger = (GameObject)Instantiate (Public [i], Drop_CreationPoint1 [i].transform.position, Drop_CreationPoint1 [i].transform.rotation);
						passenger.SetActive (true);
						passenger.GetComponent <AMINATIONController> ().CanWalk (true);
						int	money = UnityEngine.Random.Range (5, 10);
						total_Given_Money += money;
					}
				moneyText.text = total_Given_Money.ToString();
		}

	/// <summary>
	/// Stop 2 fares are 10 to 14 each, drawn in the same way as stop 1.
	/// </summary>
	void CreatePublic_2(){
		
		for (int i = 0; i < Public_2.Length; i++) {
			
			GameObject passenger = (GameObject)Instantiate (Public_2 [i], Drop2_CreationPoint2 [i].transform.position, Drop2_CreationPoint2 [i].transform.rotation);
			passenger.SetActive (true);
			passenger.GetComponent <AMINATIONController> ().CanWalk (true);

			int	money = UnityEngine.Random.Range (10, 15);
			total_Given_Money += money;
		}
		moneyText.text = total_Given_Money.ToString();
	}

	/// <summary>
	/// Stop 3 fares are 15 to 19 each.
	/// </summary>
	void CreatePublic_3(){
		
		for (int i = 0; i < Public_3.Length; i++) {
			
			GameObject passenger = (GameObject)Instantiate (Public_3 [i], Drop3_CreationPoint3 [i].transform.position, Drop3_CreationPoint3 [i].transform.rotation);
			passenger.SetActive (true);
			passenger.GetComponent <AMINATIONController> ().CanWalk (true);
			
			int	money = UnityEngine.Random.Range (15, 20);
			total_Given_Money += money;
		}
		moneyText.text = total_Given_Money.ToString();
	}

	/// <summary>
	/// Stop 4 fares are 20 to 24 each.
	/// </summary>
	void CreatePublic_4(){
		
		for (int i = 0; i < Public_4.Length; i++) {
			
			GameObject passenger = (GameObject)Instantiate (Public_4 [i], Drop4_CreationPoint4 [i].transform.position, Drop4_CreationPoint4 [i].transform.rotation);
			passenger.SetActive (true);
			passenger.GetComponent <AMINATIONController> ().CanWalk (true);
			
			int	money = UnityEngine.Random.Range (20, 25);
			total_Given_Money += money;
		}
		moneyText.text = total_Given_Money.ToString();
	}

	/// <summary>
	/// Stop 5 fares are 25 to 29 each. These drops are the only places in this class where the fare
	/// total grows.
	/// </summary>
	void CreatePublic_5(){
		
		for (int i = 0; i < Public_5.Length; i++) {

			GameObject passenger = (GameObject)Instantiate (Public_5 [i], Drop5_CreationPoint5 [i].transform.position, Drop5_CreationPoint5 [i].transform.rotation);
			passenger.SetActive (true);
			passenger.GetComponent <AMINATIONController> ().CanWalk (true);
			int	money = UnityEngine.Random.Range (25, 30);
			total_Given_Money += money;
		}
		moneyText.text = total_Given_Money.ToString();
	}

	
	/// <summary>
	/// The pickup sequence, repeated for stops 2 to 5. It freezes the bus, mutes it, takes away
	/// driving and starts the fade. After one second it plays the stop music, ends the fade and
	/// moves the bus under the bus stop camera. After eight more seconds it restores audio, frees
	/// the bus, returns to the main camera and restores driving.
	/// </summary>
	IEnumerator ImageFadePickUp(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX |
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		Enable_Disable_BussController (false);
		yield return  new WaitForSeconds (1f);



		if (soundController != null) {
			soundController.BussStop_Music ();
		}

		checkPointChecker = false;
		fadeImage.SetActive (false);
		CameraStatus = 1;
		ChangePosition();
		yield return new WaitForSeconds (8f);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		// None clears every freeze set at the start, so physics moves the bus again.
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
		CameraStatus = 0;
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
	}



	/// <summary>
	/// Pickup 2 follows pickup 1, but zeroes velocity before freezing.
	/// </summary>
	IEnumerator ImageFadePickUp_2(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		Enable_Disable_BussController (false);
		yield return  new WaitForSeconds (1f);




		if (soundController != null) {
			soundController.BussStop_Music ();
		}
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		CameraStatus = 1;
		ChangePosition_2();
		yield return new WaitForSeconds(8f);

		CameraStatus = 0;




		SwitchCamera (CameraStatus);
	  Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Pickup 3 follows the same sequence.
	/// </summary>
	IEnumerator ImageFadePickUp3(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		Enable_Disable_BussController (false);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		yield return  new WaitForSeconds (1f);


		if (soundController != null) {
			soundController.BussStop_Music ();
		}
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		CameraStatus = 1;
		ChangePosition_3();
		yield return new WaitForSeconds(8f);
		
		CameraStatus = 0;
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}



	/// <summary>
	/// Pickup 4 follows the same sequence.
	/// </summary>
	IEnumerator ImageFadePickUp4(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;

		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		Enable_Disable_BussController (false);
		yield return  new WaitForSeconds (1f);


		if (soundController != null) {
			soundController.BussStop_Music ();
		}
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		CameraStatus = 1;
		ChangePosition_4();
		yield return new WaitForSeconds(8f);
		
		CameraStatus = 0;
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Pickup 5 follows the same sequence.
	/// </summary>
	IEnumerator ImageFadePickUp5(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
		Enable_Disable_BussController (false);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		yield return  new WaitForSeconds (1f);


		if (soundController != null) {
			soundController.BussStop_Music ();
		}
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		CameraStatus = 1;
		ChangePosition_5();
		yield return new WaitForSeconds(8f);
		
		CameraStatus = 0;
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}


	/// <summary>
	/// The drop sequence, repeated for stops 2 to 5. It stops and freezes the bus like a pickup,
	/// then after one second moves it to the drop reset point. It stops stop 1's passengers and
	/// spawns the drop passengers with their fares, so the next Update's GameComplete may see the
	/// target reached.
	/// </summary>
	IEnumerator ImageFadeDownUp(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		Enable_Disable_BussController (false);
		yield return  new WaitForSeconds (1f);


		if (soundController != null) {
			soundController.BussStop_Music ();
		}

		Bus_Reset_Position_Drop1();
		checkPointChecker = false;
		fadeImage.SetActive (false);
		CameraStatus = 1;
		DisablePublic();
		CreatePublic();
		yield return new WaitForSeconds(8f);
		CameraStatus = 0; 
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Drop 2 follows the same sequence with CreatePublic_2.
	/// </summary>
	IEnumerator ImageFadeDownUp_2(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		Enable_Disable_BussController (false);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		yield return  new WaitForSeconds (1f);

		if (soundController != null) {
			soundController.BussStop_Music ();
		}

		Bus_Reset_Position_Drop2();
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		CameraStatus = 1;
		DisablePublic();
		CreatePublic_2();
		yield return new WaitForSeconds(8f);
		CameraStatus = 0; 
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Drop 3 follows the same sequence, ending the fade before the move.
	/// </summary>
	IEnumerator ImageFadeDownUp_3(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		Enable_Disable_BussController (false);
		yield return  new WaitForSeconds (1f);


		if (soundController != null) {
			soundController.BussStop_Music ();
		}
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		Bus_Reset_Position_Drop3();
		CameraStatus = 1;
		DisablePublic();
		CreatePublic_3();
		yield return new WaitForSeconds(8f);
		CameraStatus = 0; 
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}


	/// <summary>
	/// Drop 4 follows the same sequence as drop 3.
	/// </summary>
	IEnumerator ImageFadeDownUp_4(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		Enable_Disable_BussController (false);
		yield return  new WaitForSeconds (1f);


		if (soundController != null) {
			soundController.BussStop_Music ();
		}
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		Bus_Reset_Position_Drop4();
		CameraStatus = 1;
		DisablePublic();
		CreatePublic_4();
		yield return new WaitForSeconds(8f);
		CameraStatus = 0; 
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Drop 5 follows the same sequence as drop 3.
	/// </summary>
	IEnumerator ImageFadeDownUp_5(){
		
		counter = 0;
		checkPointChecker = true;
		gameObject.GetComponent<Rigidbody>().velocity=Vector3.zero;
		Enable_Disable_BussController (false);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | 
			RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX |
			RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		GetComponent<EVP.VehicleAudio> ().enabled = false;
		yield return  new WaitForSeconds (1f);


		if (soundController != null) {
			soundController.BussStop_Music ();
		}
		checkPointChecker = false;
		fadeImage.SetActive (false);
		print ("busStop");
		Bus_Reset_Position_Drop5();
		CameraStatus = 1;
		DisablePublic();
		CreatePublic_5();
		yield return new WaitForSeconds(8f);
		CameraStatus = 0; 
		SwitchCamera (CameraStatus);
		Enable_Disable_BussController (true);
		GetComponent<EVP.VehicleAudio> ().enabled = true;
		gameObject.GetComponent<Rigidbody> ().constraints.Equals (true);
		gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
	}

	/// <summary>
	/// Turns the EVP VehicleController on this object on or off, which decides whether the player
	/// can drive.
	/// </summary>
	public void Enable_Disable_BussController(bool isEnable){
		GetComponent<EVP.VehicleController>().enabled=isEnable;

	}

	/// <summary>
	/// More time left gives more stars: 70 seconds or more gives 3, 10 or more gives 2, and
	/// anything less gives 1. For example, a timer of 45.2 gives 2 stars and enables img1 and img2.
	/// It only enables images and never disables any.
	/// </summary>
	void Given_Stars(){
		starCount = 0;
		if (timer >= 70f) {
			img1.GetComponent <Image>().enabled=true;
			img2.GetComponent <Image>().enabled=true;
			img3.GetComponent <Image>().enabled=true;
			starCount = 3;
		} else if (timer >= 10f) {
			img1.GetComponent <Image>().enabled=true;
			img2.GetComponent <Image>().enabled=true;
			starCount = 2;
		} else {
			starCount = 1;
			img1.GetComponent <Image>().enabled=true;
		}
	}

}
