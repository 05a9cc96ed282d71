/*
 * Runs the options menu using the same touch pattern as the other menus: a touch that begins on
 * one of the four button textures sets that button's flag. Once all fingers are lifted, the first
 * set flag, in a fixed order, starts CargarEscena with its scene name. CargarEscena plays the
 * button sound, waits for the clip's length and loads the scene. A cargando_escena guard keeps
 * later frames from loading again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaOpciones : MonoBehaviour {
	
	private bool boton_control_settings_pulsado;
	private bool boton_options_racing_pulsado;
	private bool boton_reglajes_caja_cambios_pulsado;
	private bool boton_configuracion_parrilla_pulsado;
	
	public GUITexture boton_control_settings;
	public GUITexture boton_options_racing;
	public GUITexture boton_reglajes_caja_cambios;
	public GUITexture boton_configuracion_parrilla;
	
	public GUIText titulo;

	AudioSource efecto_sonido_boton;
	
	private Vector2 input_position;
	
	bool cargando_escena = false;
	
	public void Awake () {
		AjustesGUI();
		
		efecto_sonido_boton = GetComponent<AudioSource>();
	}

	
	public void Update () {
		// Always true, so the comparisons below only test whether each flag is set.
		bool gesture = true;

		//Detección del inicio de la pulsación
		for (int i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				input_position = Input.GetTouch(i).position;
				
				// The control-settings button counts only while its GameObject is active.
				if(boton_control_settings.HitTest(input_position) && boton_control_settings.gameObject.activeSelf){		
					boton_control_settings_pulsado = true;
				} 
				else if (boton_options_racing.HitTest(input_position)){		
					boton_options_racing_pulsado = true;
				}
				else if (boton_reglajes_caja_cambios.HitTest(input_position)){		
					boton_reglajes_caja_cambios_pulsado = true;
				}
				else if (boton_configuracion_parrilla.HitTest(input_position)){
					boton_configuracion_parrilla_pulsado = true;
				}
			}
		}
		
		
		//Eliminar pulsación lanzar escena
		if(Input.touchCount == 0){	

			if(boton_control_settings_pulsado == gesture){
				StartCoroutine(CargarEscena("MENU_OPTIONS_CONTROL_SETTINGS"));
			}
			else if(boton_options_racing_pulsado == gesture) {
				StartCoroutine(CargarEscena("MENU_OPTIONS_RACING"));
			} 
			else if(boton_reglajes_caja_cambios_pulsado == gesture) {
				StartCoroutine(CargarEscena("ESCENA_REGLAJES_CAJA_CAMBIOS"));
			} 
			else if(boton_configuracion_parrilla_pulsado == gesture) {
				StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_PARRILLA"));
			}
		}

	}
	
	
	
	public void AjustesGUI () {
		titulo.text = TextoJuego.opciones;
	}
	
	public IEnumerator CargarEscena(string escena){
		// Flags stay set, so Update calls this again on each frame; this guard turns those later
		// calls into no-ops.
		if(!cargando_escena){
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			Application.LoadLevel (escena);
		}
	}
}
