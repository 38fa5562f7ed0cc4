/*
 * A balloon that can be tapped for a prize. Start waits, then plays a prize clip chosen by the
 * balloon's number. Update stops its physics once it drops low enough. A tap routes by name to one
 * of three coroutines. Each coroutine hides the balloon through AudioGlobos, turns on
 * "texGameOver" under the scriptToque on "Main Camera", and destroys the balloon. Globo2 also
 * unlocks one more ball or pin, alternating between them through a saved flag.
 */
using UnityEngine;
using System.Collections;

public class scriptGlobo : MonoBehaviour {

	public AudioClip[] audPremios;

	scriptToque scrToque;

	public IEnumerator Start () {
		scrToque = GameObject.Find ("Main Camera").GetComponent<scriptToque> ();
		yield return new WaitForSeconds (4.388f);
		// Character 5 of the name is the digit after "globo". For example, "globo3(Clone)" gives
		// '3', so the child used is "globoBaja3".
		transform.Find ("globoBaja" + transform.name [5]).GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SaveFx");
		
	
		// Only clone names match here. Balloon N plays audPremios[N-1], so globo4 needs at least
		// four clips in the array.
		if (transform.name == "globo4(Clone)") {
			transform.Find ("globoBaja4").GetComponent<AudioSource> ().clip = audPremios [3];
			transform.Find ("globoBaja4").GetComponent<AudioSource> ().Play ();
		} else if (transform.name == "globo3(Clone)") {
			transform.Find ("globoBaja3").GetComponent<AudioSource> ().clip = audPremios [2];
			transform.Find ("globoBaja3").GetComponent<AudioSource> ().Play ();
		} else if (transform.name == "globo2(Clone)") {
			transform.Find ("globoBaja2").GetComponent<AudioSource> ().clip = audPremios [1];
			transform.Find ("globoBaja2").GetComponent<AudioSource> ().Play ();
		} else if (transform.name == "globo1(Clone)") {
			transform.Find ("globoBaja1").GetComponent<AudioSource> ().clip = audPremios [0];
			transform.Find ("globoBaja1").GetComponent<AudioSource> ().Play ();
		}
	}

	public void Update () {
		// Once y falls below 1.62, the rigidbody turns kinematic and stops moving under gravity.
		// Nothing sets it back.
		if (!(transform.position.y >= 1.62f)) {
			transform.GetComponent<Rigidbody> ().isKinematic = true;
		}
	}

	public void OnMouseDown () {
		SelecGloboNombre (transform.name);
	}

	public void SelecGloboNombre (string n) {
		print (n);
		// Both the clone name and the plain name are accepted. globo1 and globo2 share the Globo2
		// reward.
		if (n == "globo1(Clone)" || n == "globo1") {
			StartCoroutine (Globo2 (n));
		} else if (n == "globo2(Clone)" || n == "globo2") {
			StartCoroutine (Globo2 (n));
		} else if (n == "globo3(Clone)" || n == "globo3") {
			StartCoroutine (Globo3 (n));
		} else if (n == "globo4(Clone)" || n == "globo4") {
			StartCoroutine (Globo4 ());
		}
	}

	public IEnumerator Globo2 (string n) {
		
		AudioGlobos ();

		// A CambioPremio of 0 tries balls first and a value of 1 tries pins first. Each unlock
		// flips the flag. For example, with flag 0 and bolasActivas 4, bolasActivas becomes 5, is
		// saved, and the flag becomes 1. When both counters are at 10, nothing unlocks and the
		// flag stays the same.
		if (PlayerPrefs.GetInt ("CambioPremio") == 0) {
			if (scrToque.bolasActivas < 10) {
				PlayerPrefs.SetInt ("CambioPremio", 1);
				scrToque.bolasActivas++;
				PlayerPrefs.SetInt ("SaveBolasActivas", scrToque.bolasActivas);
				transform.Find ("desbloqueo").gameObject.SetActive (true);
			} else if (scrToque.bolosActivos < 10) {
				PlayerPrefs.SetInt ("CambioPremio", 1);
				scrToque.bolosActivos++;
				PlayerPrefs.SetInt ("SaveBolosActivos", scrToque.bolosActivos);
				transform.Find ("desbloqueo").gameObject.SetActive (true);
			}
		} else if (PlayerPrefs.GetInt ("CambioPremio") == 1) {
			if (scrToque.bolosActivos < 10) {
				PlayerPrefs.SetInt ("CambioPremio", 0);
				scrToque.bolosActivos++;
				PlayerPrefs.SetInt ("SaveBolosActivos", scrToque.bolosActivos);
				transform.Find ("desbloqueo").gameObject.SetActive (true);
			} else if (scrToque.bolasActivas < 10) {
				PlayerPrefs.SetInt ("CambioPremio", 0);
				scrToque.bolasActivas++;
				PlayerPrefs.SetInt ("SaveBolasActivas", scrToque.bolasActivas);
				transform.Find ("desbloqueo").gameObject.SetActive (true);
			}
		}
		transform.Find ("particulas").gameObject.SetActive (true);
		GameObject particulas = transform.Find ("particulas").gameObject;
		// Detached, the particles no longer follow the balloon's transform. They also have to be
		// destroyed on their own, since destroying the balloon no longer takes them with it.
		particulas.transform.parent = null;
		scrToque.MenuGanado ();
		// The game-over text appears two seconds after MenuGanado.
		yield return new WaitForSeconds (2);
		scrToque.transform.Find ("texGameOver").GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SaveFx");
		scrToque.transform.Find ("texGameOver").gameObject.SetActive (true);

		yield return new WaitForSeconds (9.2f);
		Destroy (particulas);
		Destroy (gameObject);
	}

	public IEnumerator Globo3 (string n) {
		
		AudioGlobos ();

		transform.Find ("particulas").gameObject.SetActive (true);
		GameObject particulas = transform.Find ("particulas").gameObject;
		particulas.transform.parent = null;
		// Waits for the pop clip to finish plus 0.8 seconds before showing the game-over text.
		yield return new WaitForSeconds (GetComponent<AudioSource> ().clip.length + .8f);
		scrToque.transform.Find ("texGameOver").GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SaveFx");
		scrToque.transform.Find ("texGameOver").gameObject.SetActive (true);

		yield return new WaitForSeconds (9.2f);
		Destroy (particulas);
		Destroy (gameObject);
	}

	public IEnumerator Globo4 () {
		
		AudioGlobos ();

		// Globo4 has no particles and no extra delay after the pop.
		yield return new WaitForSeconds (GetComponent<AudioSource> ().clip.length);
		scrToque.transform.Find ("texGameOver").GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SaveFx");
		scrToque.transform.Find ("texGameOver").gameObject.SetActive (true);
		Destroy (gameObject);
	}

	public void AudioGlobos () {
		// Hides the balloon at once, and takes no more taps, while its AudioSource keeps playing the pop.
		GetComponent<Renderer> ().enabled = false;
		GetComponent<Collider> ().enabled = false;
		GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SaveFx");
		GetComponent<AudioSource> ().Play ();
	}
}
