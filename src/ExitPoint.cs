using UnityEngine;
using UnityEngine.UI;

public class ExitPoint : MonoBehaviour {

	public int money;
	public Text moneyText;
	private int temp;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){

		// Any collider tagged "public" entering this trigger is hidden.
		if (other.tag == "public") {
			other.gameObject.SetActive (false);

		}

	}
}
