// Host part: stands in for the engine's player loop and for the phone's hands and physics. Loads scene
// "juego", runs frames and reads one command a line from standard input (shared/PLAN.md): touch, swipe,
// click, type, mouse, trigger/untrigger, roll, wait, show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Mandos
{
    /// <summary>
    /// Invariant culture makes command numbers parse with a dot, and makes printed numbers use one,
    /// whatever the machine's locale.
    /// </summary>
    static readonly CultureInfo ci = CultureInfo.InvariantCulture;
    /// <summary>
    /// The camera's start position from Escena; Tirar waits until the camera is back here.
    /// </summary>
    static readonly Vector3 casa = new Vector3(0, 3.53f, -8.12f);
    /// <summary>
    /// The number of Motor.errores entries already printed.
    /// </summary>
    static int erroresVistos;

    public static void Main()
    {
        Iniciar();
        // Commands run one line at a time until standard input ends.
        for (string linea; (linea = Console.ReadLine()) != null;) Ejecutar(linea);
    }

    public static void Iniciar()
    {
        Motor.Registrar("juego", Escena.Construir);
        Motor.Cargar("juego");
        // One frame runs before any command is read.
        Paso();
    }

    public static void Ejecutar(string linea)
    {
        // Splitting drops empty words, so several spaces count as one. Blank lines and lines
        // starting with # are skipped without an echo.
        var p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (p.Length == 0 || p[0].StartsWith("#")) return;
        // Each command is echoed before its output, so a transcript pairs them.
        Console.WriteLine("> " + linea.Trim());
        try
        {
            switch (p[0])
            {
                case "touch": Tocar(p); break;
                case "swipe": Deslizar(p); break;
                case "click": Pulsar(p); break;
                case "type": Escribir(p); break;
                // The mouse moves only along x, with y fixed at mid-screen, and then one frame
                // runs.
                case "mouse": Motor.raton = new Vector3(Num(p[1]), Screen.height / 2f, 0); Paso(); break;
                case "trigger": case "untrigger": Contacto(p); break;
                case "roll": Tirar(p[1]); break;
                case "wait": Esperar(Num(p[1])); break;
                case "show": Paso(); Mostrar(); break;
                // An unknown word only prints a note; input keeps being read.
                default: Aviso("unknown command " + p[0]); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
        {
            // Only bad-argument, parse and missing-word errors become notes; any other exception
            // leaves Ejecutar.
            Aviso(e.Message);
        }
    }

    // One frame; then the menus' slide-out clip (Animator bool btnAnimado) ends by hiding its object,
    // and the scripts' exceptions are printed as they appear.
    static void Paso()
    {
        // After the frame, each object whose Animator has btnAnimado set is reset and hidden. The
        // list is copied first, so hiding objects does not disturb the walk.
        Motor.Frame();
        foreach (var g in Motor.Todos().ToList())
            if (g.GetComponent<Animator>() is Animator a && a.GetBool("btnAnimado"))
            {
                a.SetBool("btnAnimado", false);
                g.SetActive(false);
            }
        // If the error list is shorter than the count already printed, printing starts again from
        // its first entry. Lines after the first in a message are indented under error:.
        if (erroresVistos > Motor.errores.Count) erroresVistos = 0;
        while (erroresVistos < Motor.errores.Count) Console.WriteLine("error: " + Motor.errores[erroresVistos++].Replace("\n", "\n  "));
    }

    static void Pasos(int n) { for (int i = 0; i < n; i++) Paso(); }
    /// <summary>
    /// The wait is rounded to whole frames, with at least one. For example, with a step of 0.02 s,
    /// wait 0.5 runs 25 frames and wait 0 runs one.
    /// </summary>
    static void Esperar(float s) => Pasos(Math.Max(1, (int)Math.Round(s / Motor.paso)));
    static void Aviso(string texto) => Console.WriteLine("note: " + texto);
    static float Num(string s) => float.Parse(s, ci);
    static string F(float x) => x.ToString("0.00", ci);

    // ---- names and paths: "A/B/C" from a root, or a bare name anywhere; active objects first ----

    static GameObject Buscar(string ruta, Func<GameObject, bool> ok)
    {
        // With no slash, every object with that exact name qualifies. With a slash, the first
        // segment names a root and Transform.Find resolves the rest.
        int barra = ruta.IndexOf('/');
        var candidatos = barra < 0 ? Motor.Todos().Where(g => g.name == ruta).ToList()
            : Motor.raices.Where(r => r.name == ruta[..barra]).Select(r => r.transform.Find(ruta[(barra + 1)..]))
                .Where(t => t != null).Select(t => t.gameObject).ToList();
        // Objects active in the hierarchy come first; among ties the found order is kept. The
        // result is null if nothing passes ok.
        return candidatos.Where(ok).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
    }

    // The shortest run of words from p[desde] that names an object; returns it and the words after it.
    static (GameObject, string[]) Resolver(string[] p, int desde, Func<GameObject, bool> ok)
    {
        // Word runs are tried from the shortest up. For touch Main Camera, the run Main fails, so
        // Main Camera is used. The rest of the words are returned as arguments; if no run matches,
        // the error names all the words.
        for (int k = desde + 1; k <= p.Length; k++)
            if (Buscar(string.Join(" ", p[desde..k]), ok) is GameObject g) return (g, p[k..]);
        throw new ArgumentException("no such object: " + string.Join(" ", p[desde..]));
    }

    static GameObject Objeto(string ruta) => Buscar(ruta, _ => true);
    /// <summary>
    /// Col and Comp give null when no object matches, rather than failing.
    /// </summary>
    static Collider Col(string ruta) => Buscar(ruta, g => g.GetComponent<Collider>() != null)?.GetComponent<Collider>();
    static T Comp<T>(string ruta) where T : class => Objeto(ruta)?.GetComponent<T>();
    /// <summary>
    /// Camino builds the full path by walking up through the parents.
    /// </summary>
    static string Camino(Transform t) => t.parent == null ? t.name : Camino(t.parent) + "/" + t.name;
    /// <summary>
    /// On gives 0 for a missing object as well as an inactive one.
    /// </summary>
    static string On(GameObject g) => g != null && g.activeInHierarchy ? "1" : "0";

    // ---- the hand ----

    static bool Tocable(GameObject g) => g.GetComponent<BoxCollider>() != null;

    /// <summary>
    /// Touch targets need a BoxCollider, because the finger aims at its world centre plus x world
    /// units along x.
    /// </summary>
    static Vector2 Pantalla(GameObject g, float x)
    {
        var cam = Camera.main;
        var c = g.GetComponent<BoxCollider>();
        if (cam == null) throw new ArgumentException("no camera");
        Vector3 s = cam.WorldToScreenPoint(c.transform.TransformPoint(c.center) + new Vector3(x, 0, 0));
        // A point behind the camera fails the command. A ray that hits another collider first only
        // gives a note, and the point is still used.
        if (s.z <= 0) throw new ArgumentException(g.name + " is behind the camera");
        Physics.Raycast(cam.ScreenPointToRay(s), out var hit, 1000);
        if (hit.collider != c) Aviso("the finger lands on " + (hit.collider == null ? "nothing" : Camino(hit.collider.transform)));
        return new Vector2(s.x, s.y);
    }

    static void Dedos(Vector2[] pos, TouchPhase fase, Vector2 delta)
    {
        // Each call replaces all touches; finger i gets id i and the same phase and delta.
        Motor.toques.Clear();
        for (int i = 0; i < pos.Length; i++)
            Motor.toques.Add(new Touch { fingerId = i, position = pos[i], deltaPosition = delta, phase = fase });
    }

    static void Tocar(string[] p)
    {
        var (g, resto) = Resolver(p, 1, Tocable);
        // The optional word after the name shifts the finger, in world units, along x.
        var pos = new[] { Pantalla(g, resto.Length > 0 ? Num(resto[0]) : 0) };
        // A tap is a Began frame followed by an Ended frame. The list is then emptied, so the next
        // frame sees no finger.
        Dedos(pos, TouchPhase.Began, Vector2.zero); Paso();
        Dedos(pos, TouchPhase.Ended, Vector2.zero); Paso();
        Motor.toques.Clear();
    }

    // swipe NAME DX [FINGERS [DY]]: the finger(s) move DX, DY pixels a frame for 10 frames.
    static void Deslizar(string[] p)
    {
        var (g, resto) = Resolver(p, 1, Tocable);
        var d = new Vector2(Num(resto[0]), resto.Length > 2 ? Num(resto[2]) : 0);
        int n = resto.Length > 1 ? int.Parse(resto[1], ci) : 1;
        var s = Pantalla(g, 0);
        // Extra fingers start 20 pixels apart vertically. For example, swipe direccion 5 2 moves
        // two fingers 5 pixels right in each of 10 frames, 50 pixels in all.
        var pos = Enumerable.Range(0, n).Select(i => s + new Vector2(0, 20 * i)).ToArray();
        Dedos(pos, TouchPhase.Began, Vector2.zero); Paso();
        for (int k = 0; k < 10; k++)
        {
            for (int i = 0; i < n; i++) pos[i] += d;
            Dedos(pos, TouchPhase.Moved, d); Paso();
        }
        Dedos(pos, TouchPhase.Ended, Vector2.zero); Paso();
        Motor.toques.Clear();
    }

    // A button's or event trigger's listener: a public void method with no or one argument. A button's
    // further listeners follow after "+" (click A M1 + B M2): all run in the same frame.
    static void Pulsar(string[] p)
    {
        // For click A M1 + B M2, the first part calls A.M1. Then Pulsar gets + B M2, where the +
        // takes the place of the command word, so B M2 is read the same way. A single frame runs
        // only after the last listener.
        int mas = Array.IndexOf(p, "+", 1);
        Escuchar(mas < 0 ? p : p[..mas]);
        if (mas < 0) Paso(); else Pulsar(p[mas..]);
    }

    static void Escuchar(string[] p)
    {
        var (g, resto) = Resolver(p, 1, _ => true);
        if (resto.Length == 0) throw new ArgumentException("click needs a method");
        // Every word after the method is joined into one argument, so a method takes no argument
        // or one.
        string metodo = resto[0], arg = resto.Length > 1 ? string.Join(" ", resto[1..]) : null;
        // SetActive is applied to the object itself and needs true or false.
        if (metodo == "SetActive") { g.SetActive(bool.Parse(arg)); return; }
        foreach (var c in g.GetComponents<MonoBehaviour>())
        {
            // The first MonoBehaviour with a public instance void method of that name and argument
            // count is used.
            var m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                .FirstOrDefault(x => x.Name == metodo && x.ReturnType == typeof(void) && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            // The argument is converted to the parameter's type with invariant culture; for
            // example, 3 becomes an int for an int parameter.
            var args = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, ci) };
            Motor.Llamar(c, metodo, args);
            return;
        }
        throw new ArgumentException("no listener " + metodo + " on " + Camino(g.transform));
    }

    static void Escribir(string[] p)
    {
        // Typing sets the whole text of the first matching InputField and then runs one frame.
        var (g, resto) = Resolver(p, 1, x => x.GetComponent<InputField>() != null);
        g.GetComponent<InputField>().text = string.Join(" ", resto);
        Paso();
    }

    static void Contacto(string[] p)
    {
        for (int k = 2; k < p.Length; k++)
        {
            // Each split of the words into two names is tried, from one word for the first
            // collider upward. For trigger bola Main Camera, the first split finds bola and Main
            // Camera.
            Collider a = Col(string.Join(" ", p[1..k])), b = Col(string.Join(" ", p[k..]));
            // When a menu item is triggered, its wheel's z angle becomes −360·N/childCount. For
            // posi3 on a 10-item wheel that is −108°, which brings item 3 to the place of posi0,
            // at angle 0 in Escena.Rueda.
            if (a == null || b == null) continue;
            // A 3D menu item meets the camera because the hand turned its wheel: item N goes where posi0 rests.
            if (p[0] == "trigger" && a.tag.StartsWith("menu") && a.name.StartsWith("posi"))
                a.transform.parent.localEulerAngles = new Vector3(0, 0, -360f * int.Parse(a.name[4..], ci) / a.transform.parent.childCount);
            // The enter or exit is reported, and then one frame runs.
            Motor.Trigger(a, b, p[0] == "trigger");
            Paso();
            return;
        }
        throw new ArgumentException("no two colliders in: " + string.Join(" ", p[1..]));
    }

    // ---- the physics of a thrown ball, told to the scripts through the callbacks they listen for ----

    static void Mover(GameObject g, float y, float z) => g.transform.position = new Vector3(g.transform.position.x, y, z);

    static void Tirar(string arg)
    {
        // gutter counts as 0 pins; any other word must parse as 0 to 10.
        bool canal = arg == "gutter";
        int n = canal ? 0 : int.Parse(arg, ci);
        if (n < 0 || n > 10) throw new ArgumentException("roll takes 0..10 or gutter");
        var bola = Objeto("bola");
        var rb = bola.GetComponent<Rigidbody>();
        // A kinematic or nearly still ball gets a note and one frame, and nothing else happens.
        if (rb.isKinematic || rb.velocity.magnitude < 0.001f) { Aviso("the ball was not thrown"); Paso(); return; }
        var cam = Objeto("Main Camera");
        var st = cam.GetComponent<scriptToque>();
        var cb = Comp<scriptCuentaBolos>("cuentaBolos");
        Collider cBola = bola.GetComponent<Collider>(), cPista = Col("pista");
        var pies = new[] { st.piernaDer, st.piernaIzq };

        // On the lane: the rolling sound, the character's steps; then the camera's trigger.
        Motor.Colision(cBola, cPista, true); Paso();
        // Each foot enters and leaves the lane within the same frame, which gives one step each.
        foreach (var pie in pies) { Motor.Trigger(pie, cPista, true); Motor.Trigger(pie, cPista, false); }
        Paso();
        // The ball moves to z 20 before the camera's trigger is entered and left.
        Mover(bola, 0.76f, 20);
        Motor.Trigger(cBola, cam.GetComponent<Collider>(), true); Paso();
        Motor.Trigger(cBola, cam.GetComponent<Collider>(), false); Paso();

        if (canal)
        {
            // The gutter is chosen by the ball's x; exactly 0 counts as the right gutter.
            var c = Col(bola.transform.position.x < 0 ? "canaletaIzq" : "canaletaDer");
            Motor.Trigger(cBola, c, true);
            foreach (var pie in pies) Motor.Trigger(pie, c, true);
            // Three frames pass in the gutter before the ball is moved to the gutter's end at z
            // 59.
            Pasos(3);
            Mover(bola, -1, 59);
            Motor.Trigger(cBola, c, false);
            Motor.Trigger(cBola, Col("finCanaletaAudio"), true); Paso();
            // The lane's end line spans the gutters too: it stops scriptBola's 6 s wait for a ball stuck on the lane.
            Motor.Trigger(cBola, Col("finPistaAudio"), true); Paso();
        }
        else
        {
            // At the pins: N standing pins of the rack are hit, hit each other, leave the counting trigger.
            Mover(bola, 0.76f, 54); Pasos(2);
            // Pins come from the newest rack copy, in child order. Only those with enabled
            // colliders count, up to N.
            var rack = Motor.raices.LastOrDefault(r => r.name == "bolos(Clone)");
            var bolos = new List<Collider>();
            if (rack != null)
                foreach (Transform t in rack.transform)
                    if (t.GetComponent<Collider>() is Collider c && c.enabled && bolos.Count < n) bolos.Add(c);
            if (bolos.Count < n) Aviso("only " + bolos.Count + " pins standing");
            foreach (var c in bolos) Motor.Colision(c, cBola, true);
            // Neighbouring hit pins touch in a chain, so 4 pins give 3 contacts: 1–2, 2–3 and 3–4.
            for (int i = 0; i + 1 < bolos.Count; i++) Motor.Trigger(bolos[i], bolos[i + 1], true);
            Paso();
            foreach (var c in bolos) Motor.Trigger(c, Col("cuentaBolos"), false);
            Paso();
            Mover(bola, 0.76f, 59);
            Motor.Trigger(cBola, Col("finPistaAudio"), true); Paso();
            // Knocked pins drop to y −4; the if skips any pin that was destroyed meanwhile.
            foreach (var c in bolos)
                if (c) c.transform.position = new Vector3(c.transform.position.x, -4, c.transform.position.z);
            Pasos(2);
        }

        // Off the lane into the pit, where it stops; then the rack cycle until the ball is back.
        Motor.Colision(cBola, cPista, false);
        // The ball is stopped and lowered to y −3 at its current z, in the pit.
        rb.velocity = rb.angularVelocity = Vector3.zero;
        Mover(bola, -3, bola.transform.position.z);
        // One frame runs each round. The loop stops when the camera is back at casa and either
        // bolaOn or sumarUltima is 1, or after more than 30 simulated seconds with a note.
        for (float t = 0; ; t += Motor.paso)
        {
            Paso();
            if (cam.transform.position == casa && (st.bolaOn == 1 || cb.sumarUltima == 1)) break;
            if (t > 30) { Aviso("the ball is not back after 30 s"); break; }
        }
    }

    // ---- what the screen shows ----

    static void Mostrar()
    {
        // show runs one frame before this report, so the printout reflects that frame.
        var cb = Comp<scriptCuentaBolos>("cuentaBolos");
        var st = Comp<scriptToque>("Main Camera");
        var o = Console.Out;
        o.WriteLine("board: " + (cb.marcador.gameObject.activeInHierarchy ? "on" : "off"));
        o.WriteLine("name: " + Linea(cb.texNombre.text));
        var casillas = cb.araTexMarcador.Select(Casilla).ToArray();
        // The first nine frames show two boxes each, separated by bars; the four tenth-frame boxes
        // follow, separated by spaces.
        o.WriteLine("boxes: " + string.Join(" | ", Enumerable.Range(0, 9).Select(f => casillas[2 * f] + " " + casillas[2 * f + 1]))
            + " | " + string.Join(" ", casillas[18..]));
        o.WriteLine("frames: " + string.Join(" ", cb.araTexPuntos.Select(Casilla)));
        o.WriteLine("total: " + Casilla(cb.texTotalPuntos));

        // The board's own texts are already printed above, so the canvas walk skips them.
        var propios = new HashSet<Text>(cb.araTexMarcador.Concat(cb.araTexPuntos)) { cb.texTotalPuntos, cb.texNombre };
        foreach (var r in Motor.raices.ToList())
            if (r.activeInHierarchy && r.GetComponent<Canvas>() is Canvas lienzo && lienzo.enabled) Textos(r.transform, r.name, propios);
        foreach (var g in Motor.Todos())
            if (g.activeInHierarchy && g.GetComponent<TextMesh>() is TextMesh tm && tm.text.Length > 0) o.WriteLine("text3d " + Camino(g.transform) + ": " + Linea(tm.text));
        foreach (var s in Motor.sonidos) o.WriteLine("sound: " + s);
        // Sounds are cleared once printed, so each show lists only those since the previous one.
        Motor.sonidos.Clear();
        var ani = st.boloAnimado.GetComponent<Animation>().reproduciendo;
        o.WriteLine("animation: " + (ani.Length > 0 ? ani : "-"));

        var activos = new[] { "Main Camera/fondoMenuPadre", "CanvasMenus/btnAnimadoIn", "CanvasMenus/btnAnimadoEs",
            "CanvasMenus/btnAnimadoIn/marcadorMejorIn", "CanvasMenus/btnAnimadoEs/marcadorMejorEs", "CanvasMenus/PanelModoFacil",
            "CanvasMenus/ranking", "CanvasMenus/btnMenuSalir", "CanvasMarcador/panelUsuario", "Main Camera/texGameOver",
            "Main Camera/efecto", "Main Camera/direccion", "vallas", "reflejo", "pistaUI" };
        // Each entry is labelled by its last path segment; for example,
        // CanvasMenus/btnAnimadoIn/marcadorMejorIn prints as marcadorMejorIn=1 when active.
        o.WriteLine("active: " + string.Join(" ", activos.Select(a => a[(a.LastIndexOf('/') + 1)..] + "=" + On(Objeto(a)))));
        // strike is checked before spare; the banner is - when neither is active.
        var banner = cb.bocadillo.Find("strike").gameObject.activeSelf ? "strike" : cb.bocadillo.Find("spare").gameObject.activeSelf ? "spare" : "-";
        o.WriteLine("game: tutorial=" + st.animaAyuda + " mode=" + (st.modoFacilOn == 1 ? "easy" : "normal") + " bolaOn=" + st.bolaOn
            + " botonOn=" + st.botonOn + " inicioJuego=" + st.inicioJuego + " bolaTirada=" + st.bolaTirada + " casillas=" + cb.casillas
            + " sumarUltima=" + cb.sumarUltima + " animacion=" + cb.animacion + " banner=" + banner);
        var bola = st.bolo;
        var rb = bola.GetComponent<Rigidbody>();
        o.WriteLine("ball: shown=" + On(bola.Find("bolo").gameObject) + " character=" + On(st.boloAnimado.parent.gameObject)
            + " arrows=" + On(bola.Find("flechas").gameObject) + " aim=" + On(st.boloDirecion.gameObject)
            + " pos=" + V(bola.position) + " spin=" + F(bola.localEulerAngles.y) + " target=" + F(st.boloSeguir.position.x)
            + " kinematic=" + (rb.isKinematic ? 1 : 0) + " speed=" + F(rb.velocity.magnitude));
        o.WriteLine("camera: " + V(st.transform.position));
        var rack = Motor.raices.LastOrDefault(r => r.name == "bolos(Clone)");
        // Standing pins are the children still under the newest rack copy, listed by name.
        var enPie = rack == null ? new List<string>() : rack.transform.Cast<Transform>().Select(t => t.name).ToList();
        o.WriteLine("pins: standing=" + enPie.Count + " [" + string.Join(" ", enPie) + "] lights="
            + cb.lucesBolos.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        // Each balloon root is marked +unlock when its unlock child is active, and +popped when
        // its renderer is off.
        var globos = Motor.raices.Where(r => r.name.StartsWith("globo"))
            .Select(r => r.name + (r.transform.Find("desbloqueo").gameObject.activeSelf ? "+unlock" : "") + (r.GetComponent<Renderer>().enabled ? "" : "+popped"));
        o.WriteLine("balloons: " + (globos.Any() ? string.Join(" ", globos) : "-"));
        // Counts items 0 to 9 whose material is exactly white; Escena.Rueda makes locked items
        // grey.
        int Blancos(string rueda, string item) => Enumerable.Range(0, 10).Count(i => st.transform.Find("fondoMenuPadre/" + rueda + "/posi" + i + "/" + item + i)
            is Transform t && t.GetComponent<Renderer>().sharedMaterial.color == Color.white);
        o.WriteLine("menu: balls=" + Blancos("menuBolas", "bola") + " pins=" + Blancos("menuBolos", "boliche")
            + " ball=" + st.matBola.mainTexture?.name + " pin=" + st.matBolo.mainTexture?.name
            + " background=" + st.matFondo.mainTexture?.name + " offset=" + F(st.matFondo.mainTextureOffset.y)
            + " wheels=" + string.Join(",", new[] { "menuBolas", "menuBolos", "menuFondos" }.Select(r => st.transform.Find("fondoMenuPadre/" + r).localEulerAngles.z.ToString("0", ci))));
        o.WriteLine("options: audio=" + F(PlayerPrefs.GetFloat("SaveAudio")) + " music=" + F(PlayerPrefs.GetFloat("SaveMusica"))
            + " fx=" + F(PlayerPrefs.GetFloat("SaveFx")) + " listener=" + F(AudioListener.volume) + " musicVolume=" + F(st.GetComponent<AudioSource>().volume)
            + " shadows=" + Comp<Light>("Directional Light").shadows);
        // Missing keys print as 0, the default of GetInt.
        var claves = new[] { "SaveIntertetial", "SaveSelecJugador", "SaveBolasActivas", "SaveBolosActivos", "SaveSelecMenuOn", "SaveContinuar",
            "SaveTotalPuntosA", "SaveTotalPuntosM", "CambioPremio", "GuardarPartidaDB", "InsertarInicio", "LeerDbOn", "JuegoOn" };
        o.WriteLine("prefs: " + string.Join(" ", claves.Select(k => k + "=" + PlayerPrefs.GetInt(k))));
    }

    static void Textos(Transform t, string ruta, HashSet<Text> fuera)
    {
        var g = t.gameObject;
        // An inactive object ends the walk for its whole subtree.
        if (!g.activeSelf) return;
        if (g.tag == "lista")
        {
            // A lista row prints on one line: each child's box through Casilla, and an empty cell
            // for children without Text.
            Console.WriteLine("row " + g.name + ": " + string.Join(" | ", t.Cast<Transform>().Select(h => h.GetComponent<Text>() is Text x ? Casilla(x) : "")));
            return;
        }
        if (g.GetComponent<InputField>() is InputField f)
        {
            // A password field shows one star per character. An InputField's children are not
            // walked.
            Console.WriteLine("field " + ruta + ": " + (f.contentType == InputField.ContentType.Password ? new string('*', f.text.Length) : Linea(f.text)));
            return;
        }
        // A Text prints only when it is enabled, not empty and not excluded; the walk then
        // continues into its children.
        if (g.GetComponent<Text>() is Text texto && texto.enabled && texto.text.Length > 0 && !fuera.Contains(texto))
            Console.WriteLine("text " + ruta + ": " + Linea(texto.text));
        foreach (Transform h in t) Textos(h, ruta + "/" + h.name, fuera);
    }

    // A box: its text ("." when empty), "*" when red, "+" when green.
    static string Casilla(Text t) => t.text.Length == 0 ? "." : t.text + (t.color == Color.red ? "*" : t.color == Color.green ? "+" : "");
    /// <summary>
    /// Escaped newlines keep every reported value on a single output line.
    /// </summary>
    static string Linea(string s) => s.Replace("\n", "\\n");
    static string V(Vector3 v) => F(v.x) + "," + F(v.y) + "," + F(v.z);
}
