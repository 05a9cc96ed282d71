/*
 * Runs the in-race pause and settings menu from touch input. Update records which visible button a
 * new touch landed on, then acts once no finger is on the screen. Opening the menu pauses time and
 * audio and swaps the HUD for the menu items; continuing reverses this and writes the slider and
 * steering-assist values back to ParametrosCoche. OnGUI draws the two sliders only while the menu
 * is open, and they edit local copies of the car settings. The other buttons toggle sound through
 * GestionSonidosEscena, restore defaults, or leave the race by loading another scene.
 */
using UnityEngine;

public class MenuAjustes_Y_Pausa : MonoBehaviour {
	
   /// <summary>
   /// Local copies of car settings edited in the menu; they are loaded in Start and after a
   /// restore, and pushed to the car only when the menu is closed with continue.
   /// </summary>
   float ajuste_sensibilidad_controles;
   float ajuste_input_frenos;
   bool ayuda_direccion_activada;
	
   /// <summary>
   /// True while the menu is open; OnGUI draws the sliders only then.
   /// </summary>
   private bool mostrar_menu_ajustes;
   private float ancho_area;
   private float alto_area;
   private float pos_x_area;
   private float pos_y_area;

	//Ajustes de skin
   public GUISkin mi_skin;
   
   //Ajustes para boton de pausa
   private bool boton_menu_ajustes_pulsado;
   /// <summary>
   /// Tap flags are set when a touch begins on a button and cleared by the Update branch that
   /// handles them after the fingers are lifted.
   /// </summary>
   private bool boton_abandonar_pulsado;
   private bool boton_result_vuelta_rapida_pulsado;
   private bool boton_continuar_pulsado;
   private bool boton_ayuda_direccion_pulsado;
   private bool boton_restaurar_pulsado;
   private bool boton_sonido_motor_pulsado;
   private bool boton_sonido_musica_pulsado;
	
   //Ajustes de Imagenes
   public GUITexture boton_sonido_motor;
   public GUITexture boton_sonido_musica;
   public GUITexture marcar_silenciar_sonido_motor;
   public GUITexture marcar_silenciar_sonido_musica;
   public GUITexture boton_cambio_camara;
   public GUITexture boton_menu_ajustes;	
   public GUITexture boton_abandonar;
   public GUITexture boton_continuar;
   public GUITexture boton_result_vuelta_rapida;
   public GUITexture boton_ayuda_direccion;
   public GUITexture boton_restaurar;
   
   //Ajustes de textos
   public GUIText guitext_boton_abandonar;
   public GUIText guitext_boton_continuar;
   public GUIText guitext_boton_result_vuelta_rapida;
   public GUITexture gui_seleccion_ayuda_direccion;
   public GameObject textos;
   
   public GUIText guitext_ayuda_direccion;
   public GUIText guitext_restaurar_configuracion;
   
    //Grupos para desactivar en pausa
    public GameObject texto_mensaje_pantalla;
    public GameObject fondo_mensaje_pantalla;
    public GameObject hud_status_monoplaza;
    public GUITexture fondo_oscuro;
    public GameObject minimap;
    public GameObject indicador_trasero;
    public GameObject controles;
 
   public GUITexture[] array_marcas_seleccion_sonidos_motor;
   private GestionSonidosEscena script_gestion_sonidos;
     
   private ParametrosCoche script_parametros_coche;
   private Controles script_controles;
   private GameObject player;
   
   private Vector2 input_position;
	
   /// <summary>
   /// Guards CargarEscena so that repeated taps request a scene load only once.
   /// </summary>
   private bool cargando_escena = false;
   
   public void Awake () {
		
	  // Skin sizes and layout are set before AjustarGUI fills in the button texts; both depend
	  // only on screen size and TextoJuego, while the player is looked up later in Start.
	  EstablecerParametrosOnGUI();	

	  AjustarGUI();
 		
   }
   
   public void Start () {
 		
	  player = GameObject.FindGameObjectWithTag("Player");
	  script_parametros_coche = (ParametrosCoche) player.GetComponent(typeof(ParametrosCoche));
	  ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();
	
	  // Controles and GestionSonidosEscena are taken from this same object, so both must be
	  // attached alongside this script.
	  script_controles = (Controles)this.GetComponent(typeof(Controles));
	  script_gestion_sonidos = (GestionSonidosEscena)this.GetComponent(typeof(GestionSonidosEscena));
	
	  ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
	  ajuste_input_frenos = script_parametros_coche.GetInputFrenos();	
	
   }

