/*
 * Runs one player's ten-frame bowling game. It counts the pins that leave this object's trigger,
 * turns each ball into roll boxes and running frame totals, and drives the sweeper, rack and
 * pin-set animations between balls. Each finished ball enters through RecojerBolos, which scores
 * it with Puntuacion, moves to the next frame and starts the animacion state machine in Update.
 * That machine lifts the standing pins, sweeps, sets the pins down and brings the camera back,
 * either for the next ball or for the end-of-game prize. Strike and spare bonuses wait per frame
 * in medioPleno until later balls pay them. PlayerPrefs keys hold a resumable game
 * (GuardarPartida, then SacarBolos1 and Continuar on the next start) and the last and best games
 * (Siguiente), which UltimaPartida, MejorPartida and ContinuarPartidaActual show and hide.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Array sizes in the inspector must match the indexes used below. araTexMarcador needs 22 entries,
/// and marcador needs at least 22 children in the same order. araTexPuntos and medioPleno need 10
/// entries. araPuntos needs 11, because balls after the tenth frame add into araPuntos[10]. premios
/// needs four prizes.
/// </summary>
[System.Serializable]
public class scriptCuentaBolos : MonoBehaviour
{
	/// <summary>
	/// Pins that have left the trigger since the set was last put down. Update state 3 sets it back
	/// to 0, so on a second ball it holds only that ball's pins.
	/// </summary>
	private int numeroBolos = 0;
	/// <summary>
	/// Pins knocked down in the current frame so far; when a second ball brings it to exactly 10,
	/// the frame is a spare. GuardarPartida stores 0 as 10 and Continuar turns 10 back into 0, so a
	/// stored 10 means a fresh rack.
	/// </summary>
	private int bolosTotal = 0;
	/// <summary>
	/// 1 for the first ball of a frame and 2 for the second. A strike in RecojerBolos, or the end
	/// of the game in Puntuacion, forces it to 2, and Update then clears the whole rack instead of
	/// lifting the standing pins.
	/// </summary>
	private int bolaTirada = 0;
    /// <summary>
    /// Pinsetter state read by Update: 0 idle, 1 sweeper forward, 2 sweeper back, 3 pins down after
    /// a ball, 4 new rack down, 6 resumed rack down, 7 rack up. After each ball, states 1, 2 and 3
    /// run in that order.
    /// </summary>
    public int animacion = 0;
	public Transform escoba;
	/// <summary>
	/// Its children are matched to pins by name. A light is hidden when its pin falls, and all
	/// lights are shown again for a new rack.
	/// </summary>
	public Transform lucesBolos;
    /// <summary>
    /// Its children are read in the same index order as araTexMarcador. A child named total keeps
    /// its colour whenever the boxes are reset.
    /// </summary>
    public Transform marcador;
	/// <summary>
	/// Panels that show a stored game. Their children carry the same names as the main board's
	/// texts and are looked up by those names.
	/// </summary>
	public Transform marcadorMejorEs;
	public Transform marcadorMejorIn;
	/// <summary>
	/// Prefab of the full pin set. Every rack is a new instance of it, stored in losBolos.
	/// </summary>
	public GameObject bolos;
	/// <summary>
	/// The live pin set. Standing pins are its children; OnTriggerExit detaches fallen pins from
	/// it, and GuardarPartida saves the names of the children that remain.
	/// </summary>
	private GameObject losBolos;
	/// <summary>
	/// Reiniciar switches it on for 0.2 seconds and then off again.
	/// </summary>
	public GameObject destructor;
    /// <summary>
    /// Rack that drops over the pins to y 1 and rises back to y 3.91, always at z 54.174.
    /// </summary>
    public Transform trianguloBolos;
    /// <summary>
    /// Strike or spare bubble. Its own AudioSource also plays when a ball knocks down no pins.
    /// </summary>
    public Transform bocadillo;
    /// <summary>
    /// Index of the current frame. It runs from 0 to 9 and is 10 while bonus balls after a
    /// tenth-frame strike or spare are thrown; RecojerBolos never lets it go above 10.
    /// </summary>
    public int casillas = 0;
	/// <summary>
	/// Running scores per frame. Once a frame's bonuses are settled, araPuntos[k] is the game total
	/// through frame k. While frame k is still open, the entry also holds the pins thrown in it so
	/// far.
	/// </summary>
	public int[] araPuntos;
    /// <summary>
    /// Total text for each of the 10 frames. It stays blank while a frame waits for bonus balls,
    /// and it is blank when the value is 0.
    /// </summary>
    public Text[] araTexPuntos;
    /// <summary>
    /// Roll boxes: for frame k, the boxes are 2k and 2k+1, and a strike shows X in 2k+1. Boxes 20
    /// and 21 hold the tenth-frame bonus balls.
    /// </summary>
    public Text[] araTexMarcador;
    /// <summary>
    /// Pins of the ball being scored, capped at 10. RecojerBolos sets it, and Puntuacion clears it
    /// after use.
    /// </summary>
    private int puntosCasillas = 0;
    /// <summary>
    /// 1 while the camera rig moves back to the throwing spot after the pins are set down.
    /// </summary>
    private int animaCamara = 0;
    /// <summary>
    /// Game total shown on the board, copied from araPuntos after each ball.
    /// </summary>
    public int totalPuntos = 0;
	private int animBocadillo = 0;
	/// <summary>
	/// Pin hits counted by ContarGolpes toward the crash sound.
	/// </summary>
	private int golpesBolos = 0;
	/// <summary>
	/// 1 while the crash sound may still play for the current rack. ContarGolpes sets it to 0 after
	/// playing once, and Start and Update state 3 set it back to 1.
	/// </summary>
	private int paraAudio = 0;
    public Text texTotalPuntos;
    public Text texNombre;
    public Text texNombreEs;
    public Text texNombreIn;
    /// <summary>
    /// 1 once the game is over. No further ball is scored or advances a frame, no new rack is set,
    /// and the camera step shows the prize instead of enabling the ball.
    /// </summary>
    public int sumarUltima = 0;
    /// <summary>
    /// While this is 1, UltimaPartida and MejorPartida do not overwrite the saved live board with
    /// the board they are showing.
    /// </summary>
    public int protejerActual = 0;
    /// <summary>
    /// Bonus state per frame: 0 is open or settled, 1 waits for one more ball (a spare, or a strike
    /// after its first bonus), and 2 is a strike waiting for two balls.
    /// </summary>
    public int[] medioPleno;
    public scriptToque scrToque;
    /// <summary>
    /// Default box colour. Boxes holding -, / or X turn red, and the tenth-frame bonus boxes turn
    /// green.
    /// </summary>
    private Color coloTexto;
	/// <summary>
	/// Ball whose speed decides in ContarGolpes whether the crash sound plays.
	/// </summary>
	public Rigidbody Bola;
	/// <summary>
	/// 0 until the first tenth-frame bonus ball has been written. After that, later bonus balls go
	/// in box 21 instead of box 20.
	/// </summary>
	private int finTiradas;
	/// <summary>
	/// Prizes picked by the final total: index 0 for 250 or more, 1 for 200 or more, 2 for 150 or
	/// more, and 3 below 150.
	/// </summary>
	public GameObject[] premios;

	// Use this for initialization
	void Start ()
	{
        //Volumen bolera
        bocadillo.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");

        //Variables
        casillas = 0;
        // All per-game counters start at zero. coloTexto is fixed to white, and paraAudio is 1 so
        // the first rack can play the crash sound.
        bolosTotal = 0;
        sumarUltima = 0;
        animaCamara = 0;
        animBocadillo = 0;
        coloTexto = Color.white;
        protejerActual = 0;
        paraAudio = 1;
		finTiradas = 0;

        //Continuar-Nueva
        if(PlayerPrefs.GetInt("SaveContinuar") == 1)
        {
            // A saved game is resumed: SacarBolos1 builds a rack without random turns and sets
            // state 6, and that state starts Continuar once the pins are down. Otherwise
            // SacarBolos builds a fresh rack and sets state 4.
            SacarBolos1();
        }
        else
        {
            SacarBolos();
        }
		
        //Marcador
        for (int i = 0; i < 22; i++)
        {
            // Every roll box is emptied. A child named total keeps its colour; the other boxes
            // return to the default colour.
            araTexMarcador[i].text = string.Empty;
            if(marcador.GetChild(i).name != ("total")) { araTexMarcador[i].color = coloTexto; }
            if (i < 10)
            {
                // Frame totals show araPuntos as set before play, blank where zero. totalPuntos
                // adds each entry to its current value, and the total text is blank while that sum
                // is 0.
                araTexPuntos[i].text = string.Empty + araPuntos[i];
                totalPuntos += araPuntos[i];
                if (araPuntos[i] == 0) { araTexPuntos[i].text = string.Empty; }

                texTotalPuntos.text = string.Empty + totalPuntos;
                if (totalPuntos == 0) { texTotalPuntos.text = string.Empty; }
            }          
        }
	}

    void Update ()
    {
        //Eliminar bolos
        if (animacion == 1)
        {
			// Step 1: the sweeper moves forward to z 52 at 5 units per second, and on a first ball
			// the rack drops to y 1 over the standing pins. MoveTowards lands exactly on its
			// target, so the equality test ends the step.
			escoba.position = Vector3.MoveTowards(escoba.position, new Vector3(0, 0, 52), 5 * Time.deltaTime);
			if (bolaTirada == 1) {trianguloBolos.transform.position = Vector3.MoveTowards(trianguloBolos.transform.position, new Vector3(0, 1, 54.174f), 5 * Time.deltaTime);}
			if (escoba.position == new Vector3(0, 0, 52))
			{
				if (bolaTirada == 1)
				{
					// Standing pins become kinematic, so physics no longer moves them and the next
					// step can lift them by moving the set.
					for (int i = 0; i < losBolos.transform.childCount; i++) 
					{losBolos.transform.GetChild(i).GetComponent<Rigidbody> ().isKinematic = true;}
				}
				animacion = 2;
			}

        }
        if (animacion == 2)
        {
			// Step 2: the sweeper goes back to z 57, clearing the fallen pins, while the rack
			// rises to y 3.91. On a first ball, the standing set is carried up to y 4.41 with it.
			escoba.position = Vector3.MoveTowards(escoba.position, new Vector3(0, 0, 57), 5 * Time.deltaTime);
            trianguloBolos.transform.position = Vector3.MoveTowards(trianguloBolos.transform.position, new Vector3(0, 3.91f, 54.174f), 5 * Time.deltaTime);
            if (bolaTirada == 1) { losBolos.transform.position = Vector3.MoveTowards(losBolos.transform.position, new Vector3(0, 4.41f, 54.23f), 5 * Time.deltaTime); }
			if (escoba.position == new Vector3 (0, 0, 57)) {animacion = 3;}
        }

        //Colocar bolos
        if (animacion == 3)
        {
			// Step 3: the sweeper rises to y 3, but only while its z is still 57. The pin set and
			// the rack go down to y 1.55 and y 1.
			if (escoba.position.z == 57){escoba.position = Vector3.MoveTowards(escoba.position, new Vector3(0, 3, 57), 5 * Time.deltaTime);}
            losBolos.transform.position = Vector3.MoveTowards(losBolos.transform.position, new Vector3(0, 1.55f, 54.23f), 5 * Time.deltaTime);
            trianguloBolos.transform.position = Vector3.MoveTowards(trianguloBolos.transform.position, new Vector3(0, 1, 54.174f), 5 * Time.deltaTime);
			// Once the set is down, the pins get physics back, the trigger counts again and the
			// camera starts back. After a second ball, the old set is destroyed. Unless the game
			// is over, SacarBolos then builds a new one and sets state 4, which replaces the 7
			// assigned just above.
			if (losBolos.transform.position == new Vector3 (0, 1.55f, 54.23f)) 
            {
				animacion = 7;
                animaCamara = 1;
				for (int i = 0; i < losBolos.transform.childCount; i++) 
				{losBolos.transform.GetChild(i).GetComponent<Rigidbody> ().isKinematic = false;}
                transform.GetComponent<Collider>().enabled = true;
                if (bolaTirada == 2) 
                {
					// The trigger goes off again here, because the new rack turns it back on when
					// it is in place.
					GameObject destruirBolos = losBolos; Destroy (destruirBolos);
                    transform.GetComponent<Collider>().enabled = false;
					if(sumarUltima == 0)
					{SacarBolos ();
						for (int i = 0; i < lucesBolos.childCount; i++){lucesBolos.GetChild (i).gameObject.SetActive (true);}
					}
                }
				// numeroBolos starts again from 0, so a second ball counts only its own pins.
				paraAudio = 1;
                numeroBolos = 0;
			}
        }

        //Sacar bolos0
        if (animacion == 4)
        {
			// State 4 lowers a rack built by SacarBolos. The sweeper lift is the same as in step
			// 3.
			if (escoba.position.z == 57){escoba.position = Vector3.MoveTowards(escoba.position, new Vector3(0, 3, 57), 5 * Time.deltaTime);}
			losBolos.transform.position = Vector3.MoveTowards(losBolos.transform.position, new Vector3(0, 1.55f, 54.23f), 5 * Time.deltaTime);
			trianguloBolos.transform.position = Vector3.MoveTowards(trianguloBolos.transform.position, new Vector3(0, 1, 54.174f), 5 * Time.deltaTime);
			// Once the new set is down, its pins are freed and the trigger is enabled. State 7
			// then raises the rack.
			if (losBolos.transform.position == new Vector3 (0, 1.55f, 54.23f)) 
			{
				for (int i = 0; i < losBolos.transform.childCount; i++) 
				{losBolos.transform.GetChild(i).GetComponent<Rigidbody> ().isKinematic = false;}
				animacion = 7;
				transform.GetComponent<Collider>().enabled = true;
			}
        } 

        //Volver a poner barrera bolos
        if(animacion == 6)
        {
			// State 6 lowers the rack built by SacarBolos1 and starts Continuar, which rebuilds
			// the saved game onto it. This path returns straight to state 0 and never runs state
			// 7.
			losBolos.transform.position = Vector3.MoveTowards(losBolos.transform.position, new Vector3(0, 1.55f, 54.23f), 5 * Time.deltaTime);
            if (losBolos.transform.position == new Vector3(0, 1.55f, 54.23f))
			{
				for (int i = 0; i < losBolos.transform.childCount; i++) 
				{losBolos.transform.GetChild(i).GetComponent<Rigidbody> ().isKinematic = false;}
                animacion = 0;
				transform.GetComponent<Collider>().enabled = true;
				StartCoroutine (Continuar());
			}
        }

        //Bajar triangulo
        if (animacion == 7)
        {
            // State 7 raises the rack at 2.5 units per second. When the rack is up, the pinsetter
            // goes idle and the sweeper jumps back to (0, 3, 52), ready for step 1.
            trianguloBolos.transform.position = Vector3.MoveTowards(trianguloBolos.transform.position, new Vector3(0, 3.91f, 54.174f), 2.5f * Time.deltaTime);
            if (trianguloBolos.transform.position == new Vector3(0, 3.91f, 54.174f)) 
            {animacion = 0; escoba.position = new Vector3(0, 3, 52);}
        }

        //Animacion bocadillo
        if (animBocadillo == 1)
        {
            // The bubble flies toward the player at 20 units per second. On arrival it jumps back
            // to its resting spot behind the pins.
            bocadillo.position = Vector3.MoveTowards(bocadillo.position, new Vector3(0, 0.57f, 40), 20 * Time.deltaTime);
            if (bocadillo.position == new Vector3(0, 0.57f, 40)) 
            {animBocadillo = 0; bocadillo.position = new Vector3(0, 1.14f, 60.94f);}
        }

        //Animacion camara
        if (animaCamara == 1)
        {
            // The camera rig moves back to the throwing spot at 50 units per second. During play,
            // the ball is enabled again and the animated pin plays if its parent is active. Once
            // sumarUltima is 1, the game ends here instead.
            scrToque.transform.position = Vector3.MoveTowards(scrToque.transform.position, new Vector3(0, 3.53f, -8.12f), 50 * Time.deltaTime);
            if (scrToque.transform.position == new Vector3(0, 3.53f, -8.12f))
            {
                golpesBolos = 0;
                animaCamara = 0;
				if(sumarUltima == 0)
				{
					scrToque.bolaOn = 1;
					if (scrToque.boloAnimado.transform.parent.gameObject.activeSelf == true) {StartCoroutine (scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().AnimacionBolo());}

				}
				else
				{
					// JuegoOn is set to 1 when the game ends here, and Siguiente sets it back to
					// 0.
					PlayerPrefs.SetInt ("JuegoOn", 1);
					 // Prize and reaction are chosen by the final total, tested from the highest
					 // threshold down. For example, a total of 212 fails the 250 test, so it gets
					 // premios[1], the saltoLoop animation and audCartoon[2].
					 if (totalPuntos >= 250) {
					 	Instantiate(premios[0],premios[0].transform.position,premios[0].transform.rotation);
						scrToque.boloAnimado.GetComponent<AudioSource>().clip = scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().audCartoon[2];
						scrToque.boloAnimado.GetComponent<AudioSource>().Play ();
					 	scrToque.boloAnimado.GetComponent<Animation>().CrossFade("saltoJiroLoop");}
					 else if(totalPuntos >= 200)
					 {Instantiate(premios[1],premios[1].transform.position,premios[1].transform.rotation);
					 	scrToque.boloAnimado.GetComponent<Animation>().CrossFade("saltoLoop");
						scrToque.boloAnimado.GetComponent<AudioSource>().clip = scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().audCartoon[2];
						scrToque.boloAnimado.GetComponent<AudioSource>().Play ();}
					 else if(totalPuntos >= 150)
					 {Instantiate(premios[2],premios[2].transform.position,premios[2].transform.rotation);
					 	scrToque.boloAnimado.GetComponent<Animation>().CrossFade("aplausoLoop");
						scrToque.boloAnimado.GetComponent<AudioSource>().clip = scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().audCartoon[5];
						scrToque.boloAnimado.GetComponent<AudioSource>().Play ();}
					 else if(totalPuntos < 150)
					 {Instantiate(premios[3],premios[3].transform.position,premios[3].transform.rotation);
					 	scrToque.boloAnimado.GetComponent<Animation>().CrossFade("pataleoLoop");
						scrToque.boloAnimado.GetComponent<AudioSource>().clip = scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().audCartoon[6];
						scrToque.boloAnimado.GetComponent<AudioSource>().Play ();}
					// botonOn goes to 0 at the end of a game, and Siguiente sets it to 1 again.
					scrToque.botonOn = 0;
				}
                // If aniAyuCerrar is 1, the ball stays off even after a normal return.
                if (scrToque.aniAyuCerrar == 1) { scrToque.bolaOn = 0; }
            }
        }
    }

    //Boliches caidos y contados
    void OnTriggerExit(Collider otro)
    {
            // A pin that leaves the trigger counts as fallen. Detaching it keeps it out of the set
            // that is lifted and out of the standing names that GuardarPartida saves. Disabling
            // its collider stops it from being counted again.
            if (otro.transform.tag == ("boliches"))
            {
                otro.transform.parent = null;
                otro.GetComponent<Collider>().enabled = false;
                numeroBolos++;
                // The pin's light is found by having the same name as the pin.
                for (int i = 0; i < lucesBolos.childCount; i++)
                {
                    if ((lucesBolos.GetChild(i).name) == (otro.transform.name)) { lucesBolos.GetChild(i).gameObject.SetActive(false); }
                }
            }
    }

    //Sacar bolos
    public void SacarBolos()
    {
        // Each new rack is a fresh copy of the prefab at the prefab's own position.
        losBolos = Instantiate(bolos, bolos.transform.position, bolos.transform.rotation) as GameObject;

        for (int i = 0; i < losBolos.transform.childCount; i++)
        {
            //Centro gravedad
            float y = 0.6f;
            // The centre of mass of each pin is put at local y 0.6.
            Vector3 newCenter = (losBolos.transform.GetChild(i).GetComponent<Rigidbody>().centerOfMass); newCenter.y = y;
            losBolos.transform.GetChild(i).GetComponent<Rigidbody>().centerOfMass = newCenter;

            //Rotar
            int angulo = Random.Range (0, 360);
            // Random.Range with int arguments excludes 360, so each pin gets a turn of 0 to 359
            // degrees about y.
            Vector3 newRotacion = losBolos.transform.GetChild (i).localEulerAngles; newRotacion.y = angulo;
            losBolos.transform.GetChild (i).localEulerAngles = newRotacion;
        }
        // State 4 lowers the new set into place.
        animacion = 4;
    }

    //Recojer bolos
	public void RecojerBolos(int bolasTiro)
	{
        // Takes the ball number, 1 or 2, together with numeroBolos from the trigger. The steps run
        // in this order: end check, scoring, strike check, frame advance, then the start of the
        // sweep.
        bolaTirada = bolasTiro;

        // When the index has reached 10 and medioPleno[9] is 0, nothing is left to score.
        // sumarUltima ends the game, and bolaTirada 2 makes Update clear the rack without setting
        // a new one.
        if((medioPleno[9] == 0) && casillas == 10)
        {
            sumarUltima = 1;
            bolaTirada = 2;

        }

        if(sumarUltima == 0)
        {
            // puntosCasillas holds this ball's pins, capped at 10. Puntuacion uses and clears it,
            // and it may set sumarUltima or bolaTirada, which the checks below then see.
            puntosCasillas += numeroBolos;
            if (puntosCasillas > 10) { puntosCasillas = 10; }
            Puntuacion();
        }

		// Ten pins on a first ball is a strike. The frame closes at once, and scrToque.bolaTirada
		// goes back to 0.
		if (bolaTirada == 1) {
			if (numeroBolos > 10) { numeroBolos = 10; }
            if (numeroBolos == 10) 
            { bolaTirada = 2;  scrToque.bolaTirada = 0;}
		}

        // A frame advances only after its second ball or a strike, and only while the game is not
        // over.
        if(bolaTirada == 2 && sumarUltima == 0)
        {
            casillas += 1;
        }

        
        if (casillas > 10){casillas = 10;}
        // The trigger is off while pins are moved, so pins carried by the sweeper are not counted.
        // Update enables it again when the set is down.
        transform.GetComponent<Collider>().enabled = false;
        animacion = 1;
	}

    //Puntuacion
    public void Puntuacion()
    {
        // Scores one ball, picking a branch by ball number and frame index. Each branch adds the
        // pins to araPuntos[casillas] and writes the roll box. It then settles the bonuses that
        // earlier frames hold in medioPleno and carries a closed frame's total into the next
        // entry.
        bocadillo.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");

       // Frame 0, first ball. A miss shows - in red and plays the miss sound. A strike leaves the
       // first box empty, shows a red X in box 1, sets medioPleno[0] to 2 and clears bolosTotal.
       if (bolaTirada == 1 && casillas == 0)
        {
            araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
            bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
            {
                araTexMarcador[0].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[0].text = "-";
                    araTexMarcador[0].color = Color.red;
                }
            }
            else
            {
                medioPleno[casillas] = 2;
                araTexMarcador[0].text = string.Empty;
                araTexMarcador[1].text = "X";
                araTexMarcador[1].color = Color.red;
                Bocadillos(bolaTirada);
                bolosTotal = 0;
            }
        }

        else if (bolaTirada == 2 && casillas == 0)
        {
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[1].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[1].text = "-";
                    araTexMarcador[1].color = Color.red;
                }
                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[1].text = "/";
                    araTexMarcador[1].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }
                // An open frame's total is added into the next frame's entry, which keeps
                // araPuntos cumulative.
                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];

                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 1)
        {
                // Frame 1, first ball. Frame 0's bonus is settled. A spare (1) takes these pins,
                // closes and passes its total into araPuntos[1]. A strike (2) takes them and drops
                // to 1. The 1 test runs before the 2 test, so a strike is not settled twice in one
                // call. For example, after 6 and 4, a ball of 5 makes araPuntos[0] 15 and
                // araPuntos[1] 20.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[2].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[2].text = "-";
                        araTexMarcador[2].color = Color.red;
                    }
                    if (medioPleno[0] == 1)
                    {
                        medioPleno[0] = 0;
                        araPuntos[0] = araPuntos[0] + puntosCasillas;
                        araPuntos[1] = araPuntos[1] + araPuntos[0];
                        araTexPuntos[0].text = string.Empty + araPuntos[0];
                    }

                    if (medioPleno[0] == 2)
                    {
                        medioPleno[0] = 1;
                        araPuntos[0] = araPuntos[0] + araPuntos[casillas]; 
                    }
                }
                else
                {
                    if (medioPleno[0] == 1)
                    {
                        medioPleno[0] = 0;
                        araPuntos[0] = araPuntos[0] + puntosCasillas;
                        araPuntos[1] = araPuntos[1] + araPuntos[0];
                        araTexPuntos[0].text = string.Empty + araPuntos[0];
                    }

                    if (medioPleno[0] == 2)
                    {
                        medioPleno[0] = 1;
                        araPuntos[0] = araPuntos[0] + puntosCasillas;
                    }

                    // Strike in frame 1: its total stays blank and medioPleno[1] is 2, waiting for
                    // two balls.
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[2].text = string.Empty;
                    araTexMarcador[3].text = "X";
                    araTexMarcador[3].color = Color.red;
                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }

        else if (bolaTirada == 2 && casillas == 1)
        {
                // Frame 1, second ball. A strike in frame 0 now has both of its balls. For X, then
                // 3 and 4, araPuntos[0] goes from 13 to 17, araPuntos[1] becomes 7 plus 17, which
                // is 24, and 24 is then carried into araPuntos[2].
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[3].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[3].text = "-";
                    araTexMarcador[3].color = Color.red;
                }

                if (medioPleno[0] == 1)
                {
                    medioPleno[0] = 0;
                    araPuntos[0] = araPuntos[0] + puntosCasillas;
                    araPuntos[1] = araPuntos[1] + araPuntos[0];
                    araTexPuntos[0].text = string.Empty + araPuntos[0];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                // A spare clears the frame total text. The frame is not closed, so nothing is
                // carried forward yet.
                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[3].text = "/";
                    araTexMarcador[3].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }
                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
					
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 2)
        {
                // Frame 2, first ball, using boxes 4 and 5. From here on, a first ball can also
                // close a strike two frames back when the frame between was a strike too. For X,
                // X, then 7, frame 1 drops to 1 at 17, frame 0 closes at 27, and 27 is added into
                // araPuntos[1], giving 44.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[4].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[4].text = "-";
                        araTexMarcador[4].color = Color.red;
                    }

                    if (medioPleno[1] == 1)
                    {
                        medioPleno[1] = 0;
                        araPuntos[1] = araPuntos[1] + puntosCasillas;
                        araPuntos[2] = araPuntos[2] + araPuntos[1];
                        araTexPuntos[1].text = string.Empty + araPuntos[1];
                    }

                    if (medioPleno[1] == 2)
                    {
                        medioPleno[1] = 1;
                        araPuntos[1] = araPuntos[1] + puntosCasillas;
                    }

                    // araPuntos[casillas - 1] is the previous frame, so the closed total of frame
                    // 0 flows into frame 1's entry.
                    if (medioPleno[0] == 1)
                    {
                        medioPleno[0] = 0;
                        araPuntos[0] = araPuntos[0] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[0];
                        araTexPuntos[0].text = string.Empty + araPuntos[0];
                    }
                }
                else
                {
                    // Strike in frame 2. The earlier frames still take these 10 pins as bonus, by
                    // the same rules as a non-strike ball.
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[4].text = string.Empty;
                    araTexMarcador[5].text = "X";
                    araTexMarcador[5].color = Color.red;

                    if (medioPleno[1] == 1)
                    {
                        medioPleno[1] = 0;
                        araPuntos[1] = araPuntos[1] + puntosCasillas;
                        araPuntos[2] = araPuntos[2] + araPuntos[1];
                        araTexPuntos[1].text = string.Empty + araPuntos[1];
                    }

                    if (medioPleno[1] == 2)
                    {
                        medioPleno[1] = 1;
                        araPuntos[1] = araPuntos[1] + puntosCasillas;
                    }

                    if (medioPleno[0] == 1)
                    {
                        medioPleno[0] = 0;
                        araPuntos[0] = araPuntos[0] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[0];
                        araTexPuntos[0].text = string.Empty + araPuntos[0];
                    }

                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }
        
        else if (bolaTirada == 2 && casillas == 2)
        {
                // Frame 2, second ball, using box 5. This follows frame 1's second ball shifted by
                // one: the previous frame's strike closes, then the spare or open-frame test runs.
                // Continuing X, X, 7, a ball of 2 makes frame 1 46 and frame 2 55.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[5].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[5].text = "-";
                    araTexMarcador[5].color = Color.red;
                }

                if (medioPleno[1] == 1)
                {
                    medioPleno[1] = 0;
                    araPuntos[1] = araPuntos[1] + puntosCasillas;
                    araPuntos[2] = araPuntos[2] + araPuntos[1];
                    araTexPuntos[1].text = string.Empty + araPuntos[1];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[5].text = "/";
                    araTexMarcador[5].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }

                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                bolosTotal = 0;
        }
        
        else if (bolaTirada == 1 && casillas == 3)
        {
                // Frame 3, first ball, using boxes 6 and 7. Frame 2 is the previous frame and
                // frame 1 is two back.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[6].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[6].text = "-";
                        araTexMarcador[6].color = Color.red;
                    }

                    if (medioPleno[2] == 1)
                    {
                        medioPleno[2] = 0;
                        araPuntos[2] = araPuntos[2] + puntosCasillas;
                        araPuntos[3] = araPuntos[3] + araPuntos[2];
                        araTexPuntos[2].text = string.Empty + araPuntos[2];
                    }

                    if (medioPleno[2] == 2)
                    {
                        medioPleno[2] = 1;
                        araPuntos[2] = araPuntos[2] + puntosCasillas;
                    }

                    if (medioPleno[1] == 1)
                    {
                        medioPleno[1] = 0;
                        araPuntos[1] = araPuntos[1] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[1];
                        araTexPuntos[1].text = string.Empty + araPuntos[1];
                    }
                }
                else
                {
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[6].text = string.Empty;
                    araTexMarcador[7].text = "X";
                    araTexMarcador[7].color = Color.red;

                    if (medioPleno[2] == 1)
                    {
                        medioPleno[2] = 0;
                        araPuntos[2] = araPuntos[2] + puntosCasillas;
                        araPuntos[3] = araPuntos[3] + araPuntos[2];
                        araTexPuntos[2].text = string.Empty + araPuntos[2];
                    }

                    if (medioPleno[2] == 2)
                    {
                        medioPleno[2] = 1;
                        araPuntos[2] = araPuntos[2] + puntosCasillas;
                    }
                    if (medioPleno[1] == 1)
                    {
                        medioPleno[1] = 0;
                        araPuntos[1] = araPuntos[1] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[1];
                        araTexPuntos[1].text = string.Empty + araPuntos[1];
                    }
                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }

        else if (bolaTirada == 2 && casillas == 3)
        {
                // Frame 3, second ball, using box 7. This ball closes frame 2 if it is a strike
                // still waiting for one ball.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[7].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[7].text = "-";
                    araTexMarcador[7].color = Color.red;
                }
                if (medioPleno[2] == 1)
                {
                    medioPleno[2] = 0;
                    araPuntos[2] = araPuntos[2] + puntosCasillas;
                    araPuntos[3] = araPuntos[3] + araPuntos[2];
                    araTexPuntos[2].text = string.Empty + araPuntos[2];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[7].text = "/";
                    araTexMarcador[7].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }

                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 4)
        {
                // Frame 4, first ball, using boxes 8 and 9. Frames 3 and 2 are settled in the same
                // order as in the earlier frames.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[8].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[8].text = "-";
                        araTexMarcador[8].color = Color.red;
                    }


                    if (medioPleno[3] == 1)
                    {
                        medioPleno[3] = 0;
                        araPuntos[3] = araPuntos[3] + puntosCasillas;
                        araPuntos[4] = araPuntos[4] + araPuntos[3];
                        araTexPuntos[3].text = string.Empty + araPuntos[3];
                    }

                    if (medioPleno[3] == 2)
                    {
                        medioPleno[3] = 1;
                        araPuntos[3] = araPuntos[3] + puntosCasillas;
                    }

                    if (medioPleno[2] == 1)
                    {
                        medioPleno[2] = 0;
                        araPuntos[2] = araPuntos[2] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[2];
                        araTexPuntos[2].text = string.Empty + araPuntos[2];
                    }
                }
                else
                {
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[8].text = string.Empty;
                    araTexMarcador[9].text = "X";
                    araTexMarcador[9].color = Color.red;

                    if (medioPleno[3] == 1)
                    {
                        medioPleno[3] = 0;
                        araPuntos[3] = araPuntos[3] + puntosCasillas;
                        araPuntos[4] = araPuntos[4] + araPuntos[3];
                        araTexPuntos[3].text = string.Empty + araPuntos[3];
                    }


                    if (medioPleno[3] == 2)
                    {
                        medioPleno[3] = 1;
                        araPuntos[3] = araPuntos[3] + puntosCasillas;
                    }

                    if (medioPleno[2] == 1)
                    {
                        medioPleno[2] = 0;
                        araPuntos[2] = araPuntos[2] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[2];
                        araTexPuntos[2].text = string.Empty + araPuntos[2];
                    }

                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }
        
        else if (bolaTirada == 2 && casillas == 4)
        {
                // Frame 4, second ball, using box 9.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[9].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[9].text = "-";
                    araTexMarcador[9].color = Color.red;
                }

                if (medioPleno[3] == 1)
                {
                    medioPleno[3] = 0;
                    araPuntos[3] = araPuntos[3] + puntosCasillas;
                    araPuntos[4] = araPuntos[4] + araPuntos[3];
                    araTexPuntos[3].text = string.Empty + araPuntos[3];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[9].text = "/";
                    araTexMarcador[9].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }
                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                bolosTotal = 0;

        }
        
        else if (bolaTirada == 1 && casillas == 5)
        {
                // Frame 5, first ball, using boxes 10 and 11. Frames 4 and 3 are the frames that
                // may be owed bonus pins.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[10].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[10].text = "-";
                        araTexMarcador[10].color = Color.red;
                    }

                    if (medioPleno[4] == 1)
                    {
                        medioPleno[4] = 0;
                        araPuntos[4] = araPuntos[4] + puntosCasillas;
                        araPuntos[5] = araPuntos[5] + araPuntos[4];
                        araTexPuntos[4].text = string.Empty + araPuntos[4];
                    }
                    if (medioPleno[4] == 2)
                    {
                        medioPleno[4] = 1;
                        araPuntos[4] = araPuntos[4] + puntosCasillas;
                    }
                    if (medioPleno[3] == 1)
                    {
                        medioPleno[3] = 0;
                        araPuntos[3] = araPuntos[3] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[3];
                        araTexPuntos[3].text = string.Empty + araPuntos[3];
                    }
                }
                else
                {
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[10].text = string.Empty;
                    araTexMarcador[11].text = "X";
                    araTexMarcador[11].color = Color.red;

                    if (medioPleno[4] == 1)
                    {
                        medioPleno[4] = 0;
                        araPuntos[4] = araPuntos[4] + puntosCasillas;
                        araPuntos[5] = araPuntos[5] + araPuntos[4];
                        araTexPuntos[4].text = string.Empty + araPuntos[4];
                    }
                    if (medioPleno[4] == 2)
                    {
                        medioPleno[4] = 1;
                        araPuntos[4] = araPuntos[4] + puntosCasillas;
                    }
                    if (medioPleno[3] == 1)
                    {
                        medioPleno[3] = 0;
                        araPuntos[3] = araPuntos[3] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[3];
                        araTexPuntos[3].text = string.Empty + araPuntos[3];
                    }
                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }

        else if (bolaTirada == 2 && casillas == 5)
        {
                // Frame 5, second ball, using box 11.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[11].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[11].text = "-";
                    araTexMarcador[11].color = Color.red;
            }
                if (medioPleno[4] == 1)
                {
                    medioPleno[4] = 0;
                    araPuntos[4] = araPuntos[4] + puntosCasillas;
                    araPuntos[5] = araPuntos[5] + araPuntos[4];
                    araTexPuntos[4].text = string.Empty + araPuntos[4];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[11].text = "/";
                    araTexMarcador[11].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }

                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 6)
        {
                // Frame 6, first ball, using boxes 12 and 13. Frames 5 and 4 are settled.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[12].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[12].text = "-";
                        araTexMarcador[12].color = Color.red;
                    }
                    if (medioPleno[5] == 1)
                    {
                        medioPleno[5] = 0;
                        araPuntos[5] = araPuntos[5] + puntosCasillas;
                        araPuntos[6] = araPuntos[6] + araPuntos[5];
                        araTexPuntos[5].text = string.Empty + araPuntos[5];
                    }
                    if (medioPleno[5] == 2)
                    {
                        medioPleno[5] = 1;
                        araPuntos[5] = araPuntos[5] + puntosCasillas;
                    }
                    if (medioPleno[4] == 1)
                    {
                        medioPleno[4] = 0;
                        araPuntos[4] = araPuntos[4] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[4];
                        araTexPuntos[4].text = string.Empty + araPuntos[4];
                    }
                }
                else
                {
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[12].text = string.Empty;
                    araTexMarcador[13].text = "X";
                    araTexMarcador[13].color = Color.red;

                    if (medioPleno[5] == 1)
                    {
                        medioPleno[5] = 0;
                        araPuntos[5] = araPuntos[5] + puntosCasillas;
                        araPuntos[6] = araPuntos[6] + araPuntos[5];
                        araTexPuntos[5].text = string.Empty + araPuntos[5];
                    }

                    if (medioPleno[5] == 2)
                    {
                        medioPleno[5] = 1;
                        araPuntos[5] = araPuntos[5] + puntosCasillas;
                    }
                    if (medioPleno[4] == 1)
                    {
                        medioPleno[4] = 0;
                        araPuntos[4] = araPuntos[4] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[4];
                        araTexPuntos[4].text = string.Empty + araPuntos[4];
                    }
                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }

        else if (bolaTirada == 2 && casillas == 6)
        {
                // Frame 6, second ball, using box 13.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[13].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[13].text = "-";
                    araTexMarcador[13].color = Color.red;
                }
                if (medioPleno[5] == 1)
                {
                    medioPleno[5] = 0;
                    araPuntos[5] = araPuntos[5] + puntosCasillas;
                    araPuntos[6] = araPuntos[6] + araPuntos[5];
                    araTexPuntos[5].text = string.Empty + araPuntos[5];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[13].text = "/";
                    araTexMarcador[13].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }
                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 7)
        {
                // Frame 7, first ball, using boxes 14 and 15. Frames 6 and 5 are settled.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[14].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[14].text = "-";
                        araTexMarcador[14].color = Color.red;
                    }

                    if (medioPleno[6] == 1)
                    {
                        medioPleno[6] = 0;
                        araPuntos[6] = araPuntos[6] + puntosCasillas;
                        araPuntos[7] = araPuntos[7] + araPuntos[6];
                        araTexPuntos[6].text = string.Empty + araPuntos[6];
                    }

                    if (medioPleno[6] == 2)
                    {
                        medioPleno[6] = 1;
                        araPuntos[6] = araPuntos[6] + puntosCasillas;
                    }

                    if (medioPleno[5] == 1)
                    {
                        medioPleno[5] = 0;
                        araPuntos[5] = araPuntos[5] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[5];
                        araTexPuntos[5].text = string.Empty + araPuntos[5];
                    }
                }
                else
                {
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[14].text = string.Empty;
                    araTexMarcador[15].text = "X";
                    araTexMarcador[15].color = Color.red;

                    if (medioPleno[6] == 1)
                    {
                        medioPleno[6] = 0;
                        araPuntos[6] = araPuntos[6] + puntosCasillas;
                        araPuntos[7] = araPuntos[7] + araPuntos[6];
                        araTexPuntos[6].text = string.Empty + araPuntos[6];
                    }
                    if (medioPleno[6] == 2)
                    {
                        medioPleno[6] = 1;
                        araPuntos[6] = araPuntos[6] + puntosCasillas;
                    }

                    if (medioPleno[5] == 1)
                    {
                        medioPleno[5] = 0;
                        araPuntos[5] = araPuntos[5] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[5];
                        araTexPuntos[5].text = string.Empty + araPuntos[5];
                    }
                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }

        else if (bolaTirada == 2 && casillas == 7)
        {
                // Frame 7, second ball, using box 15.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[15].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[15].text = "-";
                    araTexMarcador[15].color = Color.red;
                }
                if (medioPleno[6] == 1)
                {
                    medioPleno[6] = 0;
                    araPuntos[6] = araPuntos[6] + puntosCasillas;
                    araPuntos[7] = araPuntos[7] + araPuntos[6];
                    araTexPuntos[6].text = string.Empty + araPuntos[6];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[15].text = "/";
                    araTexMarcador[15].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }

                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 8)
        {
                // Frame 8, first ball, using boxes 16 and 17. Frames 7 and 6 are settled.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[16].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[16].text = "-";
                        araTexMarcador[16].color = Color.red;
                    }

                    if (medioPleno[7] == 1)
                    {
                        medioPleno[7] = 0;
                        araPuntos[7] = araPuntos[7] + puntosCasillas;
                        araPuntos[8] = araPuntos[8] + araPuntos[7];
                        araTexPuntos[7].text = string.Empty + araPuntos[7];
                    }

                    if (medioPleno[7] == 2)
                    {
                        medioPleno[7] = 1;
                        araPuntos[7] = araPuntos[7] + puntosCasillas;
                    }

                    if (medioPleno[6] == 1)
                    {
                        medioPleno[6] = 0;
                        araPuntos[6] = araPuntos[6] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[6];
                        araTexPuntos[6].text = string.Empty + araPuntos[6];
                    }
                }
                else
                {
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[16].text = string.Empty;
                    araTexMarcador[17].text = "X";
                    araTexMarcador[17].color = Color.red;

                    if (medioPleno[7] == 1)
                    {
                        medioPleno[7] = 0;
                        araPuntos[7] = araPuntos[7] + puntosCasillas;
                        // casillas is 8 here, so frame 7's closed total goes into frame 8's entry.
                        araPuntos[casillas] = araPuntos[casillas] + araPuntos[7];
                        araTexPuntos[7].text = string.Empty + araPuntos[7];
                    }
                    if (medioPleno[7] == 2)
                    {
                        medioPleno[7] = 1;
                        araPuntos[7] = araPuntos[7] + puntosCasillas;
                    }



                    if (medioPleno[6] == 1)
                    {
                        medioPleno[6] = 0;
                        araPuntos[6] = araPuntos[6] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[6];
                        araTexPuntos[6].text = string.Empty + araPuntos[6];
                    }

                    bolosTotal = 0;
                    Bocadillos(bolaTirada);
                }
        }

        else if (bolaTirada == 2 && casillas == 8)
        {
                // Frame 8, second ball, using box 17.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[17].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[17].text = "-";
                    araTexMarcador[17].color = Color.red;
                }

                if (medioPleno[7] == 1)
                {
                    medioPleno[7] = 0;
                    araPuntos[7] = araPuntos[7] + puntosCasillas;
                    araPuntos[8] = araPuntos[8] + araPuntos[7];
                    araTexPuntos[7].text = string.Empty + araPuntos[7];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[17].text = "/";
                    araTexMarcador[17].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }

                if (medioPleno[casillas] == 0)
                {
					araPuntos [casillas + 1] = araPuntos [casillas + 1] + araPuntos [casillas];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 9)
        {
                // Tenth frame, first ball, using boxes 18 and 19. Frames 8 and 7 are settled.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                if (numeroBolos != 10)
                {
                    araTexMarcador[18].text = string.Empty + numeroBolos;
                    if (numeroBolos == 0)
                    {
                        bocadillo.GetComponent<AudioSource>().Play();
                        araTexMarcador[18].text = "-";
                        araTexMarcador[18].color = Color.red;
                    }

                    if (medioPleno[8] == 1)
                    {
                        medioPleno[8] = 0;
                        araPuntos[8] = araPuntos[8] + puntosCasillas;
                        araPuntos[9] = araPuntos[9] + araPuntos[8];
                        araTexPuntos[8].text = string.Empty + araPuntos[8];
                    }

                    if (medioPleno[8] == 2)
                    {
                        medioPleno[8] = 1;
                        araPuntos[8] = araPuntos[8] + puntosCasillas;
                    }

                    if (medioPleno[7] == 1)
                    {
                        medioPleno[7] = 0;
                        araPuntos[7] = araPuntos[7] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[7];
                        araTexPuntos[7].text = string.Empty + araPuntos[7];
                    }
                }
                else
                {
                    // A tenth-frame strike sets medioPleno[9] to 2. RecojerBolos then moves
                    // casillas to 10 for the two bonus balls.
                    medioPleno[casillas] = 2;
                    araTexPuntos[casillas].text = string.Empty;
                    araTexMarcador[18].text = string.Empty;
                    araTexMarcador[19].text = "X";
                    araTexMarcador[19].color = Color.red;

                    if (medioPleno[8] == 1)
                    {
                        medioPleno[8] = 0;
                        araPuntos[8] = araPuntos[8] + puntosCasillas;
                        araPuntos[9] = araPuntos[9] + araPuntos[8];
                        araTexPuntos[8].text = string.Empty + araPuntos[8];
                    }


                    if (medioPleno[8] == 2)
                    {
                        medioPleno[8] = 1;
                        araPuntos[8] = araPuntos[8] + puntosCasillas;
                    }

                    if (medioPleno[7] == 1)
                    {
                        medioPleno[7] = 0;
                        araPuntos[7] = araPuntos[7] + puntosCasillas;
                        araPuntos[casillas - 1] = araPuntos[casillas - 1] + araPuntos[7];
                        araTexPuntos[7].text = string.Empty + araPuntos[7];
                    }
                    
                    bolosTotal = 0;
                    Bocadillos(bolaTirada);               
                }
        }
        else if (bolaTirada == 2 && casillas == 9)
        {
                // Tenth frame, second ball, using box 19. A spare leaves medioPleno[9] at 1, and
                // RecojerBolos moves to index 10 for one bonus ball.
                araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
                bolosTotal += puntosCasillas;
                araTexMarcador[19].text = string.Empty + numeroBolos;
                if (numeroBolos == 0)
                {
                    bocadillo.GetComponent<AudioSource>().Play();
                    araTexMarcador[19].text = "-";
                    araTexMarcador[19].color = Color.red;
                }
                if (medioPleno[8] == 1)
                {
                    medioPleno[8] = 0;
                    araPuntos[8] = araPuntos[8] + puntosCasillas;
                    araPuntos[9] = araPuntos[9] + araPuntos[8];
                    araTexPuntos[8].text = string.Empty + araPuntos[8];
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }

                if (bolosTotal == 10)
                {
                    medioPleno[casillas] = 1;
                    araTexMarcador[19].text = "/";
                    araTexMarcador[19].color = Color.red;
                    Bocadillos(bolaTirada);
                    if (medioPleno[casillas] == 1) { araTexPuntos[casillas].text = string.Empty; }
                }

                if (medioPleno[casillas] == 0)
                {
					// An open tenth frame ends the game here. Nothing is carried past
					// araPuntos[9], and bolaTirada 2 clears the rack.
					sumarUltima = 1;
					bolaTirada = 2;
                    araTexPuntos[casillas].text = string.Empty + araPuntos[casillas];
                }
                bolosTotal = 0;
        }

        else if (bolaTirada == 1 && casillas == 10)
        {
            // Bonus ball after the tenth frame, taken as a first ball. Its pins also go into
            // araPuntos[10]. When frames 8 and 9 were both strikes, frame 8 closes here. A tenth
            // frame at 1 takes the pins and ends the game; at 2 it takes them and drops to 1.
            araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
            bolosTotal += puntosCasillas;

                // Both bonus boxes turn green as soon as the first bonus ball is scored.
                araTexMarcador[20].color = Color.green;
                araTexMarcador[21].color = Color.green;

            if (medioPleno[8] == 1)
            {
                medioPleno[8] = 0;
                araPuntos[8] = araPuntos[8] + puntosCasillas;
                araPuntos[9] = araPuntos[9] + araPuntos[8];
                araTexPuntos[8].text = string.Empty + araPuntos[8];
            }

            if (medioPleno[9] == 1)
			{medioPleno [9] = 0; sumarUltima = 1; bolaTirada = 2;
				araPuntos [9] = araPuntos [9] + puntosCasillas;
				araTexPuntos [9].text = string.Empty + araPuntos [9];
			}
            if (medioPleno[9] == 2)
            {
                medioPleno[9] = 1;
                araPuntos[9] = araPuntos[9] + puntosCasillas;
            }
				// The first bonus ball writes box 20 and later ones write box 21. Ten pins show X
				// instead of the count.
				if(finTiradas == 0)
				{araTexMarcador[20].text = string.Empty + puntosCasillas;}
				else
				{araTexMarcador[21].text = string.Empty + puntosCasillas;}
				
				if (puntosCasillas == 10)
				{if(finTiradas == 0)
						{araTexMarcador[20].text = "X";}
					else
						{araTexMarcador[21].text = "X";}
				}
				
				finTiradas = 1;
        }
        else if (bolaTirada == 2 && casillas == 10)
        {
            // Second ball on the rack left by the first bonus ball. It closes the tenth frame,
            // ends the game, and shows in box 21 as the count, X for 10 or - for 0.
            araPuntos[casillas] = araPuntos[casillas] + puntosCasillas;
            bolosTotal += puntosCasillas;

            if (medioPleno[9] == 1)
            {
                medioPleno[9] = 0;
				sumarUltima = 1; bolaTirada = 2;
                araPuntos[9] = araPuntos[9] + puntosCasillas;
				araTexMarcador [21].text = string.Empty + puntosCasillas;
                araTexPuntos[9].text = string.Empty + araPuntos[9];
            }
            if (puntosCasillas == 10) { araTexMarcador[21].text = "X"; }
            if (puntosCasillas == 0) { araTexMarcador[21].text = "-"; }
        }

        // The animated pin receives this ball's pins and the ball number, after any change made
        // above.
        scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().RecibeDatos(puntosCasillas, bolaTirada);
        puntosCasillas = 0;

        // The shown total is the current frame's running entry, so an open frame counts what it
        // has. For example, frame 0 closed at 7 followed by a first ball of 5 gives araPuntos[1]
        // 12, and 12 is shown. During bonus balls the tenth frame's entry is used.
        totalPuntos = araPuntos[casillas];
        if (casillas == 10) { totalPuntos = araPuntos[9]; }

        texTotalPuntos.text = string.Empty + totalPuntos;
    }

    //Nueva partida
    public IEnumerator Reiniciar()
    {
		// Starts a new game. It replaces the pin set, zeroes the counters and indexes 0 to 9 of
		// araPuntos and medioPleno, empties all 22 boxes and turns every pin light back on.
		if (losBolos != null) {
			GameObject destruirBolos = losBolos; Destroy (destruirBolos);}

        SacarBolos();

        scrToque.bolo.Find("flechas").gameObject.SetActive(true);

		scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().numeroBolos = 0;

		finTiradas = 0;
        numeroBolos = 0;
        puntosCasillas = 0;
        sumarUltima = 0;
        totalPuntos = 0;
        bolosTotal = 0;
        bolaTirada = 0;
        casillas = 0;
        scrToque.bolaTirada = 0;
        // The trigger stays off until state 4 has set the new rack down.
        transform.GetComponent<Collider>().enabled = false;

        texTotalPuntos.text = string.Empty;

        for (int i = 0; i < 22; i++)
        {
            araTexMarcador[i].text = string.Empty;
            if(marcador.GetChild(i).name != ("total")) { araTexMarcador[i].color = coloTexto; }

            if (i < 10)
            {
                araTexPuntos[i].text = string.Empty;
                araPuntos[i] = 0;
                medioPleno[i] = 0;
            }
        }
        for (int i = 0; i < lucesBolos.childCount; i++){lucesBolos.GetChild (i).gameObject.SetActive (true);}
        scrToque.AudioFondo();
		// destructor is active for 0.2 seconds, then switched off again.
		destructor.SetActive(true);
		yield return new WaitForSeconds (0.2f);
		destructor.SetActive(false);
    }

    //Siguiente partida
    public IEnumerator Siguiente()
    {
		// Ends the game. After 0.3 seconds it copies the board to the last-game (U) keys, and to
		// the best-game (M) keys when the total is at least the stored best. It then clears the
		// board and calls Reiniciar.
		PlayerPrefs.SetInt ("TotalPuntosDB", totalPuntos);
		PlayerPrefs.SetInt ("GuardarPartidaDB", 2);
		PlayerPrefs.SetInt("JuegoOn", 0);
		yield return new WaitForSeconds (0.3f);

		scrToque.bolo.Find("flechas").gameObject.SetActive(true);
		scrToque.boloAnimado.GetComponent<scriptBoloAnimado>().numeroBolos = 0;

        sumarUltima = 0;
        puntosCasillas = 0;
        bolaTirada = 2;
        casillas = 0;
        scrToque.bolaTirada = 0;
        scrToque.botonOn = 1;

        PlayerPrefs.SetString("SaveTotalPuntosU", texTotalPuntos.text);
        PlayerPrefs.SetString("SaveNombreU", texNombre.text);
        // A tie with the stored best also replaces it. Once SaveTotalPuntosM equals totalPuntos,
        // the same test inside the loop stays true for every box, so the whole board is written to
        // the M keys.
        if (totalPuntos >= PlayerPrefs.GetInt("SaveTotalPuntosM"))
        {
            PlayerPrefs.SetInt("SaveTotalPuntosM", totalPuntos);
            PlayerPrefs.SetInt("GuardarPuntos", 1);
            PlayerPrefs.SetString("SaveNombreM", texNombre.text);
        }
        PlayerPrefs.SetString("Nombre", texNombre.text);
        texTotalPuntos.text = string.Empty;
        for (int i = 0; i < 22; i++)
        {
            PlayerPrefs.SetString("SaveAraTexMarcadorU" + i, araTexMarcador[i].text);
            if (totalPuntos >= PlayerPrefs.GetInt("SaveTotalPuntosM")) { PlayerPrefs.SetString("SaveAraTexMarcadorM" + i, araTexMarcador[i].text); }
            araTexMarcador[i].text = string.Empty;
if(marcador.GetChild(i).name != ("total")) { araTexMarcador[i].color = coloTexto; }

            if (i < 10)
            {
                PlayerPrefs.SetString("SaveAraTexPuntosU" + i, araTexPuntos[i].text);
                if (totalPuntos >= PlayerPrefs.GetInt("SaveTotalPuntosM"))
                {
                    PlayerPrefs.SetString("SaveAraTexPuntosM" + i, araTexPuntos[i].text);
                    PlayerPrefs.SetString("SaveNombreM", texNombre.text);
                }
                araTexPuntos[i].text = string.Empty;
                araPuntos[i] = 0;
                medioPleno[i] = 0;
            }
            // totalPuntos is zeroed only after the last box, because the loop's best-score tests
            // read it.
            if (i == 21)
            {
                totalPuntos = 0;
                StartCoroutine (Reiniciar());
            }
        }
    }

    public void GuardarPartida()
    {
		// Writes the resumable game under A keys, which Continuar reads back.
		if (scrToque.vallas.activeSelf == true) { PlayerPrefs.SetInt("SaveVallas", 1);} else {PlayerPrefs.SetInt("SaveVallas", 0);}
		PlayerPrefs.SetInt ("SaveBolosTotalA", bolosTotal);
        PlayerPrefs.SetString("SaveNombreA", texNombre.text);
		// A bolosTotal of 0, meaning the start of a frame, is stored as 10. Continuar reads 10 as
		// a full rack.
		if (bolosTotal == 0) { PlayerPrefs.SetInt ("SaveBolosTotalA", 10); }
        PlayerPrefs.SetInt("SaveTotalPuntosA", totalPuntos);
        // numeroBolos is stored under the SavePuntosCasillasA key, and Continuar restores it into
        // puntosCasillas.
        PlayerPrefs.SetInt("SavePuntosCasillasA", numeroBolos);
        PlayerPrefs.SetInt("SaveBolaTiradaA", scrToque.bolaTirada);
        PlayerPrefs.SetInt("SaveCasillasA", casillas);
        PlayerPrefs.SetInt("SaveModoFacilOn", scrToque.modoFacilOn);
        for (int i = 0; i < 22; i++)
        {
            PlayerPrefs.SetString("SaveAraTexMarcadorA" + i, araTexMarcador[i].text);
            if (i < 10)
            {
                PlayerPrefs.SetString("SaveAraTexPuntosA" + i, araTexPuntos[i].text);
                // Each slot is emptied before the name of the standing pin at that index, if there
                // is one, is written. This way names from an earlier save do not remain when fewer
                // pins stand.
                PlayerPrefs.SetString("SaveBolosA" + i, string.Empty);
				if (i < losBolos.transform.childCount) {PlayerPrefs.SetString ("SaveBolosA" + i, losBolos.transform.GetChild (i).name);}
                PlayerPrefs.SetInt("SaveAraPuntosA" + i, araPuntos[i]);
                PlayerPrefs.SetInt("SaveMedioPlenoA" + i, medioPleno[i]);
            }
        }
    }
	
    public void SacarBolos1()
    {
        // Builds the rack for a resumed game. Each pin gets the same centre of mass as in
        // SacarBolos but no random turn, and state 6 then lowers the set and starts Continuar.
        losBolos = Instantiate(bolos, bolos.transform.position, bolos.transform.rotation) as GameObject;
		for (int i = 0; i < losBolos.transform.childCount; i++)
		{
			//Centro gravedad
			float y = 0.6f;
			Vector3 newCenter = (losBolos.transform.GetChild(i).GetComponent<Rigidbody>().centerOfMass); newCenter.y = y;
			losBolos.transform.GetChild(i).GetComponent<Rigidbody>().centerOfMass = newCenter;
		}
        animacion = 6;
    }

    //Continuar a partida guardada
    public IEnumerator Continuar()
    {
        // Both Start methods have read the resume flag, so the next launch starts anew.
        PlayerPrefs.SetInt("SaveContinuar", 0);
        // The saved name goes into all three name texts.
        texNombre.text = PlayerPrefs.GetString("SaveNombreA");
        texNombreEs.text = texNombre.text;
        texNombreIn.text = texNombre.text;

        totalPuntos = PlayerPrefs.GetInt("SaveTotalPuntosA");
        texTotalPuntos.text = string.Empty + totalPuntos;

        puntosCasillas = PlayerPrefs.GetInt("SavePuntosCasillasA");
        casillas = PlayerPrefs.GetInt("SaveCasillasA");
        bolosTotal = PlayerPrefs.GetInt("SaveBolosTotalA");

        // The ball number is given to both this script and scrToque.
        bolaTirada = PlayerPrefs.GetInt("SaveBolaTiradaA");
        scrToque.bolaTirada = bolaTirada;

		// A stored 10 means a new frame, so the count within the frame restarts at 0.
		if (bolosTotal == 10) { bolosTotal = 0; }

        if (PlayerPrefs.GetInt("SaveModoFacilOn") == 1) { scrToque.ModoFacil(); }
        // A filled box 20 means the first tenth-frame bonus roll is done.
        if (PlayerPrefs.GetString("SaveAraTexMarcadorA20") != string.Empty) { finTiradas = 1; }

        for (int i = 0; i < 22; i++)
        {
            araTexMarcador[i].text = PlayerPrefs.GetString("SaveAraTexMarcadorA" + i);
            // Boxes holding -, / or X are red again.
            if (araTexMarcador[i].text == "-" || araTexMarcador[i].text == "/" || araTexMarcador[i].text == "X") { araTexMarcador[i].color = Color.red; }
            if (i < 10)
            {
                araTexPuntos[i].text = PlayerPrefs.GetString("SaveAraTexPuntosA" + i);
                medioPleno[i] = PlayerPrefs.GetInt("SaveMedioPlenoA" + i);
                // A frame whose saved score is 0 shows a blank total.
                if (PlayerPrefs.GetInt("SaveAraPuntosA" + i) == 0) { araTexPuntos[i].text = string.Empty; }
				string nombreBolo = null;
				// If the frame was in progress, each saved standing pin is taken out of the new
				// rack to the scene root, so it survives the clearing below.
				if (PlayerPrefs.GetString ("SaveBolosA" + i) != string.Empty) { 
					nombreBolo = PlayerPrefs.GetString ("SaveBolosA" + i);
					if (PlayerPrefs.GetInt ("SaveBolosTotalA") != 10) {
						losBolos.transform.Find (nombreBolo).parent = null;
					}
				}
				

				// Once index 9 is reached, every pin still in the rack was down at save time, so
				// its light is hidden and the pin is destroyed. Destroy takes effect after the
				// frame, so childCount and GetChild(a) stay valid through the loop.
				if (i == 9 && PlayerPrefs.GetInt ("SaveBolosTotalA") != 10) {
					int numeroBolos = losBolos.transform.childCount;
					for (int a = 0; a < numeroBolos; a++) {
						lucesBolos.transform.Find (losBolos.transform.GetChild (a).name).gameObject.SetActive (false);
						Destroy (losBolos.transform.GetChild (a).gameObject);

						// After the last destroy, the kept pins are put back under the rack one
						// per 0.02 seconds. They are looked up by name among the root objects, not their lights.
						if(a == numeroBolos - 1)
						{
							for (int b = 0; b < 10; b++) 
							{
								if (PlayerPrefs.GetString ("SaveBolosA" + b) != string.Empty) {
									GameObject boloHijo = GameObject.Find ("/" + PlayerPrefs.GetString ("SaveBolosA" + b));
									boloHijo.transform.parent = losBolos.transform;
								}
								// The wait runs for all 10 slots, empty or not, so regrouping
								// takes at least 0.2 seconds.
								yield return new WaitForSeconds (0.02f);
							}
						}
					}
				}
                // Scores and bonus states are restored last, so the loop ends with medioPleno
                // matching the save.
                araPuntos[i] = PlayerPrefs.GetInt("SaveAraPuntosA" + i);
                medioPleno[i] = PlayerPrefs.GetInt("SaveMedioPlenoA" + i);
            }
        }
    }

    //Ultima partida
    public void UltimaPartida()
    {
		// Shows the last finished game. The panel for Spanish, or the panel for any other
		// language, is opened, and the main board and both panels are filled from the U keys by
		// matching child names.
		if(scrToque.lenguaje == "Spanish"){marcadorMejorEs.gameObject.SetActive(true);}else{marcadorMejorIn.gameObject.SetActive(true);}

		// The live total and name are kept under Actual keys, which ContinuarPartidaActual reads
		// back.
		PlayerPrefs.SetInt ("GuardaTotalPuntoActual", totalPuntos);
		PlayerPrefs.SetString("SaveNombreActual", texNombre.text);
        texNombreEs.text = texNombre.text;
        texNombreIn.text = texNombre.text;

		texTotalPuntos.text = string.Empty + PlayerPrefs.GetString ("SaveTotalPuntosU");
        texNombreEs.text = PlayerPrefs.GetString("SaveNombreU");
        texNombreIn.text = texNombreEs.text;

        marcadorMejorEs.Find("total").GetComponent<Text>().text = texTotalPuntos.text;
        marcadorMejorIn.Find("total").GetComponent<Text>().text = texTotalPuntos.text;

        for (int i = 0; i < 22; i++)
        {
            // The live boxes are saved only while protejerActual is 0, and it becomes 1 at the
            // last box. Opening a second view therefore does not store the shown game as the live
            // one.
            if (protejerActual == 0) { PlayerPrefs.SetString("GuardaResultadoActual" + i, araTexMarcador[i].text); }
            
            araTexMarcador[i].text = PlayerPrefs.GetString("SaveAraTexMarcadorU" + i);
            araTexMarcador[i].color = coloTexto;
            marcadorMejorEs.Find("" + araTexMarcador[i].name).GetComponent<Text>().text = araTexMarcador[i].text;
            marcadorMejorIn.Find("" + araTexMarcador[i].name).GetComponent<Text>().text = araTexMarcador[i].text;
			if (araTexMarcador [i].text == "-" || araTexMarcador [i].text == "/" || araTexMarcador [i].text == "X") {araTexMarcador [i].color = Color.red;
				marcadorMejorEs.Find ("" + araTexMarcador [i].name).GetComponent<Text> ().color = araTexMarcador [i].color;
				marcadorMejorIn.Find ("" + araTexMarcador [i].name).GetComponent<Text> ().color = araTexMarcador [i].color;
			}

			// Boxes 20 and 21 are always green, on the board and on both panels.
			if (i > 19) {araTexMarcador [i].color = Color.green;
				marcadorMejorEs.Find ("" + araTexMarcador [i].name).GetComponent<Text> ().color = araTexMarcador [i].color;
				marcadorMejorIn.Find ("" + araTexMarcador [i].name).GetComponent<Text> ().color = araTexMarcador [i].color;
            }


            if (i < 10)
            {
                araTexPuntos[i].text = string.Empty + PlayerPrefs.GetString("SaveAraTexPuntosU" + i);
                marcadorMejorEs.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;
                marcadorMejorIn.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;

                // A saved frame text of 0 is shown blank.
                if (PlayerPrefs.GetString("SaveAraTexPuntosU" + i) == "0")
                {
                    araTexPuntos[i].text = string.Empty;
                    marcadorMejorEs.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;
                    marcadorMejorIn.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;
                }
            }
			if(i == 21) {protejerActual = 1;}
        }
    }

	//Mejor partida
	public void MejorPartida()
	{
		// Works like UltimaPartida but reads the best-game (M) keys, and it sets verPartidas to 1.
		if(scrToque.lenguaje == "Spanish"){marcadorMejorEs.gameObject.SetActive(true);}else{marcadorMejorIn.gameObject.SetActive(true);}
		scrToque.verPartidas = 1;
		PlayerPrefs.SetString("SaveNombreActual", texNombre.text);
		PlayerPrefs.SetInt ("GuardaTotalPuntoActual", totalPuntos);

		texTotalPuntos.text = string.Empty + PlayerPrefs.GetInt ("SaveTotalPuntosM");
		texNombreEs.text = PlayerPrefs.GetString("SaveNombreM");
		texNombreIn.text = texNombreEs.text;

		marcadorMejorEs.Find("total").GetComponent<Text>().text = texTotalPuntos.text;
		marcadorMejorIn.Find("total").GetComponent<Text>().text = texTotalPuntos.text;

		for (int i = 0; i < 22; i++)
		{
			if (protejerActual == 0) { PlayerPrefs.SetString("GuardaResultadoActual" + i, araTexMarcador[i].text); }

			araTexMarcador[i].text = PlayerPrefs.GetString("SaveAraTexMarcadorM" + i);
			araTexMarcador[i].color = coloTexto;
			marcadorMejorEs.Find("" + araTexMarcador[i].name).GetComponent<Text>().text = araTexMarcador[i].text;
			marcadorMejorIn.Find("" + araTexMarcador[i].name).GetComponent<Text>().text = araTexMarcador[i].text;
			if (araTexMarcador [i].text == "-" || araTexMarcador [i].text == "/" || araTexMarcador [i].text == "X") {araTexMarcador [i].color = Color.red;
				marcadorMejorEs.Find ("" + araTexMarcador [i].name).GetComponent<Text> ().color = araTexMarcador [i].color;
				marcadorMejorIn.Find ("" + araTexMarcador [i].name).GetComponent<Text> ().color = araTexMarcador [i].color;
			}

			// Here the bonus boxes turn green only on the main board.
			if (i > 19) {araTexMarcador [i].color = Color.green;}

			if (i < 10)
			{
				araTexPuntos[i].text = string.Empty + PlayerPrefs.GetString("SaveAraTexPuntosM" + i);
				marcadorMejorEs.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;
				marcadorMejorIn.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;

				// A frame text of 0 is shown blank.
				if (araTexPuntos[i].text == "0")
				{
					araTexPuntos[i].text = string.Empty;
					marcadorMejorEs.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;
					marcadorMejorIn.Find("" + araTexPuntos[i].name).GetComponent<Text>().text = araTexPuntos[i].text;
				}
			}
			if(i == 21) {protejerActual = 1;}
		}
	}

	//Continuar a partida actual
	public void ContinuarPartidaActual()
	{
		// Returns from a view to the live game. Both panels' animators get btnAnimado, and
		// protejerActual goes back to 0 so the next view saves the board again.
		marcadorMejorEs.parent.GetComponent<Animator>().SetBool("btnAnimado", true);
		marcadorMejorIn.parent.GetComponent<Animator>().SetBool("btnAnimado", true);
		protejerActual = 0;
		texNombre.text = PlayerPrefs.GetString("SaveNombreActual");
		texTotalPuntos.text = string.Empty + PlayerPrefs.GetInt ("GuardaTotalPuntoActual");
		for (int i = 0; i < 22; i++) {
			araTexMarcador [i].text = PlayerPrefs.GetString ("GuardaResultadoActual" + i);
			araTexMarcador [i].color = coloTexto;
			// Colours are rebuilt from the text: red for -, / and X, and the default colour
			// otherwise.
			if (araTexMarcador [i].text == "-" || araTexMarcador [i].text == "/" || araTexMarcador [i].text == "X") { araTexMarcador [i].color = Color.red;}

			if (i < 10) {
				// Frame totals are rebuilt from araPuntos, which the views do not change.
				araTexPuntos [i].text = string.Empty + araPuntos [i];
				if (araPuntos [i] == 0) { araTexPuntos [i].text = string.Empty; }
			}
		}
	}

    //Boliche-Spare Animacion - Volumen
    public void Bocadillos(int bolas)
    {
		// Shows the strike bubble for 1 and the spare bubble for 2, playing its sound at the
		// SaveFx volume. Update then flies the bubble toward the player. Any other value only
		// starts the flight.
		animBocadillo = 1;
		if (bolas == 1) { bocadillo.Find("strike").gameObject.SetActive(true); bocadillo.Find("spare").gameObject.SetActive(false);
			bocadillo.Find("strike").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
			bocadillo.Find("strike").GetComponent<AudioSource>().Play();
		} else if (bolas == 2) { bocadillo.Find("strike").gameObject.SetActive(false); bocadillo.Find("spare").gameObject.SetActive(true);
			bocadillo.Find("spare").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
			bocadillo.Find("spare").GetComponent<AudioSource>().Play();
		}
    }

	//Contar golpes en bolos para audio
	public void ContarGolpes(int toques)
	{
		// Counts hits while paraAudio is 1. On the sixth hit, the crash sound plays if the ball is
		// moving faster than 10, and counting stops until the next set-down in Update.
		if (paraAudio == 1) {golpesBolos++;}
		if (golpesBolos == 6)
		{
		if (Bola.velocity.magnitude > 10)
			{GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
				GetComponent<AudioSource>().Play();
			}
            golpesBolos = 0;
            paraAudio = 0;
		}
		// Any call made while the ball is slower than 10 resets the count, so only hits at speed
		// can reach six.
		if (Bola.velocity.magnitude < 10) { golpesBolos = 0; }
	}
}
