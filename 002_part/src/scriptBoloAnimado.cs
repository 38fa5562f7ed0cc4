/*
 * Plays a character's reaction after each throw. RecibeDatos adds the pins knocked down to a
 * running count and records which throw of the frame it was. AnimacionBolo, run as a coroutine,
 * then picks a random animation and cartoon sound from those two values, waits for the animation's
 * default clip plus a second, and re-enables the arrow object. Ten pins choose among five
 * celebration reactions and fewer pins among four others. The count is cleared after a ten-pin
 * first throw and after every second throw, so a partial first throw carries into the second.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class scriptBoloAnimado : MonoBehaviour
{
    /// <summary>
    /// Running pin total for the current frame: for example, 7 on the first throw plus 3 on the
    /// second gives 10, which takes the ten-pin branch.
    /// </summary>
    public int numeroBolos;
    /// <summary>
    /// Throw number within the frame, 1 or 2; any other value picks no reaction but still waits and
    /// re-shows the arrows.
    /// </summary>
    private int bolasTiradas;
    public GameObject flechas;

    /// <summary>
    /// Indices 0, 2, 3, 4, 5, 6 and 7 are used, so at least eight clips are required.
    /// </summary>
    public AudioClip[] audCartoon;

    public virtual void Start()
    {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
    }

    public virtual IEnumerator AnimacionBolo()
    {
        int aleatorio1 = new int();

        // Volume is re-read on every reaction, so a changed effects setting applies right away.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
        if (bolasTiradas == 1)
        {
            if (numeroBolos == 10)
            {
                // Cleared here so that the next RecibeDatos call starts from zero.
                numeroBolos = 0;
                int aleatorio = new int();
                // Range with int bounds excludes the upper bound, giving 0 to 24: the first branch
                // gets 6 values, the next three get 5 each and the last gets 4 (21 to 24).
                aleatorio = UnityEngine.Random.Range(0, 25);
                // Strike
                if (aleatorio < 6)
                {
                    GetComponent<AudioSource>().clip = audCartoon[0];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("strike");
                }
                // rezo
                else if (aleatorio < 11)
                {
                    GetComponent<AudioSource>().clip = audCartoon[7];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("reza");
                }
                // punos abajo
                else if (aleatorio < 16)
                {
                    GetComponent<AudioSource>().clip = audCartoon[3];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("punos");
                }
                // salto con puño abajo
                else if (aleatorio < 21)
                {
                    GetComponent<Animation>().CrossFade("salto");
                    GetComponent<AudioSource>().clip = audCartoon[2];
                    GetComponent<AudioSource>().Play();
                }
                // Salto medio giro
                else if (aleatorio < 26)
                {
                    GetComponent<AudioSource>().clip = audCartoon[2];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("saltoJiro");
                }
            }
            // si hace menos de 10 bolos
            else if (numeroBolos < 10)
            {
                aleatorio1 = new int();
                // This gives 0 to 19, so "cabezazo" gets six values, "manoCabeza" and "aplauso"
                // five each, and "pataleo" four.
                aleatorio1 = UnityEngine.Random.Range(0, 20);
                // cabezazo
                if (aleatorio1 < 6)
                    GetComponent<Animation>().CrossFade("cabezazo");
                // rascarse cabeza
                else if (aleatorio1 < 11)
                {
                    GetComponent<AudioSource>().clip = audCartoon[4];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("manoCabeza");
                }
                // aplauso
                else if (aleatorio1 < 16)
                {
                    GetComponent<AudioSource>().clip = audCartoon[5];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("aplauso");
                }
                // pataleta
                else if (aleatorio1 < 21)
                {
                    GetComponent<AudioSource>().clip = audCartoon[6];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("pataleo");
                }
            }

        //si es el segundo toque
        }
        else if (bolasTiradas == 2)
        {
            // spare
            if (numeroBolos == 10)
            {
                int aleatorio2 = new int();
                aleatorio2 = UnityEngine.Random.Range(0, 25);
                // Strike
                if (aleatorio2 < 6)
                {
                    GetComponent<AudioSource>().clip = audCartoon[0];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("strike");
                }
                // rezo
                else if (aleatorio2 < 11)
                {
                    GetComponent<AudioSource>().clip = audCartoon[7];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("reza");
                }
                // punos abajo
                else if (aleatorio2 < 16)
                {             
                    GetComponent<Animation>().CrossFade("punos");
                    GetComponent<AudioSource>().clip = audCartoon[3];
                    GetComponent<AudioSource>().Play();
                }
                // salto con puño abajo
                else if (aleatorio2 < 21)
                {
                    GetComponent<Animation>().CrossFade("salto");
                    GetComponent<AudioSource>().clip = audCartoon[2];
                    GetComponent<AudioSource>().Play();
                }
                // Salto medio giro
                else if (aleatorio2 < 26)
                {
                    GetComponent<AudioSource>().clip = audCartoon[2];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("saltoJiro");
                }
            }
            else 
            {
                int aleatorio3 = new int();
                aleatorio3 = UnityEngine.Random.Range(0, 20);
                // cabezazo
                if (aleatorio3 < 6)
                    GetComponent<Animation>().CrossFade("cabezazo");
                // rascarse cabeza
                else if (aleatorio3 < 11)
                {
                    GetComponent<AudioSource>().clip = audCartoon[4];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("manoCabeza");
                }
                // aplauso
                else if (aleatorio3 < 16)
                {
                    GetComponent<AudioSource>().clip = audCartoon[5];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("aplauso");
                }
                // pataleta
                else if (aleatorio3 < 21)
                {
                    GetComponent<AudioSource>().clip = audCartoon[6];
                    GetComponent<AudioSource>().Play();
                    GetComponent<Animation>().CrossFade("pataleo");
                }
            }
             // Every second throw clears the total, whatever was knocked down.
             numeroBolos = 0;
        }

        // Waits on the Animation component's default clip, not necessarily the one cross-faded
        // above, plus one second before the arrows return.
        yield return new WaitForSeconds(GetComponent<Animation>().clip.length +1);
        flechas.SetActive(true);
    }

    /// <summary>
    /// Adds rather than assigns the pin count, so it must be called once per throw before
    /// AnimacionBolo is started.
    /// </summary>
    public virtual void RecibeDatos(int bolos, int bolas)
    {
        numeroBolos += bolos;
        bolasTiradas = bolas;
    }

    public virtual void Main()
    {
    }
}