   public void Update(){
	   
	   // Flags are compared with n, which is always true, so each test simply checks whether that
	   // flag is set.
	   bool n = true;
	  
	   //Controlar si el jugador ha sacado el dedo, para hacer una accion en ese momento
	   for ( var i = 0; i < Input.touchCount; i++){
	 	  // Only touches in their Began phase count, and the else-if order lets each touch match
	 	  // at most one button; the button must also be active, so hidden buttons ignore taps.
	 	  if(Input.GetTouch(i).phase == TouchPhase.Began){
	        input_position = Input.GetTouch(i).position;
			
 		     if(boton_menu_ajustes.HitTest(input_position) && boton_menu_ajustes.gameObject.activeSelf){

 		        boton_menu_ajustes_pulsado = true;		
			
	         }else if(boton_continuar.HitTest(input_position) && boton_continuar.gameObject.activeSelf){
	
			    boton_continuar_pulsado = true;		

		     }else if(boton_result_vuelta_rapida.HitTest(input_position) && boton_result_vuelta_rapida.gameObject.activeSelf && 
					  VariablesGlobales.modo_juego == "VUELTA_RAPIDA" && VariablesGlobales.numero_total_vuelta_rapida > 0){

		        boton_result_vuelta_rapida_pulsado = true;		

		     }else if(boton_abandonar.HitTest(input_position) && boton_abandonar.gameObject.activeSelf){
	
			    boton_abandonar_pulsado = true;		

		     }else if(boton_ayuda_direccion.HitTest(input_position) && boton_ayuda_direccion.gameObject.activeSelf){

		        boton_ayuda_direccion_pulsado = true;		

		     }else if(boton_restaurar.HitTest(input_position) && boton_restaurar.gameObject.activeSelf){

		        boton_restaurar_pulsado = true;		

	         }else if(boton_sonido_motor.HitTest(input_position) && boton_sonido_motor.gameObject.activeSelf){

		        boton_sonido_motor_pulsado = true;		

	         }else if(boton_sonido_musica.HitTest(input_position) && boton_sonido_musica.gameObject.activeSelf){

		        boton_sonido_musica_pulsado = true;		

		     }
	      }
	  }
	   
	   
	  // Actions run only once every finger is off the screen. The else-if chain handles one flag
	  // per frame, so any other flag that is set stays pending for a later frame.
	  if(Input.touchCount == 0){

		if(boton_menu_ajustes_pulsado == n){	
		
			mostrar_menu_ajustes = true;
 		    boton_menu_ajustes_pulsado = false;
			
			// A timeScale of 0 freezes time-based motion and physics, and a global listener volume
			// of 0 mutes all audio while the menu is open.
			Time.timeScale = 0;
			AudioListener.volume = 0;
			
		    boton_menu_ajustes.gameObject.SetActive(false);

			boton_continuar.gameObject.SetActive(true);
			guitext_boton_continuar.gameObject.SetActive(true);
			boton_cambio_camara.gameObject.SetActive(false);
			
			boton_ayuda_direccion.gameObject.SetActive(true);
			boton_restaurar.gameObject.SetActive(true);
			
			textos.SetActive(true);
			
		    boton_sonido_motor.gameObject.SetActive(true);
			boton_sonido_musica.gameObject.SetActive(true);
			
			//Selector de silenciar o no motores y musica
			if(script_gestion_sonidos.GetMusicaActivada()){ //Musica activada
				
				marcar_silenciar_sonido_musica.gameObject.SetActive(false);	
				
			}else{ //Musica desactivada
				
				marcar_silenciar_sonido_musica.gameObject.SetActive(true);	
				
			}
			
			if(script_gestion_sonidos.GetEfectosActivados()){
				
 		        marcar_silenciar_sonido_motor.gameObject.SetActive(false);	
				
			}else{
				
  		        marcar_silenciar_sonido_motor.gameObject.SetActive(true);	
				
			}
			
			// Fast-lap mode with a recorded lap shows the result button in place of abandon;
			// otherwise abandon is shown.
			if(VariablesGlobales.modo_juego == "VUELTA_RAPIDA" && VariablesGlobales.numero_total_vuelta_rapida > 0){
				
 		        boton_result_vuelta_rapida.gameObject.SetActive(true);	
			    boton_abandonar.gameObject.SetActive(false);	
				
			    guitext_boton_result_vuelta_rapida.gameObject.SetActive(true);	
			    guitext_boton_abandonar.gameObject.SetActive(false);	
								
			}else{
			
 		        boton_abandonar.gameObject.SetActive(true);	
				boton_result_vuelta_rapida.gameObject.SetActive(false);	
				
			    guitext_boton_abandonar.gameObject.SetActive(true);	
			    guitext_boton_result_vuelta_rapida.gameObject.SetActive(false);	

			}
			
			minimap.SetActive(false);
			hud_status_monoplaza.SetActive(false);
			indicador_trasero.SetActive(false);
			controles.SetActive(false);
			// The Controles component is disabled as well as its objects, so it stops reacting to
			// input while paused.
			script_controles.enabled = false;
			
			fondo_oscuro.gameObject.SetActive(true);
			texto_mensaje_pantalla.SetActive(false);
			fondo_mensaje_pantalla.SetActive(false);
						
			if(!ayuda_direccion_activada){
				
				gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
				
			}else{
				
				gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
				
			}
					
		}else if(boton_continuar_pulsado == n){
			
			mostrar_menu_ajustes = false;
 		    boton_continuar_pulsado = false;
			
			Time.timeScale = 1;
			AudioListener.volume = 1;

			boton_abandonar.gameObject.SetActive(false);
			boton_result_vuelta_rapida.gameObject.SetActive(false);
			boton_continuar.gameObject.SetActive(false);

			guitext_boton_abandonar.gameObject.SetActive(false);
			guitext_boton_result_vuelta_rapida.gameObject.SetActive(false);
			guitext_boton_continuar.gameObject.SetActive(false);

		    boton_menu_ajustes.gameObject.SetActive(true);	
			boton_cambio_camara.gameObject.SetActive(true);
			
			boton_ayuda_direccion.gameObject.SetActive(false);
			boton_restaurar.gameObject.SetActive(false);	
			gui_seleccion_ayuda_direccion.gameObject.SetActive(false);	
			
			textos.SetActive(false);
			
		    boton_sonido_motor.gameObject.SetActive(false);
			boton_sonido_musica.gameObject.SetActive(false);
			
			marcar_silenciar_sonido_musica.gameObject.SetActive(false);
			marcar_silenciar_sonido_motor.gameObject.SetActive(false);
			
			// The rear indicator is restored only in championship mode.
			if(VariablesGlobales.modo_juego == "WORLD_CHAMPIONSHIP") indicador_trasero.SetActive(true);
			
			minimap.SetActive(true);
			hud_status_monoplaza.SetActive(true);
			controles.SetActive(true);
			script_controles.enabled = true;
			
			fondo_oscuro.gameObject.SetActive(false);			
			fondo_mensaje_pantalla.SetActive(true);
			
			// Slider and assist changes made while paused reach the car only here, so leaving
			// through any other button does not apply them.
			script_parametros_coche.SetSensibilidadControles(ajuste_sensibilidad_controles);
			script_parametros_coche.SetInputFrenos(ajuste_input_frenos);
			script_parametros_coche.SetAyudaDireccion(ayuda_direccion_activada);
			
		}else if(boton_result_vuelta_rapida_pulsado == n){

 			mostrar_menu_ajustes = false;
		    boton_result_vuelta_rapida_pulsado = false;
						
		    VariablesGlobales.reproducir_musica_menus = true;
			// Leaves for the ranking entry scene with the menu music flag raised, bypassing
			// CargarEscena and its guard.
			Application.LoadLevel("ESCENA_INTRODUCIR_DATOS_RANKING_ONLINE");
			
		}else if(boton_abandonar_pulsado == n){

		    boton_abandonar_pulsado = false;
			
		    if(VariablesGlobales.modo_juego == "WORLD_CHAMPIONSHIP"){

		        // In championship mode, abandoning counts the race as both run and abandoned in
		        // PlayerPrefs and sets the global abandon flag. It then raises the continue flag,
		        // so the next frame with no touches runs the continue branch and unpauses.
		        PlayerPrefs.SetInt("CarrerasDisputadas", PlayerPrefs.GetInt("CarrerasDisputadas") + 1);
		        PlayerPrefs.SetInt("Abandonos", PlayerPrefs.GetInt("Abandonos") + 1);
		        	
				VariablesGlobales.abandonar_carrera = true;
				boton_continuar_pulsado = true;
			
			}else if(VariablesGlobales.version == "Version_LITE"){
			
 		        CargarEscena("ESCENA_INTERMEDIA_INTERSTICIAL");
			   
			}else{
			   
			   CargarEscena("MENU_PRINCIPAL");

			}
			
		}else if(boton_ayuda_direccion_pulsado == n){

		    boton_ayuda_direccion_pulsado = false;
			
		    // Only the local flag and its tick mark change here; the car receives the value on
		    // continue.
		    if(ayuda_direccion_activada){
		  
				ayuda_direccion_activada = false;
				gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
					
			}else{
					
				ayuda_direccion_activada = true;
				gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
					
			}
			
		}else if(boton_restaurar_pulsado == n){
			
		    boton_restaurar_pulsado = false;

			// The tick is shown unconditionally, then all three local settings are reloaded from
			// the car after RestaurarParametrosIniciales resets them.
			gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
			
			script_parametros_coche.RestaurarParametrosIniciales();
			ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
			ajuste_input_frenos = script_parametros_coche.GetInputFrenos();
			ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();			
			
		}else if(boton_sonido_motor_pulsado == n){
			
		    boton_sonido_motor_pulsado = false;

		     // Sound toggles apply immediately through GestionSonidosEscena; when a mark object is
		     // shown, that sound is muted.
		     if(script_gestion_sonidos.GetEfectosActivados()){
			
			    script_gestion_sonidos.DesactivarSonidosFX();
		        marcar_silenciar_sonido_motor.gameObject.SetActive(true);		     	
		
		     }else{
			
			    script_gestion_sonidos.ActivarSonidosFX();
		        marcar_silenciar_sonido_motor.gameObject.SetActive(false);		     	
						
			}
	
		}else if(boton_sonido_musica_pulsado == n){
			
		    boton_sonido_musica_pulsado = false;
			
			if(script_gestion_sonidos.GetMusicaActivada()){
				
				script_gestion_sonidos.DesactivarMusica();
				
				marcar_silenciar_sonido_musica.gameObject.SetActive(true);				
							
			}else{
				
				script_gestion_sonidos.ActivarMusica();
				
				marcar_silenciar_sonido_musica.gameObject.SetActive(false);
				
			}
			
		}			
	   }
  }
   
