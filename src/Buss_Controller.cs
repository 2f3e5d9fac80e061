using UnityEngine;

public class Buss_Controller : MonoBehaviour {


	private Rigidbody rb;
	/// <summary>
	/// Static, so all instances share one button state; a release on any instance clears it for
	/// all.
	/// </summary>
	private static bool isForward;
	private static bool isBackward;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update () {
		if (isForward) {
		} 

	}

	public void isForwardDown(){
		isForward = true;
	}

	public void isForwardUp(){
		isForward = false;
	}

	public void isBackwardDown(){
		isBackward = true;
	}

	public void isBackwardUp(){
		isBackward = false;
	}


}
