// Stand-in of the Unity engine's UnityEngine.UI (Text, Image, InputField) and SceneManagement.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Graphic
    {
        public string text = string.Empty;
        public TextAnchor alignment;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class InputField : MonoBehaviour
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }

        string texto = string.Empty;
        public int characterLimit;
        public ContentType contentType;
        public bool isFocused { get; private set; }

        public string text
        {
            get => texto;
            set
            {
                texto = value ?? string.Empty;
                if (characterLimit > 0 && texto.Length > characterLimit) texto = texto.Substring(0, characterLimit);
            }
        }

        public void ActivateInputField() => isFocused = true;
        public void DeactivateInputField() => isFocused = false;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// An unregistered scene name throws ArgumentException here; Unity only logs an error and
        /// loads nothing.
        /// </summary>
        public static void LoadScene(string escena) => Motor.PedirEscena(escena);
    }
}
