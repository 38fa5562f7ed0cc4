using System.Linq;
using UnityEngine;
using Xunit;

// A game played by touch from the tutorial: throw, scoring, reactions, end of game and sounds (issue 3).
public class PartidaTests
{
    static readonly string[] Empezar =
        { "click Main Camera BtnCerrarAyuda", "click Main Camera BtnMenuSalir", "wait 1", "click Main Camera Btn5", "wait 1" };

    // Each roll thrown by touch: spin pad, aim pad, then the pins it takes down (or "gutter").
    static string Tirar(string tiradas) =>
        Juego.Correr(tiradas.Split(' ').SelectMany(t => new[] { "touch efecto", "touch direccion", "roll " + t }).Append("show").ToArray());

    static string Repetir(string tirada, int veces) => string.Join(" ", Enumerable.Repeat(tirada, veces));

    [Fact]
    public void Tiro_normal_gira_desplaza_apunta_lanza_y_la_bola_vuelve()
    {
        Juego.Iniciar();
        Juego.Correr(Empezar);
        string s = Juego.Correr(Enumerable.Repeat("swipe efecto 10", 6).Append("show").ToArray());
        Assert.Equal("320.00", Juego.Valor(s, "ball", "spin"));
        s = Juego.Correr(Enumerable.Repeat("swipe efecto -10 2", 5).Append("show").ToArray());
        Assert.Equal("-2.88,0.76,0.00", Juego.Valor(s, "ball", "pos"));

        // The aim touch comes too late after the spin pad: nothing is thrown.
        s = Juego.Correr("wait 0.3", "touch efecto", "wait 0.4", "touch direccion 1", "show");
        Assert.Equal("0.00", Juego.Valor(s, "ball", "speed"));

        // Strength is the hit's distance from the origin, 46.9 on the aim pad: 400 x 46.9 x 0.02 / 7.
        s = Juego.Correr("touch efecto", "touch direccion 1", "show");
        Assert.Equal("1.00", Juego.Valor(s, "ball", "target"));
        Assert.Equal("53.57", Juego.Valor(s, "ball", "speed"));
        Assert.Equal("0", Juego.Valor(s, "game", "bolaOn"));

        s = Juego.Correr("roll 4", "show");
        Assert.Equal("0.00,3.53,-8.12", Juego.Linea(s, "camera"));
        Assert.Equal("1", Juego.Valor(s, "game", "bolaOn"));
        Assert.Equal("0.00,0.76,0.00", Juego.Valor(s, "ball", "pos"));
        Assert.Equal("0.00", Juego.Valor(s, "ball", "spin"));
        Assert.StartsWith("4 . |", Juego.Linea(s, "boxes"));
        Assert.Equal("6", Juego.Valor(s, "pins", "standing"));
        Juego.SinErrores();
    }

    // A flick up onto the aim pad adds past 65; a drag back below it falls under 40.
    [Theory]
    [InlineData("swipe efecto 0 1 60", "74.29")]
    [InlineData("swipe direccion 0 1 -50", "45.71")]
    public void La_fuerza_del_tiro_queda_entre_40_y_65(string gesto, string velocidad)
    {
        Juego.Iniciar();
        Juego.Correr(Empezar);
        string s = Juego.Correr("touch efecto", gesto, "show");
        Assert.Equal(velocidad, Juego.Valor(s, "ball", "speed"));
        Juego.SinErrores();
    }

