/*
 * Shows a name label with a background over the nearest AI car ahead of the player. Start gathers
 * the eleven AI cars by tag, along with their ControlMonoplazaIA scripts at matching indices, or
 * disables the object in VUELTA_RAPIDA mode. Each LateUpdate picks the closest car that is in
 * range and ahead. ControlAlphaGUI then fades both elements by distance and sets the driver name,
 * and the label is placed on screen through whichever of two cameras the CambioCamara state
 * selects.
 */
using UnityEngine;

public class IndicadorVehiculosIA : MonoBehaviour {
	
   public GUIText guitext_nombre_piloto;
   public GUITexture guitexture_fondo;
	
   private GameObject player;
   private Vector3 posicion_relativa_al_player;
   /// <summary>
   /// Eleven AI car objects found by tag in Start; index i here matches index i in
   /// array_script_control_monoplaza_ia.
   /// </summary>
   private GameObject[] array_players_ia;
	private float distancia_monoplaza_mas_cercano;
	private float distancia_auxiliar;
	/// <summary>
	/// Index of the chosen car in both arrays, or 100 when none qualifies; ControlAlphaGUI reads it
	/// to fetch the driver name.
	/// </summary>
	private int indice_array_monoplaza_mas_cercano;
	private Camera camara_exterior;
	private Camera camara_cabina;
	private CambioCamara script_cambio_camara;
	private ControlMonoplazaIA[] array_script_control_monoplaza_ia;
   /// <summary>
   /// Lerp factor used for label placement; 0.95 puts the result 95% of the way to the target in a
   /// single call.
   /// </summary>
   private float smooth = 0.95f;
   
   public void Awake () {
	  // Both cameras are found by exact object name, so the scene needs objects with these names,
	  // each carrying a Camera.
	  camara_cabina  = (Camera) GameObject.Find("ObjetoCamaraCabina").GetComponent(typeof(Camera));
	  camara_exterior  = (Camera) GameObject.Find("ObjetoCamaraExterior").GetComponent(typeof(Camera));
   }
   
 	public void Start () {
		
	  script_cambio_camara   = (CambioCamara)GameObject.Find("GameLogic").GetComponent(typeof(CambioCamara));
		
	  player	      = GameObject.FindGameObjectWithTag("Player");
	  
	  array_players_ia = new GameObject[11];
      array_players_ia[0] = GameObject.FindGameObjectWithTag("Player_IA_0");
      array_players_ia[1] = GameObject.FindGameObjectWithTag("Player_IA_1");
	  array_players_ia[2] = GameObject.FindGameObjectWithTag("Player_IA_2");
	  array_players_ia[3] = GameObject.FindGameObjectWithTag("Player_IA_3");
	  array_players_ia[4] = GameObject.FindGameObjectWithTag("Player_IA_4");
	  array_players_ia[5] = GameObject.FindGameObjectWithTag("Player_IA_5");
	  array_players_ia[6] = GameObject.FindGameObjectWithTag("Player_IA_6");
	  array_players_ia[7] = GameObject.FindGameObjectWithTag("Player_IA_7");
	  array_players_ia[8] = GameObject.FindGameObjectWithTag("Player_IA_8");
	  array_players_ia[9] = GameObject.FindGameObjectWithTag("Player_IA_9");
	  array_players_ia[10] = GameObject.FindGameObjectWithTag("Player_IA_10");
	  
	  // In fast-lap mode the indicator disables itself, so LateUpdate does not run and the script
	  // array is not built.
	  if(VariablesGlobales.modo_juego == "VUELTA_RAPIDA"){
		  
	  	this.gameObject.SetActive(false);
		  
	  }else{
		  
	  	array_script_control_monoplaza_ia = new ControlMonoplazaIA[11];
	  	for(var i = 0; i < array_script_control_monoplaza_ia.Length; i++){

	  	   // Every tagged car needs a ControlMonoplazaIA, because LateUpdate calls into each entry
	  	   // of this array.
	  	   array_script_control_monoplaza_ia[i] = (ControlMonoplazaIA)array_players_ia[i].GetComponent(typeof(ControlMonoplazaIA));

	  	}
	  }

 	}
	