   public void OnGUI () {
	  //Establece el skin usado
	  GUI.skin = mi_skin;	 
	  
	  // OnGUI still runs while timeScale is 0, so the sliders stay usable during the pause.
	  if(mostrar_menu_ajustes){
		  		  
		  //Por pantalla: cambiar dependiendo de la resolucion o si lo visualizas desde un movil o no
		  mi_skin.label.fontSize = (Screen.width / 40);
		  
		  GUILayout.BeginArea(new Rect(pos_x_area,pos_y_area,ancho_area,alto_area));
		  GUILayout.BeginVertical();
		  
		  //Control sensibilidad controles
		  ajuste_sensibilidad_controles = GUILayout.HorizontalSlider (ajuste_sensibilidad_controles, script_parametros_coche.GetMinSensibilidadControles(), 
		  													             script_parametros_coche.GetMaxSensibilidadControles());	
		 
		  mi_skin.label.normal.textColor = Color.white;
		  GUILayout.Label("-   ADJUST CONTROL SENSITIVITY   +");			
		  
		  // The gap between the two sliders is 5% of the screen height.
		  GUILayout.Space(Screen.height * 0.05f);
		  
		  //Control sensibilidad control al frenar
		  ajuste_input_frenos = GUILayout.HorizontalSlider (ajuste_input_frenos, script_parametros_coche.GetMinInputFrenos(), 
		  													 script_parametros_coche.GetMaxInputFrenos());	
		  GUILayout.Label("-   ADJUST BRAKES  +");			

		  GUILayout.EndVertical();
		  GUILayout.EndArea();

	    }
  }
   
