/*
 * Blinks the material between fully transparent and opaque red every 0.3 seconds by having a
 * coroutine relaunch itself after each wait.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;


public class DestinationIndicator : MonoBehaviour {






	// Use this for initialization
	void Start () {
		StartCoroutine (SwitchColor ());
	}

	IEnumerator SwitchColor(){
		float alpha = GetComponent<MeshRenderer> ().material.color.a;
			// Any alpha other than exactly 1 counts as hidden and turns opaque.
			if (alpha == 1f) {
				GetComponent<MeshRenderer>().material.color = new Color32 (255, 8, 8, 0);
			} else {
				GetComponent<MeshRenderer> ().material.color = new Color32 (255, 8, 8, 255);
			}
			yield return new WaitForSeconds (0.3f);
			StartCoroutine (SwitchColor ());
		}
	

	// Update is called once per frame
	void Update () {



		}
}
