/*
 * Runs the main menu through a two-step touch handling. When a touch begins, Update hit-tests it
 * against the button textures and sets a pending flag for the first button hit. Once no finger is
 * on the screen, the first flag found in a fixed order sets the game mode where needed and starts
 * CargarEscena. CargarEscena plays the button sound, shows the loading object, waits out the clip
 * and then loads the target scene. Awake restores the global time and audio settings and sets the
 * button labels. The "continue championship" button is dimmed and gated by PlayerPrefs keys.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaMenuInicio : MonoBehaviour {
		
		/// <summary>
		/// Each flag is set when a touch starts on its button and is acted on only after every
		/// finger is lifted. Flags are never cleared; the cargando_escena guard stops them from
		/// loading twice.
		/// </summary>
		private bool boton_consigue_vuelta_rapida_pulsado;
		private bool boton_nuevo_mundial_pulsado;
		private bool boton_continuar_mundial_pulsado;
		private bool boton_clasificacion_mundial_pulsado;
		private bool boton_salir_pulsado;
		private bool boton_ranking_circuitos_pulsado;
		
		public GUIText guitext_boton_consigue_vuelta_rapida;
		public GUIText guitext_boton_nuevo_mundial;
		public GUIText guitext_boton_clasificacion_mundial;
		public GUIText guitext_boton_continuar_mundial;
		public GUIText guitext_boton_salir;
		public GUIText guitext_boton_ranking_circuitos;
		
		public GUITexture boton_consigue_vuelta_rapida;
		public GUITexture boton_nuevo_mundial;
		public GUITexture boton_clasificacion_mundial;
		public GUITexture boton_continuar_mundial;
		public GUITexture boton_salir;
		public GUITexture boton_ranking_circuitos;
		
		public GameObject gui_loading;
		
		AudioSource efecto_sonido_boton;
		
		private Vector2 input_position;
		
		bool cargando_escena = false;
	
	public void Awake () {
		VariablesGlobales.reproducir_musica_menus = true;
		
		AjustesGUI();
		
		// Time.timeScale and AudioListener.volume are global. Left at 0, they would freeze the
		// WaitForSeconds in CargarEscena, which uses scaled time, and mute the button sound.
		Time.timeScale = 1;
		AudioListener.volume = 1; 
		
		efecto_sonido_boton = GetComponent<AudioSource>();
	}
	
	public void Start () {
		
		Publicidad.IniciarIntersticialAdmob();
		
	}
	
	public void Update () {
		// gesture is always true, so each "== gesture" test below just checks the flag itself.
		bool gesture = true;
		
		//Detección del inicio de la pulsación
		for (int i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				input_position = Input.GetTouch(i).position;
				
				// Because this is an else-if chain, a touch that overlaps several textures flags
				// only the first one in this order.
				if(boton_consigue_vuelta_rapida.HitTest(input_position)){		
					boton_consigue_vuelta_rapida_pulsado = true;
				} 
				else if (boton_nuevo_mundial.HitTest(input_position)){		
					boton_nuevo_mundial_pulsado = true;
				}
				else if (boton_continuar_mundial.HitTest(input_position)){
					// A tap on "continue" counts only when BotonContinuarMundialActivado is 1; a
					// missing key reads as 0, so the tap is ignored.
					if(PlayerPrefs.GetInt("BotonContinuarMundialActivado",0) == 1){	
						boton_continuar_mundial_pulsado = true;
					}
				}
				else if (boton_clasificacion_mundial.HitTest(input_position)){		
					boton_clasificacion_mundial_pulsado = true;
				}
				else if (boton_salir.HitTest(input_position) && boton_salir.gameObject.activeSelf) {
					boton_salir_pulsado = true;
				}
				else if (boton_ranking_circuitos.HitTest(input_position)) {
					boton_ranking_circuitos_pulsado = true;
				}
			}
		}
		
		
				
		
		//Eliminar pulsación lanzar escena
		if(Input.touchCount == 0){	

			// Flags are checked in this order, so if several are set, only the earliest one acts.
			if(boton_consigue_vuelta_rapida_pulsado == gesture){
				VariablesGlobales.modo_juego = "VUELTA_RAPIDA";
				StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA"));
			}
			else if (boton_nuevo_mundial_pulsado){
				// Estado_Mundial 0, or a missing key, starts a new championship straight away; any
				// other value goes to the ESCENA_ALERTA_BORRAR_DATOS scene instead of calling
				// ReiniciarCampeonato.
				if(PlayerPrefs.GetInt("Estado_Mundial",0) == 0){
					VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
					VariablesGlobales.ReiniciarCampeonato();
					StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA"));
				}
				else {
					StartCoroutine(CargarEscena("ESCENA_ALERTA_BORRAR_DATOS"));
				}
			}
			else if(boton_continuar_mundial_pulsado == gesture){
				VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
				StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA"));
			}
			else if(boton_clasificacion_mundial_pulsado == gesture){
				StartCoroutine(CargarEscena("ESCENA_LISTADO_CLASIFICACION"));
			}
			else if(boton_salir_pulsado == gesture) {
				Application.Quit();
			} 
			else if(boton_ranking_circuitos_pulsado == gesture) {
				StartCoroutine(CargarEscena("MENU_RANKING_CIRCUITOS"));
			}
		}

	}
	
	
	
	public void AjustesGUI () {
		// Only the "continue" label's look is changed here: alpha 0.3 with its
		// IluminacionPeriodicaGUIText disabled for states 0 and 2, and full alpha for state 1 when
		// the button is activated. Any other combination keeps the color set in the scene. Whether
		// a tap works is decided separately in Update.
		if(PlayerPrefs.GetInt("Estado_Mundial",0) == 0){
			float transparencia_principio = 0.3f;
			
			Color p2 = guitext_boton_continuar_mundial.color;
			p2.a = transparencia_principio;
			guitext_boton_continuar_mundial.color = p2;
			
			guitext_boton_continuar_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;

		}
		else if(PlayerPrefs.GetInt("Estado_Mundial",0) == 1 && PlayerPrefs.GetInt("BotonContinuarMundialActivado",0) == 1){
			// The int 1 is converted to the float alpha 1.0, which is full opacity.
			int transparencia_fin = 1;
			
			Color p3 = guitext_boton_continuar_mundial.color;
			p3.a = transparencia_fin;
			guitext_boton_continuar_mundial.color = p3;
		} 
		else if(PlayerPrefs.GetInt("Estado_Mundial",0) == 2){
			float transparencia_principio2 = 0.3f;
			
			Color p4 = guitext_boton_continuar_mundial.color;
			p4.a = transparencia_principio2;
			guitext_boton_continuar_mundial.color = p4;
			
			guitext_boton_continuar_mundial.gameObject.GetComponent<IluminacionPeriodicaGUIText>().enabled = false;
		}
		
		guitext_boton_consigue_vuelta_rapida.text = TextoJuego.boton_vuelta_rapida;
		guitext_boton_nuevo_mundial.text = TextoJuego.boton_nuevo_mundial;
		guitext_boton_clasificacion_mundial.text = TextoJuego.boton_clasificacion_mundial;
		guitext_boton_continuar_mundial.text = TextoJuego.boton_continuar_mundial;
		guitext_boton_salir.text = TextoJuego.boton_salir;
		guitext_boton_ranking_circuitos.text = TextoJuego.boton_ranking_mejores_tiempos;
	}
	
	/// <summary>
	/// The cargando_escena guard lets only the first call go through; later calls from Update
	/// finish without doing anything. The loading object is shown before the wait, and LoadLevel
	/// runs only after the clip's length, so the sound is not cut short.
	/// </summary>
	public IEnumerator CargarEscena(string escena){
		if(!cargando_escena){
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			gui_loading.gameObject.SetActive(true);
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			Application.LoadLevel (escena);
			
		}
	}
}
