/*
 * Runs one scene's touch play loop for the physics body `bolo` and its menus, with shared integer
 * gates (botonOn, bolaOn, btnMenuOn, botonOnMenu) deciding which touches and buttons take effect.
 * Start reads or seeds PlayerPrefs and opens a help screen, the menu or a resumed game. Update
 * resets `bolo` after it falls, keeps the animated figure over it, and starts TapSelect each
 * frame. TapSelect raycasts every touch and acts on the hit object's name to slide, turn, aim or
 * launch through DarImpulso, after which SacarJugador puts the body back. Menu selections go from
 * OnTriggerEnter into selecMenu, which MenuSalir saves and MenuGanado restores.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class scriptToque : MonoBehaviour
{
	
	Vector3 initAxis;
	Vector3 dir;
	
	float GetAxisV;
	float GetAxisH;
	float sensH;
	float sensV;
	float smooth;
	
	Vector2 touchPosition;
	
	/// <summary>
	/// False while a `direccion` aim waits for release; the next touch that ends then launches
	/// `bolo` and sets this back to true.
	/// </summary>
	bool toque;
	/// <summary>
	/// True while the "andar" clip is not running. The sliding branches set it false when they
	/// start walking, and a touch ending sets it true and cross-fades to "finAndar".
	/// </summary>
	bool toqueAnima;
	public Touch tocar;

	RaycastHit hit;
	Ray ray;
	
	/// <summary>
	/// Distance from the world origin to the last raycast hit, taken only while bolaOn is 1.
	/// DarImpulso adds it to touchPosition.y to get the launch force.
	/// </summary>
	float distancia;
	
	public Transform bolo;
	public Transform boloAnimado;
	public Transform boloDirecion;
	public Transform boloSeguir;
	
	public GameObject vallas;
	public GameObject pista;
	
	public PhysicMaterial comienzo;
	public PhysicMaterial fin;	

	/// <summary>
	/// Gate for the efecto, efectoF, soltar and soltarF targets. The launch branches drop it to 0
	/// for a short wait so that later touches can't launch again.
	/// </summary>
	public int botonOn;
	/// <summary>
	/// Gate for the texGameOver target and for Btn5. It stays 0 until each sequence has finished.
	/// </summary>
	int botonOnMenu;
	/// <summary>
	/// While 1, a fall below the height limit in Update may start a reset. Update sets it to 0 so
	/// only one SacarJugador runs per fall, and SacarJugador sets it back to 1.
	/// </summary>
	int retardoOn;
	/// <summary>
	/// anguloDer and anguloIzq always change together by the same step, so they hold one net turn
	/// count. The efecto target limits it to ±40 steps, efectoF to ±20, and DarImpulso clears it.
	/// </summary>
	int anguloDer;
	int anguloIzq;
	int devices;

	/// <summary>
	/// Scales a touch's deltaPosition into touchPosition. It is 7 on iPhone and 20 elsewhere.
	/// </summary>
	int speedDedo;

	/// <summary>
	/// 1 while play touches are accepted. A normal-mode launch sets it to 0 until a menu action
	/// sets it back to 1.
	/// </summary>
	public int bolaOn;
	int btnMenuOn;
	
	public int aniAyuCerrar;
	
	public int animaAyuda;
	float animaAyudaPosi;

	/// <summary>
	/// Counter passed to scrCuentaBola.RecojerBolos. From 0 it goes to 1, then to 2, and after
	/// reaching 2 it returns to 0.
	/// </summary>
	public int bolaTirada;
	
	public int modoFacilOn;

	public int verPartidas;

	public scriptCuentaBolos scrCuentaBola;

	public Texture testuAnimaIn;
	public Texture testuBtnIn;

	public Material matAnimaIn;
	public Material matBtnIn;

	public Material matBola;
	public Material matBolo;
	
	public Material matFondo;

	public GameObject marcador;
	
	public int inicioJuego;
	 
	 /// <summary>
	 /// Indices 0–2 hold the menuBolas Euler angles, 3–5 menuBolos, 6–8 menuFondos and 9 the
	 /// background texture offset y. OnTriggerEnter writes index 9, so the array needs at least ten
	 /// entries.
	 /// </summary>
	 public float[] selecMenu;
	 
	 public int bolasActivas;
	 public int bolosActivos;
	 
	 public AudioClip[] audFondos;

	 public string[] texVolumen;
	 float volumen;
	 float volumenMu;
	 float volumenFx;

	public Collider piernaDer;
	public Collider piernaIzq;
	public Collider cabeza;

	public GameObject btnMenuSalir;
	
	public Transform canvasMenus;
	Animator menuSelec;

	/// <summary>
	/// Enum name of the system language. "Spanish" selects the Es menu objects, and any other value
	/// selects the In ones.
	/// </summary>
	public String lenguaje;

	/// <summary>
	/// Index into audFondos. Random.Range(0,6) starts it at 0–5, and AudioFondo raises it before
	/// each play and wraps it to 0 after 6, so audFondos needs at least seven clips.
	/// </summary>
	int audioAlea;

	/// <summary>
	/// Set by an efecto touch or by a release launch, and needed by the `direccion` aim branch.
	/// RetardoSoltar clears it 0.3 s later.
	/// </summary>
	bool toque1;
	
	public GameObject ranking;

	public virtual void Start()
	{
		toque1 = false;

		lenguaje = Application.systemLanguage.ToString();

		// The Android back button quits the app.
		Input.backButtonLeavesApp = true;
		
		audioAlea= UnityEngine.Random.Range(0,6);
		
		// Reset to 0 on every scene load. DarImpulso moves 2 to 3, BtnOpcionesReiniciar acts only
		// on 2, and the game-over sequence writes 1.
		PlayerPrefs.SetInt("SaveIntertetial",0);

		// GetInt returns 0 for a missing key, so on first run this seeds one active item of each
		// kind and full volumes. It stops once SaveBolasActivas is non-zero.
		if(PlayerPrefs.GetInt("SaveBolasActivas")==0)
		{
			PlayerPrefs.SetInt("SaveBolasActivas",1);
			PlayerPrefs.SetInt("SaveBolosActivos",1);
			
			PlayerPrefs.SetFloat("SaveAudio",1);
			PlayerPrefs.SetFloat("SaveMusica",1);
			PlayerPrefs.SetFloat("SaveFx",1);

		}

		bolasActivas = PlayerPrefs.GetInt("SaveBolasActivas");
		bolosActivos = PlayerPrefs.GetInt("SaveBolosActivos");
		
		// Three saved volumes: the global listener level, this object's music source and the
		// fondoMenuPadre effects source.
		AudioListener.volume = PlayerPrefs.GetFloat("SaveAudio");
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveMusica");
		transform.Find("fondoMenuPadre").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
		
		// Runs before the mode setup below, so unlocked menu items are painted white and saved
		// menu rotations are restored first.
		MenuGanado();
		
		
		var auno = GetComponent<Camera>().aspect;

		var resur= auno.ToString("F2");

		auno = float.Parse(resur);
		
		// Raised above Unity's default limit so the torque applied in DarImpulso can spin the body
		// faster.
		bolo.GetComponent<Rigidbody>().maxAngularVelocity =50;
		sensH = 2;
		sensV = 2;
		
		smooth=30.0f;
		
		dir = Vector3.zero; 	
		initAxis = Input.acceleration;	
		

		toque = true;
		toqueAnima = true;
		botonOn = 0;
		botonOnMenu =1;

		bolaOn = 0;
		btnMenuOn = 1;
		
		retardoOn = 1;
		
		anguloDer = 0;
		anguloIzq = 0;
		
		modoFacilOn = 0;
		
		verPartidas =0;
		
		devices = 0;
		
		animaAyuda = 0;
		animaAyudaPosi = -2.04f;
		
		aniAyuCerrar = 0;
		
		// Position stays frozen until a launch clears the constraints.
		bolo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
		
		speedDedo = 20;
		
		inicioJuego = 0;

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			speedDedo=7;

		}
		if(Application.platform == RuntimePlatform.Android){
			speedDedo=20;
		}

		// Help shows only when neither SaveAyuda nor SaveContinuar is set. It hides the score,
		// both figures, the direction marker and the exit button until AyudaCerrar runs.
		if(PlayerPrefs.GetInt("SaveAyuda") == 0 && PlayerPrefs.GetInt("SaveContinuar")==0)
		{
			animaAyuda = 1;
			aniAyuCerrar = 1;


			marcador.SetActive(false);
			bolo.Find("bolo").gameObject.SetActive(false);
			boloAnimado.parent.gameObject.SetActive(false);
			boloDirecion.gameObject.SetActive(false);
			btnMenuSalir.SetActive(false);

		}else{
			marcador.SetActive(false);
			bolo.Find("bolo").gameObject.SetActive(true);
			boloAnimado.parent.gameObject.SetActive(true);
			boloDirecion.gameObject.SetActive(true);
			SelecJugador();
		}



		// SaveContinuar is 1 after ContinuarRetardo reloads the scene. This branch opens the play
		// gates and shows the play targets directly, skipping the menu.
		if(PlayerPrefs.GetInt("SaveContinuar")==1){
			
			// The easy-mode panel and the lower aim start position apply only when both SaveVallas
			// and SaveModoFacilOn are 1.
			if(PlayerPrefs.GetInt("SaveVallas")==1 && PlayerPrefs.GetInt("SaveModoFacilOn") == 1){
				canvasMenus.Find("PanelModoFacil").gameObject.SetActive(true);
				animaAyudaPosi = -1.2f;
				AudioFondo();
			}
			
			marcador.SetActive(true);
			scrCuentaBola.marcadorMejorEs.gameObject.SetActive(false);
			scrCuentaBola.marcadorMejorIn.gameObject.SetActive(false);
			transform.Find("direccion").gameObject.SetActive(true);
			transform.Find("efecto").gameObject.SetActive(true);
			
			btnMenuSalir.SetActive(false);
			
			botonOn = 1;
			bolaOn = 1;
			
			inicioJuego = 1;
			btnMenuOn = 1;
			

			AudioFondo();
			SelecJugador();
			boloAnimado.GetComponent<Animation>().CrossFade("finAndar");
		}

	}

	public virtual void Update()
	{
	    var fj=true;
	    
	    // Other code can request a menu refresh through this PlayerPrefs flag. It is cleared
	    // before MenuGanado runs, so each request is handled once.
	    if(PlayerPrefs.GetInt("MenuGanado")==1){
	        PlayerPrefs.SetInt("MenuGanado",0);
	        MenuGanado();
	    }
		


		if(bolo.Find("bolo").gameObject.activeSelf == fj)
		{

			transform.Find("fondoMenuPadre/menuBolo").Rotate(-Vector3.back * 50 * Time.deltaTime);

		}
		
		if(transform.Find("fondoMenuPadre").gameObject.activeSelf == fj)
		{
			transform.Find("fondoMenuPadre/boloMuestra").Rotate(Vector3.forward * 50 * Time.deltaTime);
			transform.Find("fondoMenuPadre/bolaMuestra").Rotate(Vector3.forward * 50 * Time.deltaTime);
		}
		
		// A fall below -2.39 freezes the body and centres the aim target on x. It also detaches
		// the animated figure and parks it at (0,0.76,0). retardoOn 0 blocks further triggers
		// until SacarJugador finishes its two-second wait.
		if(bolo.position.y <-2.39f && retardoOn == 1)
		{
			bolo.GetComponent<Rigidbody>().isKinematic = true;
			bolo.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
			bolo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
			
			boloSeguir.position = new Vector3(0, boloSeguir.position.y, boloSeguir.position.z);
			
			if(boloAnimado.transform.parent.gameObject.activeSelf == fj)
			{
				boloAnimado.parent.parent = null;

				boloAnimado.parent.transform.position = new Vector3(0,0.76f,0);
				boloAnimado.parent.transform.localEulerAngles = Vector3.zero;
			}
			
			retardoOn =0;
			inicioJuego =1;
			
			StartCoroutine(SacarJugador());
		}
		
		// Keeps the animated figure over `bolo` on x and z while the figure keeps its own height.
		if(boloAnimado.transform.parent.gameObject.activeSelf == fj)
		{
			boloAnimado.parent.transform.position = new Vector3(bolo.position.x, boloAnimado.parent.transform.position.y, bolo.position.z);
		}

		
		// A new TapSelect coroutine starts every frame. Each one handles that frame's touches, and
		// any that reach a yield resume later while newer ones keep starting.
		StartCoroutine(TapSelect());
		
	}
	
	
	public virtual void RetardoTutorial()
	{

	}
	public virtual IEnumerator SacarJugador()
	{

		
		// The reset waits two seconds after a fall so the body can settle out of view.
		yield return new  WaitForSeconds(2f);
		
		cabeza.enabled = true;
		
		bolo.localEulerAngles = Vector3.zero;
		bolo.localPosition = new Vector3(0,0.76f,0);
		
		// In easy mode the body stays kinematic, so it does not move until a release button
		// launches it.
		if(modoFacilOn == 1)
		{
			bolo.GetComponent<Rigidbody>().isKinematic = true;
		}else{
			bolo.GetComponent<Rigidbody>().isKinematic = false;
		}
		

		boloDirecion.localPosition = bolo.localPosition;
		boloDirecion.localEulerAngles = bolo.localEulerAngles;

		boloDirecion.gameObject.SetActive(true);

		// The arrows show only when the animated figure is hidden.
		if(!boloAnimado.transform.parent.gameObject.activeSelf)
			bolo.Find("flechas").gameObject.SetActive(true);
		// Clears the last swipe so it can't add to the next launch force.
		touchPosition =  Vector2.zero;

		// The lane gets the comienzo material back. OnTriggerEnter switches it to fin when "bola"
		// is hit.
		pista.GetComponent<Collider>().material = comienzo;

		retardoOn = 1;
		// The count advances and the pins are handled only while sumarUltima is 0.
		if(scrCuentaBola.sumarUltima == 0)
		{
			bolaTirada +=1;
			
			scrCuentaBola.RecojerBolos(bolaTirada);
		}

		if(bolaTirada >=2)
		{
			bolaTirada = 0;
		}


	}

	public virtual IEnumerator RetardoSoltar()
	{
		yield return new WaitForSeconds(0.3f);

		toque1 = false;

	}
	public virtual IEnumerator TapSelect()
	{
			var fj=true;

			// The loop variable hides the public `tocar` field, and each touch is handled in turn.
			foreach (Touch tocar in Input.touches) 
			{			

			// A pending `direccion` aim launches on the first touch that ends, and the position
			// constraints are lifted first.
			if(!toque)
			{			
				if(tocar.phase == TouchPhase.Ended){
					toque = true;
					toque1 = true;
					bolo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					DarImpulso();
					
				}
			}

			// Starts RetardoSoltar on every pass while toque1 is set. Each one clears the flag 0.3
			// s later.
			if(toque1)
			{
				StartCoroutine(RetardoSoltar());
			}

			// Lifting a finger after walking cross-fades to "finAndar" and turns the figure's
			// parent back to yaw 0.
			if(!toqueAnima)
			{
				if(tocar.phase == TouchPhase.Ended){

				boloAnimado.GetComponent<Animation>().CrossFade("finAndar");
				toqueAnima = true;	
				boloAnimado.parent.localEulerAngles = new Vector3(boloAnimado.parent.localEulerAngles.x, 0, boloAnimado.parent.localEulerAngles.z);
				}				
					
			}

				// Only Began and Moved touches raycast; Ended and Stationary touches skip all the
				// target handling.
				if(tocar.phase == TouchPhase.Began || tocar.phase == TouchPhase.Moved){

					ray = Camera.main.ScreenPointToRay (tocar.position);

					if (Physics.Raycast (ray, out hit, 1000) ) 
					{
						Debug.DrawLine (ray.origin, hit.point,Color.red);

						if(bolaOn == 1){
							
							// Swipe amount equals deltaPosition × deltaTime × speedDedo. For
							// example, a 30-pixel move at 1/60 s with speedDedo 20 gives 10, far
							// beyond the 0.1 threshold used below.
							touchPosition = tocar.deltaPosition * Time.deltaTime * speedDedo;
							
							distancia = Vector3.Distance (Vector3.zero, hit.point); 
						}

						// On efecto, one finger turns `bolo` one degree per frame and two or more
						// fingers slide it 0.03 per frame along x.
						if(hit.transform.name == "efecto" && bolaOn ==1 && botonOn == 1)
						{
							print("Efecto");
							toque1 = true;
							
							if(Input.touchCount ==1)
							{
									// A rightward swipe lowers yaw by one degree and raises the
									// turn count. Because both counters move together, either
									// direction allows 40 steps from centre.
									if(touchPosition.x > 0.1f && anguloDer < 40)
									{	
										anguloDer +=1;
										anguloIzq +=1;
									
										bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, bolo.localEulerAngles.y -1, bolo.localEulerAngles.z);

									}

									else if(touchPosition.x < -0.1f && anguloIzq >-40)
									{	
										anguloIzq -=1;
										anguloDer -=1;

										bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, bolo.localEulerAngles.y +1, bolo.localEulerAngles.z);
									}
							}

							else
							{

								if(touchPosition.x > 0.1f)
								{
										if(bolo.localPosition.x <2.88f)
										{
									
										// The slide is clamped after the move. For example, 2.87 +
										// 0.03 = 2.90 is cut back to 2.88.
										bolo.localPosition = new Vector3(bolo.localPosition.x + 0.03f, bolo.localPosition.y, bolo.localPosition.z);

											if(boloAnimado.transform.parent.gameObject.activeSelf == fj)
											{
												piernaDer.enabled = true;
												piernaIzq.enabled = true;
												cabeza.enabled = true;
									
												// Walk speed is twice the swipe x, and any value of
												// 1 or less becomes 1.5. For example, x = 0.4 gives
												// 0.8 and is replaced by 1.5, while x = 3 gives 6.
												boloAnimado.GetComponent<Animation>()["andar"].speed = 2 *touchPosition.x;
												
												if(boloAnimado.GetComponent<Animation>()["andar"].speed> 1){
												}else{
													boloAnimado.GetComponent<Animation>()["andar"].speed = 1.5f;
												}
												
												if(toqueAnima == fj)
												{
													toqueAnima = false;
													boloAnimado.GetComponent<Animation>().CrossFade("andar");
												
												}
											
												// The figure faces -90° while moving right and 90°
												// while moving left.
												boloAnimado.parent.localEulerAngles = new Vector3(boloAnimado.parent.localEulerAngles.x, -90, boloAnimado.parent.localEulerAngles.z);
											}
											if(bolo.localPosition.x >= 2.88f)
											{	
												bolo.localPosition = new Vector3(2.88f, bolo.localPosition.y, bolo.localPosition.z);
											}
									}				
								}

								else if(touchPosition.x < -0.1f)
								{		
										if(bolo.localPosition.x >-2.88f)
										{

										bolo.localPosition = new Vector3(bolo.localPosition.x - 0.03f, bolo.localPosition.y, bolo.localPosition.z);

										if(boloAnimado.transform.parent.gameObject.activeSelf == fj)
										{
											// Negated so a leftward swipe still gives a positive
											// speed.
											boloAnimado.GetComponent<Animation>()["andar"].speed = 2 * touchPosition.x*-1;
												
											if(boloAnimado.GetComponent<Animation>()["andar"].speed> 1){
											}else{
												boloAnimado.GetComponent<Animation>()["andar"].speed = 1.5f;
											}
											
											if(toqueAnima == fj)
											{
												toqueAnima = false;
												boloAnimado.GetComponent<Animation>().CrossFade("andar");
											
											}
										
											boloAnimado.parent.localEulerAngles = new Vector3(boloAnimado.parent.localEulerAngles.x, 90, boloAnimado.parent.localEulerAngles.z);
										}

											if(bolo.localPosition.x <=-2.88f)
											{	
												bolo.localPosition = new Vector3(-2.88f, bolo.localPosition.y, bolo.localPosition.z);
											}
									
										}
								}

										// The direction marker follows the body's new x.
										boloDirecion.localPosition = new Vector3(bolo.localPosition.x, boloDirecion.localPosition.y, boloDirecion.localPosition.z);


							}
						

						}

						


								// efectoF turns two degrees per frame within ±20 steps. Here a
								// rightward swipe raises yaw, the opposite of efecto.
								if(hit.transform.name == "efectoF" && bolaOn ==1 && botonOn == 1)
								{

											if(touchPosition.x > 0.1f && anguloDer < 20)
											{	
												anguloDer +=1;
												anguloIzq +=1;
												botonOn = 0;
												
												bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, bolo.localEulerAngles.y +2, bolo.localEulerAngles.z);
												botonOn = 1;
											}

											else if(touchPosition.x < -0.1f && anguloIzq >-20)
											{	
												anguloIzq -=1;
												anguloDer -=1;
												
												botonOn = 0;
												bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, bolo.localEulerAngles.y -2, bolo.localEulerAngles.z);
												botonOn = 1;
											}	
									
									
									
										
								}




							// Needs toque1 from an earlier efecto touch. It places the aim target
							// at the hit x and points the marker at it, and toque false makes the
							// next released touch launch. The marker hides half a second later.
							if(hit.transform.name == "direccion" && bolaOn ==1 && toque1)
							{	
								boloSeguir.position = new Vector3(hit.point.x, boloSeguir.position.y, boloSeguir.position.z);
								
								boloDirecion.LookAt(boloSeguir);


								toque =false;
									yield return new WaitForSeconds(0.5f);
								boloDirecion.gameObject.SetActive(false);
							}

								// direccionF slides 0.05 per frame within ±2.88 and copies the
								// body's x to both the aim target and the marker.
								if(hit.transform.name == "direccionF" && bolaOn ==1)
								{		
										if(touchPosition.x > 0.1f)
										{
												if(bolo.localPosition.x <2.88f)
												{
									
												bolo.localPosition = new Vector3(bolo.localPosition.x + 0.05f, bolo.localPosition.y, bolo.localPosition.z);

													if(boloAnimado.transform.parent.gameObject.activeSelf == fj)
													{
														piernaDer.enabled = true;
														piernaIzq.enabled = true;
														cabeza.enabled = true;
											
														boloAnimado.GetComponent<Animation>()["andar"].speed = 2 *touchPosition.x;
														
														if(boloAnimado.GetComponent<Animation>()["andar"].speed> 1){
														}else{
															boloAnimado.GetComponent<Animation>()["andar"].speed = 1.5f;
														}
														
														if(toqueAnima == fj)
														{
															toqueAnima = false;
															boloAnimado.GetComponent<Animation>().CrossFade("andar");
														
														}
													
														boloAnimado.parent.localEulerAngles = new Vector3(boloAnimado.parent.localEulerAngles.x, -90, boloAnimado.parent.localEulerAngles.z);
													}
													if(bolo.localPosition.x >= 2.88f)
													{	
														bolo.localPosition = new Vector3(2.88f, bolo.localPosition.y, bolo.localPosition.z);
													}
											}				
										}

										else if(touchPosition.x < -0.1f)
										{		
												if(bolo.localPosition.x >-2.88f)
												{

												bolo.localPosition = new Vector3(bolo.localPosition.x - 0.05f, bolo.localPosition.y, bolo.localPosition.z);

												if(boloAnimado.transform.parent.gameObject.activeSelf == fj)
												{
													piernaDer.enabled = true;
													piernaIzq.enabled = true;
													cabeza.enabled = true;

													boloAnimado.GetComponent<Animation>()["andar"].speed = 2 * touchPosition.x*-1;
														
													if(boloAnimado.GetComponent<Animation>()["andar"].speed> 1){
													}else{
														boloAnimado.GetComponent<Animation>()["andar"].speed = 1.5f;
													}
													
													if(toqueAnima == fj)
													{
														toqueAnima = false;
														boloAnimado.GetComponent<Animation>().CrossFade("andar");
													
													}
											
												
													boloAnimado.parent.localEulerAngles = new Vector3(boloAnimado.parent.localEulerAngles.x, 90, boloAnimado.parent.localEulerAngles.z);
												}
													if(bolo.localPosition.x <=-2.88f)
													{	
														bolo.localPosition = new Vector3(-2.88f, bolo.localPosition.y, bolo.localPosition.z);
													}
										
												}
										}

											boloSeguir.position = new Vector3(bolo.localPosition.x, boloSeguir.position.y, boloSeguir.position.z);
											boloDirecion.localPosition = new Vector3(bolo.localPosition.x, boloDirecion.localPosition.y, boloDirecion.localPosition.z);

								}

								// anguloF moves only the aim target, 0.1 per frame within ±2.88,
								// and then turns the marker toward it.
								if(hit.transform.name == "anguloF" && bolaOn ==1)
								{		

											if(touchPosition.x > 0.1f)
											{
												if(boloSeguir.position.x < 2.88f)
												{
										
													boloSeguir.position = new Vector3(boloSeguir.position.x + 0.1f, boloSeguir.position.y, boloSeguir.position.z);
													
												
													if(boloSeguir.position.x >= 2.88f)
													{	
														boloSeguir.position = new Vector3(2.88f, boloSeguir.position.y, boloSeguir.position.z);
													}
											}				
											}

											else if(touchPosition.x < -0.1f)
											{		
												if(boloSeguir.position.x >-2.88f)
												{

													boloSeguir.position = new Vector3(boloSeguir.position.x - 0.1f, boloSeguir.position.y, boloSeguir.position.z);
												
													
													if(boloSeguir.position.x <=-2.88f)
													{	
														boloSeguir.position = new Vector3(-2.88f, boloSeguir.position.y, boloSeguir.position.z);
													}
										
											}
											}

											boloDirecion.LookAt(boloSeguir);
											
								}

								// Launches, then holds botonOn at 0 for 0.3 s so the same or later
								// touches can't launch again. The marker hides when the wait ends.
								if(hit.transform.name == "soltar" && botonOn == 1 && bolaOn ==1)
								{	
									bolo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
									bolo.GetComponent<Rigidbody>().isKinematic = false;
									DarImpulso();
									botonOn = 0;


									yield return new WaitForSeconds(0.3f);
									boloDirecion.gameObject.SetActive(false);
									botonOn = 1;

									
								}


								// Moved touches are ignored so that a swipe passing over the
								// button does not launch. The marker hides at once and the gate
								// stays closed for 0.5 s.
								if(hit.transform.name == "soltarF" && botonOn == 1 && bolaOn ==1 && tocar.phase != TouchPhase.Moved)
								{	
									bolo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
									bolo.GetComponent<Rigidbody>().isKinematic = false;
									DarImpulso();
									botonOn = 0;
									boloDirecion.gameObject.SetActive(false);


									yield return new WaitForSeconds(0.5f);
								
									botonOn = 1;
								}

								// botonOnMenu stays 0 for the whole sequence, so repeated taps are
								// ignored. It resets the turn count, stops the music, hides the
								// tapped object and starts scrCuentaBola.Siguiente.
								if(hit.transform.name == "texGameOver" && tocar.phase != TouchPhase.Moved && botonOnMenu ==1)
								{
									botonOnMenu = 0;
									bolaOn = 1;
									botonOn = 0;
									anguloIzq = 0;
									anguloDer = 0;
									boloAnimado.GetComponent<Animation>().CrossFade("finAndar");
									boloAnimado.GetComponent<scriptBoloAnimado>().numeroBolos = 0;
									
									hit.transform.gameObject.SetActive(false);	
									GetComponent<AudioSource>().Stop();

									StartCoroutine(scrCuentaBola.Siguiente());

									if(hit.transform.name == "desbloqueo")
									{
										hit.transform.parent.Find("particulas").GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveFx");
										hit.transform.parent.Find("particulas").GetComponent<AudioSource>().Play();
										yield return new WaitForSeconds(1.5f);
										marcador.SetActive(false);
										transform.Find("fondoMenuPadre").gameObject.SetActive(true);

									}

								
								// After two seconds it marks SaveIntertetial as 1 and reopens the
								// menu gate.
								yield return new WaitForSeconds(2f);
								PlayerPrefs.SetInt("SaveIntertetial",1);
								botonOnMenu =1;
									
								
								}
																

						}
					}
			}

	}




	/// <summary>
	/// Hides the two normal-mode touch targets and switches launches to the fixed easy-mode force.
	/// </summary>
	public virtual void ModoFacil()
	{
		transform.Find("direccion").gameObject.SetActive(false);
		transform.Find("efecto").gameObject.SetActive(false);
		modoFacilOn = 1;
		
	}
	public virtual void DarImpulso()
	{

		// The figure's colliders turn back on, its parent turns to 180°, and the run clip plays at
		// speed 3.
		piernaDer.enabled = true;
		piernaIzq.enabled = true;
		cabeza.enabled = true;

		anguloIzq = 0;
		anguloDer = 0;
		
		boloAnimado.parent.transform.localEulerAngles = new Vector3(boloAnimado.parent.transform.localEulerAngles.x, 180, boloAnimado.parent.transform.localEulerAngles.z);
	
		boloAnimado.GetComponent<Animation>()["correr"].speed = 3;
		boloAnimado.GetComponent<Animation>().Play();

		bolo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		bolo.Find("flechas").gameObject.SetActive(false);

		if(modoFacilOn == 1)
		{
			
			// Easy mode uses a fixed force of 500 × 30.5 = 15250 along the marker's forward and a
			// 5000 torque impulse, and bolaOn is left unchanged.
			bolo.GetComponent<Rigidbody>().AddForce(boloDirecion.transform.TransformDirection((Vector3.forward * 500) *30.5f));
		    bolo.GetComponent<Rigidbody>().AddTorque(bolo.transform.TransformDirection(-Vector3.left * 5000),ForceMode.Impulse);
			
		}
		else{

			
				// Normal force is distancia plus swipe y, clamped to 40–65. For example, 10 + 5 =
				// 15 becomes 40 and gives a 16000 force and a 40000 torque, while 70 becomes 65
				// and gives 26000.
				float fuerza = distancia + touchPosition.y;

				if(fuerza <40) fuerza =40;
				if(fuerza >65) fuerza = 65;


					bolo.GetComponent<Rigidbody>().AddForce(boloDirecion.transform.TransformDirection((Vector3.forward * 400) *fuerza));
				    bolo.GetComponent<Rigidbody>().AddTorque(bolo.transform.TransformDirection(-Vector3.left * 1000*fuerza),ForceMode.Impulse);
				bolaOn = 0;
		}

		// A value of 2 moves on to 3.
		if(PlayerPrefs.GetInt("SaveIntertetial") == 2)
		{
			PlayerPrefs.SetInt("SaveIntertetial",3);
		}

	}
	public virtual void OnTriggerEnter(Collider otro)
	{


		// When "bola" enters, the figure's colliders turn off, this object moves to (0,0.5,40),
		// and the lane takes the fin material.
		if(otro.transform.name == "bola")
		{		
		    	piernaDer.enabled = false;
			    piernaIzq.enabled = false;
			    cabeza.enabled = false;

				transform.position = new Vector3(0,0.5f,40);
		
				pista.GetComponent<Collider>().material = fin;

		}
		else if(otro.transform.tag =="menuBolas")
		{

				// Only items whose first child is white count, and MenuGanado paints the unlocked
				// ones white. The pick copies the texture, plays the grandparent's sound and
				// stores the parent's rotation.
				if(otro.transform.GetChild(0).GetComponent<Renderer>().material.color == Color.white)
				{
				matBola.mainTexture = otro.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture;
						
				otro.transform.parent.parent.GetComponent<AudioSource>().Play();

				selecMenu[0] = otro.transform.parent.localEulerAngles.x;
				selecMenu[1] = otro.transform.parent.localEulerAngles.y;
				selecMenu[2] = otro.transform.parent.localEulerAngles.z;
				}

		}
		else if(otro.transform.tag =="menuBolos")
		{

				if(otro.transform.GetChild(0).GetComponent<Renderer>().material.color == Color.white)
				{
				matBolo.mainTexture = otro.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture;
						
				otro.transform.parent.parent.GetComponent<AudioSource>().Play();

				selecMenu[3] = otro.transform.parent.localEulerAngles.x;
				selecMenu[4] = otro.transform.parent.localEulerAngles.y;
				selecMenu[5] = otro.transform.parent.localEulerAngles.z;
				}
		}
		else if(otro.transform.tag =="menuFondos")
		{

			// Background items have no white check. The texture and its offset y are both copied,
			// and the offset is also kept in selecMenu[9].
			matFondo.mainTexture = otro.transform.GetChild(0).GetComponent<Renderer>().material.mainTexture;
			matFondo.mainTextureOffset = new Vector2(matFondo.mainTextureOffset.x, otro.transform.GetChild(0).GetComponent<Renderer>().material.mainTextureOffset.y);
						
			otro.transform.parent.parent.GetComponent<AudioSource>().Play();
			
			selecMenu[6] = otro.transform.parent.localEulerAngles.x;
			selecMenu[7] = otro.transform.parent.localEulerAngles.y;
			selecMenu[8] = otro.transform.parent.localEulerAngles.z;

			selecMenu[9] = otro.transform.GetChild(0).GetComponent<Renderer>().material.mainTextureOffset.y;
		}

	}
	
	public virtual void RetardoMenuGanado()
	{
		// Waits one second and then calls MenuGanado.
		StartCoroutine(RetardoMenuGanado1());
	}
	public virtual IEnumerator RetardoMenuGanado1()
	{
		yield return new WaitForSeconds(1);
		MenuGanado();
	}
	public virtual void MenuGanado()
	{
		
		
		bolasActivas = PlayerPrefs.GetInt("SaveBolasActivas");
		bolosActivos = PlayerPrefs.GetInt("SaveBolosActivos");
		print("bolasActivas: " + bolasActivas + "  bolosActivos: " + bolosActivos);
		
		for(var i=0;i<10;i++)
		{

			// While SaveSelecMenuOn is 1, each pass loads one saved value and applies all three
			// rotations again. The tenth pass applies the full set.
			if(PlayerPrefs.GetInt("SaveSelecMenuOn") ==1)
			{
				if( i < selecMenu.Length){
				selecMenu[i] = PlayerPrefs.GetFloat("SaveMenuPosi" + i);
				
				transform.Find("fondoMenuPadre/menuBolas").localEulerAngles = new Vector3(selecMenu[0],selecMenu[1],selecMenu[2]);
				transform.Find("fondoMenuPadre/menuBolos").localEulerAngles = new Vector3(selecMenu[3],selecMenu[4],selecMenu[5]);
				
				transform.Find("fondoMenuPadre/menuFondos").localEulerAngles = new Vector3(selecMenu[6],selecMenu[7],selecMenu[8]);
				matFondo.mainTextureOffset = new Vector2(matFondo.mainTextureOffset.x, selecMenu[9]);
				}
			}
			
			// Paints the first bolasActivas items white. For example, 3 paints bola0–bola2, so
			// each counted index needs a matching child at that path or Find returns null.
			if(i < bolasActivas)
			transform.Find("fondoMenuPadre/menuBolas/posi" + i + "/bola" + i).GetComponent<Renderer>().material.color= Color.white; 
			
			if(i < bolosActivos)
			transform.Find("fondoMenuPadre/menuBolos/posi" + i + "/boliche" + i).GetComponent<Renderer>().material.color= Color.white; 
		}
	
	}
	public virtual void AudioFondo()
	{
		// Advances before playing. For example, 6 becomes 7, which wraps to 0.
		audioAlea ++;
		if(audioAlea >6)audioAlea = 0;
		
		GetComponent<AudioSource>().clip = audFondos[audioAlea];
		GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SaveMusica");

		GetComponent<AudioSource>().Play();
	}
	
	public virtual void BtnCerrarAyuda()
	{
		AyudaCerrar();
	}
	public virtual void AyudaCerrar()
	{
		// Clears the help flags and puts the body and marker back at (0,0.76,0) with zero
		// rotation.
		animaAyuda = 0;
		aniAyuCerrar = 0;
		
		bolo.localEulerAngles = Vector3.zero;
		bolo.localPosition = new Vector3(0,0.76f,0);

		boloDirecion.localPosition = bolo.localPosition;
		boloDirecion.localEulerAngles = bolo.localEulerAngles;

		boloDirecion.gameObject.SetActive(true);

		bolo.Find("flechas").gameObject.SetActive(true);


		// Before a game has started this returns to the menu; otherwise it reopens the score,
		// plays music and opens the play gates.
		if(inicioJuego == 0)
		{
			marcador.SetActive(false);
			transform.Find("fondoMenuPadre").gameObject.SetActive(true);
			btnMenuSalir.SetActive(true);
		}else{

			marcador.SetActive(true);
			transform.Find("fondoMenuPadre").gameObject.SetActive(false);
			btnMenuSalir.SetActive(false);

			AudioFondo();

			botonOn = 1;
			bolaOn = 1;


		}
		btnMenuOn =1;
		SelecJugador();
	}
	
	public virtual void BtnMenuSalir()
	{
		StartCoroutine(MenuSalir());
	}
	public virtual IEnumerator MenuSalir()
	{
		

		// While the plain `bolo` child is hidden, the animated figure fades to "finCorre".
		if(!bolo.Find("bolo").gameObject.activeSelf)
		boloAnimado.GetComponent<Animation>().CrossFade("finCorre");

		btnMenuOn = 0;
		// Saves every selecMenu entry as SaveMenuPosi plus its index, and MenuGanado reads these
		// back.
		for(var i=0; i < selecMenu.Length;i++)
		{	
			PlayerPrefs.SetFloat("SaveMenuPosi" + i,selecMenu[i]);
		}

		yield return new WaitForSeconds(0.2f);

		
		transform.Find("fondoMenuPadre").gameObject.SetActive(false);
		

		if(inicioJuego == 0)
		{

			// The menu object is activated before GameObject.Find, because Find skips inactive
			// objects. menuSelec must be set here or in MenuJuegoBtn before Continuar,
			// ModoFacilBtn, ModoNormal, ModoVallas or SalirMenu call SetBool on it.
			if(lenguaje != "Spanish")
			{
			canvasMenus.Find("btnAnimadoIn").gameObject.SetActive(true);
			menuSelec = GameObject.Find("btnAnimadoIn").GetComponent<Animator>();
			}else{
			canvasMenus.Find("btnAnimadoEs").gameObject.SetActive(true);
			menuSelec = GameObject.Find("btnAnimadoEs").GetComponent<Animator>();
			}

			// Enables the restore of saved menu rotations in MenuGanado.
			PlayerPrefs.SetInt("SaveSelecMenuOn",1);
			
		}else{
			
			bolaOn = 1;
			AudioFondo();
			botonOn = 1;
			btnMenuOn =1;
			if(modoFacilOn == 1)canvasMenus.Find("PanelModoFacil").gameObject.SetActive(true);
		}
		btnMenuOn =1;

		marcador.SetActive(true);
		
		SelecJugador();
	}
	public virtual void BtnMenuBolo()
	{
		// SaveSelecJugador 1 selects the plain `bolo`, and 0 selects the animated figure.
		// SelecJugador reads it.
		PlayerPrefs.SetInt("SaveSelecJugador",1);
		bolo.Find("bolo").gameObject.SetActive(true);
		boloAnimado.parent.gameObject.SetActive(false);
		boloAnimado.GetComponent<Animation>().CrossFade("finCorre");
		transform.Find("fondoMenuPadre/boloAnimado").GetComponent<Animation>().Stop();
	}
	
	public virtual void BtnMenuBoloAnimado()
	{
		PlayerPrefs.SetInt("SaveSelecJugador",0);
		bolo.Find("bolo").gameObject.SetActive(false);
		boloAnimado.parent.gameObject.SetActive(true);
		transform.Find("fondoMenuPadre/boloAnimado").GetComponent<Animation>().Play();
	}
	
	public virtual void SelecJugador()
	{

		// An unset key reads as 0, so the animated figure is the default.
		if(PlayerPrefs.GetInt("SaveSelecJugador") == 0)//que bolo se instancia
		{
			bolo.Find("bolo").gameObject.SetActive(false);
			bolo.transform.Find("flechas").gameObject.SetActive(true);
			boloAnimado.parent.gameObject.SetActive(true);	
			transform.Find("fondoMenuPadre/boloAnimado").GetComponent<Animation>().Play();

		}else{
			bolo.Find("bolo").gameObject.SetActive(true);
			bolo.transform.Find("flechas").gameObject.SetActive(true);
			boloAnimado.parent.gameObject.SetActive(false);		
			boloAnimado.GetComponent<Animation>().CrossFade("finCorre");
		}
		
		if(modoFacilOn == 1)canvasMenus.Find("PanelModoFacil").gameObject.SetActive(true);
		
		print(PlayerPrefs.GetInt("SaveSelecJugador"));
	}

	public virtual void BtnMejorPartida()
	{
		// Opens the ranking only when LeerDbOn is 1, and raises LeerDB for the code that fills it.
		if(PlayerPrefs.GetInt("LeerDbOn") == 1)
		{
			ranking.SetActive(true);
			PlayerPrefs.SetInt("LeerDB",1);
		}
	}
	public virtual void UltimaPartida()
	{
		// Once verPartidas is 1, Continuar, ModoVallas and SalirMenu call ContinuarPartidaActual
		// and clear it.
		verPartidas = 1;
		scrCuentaBola.UltimaPartida();
	}
	
	public virtual void Continuar()
	{
		menuSelec.SetBool("btnAnimado", true);
		
		botonOnMenu = 0;
		btnMenuOn = 0;

		AudioFondo();
		
		bolaOn = 1;
		botonOn = 0;

		// A saved score with no game list open reloads the scene to resume. Otherwise the current
		// game continues in place, put back from the stored card when one is shown.
		if(verPartidas == 0 && PlayerPrefs.GetInt("SaveTotalPuntosA")>0)
		{
			StartCoroutine(ContinuarRetardo());
		}else{
			if(modoFacilOn == 1)canvasMenus.Find("PanelModoFacil").gameObject.SetActive(true);
			if(verPartidas ==1)scrCuentaBola.ContinuarPartidaActual();
			verPartidas =0;
		}
		
		
		// The gates closed above reopen before this method returns.
		botonOn = 1;
		btnMenuOn =1;
		botonOnMenu = 1;
	}
	public virtual IEnumerator ContinuarRetardo()
	{
		// Writes the flag first so the reloaded scene's Start takes the resume path.
		PlayerPrefs.SetInt("SaveContinuar",1);
		print(PlayerPrefs.GetInt("SaveContinuar"));	
		yield return new WaitForSeconds(1f);
		SceneManager.LoadScene("juego");
	}	
	
	/// <summary>
	/// Recentres the body, aim target and marker at x 0 with yaw 0, clears the turn count, switches
	/// to easy mode and restarts through scrCuentaBola.Reiniciar.
	/// </summary>
	public virtual void ModoFacilBtn()
	{
		botonOnMenu = 0;
		btnMenuOn = 0;
		menuSelec.SetBool("btnAnimado", true);
		
		transform.Find("direccion").gameObject.SetActive(false);
		transform.Find("efecto").gameObject.SetActive(false);
		
		AudioFondo();
		boloDirecion.position = new Vector3(0, boloDirecion.position.y, boloDirecion.position.z);
		
		bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, 0, bolo.localEulerAngles.z);
		
		bolo.localPosition = new Vector3(0, bolo.localPosition.y, bolo.localPosition.z);
		
		boloSeguir.position = new Vector3(0, boloSeguir.position.y, boloSeguir.position.z);
		boloDirecion.LookAt(boloSeguir);

		anguloIzq = 0;
		anguloDer = 0;
		
		modoFacilOn = 1;
		
		StartCoroutine(scrCuentaBola.Reiniciar());
		
		botonOn = 1;
		bolaOn = 1;
		btnMenuOn =1;
		botonOnMenu = 1;
		
	}
	
	public virtual void Btn5()
	{
		// Acts only when both menu gates are open, so presses during ModoNormal's 0.4 s of waits
		// are ignored.
		if(btnMenuOn == 1 && botonOnMenu == 1)StartCoroutine(ModoNormal());	
	}
	public virtual IEnumerator ModoNormal()
	{
		botonOnMenu = 0;
		btnMenuOn = 0;
		menuSelec.SetBool("btnAnimado", true);

		AudioFondo();
		transform.Find("direccion").gameObject.SetActive(true);
		transform.Find("efecto").gameObject.SetActive(true);
		// Normal mode needs a non-kinematic body so that the force applies.
		bolo.GetComponent<Rigidbody>().isKinematic = false;
		modoFacilOn = 0;
		
		boloDirecion.position = new Vector3(0, boloDirecion.position.y, boloDirecion.position.z);
		
		bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, 0, bolo.localEulerAngles.z);
		
		bolo.localPosition = new Vector3(0, bolo.localPosition.y, bolo.localPosition.z);
		
		boloSeguir.position = new Vector3(0, boloSeguir.position.y, boloSeguir.position.z);
		boloDirecion.LookAt(boloSeguir);
		
		anguloIzq = 0;
		anguloDer = 0;
		
		StartCoroutine(scrCuentaBola.Reiniciar());

		// The gates reopen in two steps, and botonOnMenu opens last.
		yield return new WaitForSeconds(0.2f);
		botonOn = 1;
		bolaOn = 1;
		btnMenuOn =1;
		yield return new WaitForSeconds(0.2f);
		botonOnMenu = 1;

	}
	public virtual void ModoVallas()
	{
		botonOnMenu = 0;
		btnMenuOn = 0;
		menuSelec.SetBool("btnAnimado", true);

		AudioFondo();

		botonOn = 1;
		bolaOn =1;
		btnMenuOn =1;

		// Resumes the shown game only when the game list was opened through UltimaPartida.
		if(verPartidas ==1)
		{
			verPartidas =0;
			scrCuentaBola.ContinuarPartidaActual();
		}



		botonOnMenu = 1;
	}
	
	public virtual void SalirMenu()
	{
		menuSelec.SetBool("btnAnimado", true);

		botonOnMenu = 0;
		btnMenuOn = 0;

		AudioFondo();
		
		botonOn = 1;
		bolaOn =1;
		btnMenuOn =1;

		if(verPartidas ==1)
		{
			verPartidas =0;
			scrCuentaBola.ContinuarPartidaActual();
		}

		botonOnMenu = 1;

		scrCuentaBola.marcadorMejorEs.gameObject.SetActive(false);
		scrCuentaBola.marcadorMejorIn.gameObject.SetActive(false);
	}
	
	public virtual void GuardarSalirBtn()
	{
		
		AudioFondo();
		bolaOn = 1;
		botonOn = 0;
		
		// Saving happens in scrCuentaBola between closing and reopening the play gate.
		scrCuentaBola.GuardarPartida();
		
		botonOn = 1;
		btnMenuOn =1	;	
	}

	public virtual void Btn2Ms()
	{
		StartCoroutine(MenuJuegoBtn());
	}
	public virtual IEnumerator MenuJuegoBtn()
	{
		// Waits 0.45 s before showing the language's menu object and caching its Animator.
		yield return new WaitForSeconds(0.45f);

		if(lenguaje != "Spanish")
		{
		canvasMenus.Find("btnAnimadoIn").gameObject.SetActive(true);
		menuSelec = GameObject.Find("btnAnimadoIn").GetComponent<Animator>();
		}else{
		canvasMenus.Find("btnAnimadoEs").gameObject.SetActive(true);
		menuSelec = GameObject.Find("btnAnimadoEs").GetComponent<Animator>();
		}
		
	}

	public virtual void Btn3Ms()
	{
		StartCoroutine(ExtrasBtn());
		canvasMenus.Find("PanelModoFacil").gameObject.SetActive(false);
	}

	public virtual IEnumerator ExtrasBtn()
	{
		// Closing bolaOn stops play touches while the extras screen is open.
		bolaOn = 0;
		btnMenuOn = 0;

		// The menu preview figure plays only when the animated figure is the selected one.
		if(!bolo.Find("bolo").gameObject.activeSelf)
		transform.Find("fondoMenuPadre/boloAnimado").GetComponent<Animation>().Play();
		else
		transform.Find("fondoMenuPadre/boloAnimado").GetComponent<Animation>().Stop();


		yield return new WaitForSeconds(0.45f);
		marcador.SetActive(false);
		btnMenuSalir.SetActive(true);
	}

	public virtual void Btn4Ms()
	{
		StartCoroutine(TutorialBtn());
		canvasMenus.Find("PanelModoFacil").gameObject.SetActive(false);
	}

	public virtual IEnumerator TutorialBtn()
	{
		// Closes every play gate and hides the body, arrows, marker and figure. aniAyuCerrar 1
		// marks the help as open until AyudaCerrar runs.
		btnMenuOn = 0;
		botonOn = 0;
		bolaOn = 0;
		
		bolo.localEulerAngles = Vector3.zero;
		bolo.localPosition = new Vector3(0,0.76f,0);

		boloDirecion.localPosition = bolo.localPosition;
		boloDirecion.localEulerAngles = bolo.localEulerAngles;
		bolo.Find("bolo").gameObject.SetActive(false);

		bolo.Find("flechas").gameObject.SetActive(false);
		boloDirecion.gameObject.SetActive(false);
		boloAnimado.parent.gameObject.SetActive(false);
		
		aniAyuCerrar =1;

		yield return new WaitForSeconds(0.45f);

		marcador.SetActive(false);
	}
	
	public virtual void CancelarBtn()
	{
		bolaOn = 1;
		botonOn = 0;
			
		AudioFondo();
		
		botonOn = 1;
		btnMenuOn =1;	

	}
	
	public virtual void BtnSoltarFacil()
	{
		bolo.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		bolo.GetComponent<Rigidbody>().isKinematic = false;
		DarImpulso();
		boloDirecion.gameObject.SetActive(false);
	}
	public virtual void BtnReiniciar()
	{
		// Music and play targets stop only during play, but MenuGanado runs every time.
		if(bolaOn == 1)
		{
			GetComponent<AudioSource>().Stop();
				
			botonOn = 0;
			botonOnMenu = 1;
			transform.Find("direccion").gameObject.SetActive(false);
			transform.Find("efecto").gameObject.SetActive(false);
			scrCuentaBola.marcadorMejorEs.gameObject.SetActive(false);
			scrCuentaBola.marcadorMejorIn.gameObject.SetActive(false);
		}
		
		MenuGanado();
	}
	
	public virtual void BtnExit()
	{
		// Unlike BtnReiniciar, this also sets bolaOn to 0, so play touches stay blocked.
		if(bolaOn == 1)
		{
			botonOnMenu = 0;
			bolaOn = 0;
			
			GetComponent<AudioSource>().Stop();
			
			botonOn = 0;
			botonOnMenu = 1;	
			
			scrCuentaBola.marcadorMejorEs.gameObject.SetActive(false);
			scrCuentaBola.marcadorMejorIn.gameObject.SetActive(false);
		}
		
		MenuGanado();
	}
	
	public virtual void BtnOpcionesReiniciar()
	{
		// Restarts only when SaveIntertetial is 2; any other value is overwritten with 1 and
		// nothing else happens.
		if(PlayerPrefs.GetInt("SaveIntertetial") == 2)
		{	
		
		botonOnMenu = 0;
		btnMenuOn = 0;
		AudioFondo();

		boloDirecion.position = new Vector3(0, boloDirecion.position.y, boloDirecion.position.z);
		
		bolo.localEulerAngles = new Vector3(bolo.localEulerAngles.x, 0, bolo.localEulerAngles.z);
		
		bolo.localPosition = new Vector3(0, bolo.localPosition.y, bolo.localPosition.z);
		
		boloSeguir.position = new Vector3(0, boloSeguir.position.y, boloSeguir.position.z);
		boloDirecion.LookAt(boloSeguir);
		
		anguloIzq = 0;
		anguloDer = 0;
		
		StartCoroutine(scrCuentaBola.Reiniciar());

			
		botonOn = 0;
		botonOn = 1;
		btnMenuOn =1;	
		botonOnMenu = 1;

		transform.Find("direccion").gameObject.SetActive(true);
		transform.Find("efecto").gameObject.SetActive(true);
		}else{
			PlayerPrefs.SetInt("SaveIntertetial",1);
		}
	}
	
	public virtual void BtnOpcionesCancelar()
	{
		transform.Find("direccion").gameObject.SetActive(true);
		transform.Find("efecto").gameObject.SetActive(true);

		botonOnMenu = 0;
		btnMenuOn = 0;
		
		AudioFondo();
			
		botonOn = 0;
		botonOn = 1;
		btnMenuOn =1;	
		botonOnMenu = 1;
	}

	public virtual void DestruirLista()
	{
			GameObject[] objetos;

			// Destroys every object tagged "lista" and then closes the ranking.
			objetos = GameObject.FindGameObjectsWithTag("lista");

			for(var i=0;i<objetos.Length;i++)
			{
				Destroy(objetos[i].gameObject);
			}
			
			CerrarRanking();
	}

	public virtual void CerrarRanking()
	{		

			ranking.SetActive(false);
			
			// Hiding the ranking brings back the menu object for the current language.
			if(lenguaje != "Spanish")
			canvasMenus.Find("btnAnimadoIn").gameObject.SetActive(true);
			else
			canvasMenus.Find("btnAnimadoEs").gameObject.SetActive(true);
	}



}
