// Host part: stands in for the engine's scene file "juego". Builds in code every object, component, tag,
// name and inspector field that the scripts look up or use; prefabs are kept out of the scene; no art
// (blank textures, sprites, clips and materials as placeholders).
using UnityEngine;
using UnityEngine.UI;

public static class Escena
{
    /// <summary>
    /// Builds the scene roots first, then assigns the inspector fields at the end, when every
    /// referenced object already exists.
    /// </summary>
    public static void Construir()
    {
        // Materials and textures picked in the 3D menu.
        var matBola = Mat("matBola", Tex("texBola0"));
        // The pin and ball materials are shared with scriptToque's matBolo and matBola, so
        // changing their textures changes every renderer that uses them.
        var matBolo = Mat("matBolo", Tex("texBoliche0"));
        var matFondo = Mat("matFondo", Tex("texFondo0"));
        // The fondo renderer uses the same matFondo given to scriptToque, so a background picked
        // in the menu shows here.
        new GameObject("fondo").AddComponent<MeshRenderer>().sharedMaterial = matFondo;

        // Lane, gutters, lane ends.
        var pista = Obj("pista", null, 0, 0, 30);
        // The lane is a solid box, 6 wide and 60 long, centred at z 30, so it spans z 0 to 60
        // under the ball's start.
        Caja(pista, 6, 0.5f, 60, false); Audio(pista, "pista");
        // The two gutter triggers sit at x ±3.5, next to the 6-wide lane, and carry the canaleta
        // tag.
        foreach (var (lado, x) in new[] { ("canaletaIzq", -3.5f), ("canaletaDer", 3.5f) })
        {
            var c = Obj(lado, null, x, 0, 30); c.tag = "canaleta";
            Caja(c, 1, 0.5f, 60, true); Audio(c, "canaleta");
        }
        // Both lane-end triggers sit at z 59; the gutter one is a metre lower, at the gutter's
        // height.
        var finPista = Obj("finPistaAudio", null, 0, 0, 59); Caja(finPista, 9, 3, 1, true); Audio(finPista, "finPista");
        var finCanaleta = Obj("finCanaletaAudio", null, 0, -1, 59); Caja(finCanaleta, 9, 1, 1, true); Audio(finCanaleta, "finCanaleta");
        // vallas and pistaUI start hidden; Mandos.Mostrar reports whether each is active.
        var vallas = Obj("vallas"); vallas.SetActive(false);
        var reflejo = Obj("reflejo");
        var pistaUI = Obj("pistaUI"); pistaUI.SetActive(false);

        // The ball, its aim and the walking character.
        var bola = Obj("bola", null, 0, 0.76f, 0);
        // The ball's Rigidbody is later handed to scriptCuentaBolos as Bola.
        var rbBola = bola.AddComponent<Rigidbody>(); rbBola.mass = 7;
        // The ball's collider is solid rather than a trigger, so scripts get collision callbacks
        // for it.
        Caja(bola, 1, 1, 1, false); Audio(bola, "golpe0");
        Obj("bolo", bola.transform).AddComponent<MeshRenderer>().sharedMaterial = matBola;
        // The arrows are a child of the ball and start hidden; scriptBola and scriptBoloAnimado
        // both get this same object.
        var flechas = Obj("flechas", bola.transform); flechas.SetActive(false);
        var boloDireccion = Obj("boloDireccion", null, 0, 0.76f, 0);
        // boloSeguir starts 20 units down the lane from the aim point, at the ball's height.
        var boloSeguir = Obj("boloSeguir", null, 0, 0.76f, 20);
        var jugador = Obj("jugador", null, 0, 0.76f, 0);
        var boloAnimado = Obj("boloAnimado", jugador.transform);
        var ani = boloAnimado.AddComponent<Animation>();
        // Every clip name the character's scripts play is registered here as an empty one-second
        // clip, so looking a clip up by name finds it.
        foreach (var n in new[] { "correr", "andar", "finAndar", "finCorre", "strike", "reza", "punos", "salto", "saltoJiro",
            "cabezazo", "manoCabeza", "aplauso", "pataleo", "saltoJiroLoop", "saltoLoop", "aplausoLoop", "pataleoLoop" })
            ani.AddClip(new AnimationClip { name = n, length = 1f }, n);
        // correr becomes the character's default clip.
        ani.clip = ani["correr"].clip;
        Audio(boloAnimado, "cartoon0");
        var sBoloAnimado = boloAnimado.AddComponent<scriptBoloAnimado>();
        sBoloAnimado.flechas = flechas;
        // The eight cartoon sounds are named cartoon0 to cartoon7.
        sBoloAnimado.audCartoon = Clips("cartoon", 8);
        // Pie builds one foot: a small trigger half a unit below the character's centre, with a
        // step sound and scriptPasos. It returns the foot's collider.
        BoxCollider Pie(string nombre, float x)
        {
            var p = Obj(nombre, boloAnimado.transform, x, -0.5f, 0);
            var c = Caja(p, 0.2f, 0.3f, 0.2f, true); Audio(p, "paso"); p.AddComponent<scriptPasos>();
            return c;
        }
        // The feet sit at x ±0.2. Their colliders go to scriptToque, and Mandos.Tirar triggers
        // them against the lane.
        var piernaDer = Pie("piernaDer", 0.2f);
        var piernaIzq = Pie("piernaIzq", -0.2f);
        // The head's collider is solid rather than a trigger.
        var cabeza = Caja(Obj("cabeza", boloAnimado.transform, 0, 0.9f, 0), 0.5f, 0.5f, 0.5f, false);
        var sBola = bola.AddComponent<scriptBola>();
        // bolaAnimada is the jugador parent, not the animated child under it.
        sBola.audGolpe = Clips("golpe", 3); sBola.flechas = flechas; sBola.bolaAnimada = jugador.transform;

        // Pins rack prefab: 10 pins named as their lights.
        var bolos = Obj("bolos", null, 0, 4.41f, 54.23f);
        // The pin lights sit behind the rack at z 62, in a triangle at half the rack's spacing.
        var lucesBolos = Obj("lucesBolos", null, 0, 3, 62);
        // Row r holds r+1 pins, so the four rows give pins bolo1 to bolo10. The pin x is (k −
        // r/2)·0.6 and z is −0.9 + 0.52·r. For example, bolo1 is at (0, −0.9) and bolo7 (r 3, k 0)
        // is at (−0.9, 0.66) within the rack.
        for (int r = 0, n = 1; r < 4; r++)
            for (int k = 0; k <= r; k++, n++)
            {
                var pin = Obj("bolo" + n, bolos.transform, (k - r / 2f) * 0.6f, 0, -0.9f + r * 0.52f);
                pin.tag = "boliches";
                // Each pin weighs 1.5 against the ball's 7, and its collider is solid.
                pin.AddComponent<Rigidbody>().mass = 1.5f;
                pin.AddComponent<BoxCollider>().size = new Vector3(0.25f, 0.8f, 0.25f);
                Audio(pin, "bolo"); pin.AddComponent<scriptBolos>();
                pin.AddComponent<MeshRenderer>().sharedMaterial = matBolo;
                // Each light has the same name as its pin and a renderer but no collider.
                Obj("bolo" + n, lucesBolos.transform, (k - r / 2f) * 0.3f, r * 0.3f, 0).AddComponent<MeshRenderer>();
            }
        // Only the finished rack goes to Motor.Prefab. Mandos finds its copies as roots named
        // bolos(Clone).
        Motor.Prefab(bolos);

        // Balloon prefabs globo1..globo4.
        var premios = new GameObject[4];
        // The four balloons all start at the same spot, (2, 4.5, 2), with a falling sound named by
        // number and hidden particles and unlock marker.
        for (int i = 1; i <= 4; i++)
        {
            var g = Obj("globo" + i, null, 2, 4.5f, 2);
            g.AddComponent<MeshRenderer>(); g.AddComponent<Rigidbody>();
            // The pop clip lasts 1.2 s, longer than the other one-second clips.
            Caja(g, 1, 1.2f, 1, false); Audio(g, "pop", 1.2f);
            g.AddComponent<scriptGlobo>().audPremios = Clips("premio", 4);
            Audio(Obj("globoBaja" + i, g.transform), "globoBaja");
            var part = Obj("particulas", g.transform); part.SetActive(false); Audio(part, "particulas");
            Obj("desbloqueo", g.transform).SetActive(false);
            // Each balloon is registered as a prefab after its children exist. The premios array
            // keeps the same objects in globo1-to-globo4 order.
            Motor.Prefab(g);
            premios[i - 1] = g;
        }

        // Sweeper, pin setter, banner, counting trigger.
        var escoba = Obj("escoba", null, 0, 3, 52);
        // The pin setter sits just above the rack at nearly the same z.
        var triangulo = Obj("trianguloBolos", null, 0, 3.91f, 54.174f);
        // The destructor trigger lies a unit under the rack's area and starts hidden.
        var destructor = Obj("destructor", null, 0, -1, 54); Caja(destructor, 6, 1, 6, true); destructor.SetActive(false);
        var bocadillo = Obj("bocadillo", null, 0, 1.14f, 60.94f); Audio(bocadillo, "fallo");
        // The strike and spare banners are children of the bubble and start hidden; Mandos.Mostrar
        // reports which one is active.
        foreach (var n in new[] { "strike", "spare" }) { var b = Obj(n, bocadillo.transform); Audio(b, n); b.SetActive(false); }
        var cuenta = Obj("cuentaBolos", null, 0, 1.55f, 54.23f);
        // The counting trigger, 4×2×3, is centred on the rack's x and z. Mandos.Tirar reports each
        // knocked pin leaving it.
        Caja(cuenta, 4, 2, 3, true); Audio(cuenta, "choque");
        var sCuenta = cuenta.AddComponent<scriptCuentaBolos>();

        // Light with the reflection and shadow options.
        var luz = Obj("Directional Light", null, 0, 10, 0);
        // The same Light component serves as the sun and as the shadow switch handed to
        // ReflecxionPistas.
        var sombra = luz.AddComponent<Light>(); sombra.shadows = LightShadows.Soft;
        var reflexion = luz.AddComponent<ReflecxionPistas>();

        // Camera with the player's script, its trigger, the touch pads and the 3D menu.
        var camara = Obj("Main Camera", null, 0, 3.53f, -8.12f); camara.tag = "MainCamera";
        // The camera's start position equals Mandos.casa, which is where Tirar waits for the
        // camera to return.
        camara.AddComponent<Camera>();
        // The camera's AudioSource plays the music; MenuOpciones gets it as audMusica.
        var musica = Audio(camara, "fondo0");
        // The camera's trigger is offset 30 units forward and 2.8 down from the camera, so it lies
        // across the lane rather than at the camera.
        var cCamara = Caja(camara, 6, 1.5f, 1, true); cCamara.center = new Vector3(0, -2.8f, 30);
        var ct = camara.transform;
        // Each pad is a camera child, so it keeps its place on screen as the camera moves; the F
        // pads sit closer, at z 3.
        Pad("efecto", ct, 0, -1.2f, 3, 1.5f, 0.36f);
        Pad("direccion", ct, 0, -2.75f, 55, 8, 4);
        Pad("soltar", ct, 0.66f, -0.9f, 3, 0.3f, 0.18f);
        Pad("efectoF", ct, 0, -0.84f, 3, 0.9f, 0.24f);
        Pad("direccionF", ct, 0, -0.54f, 3, 1.5f, 0.18f);
        Pad("anguloF", ct, 0, -1.56f, 3, 1.5f, 0.18f);
        Pad("soltarF", ct, -0.66f, -0.9f, 3, 0.3f, 0.18f);
        var gameOver = Pad("texGameOver", ct, 0, 0.6f, 3, 1.2f, 0.3f);
        // The Game Over sound is set to play on awake, so it plays when the object is shown. The
        // object is hidden only after all its components are added.
        gameOver.AddComponent<TextMesh>().text = "GAME OVER"; Audio(gameOver, "gameOver").playOnAwake = true; gameOver.SetActive(false);

        // The 3D menu hangs 6 units in front of the camera and starts hidden.
        var menu = Obj("fondoMenuPadre", ct, 0, 0, 6); Audio(menu, "menu"); menu.SetActive(false);
        Obj("menuBolo", menu.transform); Obj("boloMuestra", menu.transform); Obj("bolaMuestra", menu.transform);
        var aniMuestra = Obj("boloAnimado", menu.transform).AddComponent<Animation>();
        // The sample character has one clip, muestra, which is also its default.
        aniMuestra.clip = new AnimationClip { name = "muestra", length = 1f }; aniMuestra.AddClip(aniMuestra.clip, "muestra");
        // The ball and pin wheels have 10 locked items each; the background wheel has 5 unlocked
        // items.
        Rueda(menu.transform, "menuBolas", "bola", -1.2f, 10, true);
        Rueda(menu.transform, "menuBolos", "boliche", 0, 10, true);
        Rueda(menu.transform, "menuFondos", "fondo", 1.2f, 5, false);
        var volumen = Obj("menuVolumen", menu.transform, 0, -1, 0);
        var ruedaVolumen = Obj("ruedaVolumen", volumen.transform);
        // The three volume buttons are small triggers with a click sound and scriptAudMenu.
        foreach (var n in new[] { "btn3DerAudio", "btn2DerMusic", "btn1DerFx" })
        {
            var b = Obj(n, ruedaVolumen.transform); Caja(b, 0.3f, 0.3f, 0.3f, true); Audio(b, "click"); b.AddComponent<scriptAudMenu>();
        }
        foreach (var n in new[] { "texAudio", "texMusic", "texFx" }) { var t = Obj(n, volumen.transform); t.AddComponent<TextMesh>(); t.SetActive(false); }
        // The selector's menu tag and its trigger make it one of the colliders that menu items
        // meet.
        var selector = Obj("selector", volumen.transform); selector.tag = "menu"; Caja(selector, 0.3f, 0.3f, 0.3f, true);

        // scriptToque is added after the pads and menu exist; its fields are set near the end.
        var st = camara.AddComponent<scriptToque>();

        // Scoreboard canvas: the board, the name keyboard and the account panel.
        var canvasMarcador = Obj("CanvasMarcador"); canvasMarcador.AddComponent<Canvas>();
        var marcador = Obj("marcador", canvasMarcador.transform); marcador.SetActive(false);
        // The 22 boxes are named by NombreCasilla: index 0 gives CasA1, 17 gives CasI2, 18 gives
        // CasJ1 and 21 gives CasJ4. That is two boxes for each of the first nine frames and four
        // for the last. Pun1 to Pun10 hold the frame scores.
        var casillas = new Text[22]; var puntos = new Text[10];
        for (int i = 0; i < 22; i++) casillas[i] = Texto(NombreCasilla(i), marcador.transform);
        for (int i = 0; i < 10; i++) puntos[i] = Texto("Pun" + (i + 1), marcador.transform);
        var total = Texto("total", marcador.transform);
        var nombre = Texto("Name", marcador.transform);
        // The name keyboard is an InputField directly under the canvas; TecladoMarcador writes
        // into the board's Name text.
        var teclado = Campo("teclado", canvasMarcador.transform);

        var panelUsuario = Obj("panelUsuario", canvasMarcador.transform); panelUsuario.SetActive(false);
        var panelMueve = Obj("panelMueve", panelUsuario.transform);
        var explicaGo = Obj("explica", panelMueve.transform); explicaGo.AddComponent<RectTransform>();
        var explica = explicaGo.AddComponent<Text>();
        var teclaUsua = Campo("TecladoUsu", panelMueve.transform);
        var teclaPas = Campo("TecladoPass", panelMueve.transform);
        Obj("BtnGuardar", panelMueve.transform); Obj("BtnLogin", panelMueve.transform);
        // The send button starts hidden.
        var enviar = Obj("BtnEnviar", panelMueve.transform); Texto("Text", enviar.transform, "ENVIAR"); enviar.SetActive(false);
        var btnVer = Obj("BtnVer", panelMueve.transform).AddComponent<Image>();
        var texCount = Texto("texCount", panelMueve.transform); texCount.enabled = false;
        var usu = canvasMarcador.AddComponent<UsuPass>();
        usu.explica = explica; usu.teclaUsua = teclaUsua; usu.teclaPas = teclaPas; usu.btnVer = btnVer;
        // The show-password button starts with the verOff sprite.
        usu.verOn = Spr("verOn"); usu.verOff = Spr("verOff"); btnVer.sprite = usu.verOff;
        usu.panelUsuario = panelUsuario; usu.panelMueve = panelMueve.transform;
        usu.aniPanelUsuario = panelUsuario.AddComponent<Animator>(); usu.aniPanelUsuarioPass = panelMueve.AddComponent<Animator>();
        usu.texCount = texCount;
        usu.btnRecuperaEs = Obj("btnRecuperaEs", panelMueve.transform); usu.btnRecuperaIn = Obj("btnRecuperaIn", panelMueve.transform);
        var tecladoMarcador = teclado.gameObject.AddComponent<TecladoMarcador>();
        tecladoMarcador.teclado = teclado; tecladoMarcador.texTeclado = nombre;

        // Menus canvas: the main menus by language (with options and stored cards), easy mode, ranking.
        var canvasMenus = Obj("CanvasMenus"); canvasMenus.AddComponent<Canvas>();
        // Menu builds one language's menu root, hidden and with an Animator, and under it a hidden
        // best-game board whose child names match the main board's. It also adds the options texts
        // and images. It returns the board; the board's parent is the menu root.
        Transform Menu(string nombreMenu, string nombreMejor, out Text nombreMejorTex, out Transform opciones)
        {
            var m = Obj(nombreMenu, canvasMenus.transform); m.AddComponent<Animator>(); m.SetActive(false);
            var mejor = Obj(nombreMejor, m.transform); mejor.SetActive(false);
            for (int i = 0; i < 22; i++) Texto(NombreCasilla(i), mejor.transform);
            for (int i = 0; i < 10; i++) Texto("Pun" + (i + 1), mejor.transform);
            Texto("total", mejor.transform);
            nombreMejorTex = Texto("Name", mejor.transform);
            opciones = Obj("opciones", m.transform).transform;
            foreach (var n in new[] { "texAudio", "texMusic", "texFx" }) Texto(n, opciones);
            foreach (var n in new[] { "imgOn", "imgOff", "imgOnS", "imgOffS" }) Obj(n, opciones).AddComponent<Image>();
            return mejor.transform;
        }
        var mejorIn = Menu("btnAnimadoIn", "marcadorMejorIn", out var nombreIn, out var opcIn);
        var mejorEs = Menu("btnAnimadoEs", "marcadorMejorEs", out var nombreEs, out var opcEs);
        // Each of the two menus gets its own MenuOpciones, and each one is wired to both
        // languages' option texts.
        foreach (var m in new[] { mejorIn.parent, mejorEs.parent })
        {
            var mo = m.gameObject.AddComponent<MenuOpciones>();
            mo.texAudioIn = T(opcIn, "texAudio"); mo.texMusicIn = T(opcIn, "texMusic"); mo.texFxIn = T(opcIn, "texFx");
            mo.texAudioEs = T(opcEs, "texAudio"); mo.texMusicEs = T(opcEs, "texMusic"); mo.texFxEs = T(opcEs, "texFx");
            mo.audMusica = musica;
        }
        var facil = Obj("PanelModoFacil", canvasMenus.transform); facil.SetActive(false);
        // The easy-mode panel drives the same ball, character, aim and follow transforms as
        // scriptToque.
        var mf = facil.AddComponent<ModoFacilMovimiento>();
        mf.bolo = bola.transform; mf.boloAnimado = boloAnimado.transform; mf.boloDireccion = boloDireccion.transform; mf.boloSeguir = boloSeguir.transform;
        var btnMenuSalir = Obj("btnMenuSalir", canvasMenus.transform); btnMenuSalir.SetActive(false);
        var ranking = Obj("ranking", canvasMenus.transform); ranking.SetActive(false);
        var btnPadre = Obj("btnPadre", ranking.transform);
        var bandera = Obj("banderaRanking", ranking.transform).AddComponent<Image>();
        var region = Texto("region", ranking.transform);
        // RecargaMenu is given the camera's scriptToque.
        canvasMenus.AddComponent<RecargaMenu>().scrToque = st;

        // Ranking row prefab: child i shows column i; 37 is the date, 38 (the password) has no Text.
        var fila = Obj("fila"); fila.tag = "lista"; Audio(fila, "fila");
        // Children of a row are created in column order, so child i is column i. Indices 0 to 2
        // are the three names below. Indices 3 to 24 are the boxes via NombreCasilla(i−3), and 25
        // to 34 are Pun1 to Pun10 (i−24). Then 35 is Region, 36 is Device and 37 is Date; Bandera
        // and Imei follow after them.
        string[] columnas = { "PlayerId", "Name", "PunTotal" };
        var celdas = new Text[38];
        for (int i = 0; i < 38; i++)
            celdas[i] = Texto(i < 3 ? columnas[i] : i < 25 ? NombreCasilla(i - 3) : i < 35 ? "Pun" + (i - 24) : i == 35 ? "Region" : i == 36 ? "Device" : "Date", fila.transform);
        Obj("Bandera", fila.transform).AddComponent<Image>();
        Texto("Imei", fila.transform);
        var lista = fila.AddComponent<ListaTexto>();
        lista.id = celdas[0]; lista.nombre = celdas[1]; lista.puntos = celdas[2]; lista.fecha = celdas[37];
        // The row is tagged lista, so Mandos.Textos prints it as a single line.
        Motor.Prefab(fila);

        // Online ranking manager: SqliteTest.cas follows its INSERT column order.
        var manager = Obj("RankingManager");
        var sql = manager.AddComponent<SqliteTest>();
        manager.AddComponent<mono_gmail>();
        // In cas, 0 is the name and 1 is the total. Slots 2 to 23 are the 22 boxes, 24 to 33 are
        // the ten frame scores, and 34 is the ranking's region text.
        sql.cas = new Text[35];
        sql.cas[0] = nombre; sql.cas[1] = total;
        for (int i = 0; i < 22; i++) sql.cas[2 + i] = casillas[i];
        for (int i = 0; i < 10; i++) sql.cas[24 + i] = puntos[i];
        sql.cas[34] = region;
        sql.btnPref = fila; sql.btnPadre = btnPadre.transform; sql.banderaRanking = bandera;

        // The interstitial ad script answers SaveIntertetial.
        Obj("Publicidad").AddComponent<PublicidadIntersticial>();

        // Inspector fields.
        st.bolo = bola.transform; st.boloAnimado = boloAnimado.transform; st.boloDirecion = boloDireccion.transform; st.boloSeguir = boloSeguir.transform;
        // From here on, fields are set on components built above, in the same objects the scene
        // already holds.
        st.vallas = vallas; st.pista = pista;
        st.comienzo = new PhysicMaterial("comienzo"); st.fin = new PhysicMaterial("fin");
        st.scrCuentaBola = sCuenta;
        // The animation and button textures each go into a new material of their own.
        st.testuAnimaIn = Tex("animaIn"); st.testuBtnIn = Tex("btnIn");
        st.matAnimaIn = Mat("matAnimaIn", st.testuAnimaIn); st.matBtnIn = Mat("matBtnIn", st.testuBtnIn);
        st.matBola = matBola; st.matBolo = matBolo; st.matFondo = matFondo;
        // marcador is the hidden board object; selecMenu starts with ten zeros.
        st.marcador = marcador; st.selecMenu = new float[10];
        st.audFondos = Clips("fondo", 7);
        st.texVolumen = new string[11];
        // texVolumen[i] is i copies of I: index 0 is empty and index 10 is ten bars, one string
        // per volume step 0 to 10.
        for (int i = 0; i <= 10; i++) st.texVolumen[i] = new string('I', i);
        st.piernaDer = piernaDer; st.piernaIzq = piernaIzq; st.cabeza = cabeza;
        st.btnMenuSalir = btnMenuSalir; st.canvasMenus = canvasMenus.transform; st.ranking = ranking;

        // scriptCuentaBolos gets the board as a transform and both languages' best boards.
        sCuenta.escoba = escoba.transform; sCuenta.lucesBolos = lucesBolos.transform; sCuenta.marcador = marcador.transform;
        sCuenta.marcadorMejorEs = mejorEs; sCuenta.marcadorMejorIn = mejorIn;
        sCuenta.bolos = bolos; sCuenta.destructor = destructor; sCuenta.trianguloBolos = triangulo.transform; sCuenta.bocadillo = bocadillo.transform;
        // araPuntos has 11 slots, while araTexPuntos has 10 texts.
        sCuenta.araPuntos = new int[11]; sCuenta.araTexPuntos = puntos; sCuenta.araTexMarcador = casillas;
        sCuenta.texTotalPuntos = total; sCuenta.texNombre = nombre; sCuenta.texNombreEs = nombreEs; sCuenta.texNombreIn = nombreIn;
        // premios is the balloon array in globo1-to-globo4 order.
        sCuenta.medioPleno = new int[10]; sCuenta.scrToque = st; sCuenta.Bola = rbBola; sCuenta.premios = premios;

        // The Es images come from the Spanish options and the In images from the English ones; G
        // finds each image by child name.
        reflexion.imgOn = G(opcEs, "imgOn"); reflexion.imgOff = G(opcEs, "imgOff");
        reflexion.imgOnS = G(opcEs, "imgOnS"); reflexion.imgOffS = G(opcEs, "imgOffS");
        reflexion.imgOnIn = G(opcIn, "imgOn"); reflexion.imgOffIn = G(opcIn, "imgOff");
        reflexion.imgOnInS = G(opcIn, "imgOnS"); reflexion.imgOffInS = G(opcIn, "imgOffS");
        reflexion.reflejo = reflejo; reflexion.pistaUI = pistaUI; reflexion.sombra = sombra;
    }