   //Metodo para rescalar todos los GUI independientemente de la resolucion usada
   public void EstablecerParametrosOnGUI(){
	  // For a 1280 by 720 screen this gives a label font of 32, an area 853 by 640 at (64, 72),
	  // and sliders and thumbs of 42 pixels; the divisions by 40, 2 and 30 are integer divisions.
	  mi_skin.label.alignment 	 = TextAnchor.MiddleCenter;
	  mi_skin.label.fixedWidth = 0;
	  mi_skin.label.normal.textColor = Color.white;
	  mi_skin.label.fontSize = (Screen.width / 40);
	  
	  //Establece los tamaños para el menu de seleccion
	  ancho_area = (Screen.width / 1.5f);
	  alto_area = (Screen.width / 2);
	  pos_x_area = Screen.width * 0.05f;
	  pos_y_area = Screen.height * 0.1f;
	  
	  //Establece el tamaño de los cursores y sus componentes
  	  mi_skin.horizontalSlider.fixedWidth 		 = 0;
	  mi_skin.horizontalSlider.fixedHeight 		 = (Screen.width / 30);
  	  mi_skin.horizontalSliderThumb.fixedHeight = (Screen.width / 30);
	  mi_skin.horizontalSliderThumb.fixedWidth  = (Screen.width / 30);
   }
   
   public void AjustarGUI(){
	  // Button and label texts are copied from static TextoJuego fields, once in Awake.
	  guitext_ayuda_direccion.text 			= TextoJuego.ayuda_direccion;
	  guitext_restaurar_configuracion.text 	= TextoJuego.restaurar_configuracion;
	  
	  guitext_boton_abandonar.text 					= TextoJuego.boton_abandonar;
	  guitext_boton_result_vuelta_rapida.text 		= TextoJuego.boton_finalizar_vuelta_rapida;
	  guitext_boton_continuar.text 					= TextoJuego.boton_continuar;
   }
   
	public void CargarEscena(string escena){
		// Only the first call loads a scene; later calls do nothing, because the flag is never
		// cleared in this class.
		if(!cargando_escena){
			cargando_escena = true;
			Application.LoadLevel(escena);
		}
	}   
}
