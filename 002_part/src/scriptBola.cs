/*
 * Drives the bowling ball's sounds and lane behaviour. Each frame it spins the arrow object, and
 * while the ball is between z 52 and 56 it locks vertical movement and attaches the animated ball
 * to it. Hitting the "pista" collider plays sounds and starts a wait; after six seconds the ball
 * is moved to z 57.5 and freed. Triggers at the lane and gutter ends play their own sounds, and
 * the gutter trigger also frees the ball and attaches the animated ball.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptBola : MonoBehaviour
{
    public AudioClip[] audGolpe;
    /// <summary>
    /// Index into audGolpe, advanced before each use so hits cycle through 1, 2, 0; audGolpe needs
    /// at least three clips.
    /// </summary>
    private int audCount;

    private float timeEspera;
    private bool timeOn;
    public GameObject flechas;
    public Transform bolaAnimada;

    // Use this for initialization
    public virtual void Start()
    {
        timeOn = false;
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
    }

    // Update is called once per frame
    public virtual void Update()
    {
        bool fe = true;
        flechas.transform.Rotate(-Vector3.forward * 50 * Time.deltaTime);
        if (transform.position.z > 52 && transform.position.z < 56)
        {
            // Assigning FreezePositionY replaces any other constraint flags, and this runs on
            // every frame the ball is in range.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY;
            if (bolaAnimada.gameObject.activeSelf == fe)
            {
                bolaAnimada.position = transform.position;
                // Parenting makes the animated ball follow this ball from now on.
                bolaAnimada.parent = transform;
            }
        }

        if (timeOn)
        {
            timeEspera += 1 * Time.deltaTime;
            // timeEspera is not reset when a new lane collision sets timeOn again, so the six
            // seconds count from the first contact after the last reset.
            if (timeEspera > 6)
            {
                Vector3 mipos = transform.position;
                mipos.z = 57.5f;
                transform.position = mipos;

                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                timeOn = false;
                timeEspera = 0;
            }
        }
    }

    public virtual void OnTriggerEnter(Collider otro)
    {
        bool fe = true;
        if (otro.transform.name == "finPistaAudio")
        {
            otro.transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
            otro.transform.GetComponent<AudioSource>().Play();
            // Reaching the lane end cancels the pending six-second reposition.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
            timeOn = false;
            timeEspera = 0;
        }

        if (otro.transform.name == "finCanaletaAudio")
        {
            otro.transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
            otro.transform.GetComponent<AudioSource>().Play();
        }

        if (otro.transform.tag == "canaleta")
        {
            otro.transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
            otro.transform.GetComponent<AudioSource>().Play();

            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            if (bolaAnimada.gameObject.activeSelf == fe)
            {
                bolaAnimada.position = transform.position;
                bolaAnimada.parent = transform;
            }
        }
    }

    public virtual void OnTriggerExit(Collider otro)
    {
        if (otro.transform.tag == "canaleta") otro.transform.GetComponent<AudioSource>().Stop();
    }

    public virtual void OnCollisionEnter(Collision otro)
    {
        if (otro.transform.name == "pista")
        {
            otro.transform.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
            otro.transform.GetComponent<AudioSource>().Play();
            
            // Impact clips play only while the animated ball is hidden.
            if (bolaAnimada.gameObject.activeSelf == false)
            {
                audCount++;
                if (audCount > 2) audCount = 0;
                GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
                GetComponent<AudioSource>().clip = audGolpe[audCount];
                GetComponent<AudioSource>().Play();
            }
            timeOn = true;
        }
    }
    public virtual void OnCollisionExit(Collision otro)
    {
        if (otro.transform.name == "pista")
            otro.transform.GetComponent<AudioSource>().Stop();
    }

    public virtual void Main()
    {
    }
}
