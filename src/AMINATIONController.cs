/*
 * Copies the public canWalk flag into the Animator's canWalk bool every frame, so setting the
 * field or calling CanWalk drives the walk animation.
 */
using UnityEngine;

public class AMINATIONController : MonoBehaviour {


	public bool canWalk;

	private Animator animator;

	private Ray ray;
	private RaycastHit hit;
	private Vector3 tem;



	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
		 
	}

	// Update is called once per frame
	void Update () {



		if (canWalk) {
			animator.SetBool ("canWalk", true);
		} else if (!canWalk) {
			
			animator.SetBool ("canWalk", false);

		}

	}

	public void CanWalk(bool walk){
		canWalk = walk;

	}




	void OnTriggerEnter(Collider other){


		if (other.gameObject.tag == "player") {

			print ("fasddfklasdflasdflkasdjflkajdslfkjasdklfjasdlkfjlsadkjflksadjfsladkjflksdajflskadj00");
			// Touching any collider tagged player hides this object.
			gameObject.SetActive (false);
		}



	}
}
