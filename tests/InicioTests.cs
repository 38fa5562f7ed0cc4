/*
 * Checks a first launch in English and Spanish: starting on an empty PlayerPrefs folder seeds the
 * saved preferences with their defaults, and the shown state has one ball and one pin available,
 * the tutorial on, no character ball, the board off and panelUsuario open, with its account text
 * in the launch language.
 */
using UnityEngine;
using Xunit;

public class InicioTests
{
    [Theory]
    [InlineData("en_US.UTF-8", "This account to save or load")]
    [InlineData("es_ES.UTF-8", "Esta cuenta es para poder")]
    public void Primer_arranque_siembra_las_preferencias_y_muestra_el_tutorial(string idioma, string cuenta)
    {
        Juego.Iniciar(idioma);
        string s = Juego.Correr("show");

        Assert.Equal(1, PlayerPrefs.GetInt("SaveBolasActivas"));
        Assert.Equal(1, PlayerPrefs.GetInt("SaveBolosActivos"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SaveAudio"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SaveMusica"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SaveFx"));
        Assert.Equal("Android", PlayerPrefs.GetString("SavePlataforma"));
        Assert.Equal("1", Juego.Valor(s, "menu", "balls"));
        Assert.Equal("1", Juego.Valor(s, "menu", "pins"));
        Assert.Equal("1", Juego.Valor(s, "game", "tutorial"));
        Assert.Equal("0", Juego.Valor(s, "ball", "shown"));
        Assert.Equal("0", Juego.Valor(s, "ball", "character"));
        Assert.Equal("off", Juego.Linea(s, "board"));
        Assert.Equal("1", Juego.Valor(s, "active", "panelUsuario"));
        Assert.Contains(cuenta, s);
        // Any exception that Motor caught and logged while these commands ran fails the test here.
        Juego.SinErrores();
    }
}
