/*
 * Attaches a component whose Start and Update methods do nothing.
 */
using UnityEngine;


public class RadialBar : MonoBehaviour {

    void Start () {
		
	}
	

	void Update () {
		
	}
}