    // Whole games against a hand count, then the balloon of the score band, tapped: globo1 unlocks, globo3/globo4 just pop
    // (globo4 goes at once).
    [Theory]
    [InlineData("10 10 10 10 10 10 10 10 10 10 10 10", ". X* | . X* | . X* | . X* | . X* | . X* | . X* | . X* | . X* | . X* X+ X+",
        "30 60 90 120 150 180 210 240 270 300", "strike", "globo1", "globo1(Clone)+unlock+popped")]
    [InlineData("5 5 5 5 5 5 5 5 5 5 5 5 5 5 5 5 5 5 5 5 5", "5 /* | 5 /* | 5 /* | 5 /* | 5 /* | 5 /* | 5 /* | 5 /* | 5 /* | 5 /* 5+ .",
        "15 30 45 60 75 90 105 120 135 150", "spare", "globo3", "globo3(Clone)+popped")]
    [InlineData("9 0 9 0 9 0 9 0 9 0 9 0 9 0 9 0 9 0 9 gutter", "9 -* | 9 -* | 9 -* | 9 -* | 9 -* | 9 -* | 9 -* | 9 -* | 9 -* | 9 -* . .",
        "9 18 27 36 45 54 63 72 81 90", "-", "globo4", "-")]
    [InlineData("3 4 10 7 3 gutter 5 10 10 2 8 6 0 4 5 10 8 1", "3 4 | . X* | 7 /* | -* 5 | . X* | . X* | 2 /* | 6 -* | 4 5 | . X* 8+ 1+",
        "7 27 37 42 64 84 100 106 115 134", "strike", "globo4", "-")]
    public void Partidas_enteras_dan_la_cuenta_a_mano(string tiradas, string casillas, string marcos, string bocadillo, string globo, string tocado)
    {
        Juego.Iniciar();
        Juego.Correr(Empezar);
        string s = Tirar(tiradas);
        Assert.Equal(casillas, Juego.Linea(s, "boxes"));
        Assert.Equal(marcos, Juego.Linea(s, "frames"));
        Assert.Equal(marcos.Split(' ').Last(), Juego.Linea(s, "total"));
        Assert.Equal(bocadillo, Juego.Valor(s, "game", "banner"));
        Assert.Equal("1", Juego.Valor(s, "game", "sumarUltima"));
        Assert.Equal(globo + "(Clone)", Juego.Linea(s, "balloons"));

        s = Juego.Correr("wait 5", "touch " + globo + "(Clone)", "wait 3", "show");
        Assert.Equal(tocado, Juego.Linea(s, "balloons"));
        Assert.Equal(tocado.Contains("unlock") ? "2" : "1", Juego.Valor(s, "menu", "balls"));
        Assert.Equal("1", Juego.Valor(s, "active", "texGameOver"));
        Juego.SinErrores();
    }

    // Strike settled by two opens, a spare from a gutter, three strikes, strike-strike-open, spares settled by
    // strikes (frames 8 and 9), and a tenth-frame spare whose bonus is a strike.
    [Fact]
    public void Bonos_de_pleno_y_semipleno_y_decimo_marco_con_pleno_de_bono()
    {
        Juego.Iniciar();
        Juego.Correr(Empezar);
        string s = Tirar("10 3 4 gutter 10 10 10 10 1 2 6 4 10 5 5 10");
        Assert.Equal(". X* | 3 4 | -* /* | . X* | . X* | . X* | 1 2 | 6 /* | . X* | 5 /* X+ .", Juego.Linea(s, "boxes"));
        Assert.Equal("17 24 44 74 95 108 111 131 151 171", Juego.Linea(s, "frames"));
        Assert.Equal("171", Juego.Linea(s, "total"));
        Juego.SinErrores();
    }

    static readonly string[] Pleno = { "strike", "reza", "punos", "salto", "saltoJiro" };
    static readonly string[] Fallo = { "cabezazo", "manoCabeza", "aplauso", "pataleo" };

    [Fact]
    public void El_personaje_reacciona_a_los_bolos_y_luego_vuelven_las_flechas()
    {
        Juego.Iniciar();
        Juego.Correr(Empezar);
        string s = Tirar("10");
        Assert.Contains(Juego.Linea(s, "animation"), Pleno);
        Assert.Equal("0", Juego.Valor(s, "ball", "arrows"));
        s = Juego.Correr("wait 2", "show");
        Assert.Equal("1", Juego.Valor(s, "ball", "arrows"));
        s = Tirar("7");
        Assert.Contains(Juego.Linea(s, "animation"), Fallo);
        s = Tirar("3");
        Assert.Contains(Juego.Linea(s, "animation"), Pleno);
        Juego.SinErrores();
    }

    // The effects volume lowered to 0.5 in the options before the game.
    static readonly string[] EmpezarFx = Empezar.Take(3).Concat(Enumerable.Repeat("click CanvasMenus/btnAnimadoIn FxMenos", 5))
        .Concat(Empezar.Skip(3)).Append("show").ToArray();

    static string[] Sonidos(string s) => s.Split('\n').Where(l => l.StartsWith("sound: ") && !l.StartsWith("sound: Main Camera:")).ToArray();

