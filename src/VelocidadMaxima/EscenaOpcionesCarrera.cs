/*
 * Lets the player choose the race lap count (1, 3, 5 or 10) and a difficulty ("Easy", "Medium" or
 * "Hard"), then saves both to PlayerPrefs and returns to the MENU_OPTIONS scene. Awake loads the
 * stored choices and marks them on screen. Update records which button a new touch lands on and
 * acts only once every finger is lifted, updating the working selection and the active-symbol
 * markers. Nothing is written to PlayerPrefs until the save button is released, so leaving the
 * scene another way discards the changes. CargarEscena plays the button sound and waits for it to
 * finish before loading.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class  EscenaOpcionesCarrera  : MonoBehaviour {
/*
	Main Menu that gives options:
	select difficulty
	select numbers of laps

*/

	private 	 bool boton_1_vuelta_pulsado;
	/// <summary>
	/// Pressed flags, one per button. A flag is set when a touch begins on its button and cleared
	/// when the release is handled, so a button acts on lift rather than on touch.
	/// </summary>
	private 	 bool boton_3_vuelta_pulsado;
	private 	 bool boton_5_vuelta_pulsado;
	private 	 bool boton_10_vuelta_pulsado;

	private 	 bool boton_dificultad_easy_pulsado;
	private 	 bool boton_dificultad_medium_pulsado;
	private 	 bool boton_dificultad_hard_pulsado;

	public 	 GUITexture boton_1_vuelta;
	public 	 GUITexture boton_3_vuelta;
	public 	 GUITexture boton_5_vuelta;
	public 	 GUITexture boton_10_vuelta;

	public 	 GUITexture boton_dificultad_easy;
	public 	 GUITexture boton_dificultad_medium;
	public 	 GUITexture boton_dificultad_hard;

	/// <summary>
	/// Markers for the current choice. MostrarSimboloBotonesActivos turns on one per group when the
	/// selected value matches a button, and turns the others in that group off.
	/// </summary>
	public 	 GUITexture simbolo_activo_1_vuelta;
	public 	 GUITexture simbolo_activo_3_vuelta;
	public 	 GUITexture simbolo_activo_5_vuelta;
	public 	 GUITexture simbolo_activo_10_vuelta;

	public 	 GUITexture simbolo_activo_easy;
	public 	 GUITexture simbolo_activo_medium;
	public 	 GUITexture simbolo_activo_hard;

	private 	 bool boton_guardar_configuracion_pulsado;
	public 	 GUITexture boton_guardar_configuracion;

	public 	 GUIText guitext_boton_guardar_configuracion;
	public 	 GUIText titulo;
	public 	 GUIText guitext_dificultad;
	public 	 GUIText guitext_numero_vueltas;

	private  AudioSource efecto_sonido_boton;

	private 	 Vector2 input_position;
	/// <summary>
	/// Set by the first CargarEscena run so that later runs neither replay the sound nor load
	/// again.
	/// </summary>
	private  bool cargando_escena = false;

	/// <summary>
	/// Working selection, read from PlayerPrefs in Awake and written back only by the save button.
	/// </summary>
	private  string dificultad_seleccionada;
	private  int numero_vueltas_seleccionadas;

	public void Awake (){

		// On first run the defaults are 1 lap and "Easy", which both match a button, so each group
		// shows a marker.
		numero_vueltas_seleccionadas = PlayerPrefs.GetInt ( "NumeroVueltasCarreras", 1 );
		dificultad_seleccionada = PlayerPrefs.GetString ( "Dificultad", "Easy" );

		MostrarSimboloBotonesActivos ();

		AjustarGUI ();

		// set audio
		efecto_sonido_boton = GetComponent<AudioSource> ();

	}


	public void  Update () {


		// Only touches in the Began phase are tested, so sliding a finger onto a button does not
		// press it. The else-if chain lets one touch set at most one flag: the first button in
		// this order whose area contains the point.
		for ( int i = 0; i < Input.touchCount; i++){
		  if (Input.GetTouch(i).phase == TouchPhase.Began){
			  input_position = Input.GetTouch(i).position;


			  if ( boton_1_vuelta.HitTest(input_position) )boton_1_vuelta_pulsado = true;
			  else if ( boton_3_vuelta.HitTest(input_position) )boton_3_vuelta_pulsado = true;
			  else if ( boton_5_vuelta.HitTest(input_position) )boton_5_vuelta_pulsado = true;
			  else if ( boton_10_vuelta.HitTest(input_position) )boton_10_vuelta_pulsado = true;

			  else if ( boton_dificultad_easy.HitTest(input_position) )boton_dificultad_easy_pulsado = true;
			  else if ( boton_dificultad_medium.HitTest(input_position) )boton_dificultad_medium_pulsado = true;
			  else if ( boton_dificultad_hard.HitTest(input_position) )boton_dificultad_hard_pulsado = true;

			  else if ( boton_guardar_configuracion.HitTest(input_position) )boton_guardar_configuracion_pulsado = true;


		  }
		}

		// Si se ha pulsado el boton y ha sido soltado, realizamos la accion
		if (Input.touchCount == 0 ){


			// This code runs only on a frame with no touches. Each such frame handles one pending
			// flag, so if two fingers set two flags, the second stays set and is handled on the
			// next touch-free frame.
			if ( boton_1_vuelta_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_1_vuelta_pulsado = false;

				numero_vueltas_seleccionadas = 1;

				// Changing the value alone does not move the markers, so this refresh must follow
				// every change.
				MostrarSimboloBotonesActivos ();



			} else if ( boton_3_vuelta_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_3_vuelta_pulsado = false;

				numero_vueltas_seleccionadas = 3;

				MostrarSimboloBotonesActivos ();



			} else if ( boton_5_vuelta_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_5_vuelta_pulsado = false;

				numero_vueltas_seleccionadas = 5;

				MostrarSimboloBotonesActivos ();



			} else if ( boton_10_vuelta_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_10_vuelta_pulsado = false;

				numero_vueltas_seleccionadas = 10;

				MostrarSimboloBotonesActivos ();



			} else if ( boton_dificultad_easy_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_dificultad_easy_pulsado = false;

				dificultad_seleccionada = "Easy";

				MostrarSimboloBotonesActivos ();



			} else if ( boton_dificultad_medium_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_dificultad_medium_pulsado = false;

				dificultad_seleccionada = "Medium";

				MostrarSimboloBotonesActivos ();



			} else if ( boton_dificultad_hard_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_dificultad_hard_pulsado = false;

				dificultad_seleccionada = "Hard";

				MostrarSimboloBotonesActivos ();



			} else if ( boton_guardar_configuracion_pulsado == true ){

				boton_guardar_configuracion_pulsado = false;

				// The keys and types must match the reads in Awake: "Dificultad" is a string and
				// "NumeroVueltasCarreras" is an int.
				PlayerPrefs.SetString ( "Dificultad", dificultad_seleccionada );
				PlayerPrefs.SetInt ( "NumeroVueltasCarreras", numero_vueltas_seleccionadas );

				// The save branch plays no sound itself because CargarEscena plays it and waits
				// for the clip's length before loading.
				StartCoroutine( CargarEscena ( "MENU_OPTIONS" ) );

			}


		}


	}


	public void  AjustarGUI () {

		titulo.text = TextoJuego.opciones_carrera;

		guitext_dificultad.text = TextoJuego.dificultad;
		guitext_numero_vueltas.text = TextoJuego.numero_vueltas;

		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;

	}


	public void  MostrarSimboloBotonesActivos () {
		
		// mostramos los simbolos a true del boton activo y el resto a false
		
		// numero de vueltas
		if ( numero_vueltas_seleccionadas == 1 ){
			
			// Each branch sets all four lap markers, leaving exactly one on. A stored value
			// outside 1, 3, 5 and 10 (for example 2) matches no branch and leaves the markers as
			// they were.
			simbolo_activo_1_vuelta.enabled = true;
			simbolo_activo_3_vuelta.enabled = false;
			simbolo_activo_5_vuelta.enabled = false;
			simbolo_activo_10_vuelta.enabled = false;

		} else if ( numero_vueltas_seleccionadas == 3 ){
			
			simbolo_activo_1_vuelta.enabled = false;
			simbolo_activo_3_vuelta.enabled = true;
			simbolo_activo_5_vuelta.enabled = false;
			simbolo_activo_10_vuelta.enabled = false;

		} else if ( numero_vueltas_seleccionadas == 5 ){
			
			simbolo_activo_1_vuelta.enabled = false;
			simbolo_activo_3_vuelta.enabled = false;
			simbolo_activo_5_vuelta.enabled = true;
			simbolo_activo_10_vuelta.enabled = false;

		} else if ( numero_vueltas_seleccionadas == 10 ){
			
			simbolo_activo_1_vuelta.enabled = false;
			simbolo_activo_3_vuelta.enabled = false;
			simbolo_activo_5_vuelta.enabled = false;
			simbolo_activo_10_vuelta.enabled = true;

		}



		// dificultad
		if ( dificultad_seleccionada == "Easy" ){
			
			// The comparison is exact and case-sensitive, so a stored "easy" would match no branch
			// and leave the difficulty markers unchanged.
			simbolo_activo_easy.enabled = true;
			simbolo_activo_medium.enabled = false;
			simbolo_activo_hard.enabled = false;

		} else if ( dificultad_seleccionada == "Medium" ){
			
			simbolo_activo_easy.enabled = false;
			simbolo_activo_medium.enabled = true;
			simbolo_activo_hard.enabled = false;

		} else if ( dificultad_seleccionada == "Hard" ){
			
			simbolo_activo_easy.enabled = false;
			simbolo_activo_medium.enabled = false;
			simbolo_activo_hard.enabled = true;

		}


	}



	public IEnumerator CargarEscena ( string escena ){
		
		// The guard makes repeated starts harmless. A second coroutine started while the first is
		// waiting finds the flag already set and ends without playing the sound or loading.
		if ( cargando_escena == false ){
			
			// activamos variable para impedir mas llamadas
			cargando_escena = true;
			
			// reproducir sonido del boton
			efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );
			
			// esperamos la duracion del audio
			yield return new WaitForSeconds ( efecto_sonido_boton.clip.length );
			
			// carga la escena indicada
			Application.LoadLevel ( escena );
			
			
		}
		
	}


}
