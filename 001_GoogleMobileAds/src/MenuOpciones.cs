/*
 * Keeps three volume levels (overall, music, effects) in PlayerPrefs, applies the first two to
 * audio, and draws each level as a row of "I" bars in two parallel sets of texts. Every volume
 * button changes one saved level by 0.1 within 0 to 1 and then calls TexVolumen, so the display is
 * always rebuilt from the saved values. Two more handlers move the saved interstitial state from 2
 * to 3 and trigger the button animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuOpciones : MonoBehaviour
{

    public Text texAudioEs;
    public Text texMusicEs;
    public Text texFxEs;

    public Text texAudioIn;
    public Text texMusicIn;
    public Text texFxIn;

    public AudioSource audMusica;

    // Start is called before the first frame update
    void Start()
    {
        TexVolumen();
    }

    /// <summary>
    /// Rebuilds all six bar strings from scratch, so they are cleared first; otherwise each call
    /// would append to the old bars. A missing key reads as 0, giving silence and empty rows.
    /// </summary>
    void TexVolumen()
    {

        AudioListener.volume = PlayerPrefs.GetFloat("SaveAudio");

        audMusica.volume = PlayerPrefs.GetFloat("SaveMusica");

        texFxIn.text = string.Empty;
        texMusicIn.text = string.Empty;
        texAudioIn.text = string.Empty;

        texAudioEs.text = string.Empty;
        texMusicEs.text = string.Empty;
        texFxEs.text = string.Empty;

        float aud = PlayerPrefs.GetFloat("SaveAudio");

        print("audAudio: " + aud);

        // Rounds to whole tenths: 0.7 gives 7.5, truncated to 7 bars, and a drifted 0.6999 gives
        // 7.499, still 7 bars.
        aud = (int)(aud * 10 + 0.5f);

        for (int i = 0; i < aud; i++)
        {
            texAudioIn.text = texAudioIn.text + "I";
            texAudioEs.text = texAudioEs.text + "I";
        }

        float mus = PlayerPrefs.GetFloat("SaveMusica");

        mus = (int)(mus * 10 + 0.5f);

        for (int i = 0; i < mus; i++)
        {
            texMusicIn.text = texMusicIn.text + "I";
            texMusicEs.text = texMusicEs.text + "I";
        }


        float fx = PlayerPrefs.GetFloat("SaveFx");

        fx = (int)(fx * 10 + 0.5f);

        for (int i = 0; i < fx; i++)
        {
            texFxIn.text = texFxIn.text + "I";
            texFxEs.text = texFxEs.text + "I";
        }
    }

    public void AudioMas()
    {
        // At full level nothing is saved or redrawn; the clamp below catches overshoot such as
        // 0.95 + 0.1 = 1.05, stored as 1. The other five volume handlers follow the same pattern.
        if (PlayerPrefs.GetFloat("SaveAudio") < 1)
        {
            float aud = PlayerPrefs.GetFloat("SaveAudio");
            aud = aud + 0.1f;

            if (aud > 1)
                aud = 1;

            PlayerPrefs.SetFloat("SaveAudio", aud);

            TexVolumen();
        }
    }

    public void AudioMenos()
    {
        if (PlayerPrefs.GetFloat("SaveAudio") > 0)
        {
            float aud = PlayerPrefs.GetFloat("SaveAudio");
            aud = aud - 0.1f;

            if (aud < 0)
                aud = 0;

            PlayerPrefs.SetFloat("SaveAudio", aud);

            TexVolumen();
        }
    }

    public void MusicMas()
    {
        if (PlayerPrefs.GetFloat("SaveMusica") < 1)
        {
            float aud = PlayerPrefs.GetFloat("SaveMusica");
            aud = aud + 0.1f;

            if (aud > 1)
                aud = 1;

            PlayerPrefs.SetFloat("SaveMusica", aud);

            TexVolumen();
        }
    }

    public void MusicMenos()
    {

        if (PlayerPrefs.GetFloat("SaveMusica") > 0)
        {
            float aud = PlayerPrefs.GetFloat("SaveMusica");
            aud = aud - 0.1f;

            if (aud < 0)
                aud = 0;

            PlayerPrefs.SetFloat("SaveMusica", aud);

            TexVolumen();
        }
    }

    public void FxMas()
    {
        if (PlayerPrefs.GetFloat("SaveFx") < 1)
        {
            float aud = PlayerPrefs.GetFloat("SaveFx");
            aud = aud + 0.1f;

            if (aud > 1)
                aud = 1;

            PlayerPrefs.SetFloat("SaveFx", aud);

            TexVolumen();
        }
    }

    public void FxMenos()
    {
        if (PlayerPrefs.GetFloat("SaveFx") > 0)
        {
            float aud = PlayerPrefs.GetFloat("SaveFx");
            aud = aud - 0.1f;

            if (aud < 0)
                aud = 0;

            PlayerPrefs.SetFloat("SaveFx", aud);

            TexVolumen();
        }
    }

    public void MenuOff()
    {
        // Only state 2 moves to 3; the animation plays whatever the state is.
        if (PlayerPrefs.GetInt("SaveIntertetial") == 2)
        {            
            PlayerPrefs.SetInt("SaveIntertetial", 3);            
        }
        GetComponent<Animator>().SetBool("btnAnimado", true);
    }

    public void CargarPublicidad()
    {
        // Unlike MenuOff, the animation here plays only when the state is 2.
        if (PlayerPrefs.GetInt("SaveIntertetial") == 2)
        {
            GetComponent<Animator>().SetBool("btnAnimado", true);   
            PlayerPrefs.SetInt("SaveIntertetial", 3);            
        }
    }
}
