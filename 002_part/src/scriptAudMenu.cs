/*
 * These are menu buttons that react when an object tagged "menu" enters or leaves their trigger.
 * On entry each button plays its own click sound. The three named volume buttons also show a label
 * under their grandparent, with text for the stored volume taken from a lookup array held by the
 * scriptToque on "Main Camera". On exit the sound plays again and that label is hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class scriptAudMenu : MonoBehaviour
{
    private GameObject scrToque;
    private string[] texVolumen;

	// Use this for initialization
    public virtual void Start () {
        scrToque = GameObject.Find("Main Camera");
        // The click uses the stored effects volume; PlayerPrefs.GetFloat returns 0 when "SaveFx"
        // was never saved.
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");

        texVolumen = scrToque.GetComponent<scriptToque>().texVolumen;
    }

    public virtual void OnTriggerEnter(Collider otro)
    {
        if (otro.transform.tag == "menu")
        {
            GetComponent<AudioSource>().Play();
            if (transform.name == "btn3DerAudio")
            {
                transform.parent.parent.Find("texAudio").gameObject.SetActive(true);
                // Rounds the 0–1 volume to the nearest tenth and uses it as an index: 0.74 gives
                // 7.9, cast to 7, and 0.75 gives 8. A stored 1 reads index 10, so texVolumen needs
                // eleven entries.
                transform.parent.parent.Find("texAudio").GetComponent<TextMesh>().text = texVolumen[(int)(PlayerPrefs.GetFloat("SaveAudio") * 10 + 0.5f)];
            }

            if (transform.name == "btn2DerMusic")
            {
                transform.parent.parent.Find("texMusic").gameObject.SetActive(true);
                transform.parent.parent.Find("texMusic").GetComponent<TextMesh>().text = texVolumen[(int)(PlayerPrefs.GetFloat("SaveMusica") * 10 + 0.5f)];
            }

            if (transform.name == "btn1DerFx")
            {
                transform.parent.parent.Find("texFx").gameObject.SetActive(true);
                transform.parent.parent.Find("texFx").GetComponent<TextMesh>().text = texVolumen[(int)(PlayerPrefs.GetFloat("SaveFx") * 10 + 0.5f)];
            }
        }
    }


    public virtual void OnTriggerExit(Collider otro)
    {
        if (otro.transform.tag == "menu")
        {
            GetComponent<AudioSource>().Play();
            if (transform.name == "btn3DerAudio") transform.parent.parent.Find("texAudio").gameObject.SetActive(false);
            if (transform.name == "btn2DerMusic") transform.parent.parent.Find("texMusic").gameObject.SetActive(false);
            if (transform.name == "btn1DerFx") transform.parent.parent.Find("texFx").gameObject.SetActive(false);           
        }
    }
	
    public virtual void Main () {
	
	}
}
