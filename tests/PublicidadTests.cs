/*
 * Drives the bowling game through scripted commands to check when an interstitial ad is requested
 * and shown. A finished game or a restart from options moves the SaveIntertetial preference to 2,
 * and a later action brings it back. Each test starts its own game through NuevaPartida and ends
 * with Juego.SinErrores.
 */
using System.Collections.Generic;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class PublicidadTests
{
    static void NuevaPartida()
    {
        Juego.Iniciar();
        // Closes the help, leaves the menu and picks Btn5, with waits between the clicks.
        Juego.Correr("click Main Camera BtnCerrarAyuda", "click Main Camera BtnMenuSalir", "wait 1", "click Main Camera Btn5", "wait 1");
    }

    /// <summary>
    /// Each throw touches efecto and direccion before the roll command gives the pins knocked down.
    /// </summary>
    static string Tirar(string bolos) => Juego.Correr("touch efecto", "touch direccion", "roll " + bolos);

    [Fact]
    public void Tras_una_partida_terminada_el_anuncio_se_carga_y_se_muestra_en_el_siguiente_tiro()
    {
        NuevaPartida();
        // Twelve strikes of 10 make a complete game.
        for (int i = 0; i < 12; i++) Tirar("10");
        Juego.Correr("wait 5", "touch globo1(Clone)", "wait 3");
        // Until the game-over text is touched, the preference stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SaveIntertetial"));

        Juego.Correr("touch texGameOver", "wait 2.1");
        Assert.Equal(2, PlayerPrefs.GetInt("SaveIntertetial"));

        // An ad SDK reports the ad closed later: with that report held back, one show still ends the request.
        Juego.Correr("wait 10");
        // Reads the private ad object so its close handler can be cleared.
        var anuncio = typeof(PublicidadIntersticial).GetField("intersticial", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(GameObject.Find("Publicidad").GetComponent<PublicidadIntersticial>());
        typeof(InterstitialAd).GetField("OnAdClosed", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(anuncio, null);

        Juego.Correr("touch efecto", "touch direccion");
        Assert.Equal(0, PlayerPrefs.GetInt("SaveIntertetial"));
        Juego.SinErrores();
    }

    [Fact]
    public void Reiniciar_desde_opciones_espera_a_que_haya_un_anuncio()
    {
        NuevaPartida();
        Tirar("7");

        // The first restart click leaves the total at 7 and only sets the preference to 2.
        string antes = Juego.Correr("click Main Camera BtnOpcionesReiniciar", "show");
        Assert.Equal("7", Juego.Linea(antes, "total"));
        Assert.Equal("2", Juego.Valor(antes, "prefs", "SaveIntertetial"));

        // The second click, with three seconds of waiting, starts over with an empty total, ten
        // standing pins and both controls active.
        string despues = Juego.Correr("click Main Camera BtnOpcionesReiniciar", "wait 3", "show");
        Assert.Equal(".", Juego.Linea(despues, "total"));
        Assert.StartsWith("standing=10", Juego.Linea(despues, "pins"));
        Assert.Equal("1", Juego.Valor(despues, "active", "efecto"));
        Assert.Equal("1", Juego.Valor(despues, "active", "direccion"));
        Juego.SinErrores();
    }
}
