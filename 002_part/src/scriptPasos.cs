/*
 * Plays a footstep sound at the saved effects volume when this trigger touches "pista" or
 * "pisoPies". It turns its own collider off once it touches anything tagged "canaleta".
 */
using UnityEngine;

public class scriptPasos : MonoBehaviour {

	public void Start () {
		GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SaveFx");
	}
	public void OnTriggerEnter (Collider otro) {

		if (otro.transform.name == "pista" || otro.transform.name == "pisoPies") {
			GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SaveFx");
			GetComponent<AudioSource> ().Play ();
		}

		if (otro.transform.tag == "canaleta") {
			GetComponent<Collider> ().enabled = false;
		}

	}

}