    [Fact]
    public void Los_sonidos_de_la_tirada_suenan_al_volumen_de_efectos()
    {
        Juego.Iniciar();
        Juego.Correr(EmpezarFx);
        var sonidos = Sonidos(Tirar("10 7 3 gutter"));
        Assert.All(sonidos, l => Assert.EndsWith("(0.5)", l));
        foreach (var clip in new[] { "pista", "paso", "bolo", "choque", "finPista", "strike", "spare", "canaleta", "finCanaleta", "fallo", "cartoon" })
            Assert.Contains(sonidos, l => l.Contains(": " + clip));
        Juego.SinErrores();
    }

    // 295 then 210: globo1 gives the next ball, globo2 then the next pin set; Siguiente keeps the last game and the best.
    [Fact]
    public void Fin_de_partida_premia_por_turno_guarda_ultima_y_mejor_y_empieza_otra()
    {
        Juego.Iniciar();
        Juego.Correr(EmpezarFx);
        Juego.Correr("type CanvasMarcador/teclado Ana", "click CanvasMarcador/teclado TecladoIntro");
        string s = Tirar(Repetir("10", 11) + " 5");
        Assert.EndsWith("| . X* X+ 5+", Juego.Linea(s, "boxes"));
        Assert.Equal("globo1(Clone)", Juego.Linea(s, "balloons"));
        Assert.Equal("0", Juego.Valor(s, "active", "texGameOver"));
        // A second tap on the popped balloon gives nothing more.
        s = Juego.Correr("wait 5", "touch globo1(Clone)", "touch globo1(Clone)", "wait 2.1", "show");
        Assert.Equal("2", Juego.Valor(s, "menu", "balls"));
        Assert.Equal("1", Juego.Valor(s, "menu", "pins"));
        Assert.Equal("1", Juego.Valor(s, "prefs", "CambioPremio"));
        Assert.Equal("1", Juego.Valor(s, "active", "texGameOver"));
        Assert.Contains("sound: globo1(Clone): pop (0.5)", s);
        Assert.Contains("sound: globoBaja1: premio0 (0.5)", s);
        Assert.DoesNotContain("particulas (1)", s);

        // Siguiente sets GuardarPartidaDB 2; SqliteTest takes it and reads the scores ("Correcto").
        s = Juego.Correr("touch texGameOver", "wait 0.5", "show");
        Assert.Contains("Correcto", s);
        Assert.Equal(". . | . . | . . | . . | . . | . . | . . | . . | . . | . . . .", Juego.Linea(s, "boxes"));
        Assert.Equal(".", Juego.Linea(s, "total"));
        Assert.Equal("1", Juego.Valor(s, "game", "bolaOn"));
        Assert.Equal("1", Juego.Valor(s, "game", "botonOn"));
        Assert.Equal("295", PlayerPrefs.GetString("SaveTotalPuntosU"));
        Assert.Equal(295, PlayerPrefs.GetInt("SaveTotalPuntosM"));
        Assert.Equal("Ana", PlayerPrefs.GetString("SaveNombreM"));

        Juego.Correr("wait 10");
        s = Tirar(Repetir("10", 8) + " gutter gutter gutter gutter");
        Assert.Equal("30 60 90 120 150 180 200 210 210 210", Juego.Linea(s, "frames"));
        Assert.Equal("globo2(Clone)", Juego.Linea(s, "balloons"));
        s = Juego.Correr("wait 5", "touch globo2(Clone)", "wait 2.1", "touch texGameOver", "wait 0.5", "show");
        Assert.Equal("2", Juego.Valor(s, "menu", "pins"));
        Assert.Equal("0", Juego.Valor(s, "prefs", "CambioPremio"));
        Assert.Equal("210", PlayerPrefs.GetString("SaveTotalPuntosU"));
        Assert.Equal("-", PlayerPrefs.GetString("SaveAraTexMarcadorU16"));
        Assert.Equal("Ana", PlayerPrefs.GetString("SaveNombreU"));
        Assert.Equal(295, PlayerPrefs.GetInt("SaveTotalPuntosM"));
        Assert.Equal("5", PlayerPrefs.GetString("SaveAraTexMarcadorM21"));
        Juego.SinErrores();
    }
}
