/*
 * Handles one pin. It plays its sound when the ball hits it, or when it first enters the "centro"
 * trigger, which happens only once. It destroys itself when it falls below y -3 or enters the
 * "destructor" or "finPistaAudio" triggers. Each time it enters a trigger tagged "boliches", it
 * reports one hit to the scriptCuentaBolos on "cuentaBolos".
 */
using System;
using UnityEngine;

[Serializable]
public class scriptBolos : MonoBehaviour
{
    private GameObject scrCuentaBolos;

    /// <summary>
    /// Set to 1 after the first "centro" sound so later entries stay silent.
    /// </summary>
    private int numeroToques;

	// Use this for initialization
    public virtual void Start () {
        numeroToques = 0;
        scrCuentaBolos = GameObject.Find("cuentaBolos");
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
    }
	
	// Update is called once per frame
    public virtual void Update () {

        if (transform.position.y < -3) Destroy(gameObject);
    }
    public virtual void OnCollisionEnter(Collision otro)
    {
        if (otro.transform.name == "bola") GetComponent<AudioSource>().Play();
    }

    public virtual void OnTriggerEnter(Collider otro)
    {
        if (otro.transform.name == "centro" && gameObject != null && numeroToques == 0)
        {
            GetComponent<AudioSource>().Play();
            numeroToques = 1;
        }
        if (otro.transform.name == "destructor") Destroy(gameObject);
        if (otro.transform.name == "finPistaAudio") Destroy(gameObject);

        if (otro.transform.tag == "boliches") scrCuentaBolos.GetComponent<scriptCuentaBolos>().ContarGolpes(1);
    }

    public virtual void Main()
    {
    }
}