    // Box names follow the table's columns: CasA1, CasA2 ... CasJ1 ... CasJ4.
    static string NombreCasilla(int i) => "Cas" + (char)('A' + System.Math.Min(i / 2, 9)) + (i < 18 ? i % 2 + 1 : i - 17);

    /// <summary>
    /// SetParent with worldPositionStays false, then localPosition, makes x, y, z relative to the
    /// parent; for a root they are world coordinates.
    /// </summary>
    static GameObject Obj(string nombre, Transform padre = null, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(nombre);
        if (padre != null) g.transform.SetParent(padre, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// Caja returns the collider, so callers can still change it, as the camera's centre is moved.
    /// </summary>
    static BoxCollider Caja(GameObject g, float x, float y, float z, bool trigger)
    {
        var c = g.AddComponent<BoxCollider>();
        c.size = new Vector3(x, y, z); c.isTrigger = trigger;
        return c;
    }

    // A touch pad in front of the camera.
    static GameObject Pad(string nombre, Transform camara, float x, float y, float z, float ancho, float alto)
    {
        // A pad is 0.05 deep, a thin trigger that Mandos.Pantalla projects to a screen point.
        var g = Obj(nombre, camara, x, y, z);
        Caja(g, ancho, alto, 0.05f, true);
        return g;
    }

    // A 3D menu wheel: posiN (tagged, collider) holding bolaN/bolicheN/fondoN with its material; locked items grey.
    static void Rueda(Transform menu, string nombre, string item, float x, int cuantos, bool bloquea)
    {
        // Wheels stand at x −1.2, 0 and 1.2, one unit above the menu's centre.
        var rueda = Obj(nombre, menu, x, 1, 0);
        for (int i = 0; i < cuantos; i++)
        {
            // Items are evenly spaced on a 0.5 circle starting at angle 0. For example, with 10
            // items, posi1 is at 36°, about (0.40, 0.29).
            double a = i * 2 * System.Math.PI / cuantos;
            var posi = Obj("posi" + i, rueda.transform, 0.5f * (float)System.Math.Cos(a), 0.5f * (float)System.Math.Sin(a), 0);
            // Each posi tag equals its wheel's name, and all three names start with menu;
            // Mandos.Contacto relies on this to turn the wheel.
            posi.tag = nombre; Caja(posi, 0.2f, 0.2f, 0.2f, true);
            // The texture name capitalises the item, so bola 3 gives texBola3 and boliche 3 gives
            // texBoliche3, matching the texBola0 style used at the top.
            var m = Mat(item + i, Tex("tex" + char.ToUpper(item[0]) + item.Substring(1) + i));
            // Locked items are grey. Unlocked background i is shifted by 0.1·i in its texture, so
            // item 4 sits at 0.4.
            if (bloquea) m.color = Color.gray; else m.mainTextureOffset = new Vector2(0, i * 0.1f);
            Obj(item + i, posi.transform).AddComponent<MeshRenderer>().sharedMaterial = m;
        }
    }

    static AudioSource Audio(GameObject g, string clip, float segundos = 1f)
    {
        // Each source gets its own new clip; callers use the returned source to set playOnAwake or
        // to pass it on.
        var a = g.AddComponent<AudioSource>(); a.clip = Clip(clip, segundos);
        return a;
    }

    /// <summary>
    /// Silent mono clips at 44 100 Hz; the 1.2 s pop gives 52 920 samples.
    /// </summary>
    static AudioClip Clip(string nombre, float segundos = 1f) => AudioClip.Create(nombre, (int)(44100 * segundos), 1, 44100, false);

    /// <summary>
    /// Clip names run from the given name followed by 0 to the name followed by n−1.
    /// </summary>
    static AudioClip[] Clips(string nombre, int n)
    {
        var c = new AudioClip[n];
        for (int i = 0; i < n; i++) c[i] = Clip(nombre + i);
        return c;
    }

    static Text Texto(string nombre, Transform padre, string texto = "")
    {
        var t = Obj(nombre, padre).AddComponent<Text>(); t.text = texto;
        return t;
    }

    static InputField Campo(string nombre, Transform padre)
    {
        var g = Obj(nombre, padre);
        // The text child is added before the InputField component.
        Texto("Text", g.transform);
        return g.AddComponent<InputField>();
    }

    /// <summary>
    /// T and G look up a direct child path under t.
    /// </summary>
    static Text T(Transform t, string hijo) => t.Find(hijo).GetComponent<Text>();
    static GameObject G(Transform t, string hijo) => t.Find(hijo).gameObject;

    /// <summary>
    /// Textures are 1×1 but named, so Mandos.Mostrar can report a material's texture by name.
    /// </summary>
    static Texture2D Tex(string nombre) => new Texture2D(1, 1) { name = nombre };
    static Sprite Spr(string nombre) => Sprite.Create(Tex(nombre), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
    static Material Mat(string nombre, Texture textura) => new Material(Shader.Find("Standard")) { name = nombre, mainTexture = textura };
}
