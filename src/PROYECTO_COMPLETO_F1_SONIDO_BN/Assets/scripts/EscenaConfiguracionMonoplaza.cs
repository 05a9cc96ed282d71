/*
 * Runs a car setup menu driven by touch, with four upgrades at 10000 each, two cars with eight
 * colours each, and a start button that passes the chosen car and colour to VariablesGlobales
 * before loading the next scene. Update records which button a touch began on in a per-button
 * flag. It acts on that flag only on a later frame with no touches, so each action fires on
 * release. Money and upgrade levels are read from PlayerPrefs in Start and written back after each
 * purchase. Material and sign methods read contador_monoplaza_seleccionado, so it must be updated
 * before they are called.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaConfiguracionMonoplaza : MonoBehaviour
{
	//GUITexture
	public GUITexture[] array_barras_mejoras_engine;
	public GUITexture[] array_barras_mejoras_aerodinamica;
	public GUITexture[] array_barras_mejoras_resistencia_neumaticos;
	public GUITexture[] array_barras_mejoras_resistencia_impactos;
	/// <summary>
	/// Upgrade levels loaded from PlayerPrefs. A press on a buy button is accepted only while its
	/// level is below 6.
	/// </summary>
	private int 	nivel_mejoras_engine;
	private int 	nivel_mejoras_aerodinamica;
	private int		nivel_mejoras_resistencia_neumaticos;
	private int		nivel_mejoras_resistencia_impactos;
	
	public GUIText	texto_dinero;
	public GUIText	nombre_coche;
	public GUIText 	guitext_mejoras_motor;
	public GUIText	guitext_mejoras_aerodinamicas;
	public GUIText	guitext_resistencia_neumaticos;
	public GUIText	guitext_resistencia_impactos;
	public GUIText  guitext_boton_iniciar_carrera;
	
	public 	GUITexture	boton_mejorar_engine;
	public 	GUITexture	boton_mejorar_aerodinamica;
	public 	GUITexture	boton_mejorar_resistencia_neumaticos;
	public 	GUITexture	boton_mejorar_resistencia_impactos;
	public 	GUITexture	boton_iniciar_carrera;
	public 	GUITexture	boton_cambio_color_flecha_derecha;
	public 	GUITexture	boton_cambio_color_flecha_izquierda;
	public 	GUITexture 	boton_cambio_monoplaza_flecha_derecha;
	public 	GUITexture	boton_cambio_monoplaza_flecha_izquierda;
	/// <summary>
	/// Each flag is set when a touch begins on its button and cleared when Update runs that
	/// button's action on a frame with no touches.
	/// </summary>
	private bool boton_mejorar_engine_pulsado 						= false;
	private bool boton_mejorar_aerodinamica_pulsado 				= false;
	private bool boton_mejorar_resistencia_neumaticos_pulsado 		= false;
	private bool boton_mejorar_resistencia_impactos_pulsado 		= false;
	private bool boton_iniciar_carrera_pulsado 						= false;
	private bool boton_cambio_color_flecha_derecha_pulsado 			= false;
	private bool boton_cambio_color_flecha_izquierda_pulsado 		= false;
	private bool boton_cambio_monoplaza_flecha_derecha_pulsado 		= false;
	private bool boton_cambio_monoplaza_flecha_izquierda_pulsado 	= false;
	
	/// <summary>
	/// Current money, kept in step with the PlayerPrefs key "Dinero" and with texto_dinero by
	/// DescontarDinero.
	/// </summary>
	private int dinero;
	
	/// <summary>
	/// An alpha of 0.2 marks a buy button as pressed or unaffordable, and 1 restores it.
	/// </summary>
	private float luminosidad_boton_pulsado = 0.2f;
	private float luminosidad_boton = 1f;
	
	//SONIDOS
	AudioSource efecto_sonido_boton;
	public AudioClip clip_sonido_comprar;
	public AudioClip clip_sonido_boton;
	
	//EXTERNAL GAMEOBJECT MONOPLAZA
	public GameObject letreros_full_version;
	public GameObject carroceria_monoplaza_0;
	public GameObject aleron_delantero_monoplaza_0;
	public GameObject aleron_trasero_monoplaza_0;
	public GameObject carroceria_monoplaza_1;
	/// <summary>
	/// Indexed by the colour counter, which runs 0 to 7, so each array needs at least eight
	/// materials.
	/// </summary>
	public Material[] array_materiales_monoplaza_0;
	public Material[] array_materiales_monoplaza_1;
	public GameObject[] array_caracteristicas_basicas_monoplazas;
	public GameObject[] array_monoplazas;
	private int contador_color_monoplaza_seleccionado = 0; //DESDE 0 AL 7
	private int contador_monoplaza_seleccionado = 0; //0 ó 1
	
	//TOUCH
	private Vector2 input_position;
	
	//CARGA ESCENA
	private bool cargando_escena = false;
	
	/// <summary>
	/// The order matters: money and levels must be loaded before the bars and button alpha are
	/// drawn from them. The materials call picks car 0's parts because the car counter starts at 0.
	/// </summary>
	public void Start () 
	{
		VariablesGlobales.lluvia_activa = false;
		
		//AJUSTAR GUI
		AjustarGUI();
		
		//RECUPERAR DINERO
		dinero = PlayerPrefs.GetInt("Dinero", 20000);
		
		//ASIGNAR COMPONENTES
		efecto_sonido_boton = GetComponent<AudioSource>();
		
		//INICIALIZAR GUI
		texto_dinero.text = dinero.ToString()+"$";
		EstablecerMateriales(0);
		EstablecerMonoplaza(0);
		RecuperarMejorarMonoplazaActualWC();
		EstablecerBarritasMejoras();
		LetrerosFullVersion();
		EstablecerLuminosidadBotonesComprar();
	}
	
	public void Update () {
		
		// nv is always true, and the release checks below compare the flags against it.
		var nv = true;
		
		
		//TOUCHES
		for(var i=0; i<Input.touchCount; i++)
		{
			//LEER POSICION DEL TOUCH
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Only touches in their Began phase are tested. The first button that matches in
				// this else-if chain takes the touch.
				input_position = Input.GetTouch(i).position;
				
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE COMPRAR ENGINE
				if(boton_mejorar_engine.HitTest(input_position) && dinero >= 10000 && nivel_mejoras_engine<6)
				{ boton_mejorar_engine_pulsado = true; EstablecerAlfa(boton_mejorar_engine, luminosidad_boton_pulsado); } 
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE COMPRAR AERODINAMICA
				else if(boton_mejorar_aerodinamica.HitTest(input_position) && dinero >= 10000 && nivel_mejoras_aerodinamica<6)
				{ boton_mejorar_aerodinamica_pulsado = true; EstablecerAlfa(boton_mejorar_aerodinamica, luminosidad_boton_pulsado); }
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE COMPRAR CALIDAD NEUMATICOS
				else if(boton_mejorar_resistencia_neumaticos.HitTest(input_position) && dinero >= 10000 && nivel_mejoras_resistencia_neumaticos<6)
				{ boton_mejorar_resistencia_neumaticos_pulsado = true; EstablecerAlfa(boton_mejorar_resistencia_neumaticos, luminosidad_boton_pulsado); }
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE COMPRAR RESISTENCIA IMPACTOS
				else if(boton_mejorar_resistencia_impactos.HitTest(input_position) && dinero >= 10000 && nivel_mejoras_resistencia_impactos<6)
				{ boton_mejorar_resistencia_impactos_pulsado = true; EstablecerAlfa(boton_mejorar_resistencia_impactos, luminosidad_boton_pulsado); }
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE INICIAR CARRERA
				else if(boton_iniciar_carrera.HitTest(input_position))
				{ 
					// && binds tighter than ||, so this means the full version, or the lite
					// version with car 0. Any other press on the button is ignored.
					if(VariablesGlobales.version=="Version_COMPLETA" || VariablesGlobales.version=="Version_LITE" && contador_monoplaza_seleccionado==0) boton_iniciar_carrera_pulsado = true;
				}
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE CAMBIAR DE COLOR PULSADO
				else if(boton_cambio_color_flecha_derecha.HitTest(input_position)) boton_cambio_color_flecha_derecha_pulsado = true;
				else if(boton_cambio_color_flecha_izquierda.HitTest(input_position)) boton_cambio_color_flecha_izquierda_pulsado = true;
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE CAMBIAR DE MONOPLAZA PULSADO
				else if(boton_cambio_monoplaza_flecha_izquierda.HitTest(input_position)) boton_cambio_monoplaza_flecha_izquierda_pulsado = true;
				else if(boton_cambio_monoplaza_flecha_derecha.HitTest(input_position)) boton_cambio_monoplaza_flecha_derecha_pulsado = true;
			}
		}
		
		//PULSAR BOTON
		if(Input.touchCount==0 && boton_mejorar_engine_pulsado == nv && dinero >= 10000)
		{
			//ACTUALIZAR VARIABLES
			boton_mejorar_engine_pulsado = false; 
			// This runs only on a frame with no touches, that is, after release, and money is
			// checked again. Because of the else-if chain, at most one action runs per frame, so
			// any other flags set stay pending for later frames.
			DescontarDinero(10000);
			// For example, level 2 becomes 3, so bars 0 to 2 turn grey.
			nivel_mejoras_engine=nivel_mejoras_engine+1;
		
			//COHESION GUI
			EstablecerBarritasMejoras();
			// Only the level is saved here, because DescontarDinero has already saved the money.
			PlayerPrefs.SetInt("MejorasEngine",nivel_mejoras_engine);
			// Full alpha is restored first, then EstablecerLuminosidadBotonesComprar dims all four
			// buttons again if money dropped below 10000.
			EstablecerAlfa(boton_mejorar_engine, luminosidad_boton);
			EstablecerLuminosidadBotonesComprar();
			
			//SONIDO COMPRAR
			efecto_sonido_boton.PlayOneShot(clip_sonido_comprar);
		}
		else if(Input.touchCount==0 && boton_mejorar_aerodinamica_pulsado == nv && dinero >= 10000)
		{
			//ACTUALIZAR VARIABLES
			boton_mejorar_aerodinamica_pulsado = false; 
			// This is the same sequence as the engine purchase, but with its own level and
			// PlayerPrefs key.
			DescontarDinero(10000);
			nivel_mejoras_aerodinamica=nivel_mejoras_aerodinamica+1;
		
			//COHESION GUI
			EstablecerBarritasMejoras();
			PlayerPrefs.SetInt("MejorasAerodinamica",nivel_mejoras_aerodinamica);
			EstablecerAlfa(boton_mejorar_aerodinamica, luminosidad_boton);
			EstablecerLuminosidadBotonesComprar();
			
			//SONIDO COMPRAR
			efecto_sonido_boton.PlayOneShot(clip_sonido_comprar);
		}
		else if(Input.touchCount==0 && boton_mejorar_resistencia_neumaticos_pulsado == nv && dinero >= 10000)
		{
			//ACTUALIZAR VARIABLES
			boton_mejorar_resistencia_neumaticos_pulsado = false; 
			DescontarDinero(10000);
			nivel_mejoras_resistencia_neumaticos=nivel_mejoras_resistencia_neumaticos+1;
		
			//COHESION GUI
			EstablecerBarritasMejoras();
			PlayerPrefs.SetInt("MejorasResistenciaNeumaticos",nivel_mejoras_resistencia_neumaticos);
			EstablecerAlfa(boton_mejorar_resistencia_neumaticos, luminosidad_boton);
			EstablecerLuminosidadBotonesComprar();
			
			//SONIDO COMPRAR
			efecto_sonido_boton.PlayOneShot(clip_sonido_comprar);
		}
		else if(Input.touchCount==0 && boton_mejorar_resistencia_impactos_pulsado == nv && dinero >= 10000)
		{
			//ACTUALIZAR VARIABLES
			boton_mejorar_resistencia_impactos_pulsado = false;
			DescontarDinero(10000);
			nivel_mejoras_resistencia_impactos=nivel_mejoras_resistencia_impactos+1;
		
			//COHESION GUI
			EstablecerBarritasMejoras();
			PlayerPrefs.SetInt("MejorasResistenciaImpactos",nivel_mejoras_resistencia_impactos);
			EstablecerAlfa(boton_mejorar_resistencia_impactos, luminosidad_boton);
			EstablecerLuminosidadBotonesComprar();
			
			//SONIDO COMPRAR
			efecto_sonido_boton.PlayOneShot(clip_sonido_comprar);
		}
		else if(Input.touchCount==0 && boton_iniciar_carrera_pulsado == nv)
		{
			//ACTUALIZAR VARIABLES
			boton_iniciar_carrera_pulsado = false;
			// The chosen car (0 or 1) and colour (0 to 7) reach the next scene through static
			// globals.
			VariablesGlobales.coche_seleccionado = contador_monoplaza_seleccionado;
			VariablesGlobales.color_coche_seleccionado = contador_color_monoplaza_seleccionado;
			// CargarEscena plays this clip and waits for its length before loading, so it must be
			// set first.
			efecto_sonido_boton.clip = clip_sonido_boton;
			
			//IR A OPCIONES DE CARRERA 
			StartCoroutine(CargarEscena("MENU_OPCIONES_CLIMA_CARRERA"));
		}
		else if(Input.touchCount==0 && boton_cambio_color_flecha_derecha_pulsado == nv)
		{
			//ACTUALIZAR VARIABLES
			boton_cambio_color_flecha_derecha_pulsado = false;
			
			//SONIDO
			efecto_sonido_boton.PlayOneShot(clip_sonido_boton);
			
			//CAMBIAR COLOR MONOPLAZA
			if(contador_color_monoplaza_seleccionado==7) contador_color_monoplaza_seleccionado = 0;
			else contador_color_monoplaza_seleccionado=contador_color_monoplaza_seleccionado+1;
			// The colour wraps forward: 7 goes to 0, otherwise it adds one, so 3 becomes 4.
			EstablecerMateriales(contador_color_monoplaza_seleccionado);
		}
		else if(Input.touchCount==0 && boton_cambio_color_flecha_izquierda_pulsado == nv)
		{
			//ACTUALIZAR VARIABLES
			boton_cambio_color_flecha_izquierda_pulsado = false;
			
			//SONIDO
			efecto_sonido_boton.PlayOneShot(clip_sonido_boton);
			
			//CAMBIAR COLOR MONOPLAZA
			if(contador_color_monoplaza_seleccionado==0) contador_color_monoplaza_seleccionado = 7;
			else contador_color_monoplaza_seleccionado=contador_color_monoplaza_seleccionado-1;
			// The colour wraps backward: 0 goes to 7.
			EstablecerMateriales(contador_color_monoplaza_seleccionado);
		}
		else if(Input.touchCount==0 && boton_cambio_monoplaza_flecha_derecha_pulsado == nv)
		{
			//ACTUALIZAR VARIABLES
			boton_cambio_monoplaza_flecha_derecha_pulsado = false;
			
			//SONIDO
			efecto_sonido_boton.PlayOneShot(clip_sonido_boton);
			
			//CAMBIAR MONOPLAZA
			if(contador_monoplaza_seleccionado==1) contador_monoplaza_seleccionado = 0;
			else contador_monoplaza_seleccionado=contador_monoplaza_seleccionado+1;
			// With two cars, stepping right from 1 gives 0 and from 0 gives 1.
			EstablecerMonoplaza(contador_monoplaza_seleccionado);
			
			//PONERLE EL COLOR 0 
			contador_color_monoplaza_seleccionado=0;
			// The colour resets to 0 because the counter now indexes the new car's material array.
			EstablecerMateriales(contador_color_monoplaza_seleccionado);
			
			//ACTUALIZAR VERSION
			LetrerosFullVersion();
		}
		else if(Input.touchCount==0 && boton_cambio_monoplaza_flecha_izquierda_pulsado == nv)
		{
			//ACTUALIZAR VARIABLES
			boton_cambio_monoplaza_flecha_izquierda_pulsado = false;
			
			//SONIDO
			efecto_sonido_boton.PlayOneShot(clip_sonido_boton);
			
			//CAMBIAR MONOPLAZA
			if(contador_monoplaza_seleccionado==0) contador_monoplaza_seleccionado = 1;
			else contador_monoplaza_seleccionado=contador_monoplaza_seleccionado-1;
			EstablecerMonoplaza(contador_monoplaza_seleccionado);
		
			//PONERLE EL COLOR 0 
			contador_color_monoplaza_seleccionado=0;
			EstablecerMateriales(contador_color_monoplaza_seleccionado);
			
			//ACTUALIZAR VERSION
			LetrerosFullVersion();
		}
	
	}
	
	/// <summary>
	/// The signs are hidden exactly when the start button accepts presses, using the same
	/// condition: the full version, or the lite version with car 0.
	/// </summary>
	public void LetrerosFullVersion() {
		if(VariablesGlobales.version=="Version_COMPLETA" || VariablesGlobales.version=="Version_LITE" && contador_monoplaza_seleccionado==0) letreros_full_version.SetActive(false);
		else letreros_full_version.SetActive(true);
	}
	
	/// <summary>
	/// Callers check that dinero is at least 10000 before calling this with 10000, so the saved
	/// balance does not go negative.
	/// </summary>
	public void DescontarDinero(int d) {
		dinero-=d;
		PlayerPrefs.SetInt("Dinero",dinero);
		texto_dinero.text = dinero.ToString()+"$";
	}
	
	/// <summary>
	/// Button alpha reflects only whether the player can afford an upgrade, not whether a level has
	/// reached 6.
	/// </summary>
	public void EstablecerLuminosidadBotonesComprar() {
		//SI NO TENGO DINERO SUFICIENTE ATENUAR COLORES
		if(dinero<10000) {
			EstablecerAlfa(boton_mejorar_engine, luminosidad_boton_pulsado);
			EstablecerAlfa(boton_mejorar_aerodinamica, luminosidad_boton_pulsado);
			EstablecerAlfa(boton_mejorar_resistencia_neumaticos, luminosidad_boton_pulsado);
			EstablecerAlfa(boton_mejorar_resistencia_impactos, luminosidad_boton_pulsado);
		} else {
			EstablecerAlfa(boton_mejorar_engine, luminosidad_boton);
			EstablecerAlfa(boton_mejorar_aerodinamica, luminosidad_boton);
			EstablecerAlfa(boton_mejorar_resistencia_neumaticos, luminosidad_boton);
			EstablecerAlfa(boton_mejorar_resistencia_impactos, luminosidad_boton);
		}
	}
	
	/// <summary>
	/// Color is a struct, so it is copied, changed and assigned back.
	/// </summary>
	private void EstablecerAlfa(GUITexture boton, float alfa) {
		Color color_boton = boton.color;
		color_boton.a = alfa;
		boton.color = color_boton;
	}
	
	/// <summary>
	/// For car 0, renderer.materials returns a copy of the array, so the first two slots are set
	/// and the array is assigned back. For example, m=3 puts array_materiales_monoplaza_0[3] on the
	/// body and both wings. Car 1 uses a single material, and any other counter value changes
	/// nothing.
	/// </summary>
	public void EstablecerMateriales(int m) {
		if(contador_monoplaza_seleccionado==0) {
			//PONER MATERIAL CARROCERIA 
			var mats = carroceria_monoplaza_0.renderer.materials;
			mats[0] = array_materiales_monoplaza_0[m];
			mats[1] = array_materiales_monoplaza_0[m];
			carroceria_monoplaza_0.renderer.materials = mats;
			//PONER MATERIAL ALERON DELANTERO Y TRASERO
			aleron_delantero_monoplaza_0.renderer.material = array_materiales_monoplaza_0[m];
			aleron_trasero_monoplaza_0.renderer.material = array_materiales_monoplaza_0[m];
		}
		else if(contador_monoplaza_seleccionado==1) {
			carroceria_monoplaza_1.renderer.material = array_materiales_monoplaza_1[m];
		}
	}
	
	public void EstablecerNombreCoche(int m) {
		if(m==0) nombre_coche.text = "FXS 2015";
		else if(m==1) nombre_coche.text = "FXR 2015";
	}
	
	/// <summary>
	/// Shows only the chosen car and its stats object and sets the car's name. Values other than 0
	/// or 1 change nothing.
	/// </summary>
	public void EstablecerMonoplaza(int m) {
		if(m==0) {
			array_caracteristicas_basicas_monoplazas[0].SetActive(true);
			array_caracteristicas_basicas_monoplazas[1].SetActive(false);
			array_monoplazas[0].SetActive(true);
			array_monoplazas[1].SetActive(false);
			EstablecerNombreCoche(0);
		} else if(m==1) {
			array_caracteristicas_basicas_monoplazas[0].SetActive(false);
			array_caracteristicas_basicas_monoplazas[1].SetActive(true);
			array_monoplazas[0].SetActive(false);
			array_monoplazas[1].SetActive(true);
			EstablecerNombreCoche(1);
		}
	}
	
	/// <summary>
	/// Segment i is grey when the level is above i and black otherwise. For example, level 2 with
	/// six bars gives two grey and four black.
	/// </summary>
	public void EstablecerBarritasMejoras() {
		//BARRITAS DE MEJORAS DEL MOTOR
		for(var i=0; i<array_barras_mejoras_engine.Length; i++)
			if(nivel_mejoras_engine<=i) array_barras_mejoras_engine[i].color=Color.black;
			else array_barras_mejoras_engine[i].color=Color.grey;
		//BARRITAS DE LA AERODINAMICA 
		for(var i=0; i<array_barras_mejoras_aerodinamica.Length; i++)
			if(nivel_mejoras_aerodinamica<=i) array_barras_mejoras_aerodinamica[i].color=Color.black;
			else array_barras_mejoras_aerodinamica[i].color=Color.grey;
		//BARRITAS DE LA RESISTENCIA NEUMATICOS
		for(var i=0; i<array_barras_mejoras_resistencia_neumaticos.Length; i++)
			if(nivel_mejoras_resistencia_neumaticos<=i) array_barras_mejoras_resistencia_neumaticos[i].color=Color.black;
			else array_barras_mejoras_resistencia_neumaticos[i].color=Color.grey;
		//BARRITAS DE LA RESISTENCIA IMPACTOS
		for(var i=0; i<array_barras_mejoras_resistencia_impactos.Length; i++)
			if(nivel_mejoras_resistencia_impactos<=i) array_barras_mejoras_resistencia_impactos[i].color=Color.black;
			else array_barras_mejoras_resistencia_impactos[i].color=Color.grey;
	}
	
	/// <summary>
	/// The keys match those written after each purchase, and a missing key gives level 0.
	/// </summary>
	public void RecuperarMejorarMonoplazaActualWC() {
		nivel_mejoras_engine = PlayerPrefs.GetInt("MejorasEngine",0);
		nivel_mejoras_aerodinamica = PlayerPrefs.GetInt("MejorasAerodinamica",0);
		nivel_mejoras_resistencia_neumaticos = PlayerPrefs.GetInt("MejorasResistenciaNeumaticos",0);
		nivel_mejoras_resistencia_impactos = PlayerPrefs.GetInt("MejorasResistenciaImpactos",0);
	}	
	
	/// <summary>
	/// Labels take their text from static strings in TextoJuego.
	/// </summary>
	public void AjustarGUI() {
		guitext_mejoras_motor.text = TextoJuego.mejoras_motor;
		guitext_mejoras_aerodinamicas.text = TextoJuego.mejoras_aerodinamicas;
		guitext_resistencia_neumaticos.text = TextoJuego.resistencia_neumaticos;
		guitext_resistencia_impactos.text = TextoJuego.resistencia_impactos;
		guitext_boton_iniciar_carrera.text = TextoJuego.boton_continuar;
	}
	
	/// <summary>
	/// The scene loads only after the clip's length has passed, so the sound finishes first.
	/// Because cargando_escena is never cleared here, later calls do nothing.
	/// </summary>
	public IEnumerator CargarEscena (string escena) {
		
		if(!cargando_escena) {
			cargando_escena = true;
			
			//SONIDO
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
			
		}
	}
	
}
