/*
 * Runs an account panel where the player saves or logs in with an email-style user and a password,
 * which are checked through the SqliteTest component, and can request the password by mail.
 * Outcomes are kept in the PlayerPrefs keys "SaveUsuario", "SavePass", "InsertarInicio" and
 * "LeerDbOn". The explanation text reports each outcome in Spanish or English. DetectaLoginMal
 * turns match flags into messages, and every successful path hides the panel after a two-second
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UsuPass : MonoBehaviour
{
    public Text explica;
    public InputField teclaUsua;
    public InputField teclaPas;
    public Image btnVer;
    public Sprite verOn;
    public Sprite verOff;
    public GameObject panelUsuario;
    public Transform panelMueve;
    public Animator aniPanelUsuario;
    public Animator aniPanelUsuarioPass;
    public Text texCount;
    private string lenguaje;
    public GameObject btnRecuperaEs;
    public GameObject btnRecuperaIn;
    /// <summary>
    /// Remaining login attempts; BtnLogin decrements it and stops at zero, and nothing in this
    /// class resets it, so after five tries login stays disabled until the component is recreated.
    /// </summary>
    private int countPass = 5;
    void Start()
    {
        teclaUsua.DeactivateInputField();
        teclaPas.DeactivateInputField();
        teclaPas.contentType = InputField.ContentType.Password;
        teclaUsua.contentType = InputField.ContentType.EmailAddress;
        // The panel is shown at start only for state 0, which is also what GetInt returns for a
        // missing key, or state 1; for other states, such as 2 or 4 set below, it is left as it
        // is.
        if(PlayerPrefs.GetInt("InsertarInicio")==1 || PlayerPrefs.GetInt("InsertarInicio") == 0)
        {
            panelUsuario.SetActive(true);
        }  
        // Any system language other than Spanish uses the English texts throughout this class.
        lenguaje = Application.systemLanguage.ToString();
        if (lenguaje != "Spanish")
        {
            explica.text = "This account to save or load the \nprogress you already had.";
        }
        else
        {
            explica.text = "Esta cuenta es para poder  guardar o \ncargar los progresos que ya tenias.";
        }
    }
    public void BtnGuardar()
    {
        if (teclaUsua.text.Length>0 && teclaPas.text.Length > 0)
        {
            // The credentials are stored in PlayerPrefs either way; the branches differ only in
            // the first-run handling of "InsertarInicio" when the database check finds no match.
            if (SqliteTest.instancia.LeerDbPass(teclaUsua.text, teclaPas.text))
            {              
                    PlayerPrefs.SetString("SaveUsuario", teclaUsua.text);
                    PlayerPrefs.SetString("SavePass", teclaPas.text);                  
            }
            else
            {
                PlayerPrefs.SetString("SaveUsuario", teclaUsua.text);
                PlayerPrefs.SetString("SavePass", teclaPas.text);
                
                print(PlayerPrefs.GetString("SaveUsuario"));
                // State 1 moves to 2, state 0 inserts a record through SqliteTest, and any other
                // state only stores the credentials.
                if (PlayerPrefs.GetInt("InsertarInicio") == 1)
                {
                    PlayerPrefs.SetInt("InsertarInicio", 2);
                }
                else if(PlayerPrefs.GetInt("InsertarInicio") == 0)
                {
                    SqliteTest.instancia.BtnInsert();
                }

            }
            // The success text is shown whichever branch ran, and the panel then closes two
            // seconds later.
            explica.text = "Se creó correctamente";
            if (lenguaje != "Spanish")
            {
                explica.text = "It was created correctly";
            }
            StartCoroutine(RetardoPanelUsuario());
            
            
        }
    }
    public void BtnLogin()
    {
        SqliteTest player;
        player = GameObject.Find("RankingManager").GetComponent<SqliteTest>();
        // A press counts only when both fields are filled and attempts remain; e.g. with countPass
        // at 1, a filled-in try drops it to 0 and shows "0", and later presses are ignored.
        if (countPass>0 && teclaUsua.text.Length > 0 && teclaPas.text.Length > 0)
        {
            countPass--;
            texCount.enabled = true;
            texCount.text = countPass.ToString();
            if (teclaUsua.text.Length > 0 && teclaPas.text.Length > 0)
            {
                // On a match, the state becomes 4 and "LeerDbOn" becomes 1 before the panel
                // closes; on no match, this method shows nothing itself.
                if (player.LeerDbPass(teclaUsua.text, teclaPas.text))
                {
                PlayerPrefs.SetString("SaveUsuario", teclaUsua.text);
                PlayerPrefs.SetString("SavePass", teclaPas.text);
                PlayerPrefs.SetInt("InsertarInicio", 4);
                PlayerPrefs.SetInt("LeerDbOn", 1);
                StartCoroutine(RetardoPanel());
                }
                
            }
        }      
        
    }
    /// <summary>
    /// Exactly one of the four branches applies to any flag pair. Each failure shows its error and
    /// then, two seconds later, the recovery hint; a full match closes the panel after two seconds.
    /// </summary>
    public void DetectaLoginMal(bool usu, bool pass)
    {
        explica.color = Color.white;
        if (!usu && pass)
        {
            explica.text = "Usuario incorrecto";
            if (lenguaje != "Spanish")
            {
                explica.text = "Incorrect user";
            }
            StartCoroutine(ActivaRecuperaPass());
        }
        if (usu && !pass)
        {
            explica.text = "Pass incorrecto";
            if (lenguaje != "Spanish")
            {
                explica.text = "Incorrect Pass";
            }
            StartCoroutine(ActivaRecuperaPass());
        }
        if(!usu && !pass)
        {
            explica.text = "Usuario and Pass incorrectos";
            if (lenguaje != "Spanish")
            {
                explica.text = "Incorrect User and Pass";
            }
            StartCoroutine(ActivaRecuperaPass());
        }
        if (usu && pass)
        {
            explica.text = "Se han recuperado tus datos";
            if (lenguaje != "Spanish")
            {
                explica.text = "Your data has been recovered";
            }
            StartCoroutine(RetardoPanelUsuario());
        }
    }
    /// <summary>
    /// Turns the explanation into a blue, clickable recovery hint, or into a red, non-clickable
    /// limit message once no attempts remain.
    /// </summary>
    IEnumerator ActivaRecuperaPass()
    {
        yield return new WaitForSeconds(2f);
        explica.raycastTarget=true;
        explica.color = new Color(0, 0.652f, 1f, 1f);
        explica.text = "Olvidaste tu pass...? Pulsa Aqui.";
        if (lenguaje != "Spanish")
        {
            explica.text = "Did you forget your pass ...? Press here.";
        }
        if (countPass==0)
        {
            explica.raycastTarget = false;
            explica.color = Color.red;
            explica.text = "As sobrepasado le limite de intentos cierra la App e intentalo de nuevo.";
            if (lenguaje != "Spanish")
            {
                explica.text = "You have exceeded the limit of attempts, close the App and try again.";
            }
        }
        
        
    }
    IEnumerator RetardoPanelUsuario()
    {
        yield return new WaitForSeconds(2f);
        panelUsuario.SetActive(false);
    }

    /// <summary>
    /// Toggles the password between masked and visible, swapping the eye sprite and text alignment,
    /// and refocuses the field in both cases.
    /// </summary>
    public void BtnVerPass()
    {
        TecladoOn();
        if (teclaPas.contentType == InputField.ContentType.Standard)
        {
            teclaPas.contentType = InputField.ContentType.Password;
            teclaPas.transform.Find("Text").GetComponent<Text>().alignment = TextAnchor.LowerLeft;
            btnVer.sprite = verOff;
            teclaPas.ActivateInputField();
        }
        else
        {
            teclaPas.contentType = InputField.ContentType.Standard;
            teclaPas.transform.Find("Text").GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
            btnVer.sprite = verOn;
            teclaPas.ActivateInputField();
        }
    }
    /// <summary>
    /// Also stops the explanation text from taking clicks, so the recovery hint cannot fire while
    /// typing.
    /// </summary>
    public void TecladoOn()
    {
        aniPanelUsuario.SetBool("pass", true);
        aniPanelUsuarioPass.SetBool("pass", true);
        explica.raycastTarget = false;
    }
    public void TecladoOff()
    {
        aniPanelUsuario.SetBool("pass", false);
        aniPanelUsuarioPass.SetBool("pass", false);
    }
    public void RecuperarPass()
    {
    }
    /// <summary>
    /// Puts the panel in recovery mode: the password field, save and login buttons are hidden, only
    /// the send button is shown, and the text moves down to y = -100.
    /// </summary>
    public void BtnRecuperarPassMenu()
    {
        panelMueve.transform.Find("TecladoPass").gameObject.SetActive(false);
        panelMueve.transform.Find("BtnGuardar").gameObject.SetActive(false);
        panelMueve.transform.Find("BtnLogin").gameObject.SetActive(false);
        panelMueve.transform.Find("BtnEnviar").gameObject.SetActive(true);
        explica.text= "Escribe tu Mail y pulsa enviar reciviras un correo con tu pass...";
        if (lenguaje != "Spanish")
        {
            explica.text = "Write your Email and press send you will receive an email with your Pass ...";
            panelMueve.transform.Find("BtnEnviar/Text").GetComponent<Text>().text = "SEND";
        }

        explica.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -100);
        print("Recuperado");
    }
    /// <summary>
    /// SqliteTest returns the value stored under the typed user. If it is non-empty, the user and
    /// that value go to mono_gmail.EnviarPass and the panel closes after two seconds. If it is
    /// empty, a "user does not exist" message is shown.
    /// </summary>
    public void EnviarMail()
    {
        explica.text = string.Empty;
        explica.text = string.Empty;
        SqliteTest player = GameObject.Find("RankingManager").GetComponent<SqliteTest>();
        string checkMail = player.LeerRecuperarPass(teclaUsua.text);
        if (checkMail.Length > 0)
        {
            StartCoroutine(RetardoPanel());
            mono_gmail mono_Gmail = GameObject.Find("RankingManager").GetComponent<mono_gmail>();
            mono_Gmail.EnviarPass(teclaUsua.text, checkMail);
        }
        else
        {
            explica.text = "El usuario no existe";
            if (lenguaje != "Spanish")
            {
                explica.text = "The user does not exist";
            }
        }
    }
    IEnumerator RetardoPanel()
    {
        yield return new WaitForSeconds(2f);
        panelUsuario.SetActive(false);
    }
    public void BtnExit()
    {
        panelUsuario.SetActive(false);
    }
    public void BtnMostrar()
    {
        panelUsuario.SetActive(true);
    }
}
