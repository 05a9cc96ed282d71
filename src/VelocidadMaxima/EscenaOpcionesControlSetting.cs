/*
 * Lets the player pick one of four control modes and saves it under the PlayerPrefs key "Control"
 * before returning to MENU_OPTIONS. The mode is stored as "Botones_0", "Botones_1", "Volante" or
 * "Acelerometro". Awake reads the saved mode, then sets the title, the markers and the description
 * text. Update records which button a new touch begins on and acts once no finger is down, keeping
 * the pick in control_seleccionado until save. EstablecerTextoInfo and
 * MostrarSimboloBotonesActivos both branch on the same four strings, so adding a mode needs a
 * branch in each.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class  EscenaOpcionesControlSetting  : MonoBehaviour {
/*
	Main Menu that gives options accelerometer

*/


	public 	 GUITexture boton_control_botones_0;
	public 	 GUITexture boton_control_botones_1;
	public 	 GUITexture boton_control_volante_joystick;
	public 	 GUITexture boton_control_acelerometro;

	/// <summary>
	/// Pressed flags: set when a touch begins over a button and cleared when its release is
	/// handled.
	/// </summary>
	private 	 bool boton_control_botones_0_pulsado;
	private 	 bool boton_control_botones_1_pulsado;
	private 	 bool boton_control_volante_joystick_pulsado;
	private 	 bool boton_control_acelerometro_pulsado;

	private 	 bool boton_guardar_configuracion_pulsado;
	public 	 GUIText guitext_boton_guardar_configuracion;
	public 	 GUITexture boton_guardar_configuracion;

	public 	 GUITexture simbolo_activo_buttons_0;
	public 	 GUITexture simbolo_activo_buttons_1;
	public 	 GUITexture simbolo_activo_joystick;
	public 	 GUITexture simbolo_activo_accelerometer;

	public 	 GUIText info_control;
	public 	 GUIText titulo;

	private  AudioSource efecto_sonido_boton;

	private 	 Vector2 input_position;
	private  bool cargando_escena = false;

	/// <summary>
	/// The mode key being edited; it is written to PlayerPrefs only when the save button is
	/// released.
	/// </summary>
	private  string control_seleccionado;

	public void Awake (){

		control_seleccionado = PlayerPrefs.GetString ( "Control", "Botones_0" );

		// Shows the raw key as a fallback. EstablecerTextoInfo then replaces it with a readable
		// label, but only if the key is one of the four known ones.
		info_control.text = control_seleccionado;

		AjustarGUI ();
		MostrarSimboloBotonesActivos ();
		EstablecerTextoInfo ();

		// set audio
		efecto_sonido_boton = GetComponent<AudioSource> ();

	}


	public void  Update () {


		// Only touches in the Began phase are tested. If button areas overlap, the first button in
		// the else-if order wins.
		for ( int i = 0; i < Input.touchCount; i++){
		  if (Input.GetTouch(i).phase == TouchPhase.Began){
			  input_position = Input.GetTouch(i).position;


			  if ( boton_control_botones_0.HitTest(input_position) ) boton_control_botones_0_pulsado = true;
			  else if ( boton_control_botones_1.HitTest(input_position) ) boton_control_botones_1_pulsado = true;
			  else if ( boton_control_volante_joystick.HitTest(input_position) ) boton_control_volante_joystick_pulsado = true;
			  else if ( boton_control_acelerometro.HitTest(input_position) ) boton_control_acelerometro_pulsado = true;

			  else if ( boton_guardar_configuracion.HitTest(input_position) )boton_guardar_configuracion_pulsado = true;


		  }
		}

		// Si se ha pulsado el boton y ha sido soltado, realizamos la accion
		if (Input.touchCount == 0 ){

			// Runs only on a frame with no touches, so the action fires after release. One pending
			// flag is handled per such frame.
			if ( boton_control_botones_0_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_control_botones_0_pulsado = false;

				control_seleccionado = "Botones_0";

				// After the key changes, both the description and the markers must be refreshed.
				EstablecerTextoInfo();
				MostrarSimboloBotonesActivos ();



			}else if ( boton_control_botones_1_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_control_botones_1_pulsado = false;

				control_seleccionado = "Botones_1";

				EstablecerTextoInfo();
				MostrarSimboloBotonesActivos ();



			}else if ( boton_control_volante_joystick_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_control_volante_joystick_pulsado = false;

				control_seleccionado = "Volante";

				EstablecerTextoInfo();
				MostrarSimboloBotonesActivos ();


			}else if ( boton_control_acelerometro_pulsado == true ){

				// reproducir sonido del boton
				efecto_sonido_boton.PlayOneShot ( efecto_sonido_boton.clip, 1 );

				boton_control_acelerometro_pulsado = false;

				control_seleccionado = "Acelerometro";

				EstablecerTextoInfo();
				MostrarSimboloBotonesActivos ();


			} else if ( boton_guardar_configuracion_pulsado == true ){

				boton_guardar_configuracion_pulsado = false;

				// Stored under the same key that Awake reads. The button sound for saving is
				// played inside CargarEscena.
				PlayerPrefs.SetString ( "Control", control_seleccionado );

				StartCoroutine( CargarEscena ( "MENU_OPTIONS" ) );

			}


		}


	}
	

	public void  EstablecerTextoInfo (){

		// Maps each key to its on-screen label; for example, "Botones_1" becomes "Buttons mode 2 -
		// Accelerator Auto". An unknown key leaves the text unchanged.
		if ( control_seleccionado == "Botones_0" ){

			info_control.text = "Buttons mode 1 - Accelerator Manual";

		}else if ( control_seleccionado == "Botones_1" ){

			info_control.text = "Buttons mode 2 - Accelerator Auto";

		}else if ( control_seleccionado == "Volante" ){

			info_control.text = "Steering Wheel";

		}else if ( control_seleccionado == "Acelerometro" ){

			info_control.text = "Accelerometer";

		}



	}


	public void  AjustarGUI () {

		titulo.text = TextoJuego.ajustes_control;

		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;

	}


	public void  MostrarSimboloBotonesActivos () {

		// mostramos los simbolos a true del boton activo y el resto a false

		// Botones control
		if ( control_seleccionado == "Botones_0" ){

			// For a known key, exactly one marker is turned on and the other three are turned off.
			// An unknown key changes none of them.
			simbolo_activo_buttons_0.enabled = true;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = false;

		}else if ( control_seleccionado == "Botones_1" ){

			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = true;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = false;

		}else if ( control_seleccionado == "Volante" ){

			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = true;
			simbolo_activo_accelerometer.enabled = false;

		}else if ( control_seleccionado == "Acelerometro" ){

			simbolo_activo_buttons_0.enabled = false;
			simbolo_activo_buttons_1.enabled = false;
			simbolo_activo_joystick.enabled = false;
			simbolo_activo_accelerometer.enabled = true;

		}


	}


	public IEnumerator CargarEscena ( string escena ){
		
		// Ensures the sound and the load happen once, even if save is released again during the
		// wait.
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
