/*
 * Restores and toggles two graphics options, a reflection object and soft shadows on one light,
 * each shown by on and off images in two image sets. A saved 0 means on and 1 means off, so unset
 * keys start with both options enabled.
 */
using UnityEngine;

public class ReflecxionPistas : MonoBehaviour{

    public GameObject imgOnS;
    public GameObject imgOffS;

    public GameObject imgOnInS;
    public GameObject imgOffInS;

    public GameObject imgOn;
    public GameObject imgOff;

    public GameObject imgOnIn;
    public GameObject imgOffIn;

    public GameObject reflejo;
    public GameObject pistaUI;

    public Light sombra;



    // Start is called before the first frame update
    void Start()
    {
        // pistaUI is the reverse of reflejo: it is shown only while the reflection is off.
        if(PlayerPrefs.GetInt("SaveReflejo") == 0)
        {
            imgOn.SetActive(true);
            imgOnIn.SetActive(true);
            reflejo.SetActive(true);

            imgOff.SetActive(false);
            imgOffIn.SetActive(false);
            pistaUI.SetActive(false);
        }else
        {
            imgOn.SetActive(false);
            imgOnIn.SetActive(false);
            reflejo.SetActive(false);

            imgOff.SetActive(true);
            imgOffIn.SetActive(true);
            pistaUI.SetActive(true);
        }

        if(PlayerPrefs.GetInt("SaveSombra") == 0)
        {
            // Enabled means soft shadows and disabled means none; hard shadows are never chosen.
            sombra.shadows = LightShadows.Soft;
            imgOnS.SetActive(true);
            imgOnInS.SetActive(true);
            imgOffS.SetActive(false);
            imgOffInS.SetActive(false);
        }else
        {
            sombra.shadows = LightShadows.None;
            imgOnS.SetActive(false);
            imgOnInS.SetActive(false);
            imgOffS.SetActive(true);
            imgOffInS.SetActive(true);
        }
    }

    public void BtnVfx()
    {
        // The current state is read from imgOn and imgOff, not from PlayerPrefs; if neither image
        // is active, the click changes nothing.
        if(imgOn.activeSelf)
        {
            // Saving here keeps the preference in step with what Start will restore next time.
            PlayerPrefs.SetInt("SaveReflejo", 1);
            imgOn.SetActive(false);
            imgOnIn.SetActive(false);
            reflejo.SetActive(false);
            imgOff.SetActive(true);
            imgOffIn.SetActive(true);            
            pistaUI.SetActive(true);
        }else if(imgOff.activeSelf)
        {
            PlayerPrefs.SetInt("SaveReflejo", 0);

            imgOn.SetActive(true);
            imgOnIn.SetActive(true);
            reflejo.SetActive(true);

            imgOff.SetActive(false);
            imgOffIn.SetActive(false);
            pistaUI.SetActive(false);
        }
    }

    public void BtnSombras()
    {
        print("Sombras");

        // Here the state comes from PlayerPrefs instead, so a stored value other than 0 or 1
        // leaves the button without effect.
        if (PlayerPrefs.GetInt("SaveSombra") == 0)
        {
            sombra.shadows = LightShadows.None;
            imgOnS.SetActive(false);
            imgOnInS.SetActive(false);
            imgOffS.SetActive(true);
            imgOffInS.SetActive(true);

            PlayerPrefs.SetInt("SaveSombra", 1);
        }
        else if (PlayerPrefs.GetInt("SaveSombra") == 1)
        {
            sombra.shadows = LightShadows.Soft;
            imgOnS.SetActive(true);
            imgOnInS.SetActive(true);
            imgOffS.SetActive(false);
            imgOffInS.SetActive(false);

            PlayerPrefs.SetInt("SaveSombra", 0);
        }
            
    }


}
