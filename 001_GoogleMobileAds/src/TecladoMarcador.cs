/*
 * Keeps a player name of up to six characters in sync between an input field and a display text.
 * The name is loaded from the "Nombre" PlayerPrefs key at start. When the field closes, the
 * ranking manager is asked to update the name if none was stored yet.
 */
using UnityEngine;
using UnityEngine.UI;

public class TecladoMarcador : MonoBehaviour
{
    public InputField teclado;
    public Text texTeclado;
    public static TecladoMarcador instancia;
    void Start()
    {
        instancia = this;
        teclado.characterLimit = 6;
        teclado.DeactivateInputField();
        texTeclado.text = PlayerPrefs.GetString("Nombre");
        
    }
    public void SacarTecldo()
    {
        teclado.ActivateInputField();
        teclado.text = texTeclado.text;
    }
    public void TecladoIntro()
    {
        texTeclado.text = teclado.text;
        
    }
    public void TecladoOff()
    {
        texTeclado.text = teclado.text;
        // Only a non-empty entry made while the "Nombre" pref is still empty reaches
        // SqliteTest.UpdateNombre; other edits only change the displayed text.
        if(teclado.text.Length>0 && PlayerPrefs.GetString("Nombre").Length==0)
        {
            SqliteTest player = GameObject.Find("RankingManager").GetComponent<SqliteTest>();
            player.UpdateNombre();
        }
        
        teclado.DeactivateInputField();

    }

}