	public void LateUpdate(){
		
	   distancia_monoplaza_mas_cercano = 5000; //Por poner un valor alto que indique que no se ha visto a ningun monoplaza
	   distancia_auxiliar = distancia_monoplaza_mas_cercano;
	   indice_array_monoplaza_mas_cercano = 100;  //100 indica que no hay ningun coche en las proximidades
	   	   
	   for(var i = 0; i < array_players_ia.Length; i++){
	    
		  // The distance comes from the AI script, not from this class; a car replaces the current
		  // best only if it is nearer and also passes the ahead test below.
		  distancia_auxiliar = array_script_control_monoplaza_ia[i].GetDistanciaAlPlayer();
		  
		  if(distancia_auxiliar < distancia_monoplaza_mas_cercano){
			  
              //El monoplaza también debe de estar por delante del player	     
              posicion_relativa_al_player = player.transform.InverseTransformPoint(array_players_ia[i].transform.position);  
              // InverseTransformPoint gives the car's position in the player's local axes, so z is
              // the distance along the player's forward direction; a car 8 units ahead is rejected
              // and one 12 units ahead is accepted.
              if(posicion_relativa_al_player.z >= 10){ //10 es un valor que garantiza que el monoplaza está delante, ya que no es exacta la posición del player
				   		  
		  	      distancia_monoplaza_mas_cercano = distancia_auxiliar;
		  	      indice_array_monoplaza_mas_cercano = i;
				   
              }
		  }
	   }
	   
	   //Si no hay ningun monoplaza en los alrededores (El mas cercano tiene una distancia > 80 mts)
	   //o está muy cercano (<5 mts), desactivar el indicador
	   //o el coche ia más cercano, está por detrás de player (posición relativa < 10)
	   if(indice_array_monoplaza_mas_cercano == 100 || distancia_monoplaza_mas_cercano > 80 || distancia_monoplaza_mas_cercano < 5){

		  guitext_nombre_piloto.gameObject.SetActive(false);
		  guitexture_fondo.gameObject.SetActive(false);

	   }
		  
	   else{
	            		
           // Fades and names the label before it is shown; this relies on the loop above having
           // set indice_array_monoplaza_mas_cercano.
           ControlAlphaGUI(distancia_monoplaza_mas_cercano);
		   
		   guitext_nombre_piloto.gameObject.SetActive(true);
		   guitexture_fondo.gameObject.SetActive(true);
	   
           // Camera states 3 and above project through the cockpit camera, and lower states
           // through the exterior camera; both branches otherwise do the same steps.
           if(script_cambio_camara.GetEstadoCamara() >= 3){ //Camara interior	
		   
              Rect inset_fondo = guitexture_fondo.guiTexture.pixelInset;

              inset_fondo.x  = camara_cabina.WorldToScreenPoint(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position).x;

              // The y coordinate is projected from a point 1.2 units above the car, so the
              // background sits over the car rather than on it, while x comes from the car's own
              // position.
              inset_fondo.y  = camara_cabina.WorldToScreenPoint(new Vector3(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.x,

 		                                                                                                array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.y + 1.2f,
			
		  		  	                                                                                        array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.z)).y;

              guitexture_fondo.guiTexture.pixelInset = inset_fondo;

		  	  // With smooth at 0.95 this moves x to x minus 0.475 of the width; for a
		  	  // 200-pixel-wide background at x 600 that gives 505, nearly centring it on the car.
		  	  // y is unchanged.
		  	  Vector2 posicion_actual_indicador = Vector2.Lerp(new Vector2(inset_fondo.x, inset_fondo.y),
											 				   new Vector2(inset_fondo.x - inset_fondo.width/2f,  
											 			               inset_fondo.y), smooth);
			
		  	  inset_fondo.x  = posicion_actual_indicador.x;
		  	  inset_fondo.y  = posicion_actual_indicador.y;
		  	  guitexture_fondo.guiTexture.pixelInset = inset_fondo;
			
		  	  // The name offset eases from its previous value toward the centre of the background,
		  	  // covering 95% of the gap per frame, so it trails slightly as the car moves on
		  	  // screen.
		  	  guitext_nombre_piloto.pixelOffset = Vector2.Lerp(guitext_nombre_piloto.pixelOffset, new Vector2(inset_fondo.x + 
			                                               inset_fondo.width/2f,
													           inset_fondo.y + inset_fondo.height/2f), smooth);
   		  
		  }else{ //Camara exterior
			  
		     // Same placement as the cockpit branch, projected through the exterior camera
		     // instead.
		     Rect inset_fondo = guitexture_fondo.guiTexture.pixelInset;

		     inset_fondo.x     = camara_exterior.WorldToScreenPoint(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position).x;
		     
		     inset_fondo.y     = camara_exterior.WorldToScreenPoint(new Vector3(array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.x,
			
		  		  		  		  	                            array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.y + 1.2f,
			
		  		  	                            array_players_ia[indice_array_monoplaza_mas_cercano].transform.position.z)).y;

		     guitexture_fondo.guiTexture.pixelInset = inset_fondo;
			
			 Vector2 posicion_actual_indicador = Vector2.Lerp(new Vector2(inset_fondo.x, inset_fondo.y),
											 				   new Vector2(inset_fondo.x - inset_fondo.width/2f,  
											 			               inset_fondo.y), smooth);
			
		  	 inset_fondo.x  = posicion_actual_indicador.x;
		  	 inset_fondo.y  = posicion_actual_indicador.y;
		  	 guitexture_fondo.guiTexture.pixelInset = inset_fondo;
			
		  	 guitext_nombre_piloto.pixelOffset = Vector2.Lerp(guitext_nombre_piloto.pixelOffset, new Vector2(inset_fondo.x + 
			                                               inset_fondo.width/2f,
													           inset_fondo.y + inset_fondo.height/2f), smooth); 
		  
		  }
		  
	   }
	}
	
    //En funcion de la distancia del monoplaza al player, dar mas o menos mas alpha a la Gui	
	public void ControlAlphaGUI(float d){
		
	   // Alpha is (60 - d) / 20: at 40 m it is 1, at 50 m 0.5 and at 60 m 0. The same alpha is
	   // copied to the background so both fade together.
	   var valor_de_escala = (60f - d)/2f;
	   
	   var valor = valor_de_escala/10f;
	   Color color_texto = guitext_nombre_piloto.color;
	   color_texto.a = valor;
	   guitext_nombre_piloto.color = color_texto;
	   
	   Color color_fondo = guitexture_fondo.color;
	   color_fondo.a = guitext_nombre_piloto.color.a;
	   guitexture_fondo.color = color_fondo;
	   
	   // The name is refreshed every frame the label is visible, from the AI script of the
	   // selected car.
	   guitext_nombre_piloto.text = array_script_control_monoplaza_ia[indice_array_monoplaza_mas_cercano].GetNombrePiloto();
			
	}
}
