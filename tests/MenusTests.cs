/*
 * Drives the game through host commands to check its menus: the 3D selection wheels and what they
 * store, locked balls and pins, the in-game menu buttons, easy mode's limits, saving and resuming,
 * the last and best scorecards, volume steps, the reflection and shadow toggles, and cancelling
 * back into play. Each test starts with Juego.Iniciar on a fresh PlayerPrefs folder; passing
 * Juego.Carpeta later relaunches on the same saved data. State is read from the printed show
 * output with Juego.Valor and Juego.Linea, and shared command lists reach a playable game and turn
 * pin counts into throws.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Issue 4: tutorial and 3D menus, easy mode, save and resume, last and best game, options.
public class MenusTests
{
    const string Cam = "Main Camera";
    /// <summary>
    /// Clicks BtnCerrarAyuda, BtnMenuSalir and Btn5 on Main Camera, with a one-second wait after
    /// each of the last two; the tests that play throws start from this list.
    /// </summary>
    static readonly string[] Partida = { "click Main Camera BtnCerrarAyuda", "click Main Camera BtnMenuSalir", "wait 1", "click Main Camera Btn5", "wait 1" };

    /// <summary>
    /// Each pin count becomes three commands, touch efecto, touch direccion, then roll with that
    /// count, so Tiros(3, 7) yields six commands for two throws.
    /// </summary>
    static string[] Tiros(params int[] bolos) =>
        bolos.SelectMany(n => new[] { "touch efecto", "touch direccion", "roll " + n }).ToArray();

    /// <summary>
    /// Flattens several command arrays into one Juego.Correr call, so one output string covers them
    /// all and a final show sees the state after every step.
    /// </summary>
    static string Correr(params string[][] partes) => Juego.Correr(partes.SelectMany(p => p).ToArray());

    // A finished game of 4, gutter, then eighteen 4s (76), its balloon popped and GAME OVER tapped: a new game starts.
    static readonly string[] Acabada = Partida.Concat(Tiros(4)).Concat(new[] { "touch efecto", "touch direccion", "roll gutter" })
        .Concat(Tiros(Enumerable.Repeat(4, 18).ToArray()))
        .Concat(new[] { "wait 1", "touch globo4(Clone)", "wait 3", "touch texGameOver", "wait 3" }).ToArray();

    /// <summary>
    /// Builds a trigger between a wheel slot and Main Camera; Rueda("menuFondos", 2) gives "trigger
    /// Main Camera/fondoMenuPadre/menuFondos/posi2 Main Camera".
    /// </summary>
    static string Rueda(string rueda, int i) => "trigger Main Camera/fondoMenuPadre/" + rueda + "/posi" + i + " Main Camera";

    [Theory]
    [InlineData("en_US.UTF-8", "btnAnimadoIn")]
    [InlineData("es_ES.UTF-8", "btnAnimadoEs")]
    public void Menu_3D_elige_y_al_salir_guarda_las_ruedas_tambien_para_el_siguiente_arranque(string idioma, string menu)
    {
        // The language decides which menu object should be active after BtnMenuSalir: btnAnimadoIn
        // for en_US and btnAnimadoEs for es_ES.
        Juego.Iniciar(idioma);
        string s = Juego.Correr("click Main Camera BtnCerrarAyuda", "show");
        Assert.Equal("1", Juego.Valor(s, "active", "fondoMenuPadre"));
        Assert.Equal("1", Juego.Valor(s, "active", "btnMenuSalir"));

        // The wheel choice and BtnMenuBolo are checked before leaving, so the relaunch below can
        // tell values written to PlayerPrefs from values the scene only held.
        s = Juego.Correr(Rueda("menuFondos", 2), "click Main Camera BtnMenuBolo", "show");
        Assert.Equal("texFondo2", Juego.Valor(s, "menu", "background"));
        Assert.Equal("0.20", Juego.Valor(s, "menu", "offset"));
        Assert.Equal("1", Juego.Valor(s, "ball", "shown"));
        Assert.Equal("0", Juego.Valor(s, "ball", "character"));
        Assert.Equal(1, PlayerPrefs.GetInt("SaveSelecJugador"));

        s = Juego.Correr("click Main Camera BtnMenuSalir", "wait 1", "show");
        Assert.Equal("0", Juego.Valor(s, "active", "fondoMenuPadre"));
        Assert.Equal("1", Juego.Valor(s, "active", menu));
        Assert.Equal(1, PlayerPrefs.GetInt("SaveSelecMenuOn"));
        // SaveMenuPosi8 must be 216 to three decimals; the relaunch reads it back as the third
        // entry of the menu wheels value, "0,0,216".
        Assert.Equal(216f, PlayerPrefs.GetFloat("SaveMenuPosi8"), 3);

        // Relaunching on the same folder keeps only what was saved, so the 216 wheel and the 0.20
        // offset must come back without any new choice.
        Juego.Iniciar(idioma, Juego.Carpeta);
        s = Juego.Correr("show");
        Assert.Equal("0,0,216", Juego.Valor(s, "menu", "wheels"));
        Assert.Equal("0.20", Juego.Valor(s, "menu", "offset"));
        // BtnMenuBoloAnimado reverses the earlier BtnMenuBolo pick: the ball is hidden and
        // SaveSelecJugador returns to 0.
        s = Juego.Correr("click Main Camera BtnMenuBoloAnimado", "show");
        Assert.Equal("0", Juego.Valor(s, "ball", "shown"));
        Assert.Equal(0, PlayerPrefs.GetInt("SaveSelecJugador"));
        Juego.SinErrores();
    }

    // A perfect game's balloon unlocks ball 1: ball 1 (white) is picked, ball 2 and pin 1 (grey) are not.
    [Fact]
    public void Solo_se_eligen_bolas_y_bolos_desbloqueados()
    {
        Juego.Iniciar();
        // Twelve 10s make a perfect game; after globo1(Clone) is touched, menu balls reads 2, and
        // setting fondoMenuPadre active again reopens the wheels to try ball slot 1 and pin slot
        // 1.
        string s = Correr(Partida, Tiros(Enumerable.Repeat(10, 12).ToArray()), new[] { "wait 1", "touch globo1(Clone)", "wait 1",
            "click Main Camera/fondoMenuPadre SetActive true", Rueda("menuBolas", 1), Rueda("menuBolos", 1), "show" });
        Assert.Equal("2", Juego.Valor(s, "menu", "balls"));
        Assert.Equal("texBola1", Juego.Valor(s, "menu", "ball"));
        Assert.Equal("texBoliche0", Juego.Valor(s, "menu", "pin"));
        // Choosing a locked ball slot leaves the earlier pick in place rather than clearing or
        // changing it.
        s = Juego.Correr(Rueda("menuBolas", 2), "show");
        Assert.Equal("texBola1", Juego.Valor(s, "menu", "ball"));
        Juego.SinErrores();
    }

    [Fact]
    public void Botones_del_menu_de_juego_hacen_lo_que_dice_su_codigo()
    {
        Juego.Iniciar();
        // One throw of 3 leaves the first frame half-played before Btn2Ms is pressed; half a
        // second later btnAnimadoIn must be active.
        string s = Correr(Partida, Tiros(3), new[] { "click Main Camera Btn2Ms", "wait 0.5", "show" });
        Assert.Equal("1", Juego.Valor(s, "active", "btnAnimadoIn"));

        // SalirMenu closes that menu before Btn3Ms, after which the board is off, bolaOn is 0 and
        // btnMenuSalir is active again.
        s = Juego.Correr("click Main Camera SalirMenu", "click Main Camera Btn3Ms", "wait 0.5", "show");
        Assert.Equal("off", Juego.Linea(s, "board"));
        Assert.Equal("0", Juego.Valor(s, "game", "bolaOn"));
        Assert.Equal("1", Juego.Valor(s, "active", "btnMenuSalir"));

        s = Juego.Correr("click Main Camera BtnMenuSalir", "wait 0.5", "click Main Camera Btn4Ms", "wait 0.5", "show");
        Assert.Equal("off", Juego.Linea(s, "board"));
        Assert.Equal("0", Juego.Valor(s, "ball", "character"));
        Assert.Equal("0", Juego.Valor(s, "game", "botonOn"));

        // After BtnCerrarAyuda one throw of 4 completes the first frame as "3 4", which shows the
        // earlier 3 survived Btn3Ms and Btn4Ms.
        s = Correr(new[] { "click Main Camera BtnCerrarAyuda" }, Tiros(4), new[] { "show" });
        Assert.Equal("on", Juego.Linea(s, "board"));
        Assert.StartsWith("3 4 |", Juego.Linea(s, "boxes"));
        Juego.SinErrores();
    }

    [Fact]
    public void Modo_facil_mueve_gira_y_apunta_dentro_de_sus_limites_y_puntua()
    {
        Juego.Iniciar();
        // Prefix for commands on CanvasMenus/PanelModoFacil; P + "PosiDrag" gives "click
        // CanvasMenus/PanelModoFacil PosiDrag".
        const string P = "click CanvasMenus/PanelModoFacil ";
        string s = Correr(Partida, new[] { "click Main Camera ModoFacilBtn", "wait 1", "show" });
        Assert.Equal("easy", Juego.Valor(s, "game", "mode"));
        Assert.Equal("0", Juego.Valor(s, "active", "efecto"));
        Assert.Equal("0", Juego.Valor(s, "active", "direccion"));

        // The left-side run below holds PosiDrag for five seconds yet stops at -2.18, the mirror
        // of 2.18, so these right-side values are the bounds of position, spin and target.
        s = Juego.Correr(P + "SetActive true", "mouse 500", P + "ToqueDedo", "mouse 600", P + "PosiDrag", "wait 3", P + "PosiDragUp",
            P + "EfectoDrag", "wait 3", P + "EfectoDragUp", P + "BtnAnguloDer", "wait 3", P + "BtnAnguloUp", "show");
        Assert.Equal("2.18,0.76,0.00", Juego.Valor(s, "ball", "pos"));
        Assert.Equal("40.00", Juego.Valor(s, "ball", "spin"));
        Assert.Equal("2.88", Juego.Valor(s, "ball", "target"));

        s = Juego.Correr("mouse 400", P + "PosiDrag", "wait 5", P + "PosiDragUp", P + "EfectoDrag", "wait 3", P + "EfectoDragUp",
            P + "BtnAnguloIzq", "wait 3", P + "BtnAnguloUp", "show");
        Assert.Equal("-2.18,0.76,0.00", Juego.Valor(s, "ball", "pos"));
        // 320 is -40 wrapped into 0..360, the mirror of the 40.00 spin reached on the right.
        Assert.Equal("320.00", Juego.Valor(s, "ball", "spin"));
        Assert.Equal("-2.88", Juego.Valor(s, "ball", "target"));

        // The swipes come after roll 6, so they set up the frame's second throw, which touch
        // soltarF then rolls for 3.
        s = Juego.Correr("click Main Camera BtnSoltarFacil", "roll 6", "swipe efectoF 5", "swipe direccionF 5", "swipe anguloF 5", "show");
        Assert.Equal("20.00", Juego.Valor(s, "ball", "spin"));
        Assert.Equal("0.50,0.76,0.00", Juego.Valor(s, "ball", "pos"));
        Assert.Equal("1.50", Juego.Valor(s, "ball", "target"));

        s = Juego.Correr("touch soltarF", "roll 3", "show");
        // 6 then 3 fill the first frame with no spare, so the total is only 6 + 3 = 9.
        Assert.StartsWith("6 3 |", Juego.Linea(s, "boxes"));
        Assert.Equal("9", Juego.Linea(s, "total"));
        Juego.SinErrores();
    }

    // Saved after a first roll (half-played frame) or after a spare, resumed, played on: the card ends as if never stopped.
    [Theory]
    [InlineData(new[] { 3 }, new[] { 7, 5, 2 }, 7, "bolo4 bolo5 bolo6 bolo7 bolo8 bolo9 bolo10")]
    [InlineData(new[] { 3, 7 }, new[] { 5, 2 }, 10, "bolo1 bolo2 bolo3 bolo4 bolo5 bolo6 bolo7 bolo8 bolo9 bolo10")]
    [InlineData(new[] { 7, 2, 10, 6, 4, 3, 4, 10, 10 }, new[] { 5 }, 10, "bolo1 bolo2 bolo3 bolo4 bolo5 bolo6 bolo7 bolo8 bolo9 bolo10")]
    [InlineData(new[] { 10, 10, 10, 10, 10, 10, 10, 10, 10, 10, 10 }, new[] { 5 }, 10, "bolo1 bolo2 bolo3 bolo4 bolo5 bolo6 bolo7 bolo8 bolo9 bolo10")]
    public void Guardar_y_continuar_sigue_la_partida_como_sin_parar(int[] antes, int[] despues, int enPie, string bolos)
    {
        Juego.Iniciar();
        // This uninterrupted game, antes then despues, is the reference card the resumed game must
        // match.
        string seguida = Correr(Partida, Tiros(antes), Tiros(despues), new[] { "show" });

        Juego.Iniciar();
        // ANA is typed on the on-screen keyboard so the name can be checked after the resume as
        // well as the card.
        string s = Correr(Partida, new[] { "type CanvasMarcador/teclado ANA", "click CanvasMarcador/teclado TecladoIntro" }, Tiros(antes),
            new[] { "click Main Camera GuardarSalirBtn", "click Main Camera Btn2Ms", "wait 1", "click Main Camera Continuar", "wait 1.2", "show" });
        Assert.Equal(1, PlayerPrefs.GetInt("SaveContinuar"));
        // The state is read at 1.2 seconds, while animacion still reads 6; the wait 3 below comes
        // before the pins are checked.
        Assert.Equal("6", Juego.Valor(s, "game", "animacion"));

        s = Juego.Correr("wait 3", "show");
        Assert.Equal("ANA", Juego.Linea(s, "name"));
        // With antes {3}, seven pins stand, bolo4 to bolo10, with as many lights. After a spare,
        // or after whole frames as in the third row, all ten stand. Eleven strikes reach the tenth
        // frame's second ball; a strike there resets the rack, so ten stand and a throw of 5
        // remains.
        Assert.Equal("pins: standing=" + enPie + " [" + bolos + "] lights=" + enPie, s.Split('\n').First(l => l.StartsWith("pins:")));

        s = Correr(Tiros(despues), new[] { "show" });
        // Boxes, frames and total must equal the reference lines, showing the save kept every
        // throw and the frame being played.
        foreach (var linea in new[] { "boxes", "frames", "total" }) Assert.Equal(Juego.Linea(seguida, linea), Juego.Linea(s, linea));
        Juego.SinErrores();

        // The resume is taken once: the next launch starts anew.
        Juego.Iniciar(carpeta: Juego.Carpeta);
        Assert.Equal("1", Juego.Valor(Juego.Correr("show"), "game", "tutorial"));
    }

    // With no saved game and no stored card shown, Continuar goes on with the game in play.
    [Fact]
    public void Continuar_sin_partida_guardada_sigue_la_partida_en_curso()
    {
        Juego.Iniciar();
        // 7 2 then a strike: the total 19 is 7 + 2 + 10, with no bonus yet for the strike, whose
        // throws are still to come.
        string s = Correr(Partida, Tiros(7, 2, 10), new[] { "click Main Camera Btn2Ms", "wait 1", "click Main Camera Continuar", "wait 1", "show" });
        Assert.StartsWith("7 2 | . X* |", Juego.Linea(s, "boxes"));
        Assert.Equal("19", Juego.Linea(s, "total"));
        Juego.SinErrores();
    }

    [Theory]
    [InlineData("en_US.UTF-8", "click Main Camera UltimaPartida", "Continuar", "marcadorMejorIn")]
    [InlineData("en_US.UTF-8", "click cuentaBolos MejorPartida", "ModoVallas", "marcadorMejorIn")]
    [InlineData("es_ES.UTF-8", "click cuentaBolos MejorPartida", "SalirMenu", "marcadorMejorEs")]
    public void Ultima_y_mejor_partida_se_ven_y_luego_vuelve_la_partida_en_curso(string idioma, string ver, string salir, string panel)
    {
        Juego.Iniciar(idioma);
        // Acabada finishes a 76 game and starts a new one, and a gutter opens the new card, so the
        // 76 card shown after Btn2Ms must come from the stored last or best game.
        string s = Correr(Acabada, new[] { "type CanvasMarcador/teclado ANA", "click CanvasMarcador/teclado TecladoIntro" },
            new[] { "touch efecto", "touch direccion", "roll gutter", "click Main Camera Btn2Ms", "wait 1", ver, "show" });
        Assert.StartsWith("4 -* | 4 4 |", Juego.Linea(s, "boxes"));
        Assert.Equal("76", Juego.Linea(s, "total"));
        Assert.Equal("1", Juego.Valor(s, "active", panel));
        // The panel prints its cells as path: value lines; CasA1 and Pun10 must hold 4 and 76, the
        // finished game's first throw and final total.
        Assert.Contains("/" + panel + "/CasA1: 4\n", s);
        Assert.Contains("/" + panel + "/Pun10: 76\n", s);

        // Leaving by the case's exit button returns to the game in play: the gutter and a throw of
        // 2 give "-* 2", a total of 2, and the panel is closed.
        s = Correr(new[] { "click Main Camera " + salir, "wait 1" }, Tiros(2), new[] { "show" });
        Assert.Equal("ANA", Juego.Linea(s, "name"));
        Assert.StartsWith("-* 2 | . . |", Juego.Linea(s, "boxes"));
        Assert.Equal("2", Juego.Linea(s, "total"));
        Assert.Equal("0", Juego.Valor(s, "active", panel));
        Juego.SinErrores();
    }

    static int Barras(string s, string ruta) => Regex.Match(s, Regex.Escape(ruta) + ": (I*)\n") is var m && m.Success ? m.Groups[1].Length : 0;

    // Each step down then up, one past each end: the value stays in 0..1 and the menu bars and the 3D label agree.
    [Theory]
    [InlineData("en_US.UTF-8", "btnAnimadoIn", "Audio", "SaveAudio", "btn3DerAudio", "texAudio")]
    [InlineData("es_ES.UTF-8", "btnAnimadoEs", "Music", "SaveMusica", "btn2DerMusic", "texMusic")]
    [InlineData("en_US.UTF-8", "btnAnimadoIn", "Fx", "SaveFx", "btn1DerFx", "texFx")]
    public void Volumen_en_pasos_de_un_decimo_con_barras_y_etiqueta_iguales(string idioma, string menu, string canal, string clave, string boton, string tex)
    {
        Juego.Iniciar(idioma);
        // Reaches play, then sets Main Camera/fondoMenuPadre active again, whose menuVolumen
        // labels are read below.
        Juego.Correr("click Main Camera BtnCerrarAyuda", "click Main Camera BtnMenuSalir", "wait 1", "click Main Camera/fondoMenuPadre SetActive true");
        for (int paso = 1; paso <= 22; paso++)
        {
            // Steps 1 to 11 press Menos and 12 to 22 press Mas; show runs between a trigger and an
            // untrigger of the channel's 3D button with selector.
            string s = Juego.Correr("click CanvasMenus/" + menu + " " + canal + (paso <= 11 ? "Menos" : "Mas"), "trigger " + boton + " selector", "show", "untrigger " + boton + " selector");
            // The level starts at the seeded 10: step 3 gives 10 - 3 = 7, step 11 would give -1
            // and is held at 0, step 12 gives 1, and step 22 would give 11 and is held at 10.
            int nivel = paso <= 11 ? System.Math.Max(0, 10 - paso) : System.Math.Min(10, paso - 11);
            // The stored value is the level in tenths, so level 7 expects 0.7 within four
            // decimals.
            Assert.Equal(nivel / 10f, PlayerPrefs.GetFloat(clave), 4);
            Assert.Equal(nivel, Barras(s, "CanvasMenus/" + menu + "/opciones/" + tex));
            Assert.Equal(nivel, Barras(s, "text3d Main Camera/fondoMenuPadre/menuVolumen/" + tex));
            // The expected text is the level in tenths with two decimals in invariant culture, so
            // level 7 must print 0.70.
            if (canal == "Audio") Assert.Equal((nivel / 10f).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), Juego.Valor(s, "options", "listener"));
            if (canal == "Music") Assert.Equal((nivel / 10f).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), Juego.Valor(s, "options", "musicVolume"));
        }
        Juego.SinErrores();
    }

    [Fact]
    public void Reflejo_y_sombras_cambian_y_se_guardan_para_el_siguiente_arranque()
    {
        Juego.Iniciar();
        // Each toggle is clicked once from its first-launch default, then the game relaunches on
        // the same folder to read both back.
        Juego.Correr("click Directional Light BtnVfx", "click Directional Light BtnSombras");
        Juego.Iniciar("en_US.UTF-8", Juego.Carpeta);
        string s = Juego.Correr("show");
        Assert.Equal("0", Juego.Valor(s, "active", "reflejo"));
        Assert.Equal("1", Juego.Valor(s, "active", "pistaUI"));
        Assert.Equal("None", Juego.Valor(s, "options", "shadows"));
        s = Juego.Correr("click Directional Light BtnVfx", "click Directional Light BtnSombras", "show");
        Assert.Equal("1", Juego.Valor(s, "active", "reflejo"));
        Assert.Equal("Soft", Juego.Valor(s, "options", "shadows"));
        // The sum checks SaveReflejo and SaveSombra together; with flags that are never negative,
        // both must be 0 after the second toggle.
        Assert.Equal(0, PlayerPrefs.GetInt("SaveReflejo") + PlayerPrefs.GetInt("SaveSombra"));
        Juego.SinErrores();
    }

    [Fact]
    public void Cancelar_reiniciar_salir_y_cerrar_menu_dejan_jugar()
    {
        Juego.Iniciar();
        // After a throw of 3, the menu is opened and closed with MenuOff before BtnReiniciar; the
        // final card still starting with 3 4 shows that the throw of 3 was kept.
        string s = Correr(Partida, Tiros(3), new[] { "click Main Camera Btn2Ms", "wait 1", "click CanvasMenus/btnAnimadoIn MenuOff", "click Main Camera BtnReiniciar", "show" });
        Assert.Equal("0", Juego.Valor(s, "active", "btnAnimadoIn"));
        Assert.Equal("0", Juego.Valor(s, "active", "efecto"));
        Assert.Equal("0", Juego.Valor(s, "game", "botonOn"));

        // BtnOpcionesCancelar comes before the throw of 4 and BtnExit after it; efecto stays
        // active while bolaOn reads 0.
        s = Correr(new[] { "click Main Camera BtnOpcionesCancelar" }, Tiros(4), new[] { "click Main Camera BtnExit", "show" });
        Assert.Equal("1", Juego.Valor(s, "active", "efecto"));
        Assert.Equal("0", Juego.Valor(s, "game", "bolaOn"));

        // CancelarBtn then a strike: the card reads 3 4 and then X*, so none of these buttons
        // undid a throw.
        s = Correr(new[] { "click Main Camera CancelarBtn" }, Tiros(10), new[] { "show" });
        Assert.StartsWith("3 4 | . X* |", Juego.Linea(s, "boxes"));
        Juego.SinErrores();
    }
}
