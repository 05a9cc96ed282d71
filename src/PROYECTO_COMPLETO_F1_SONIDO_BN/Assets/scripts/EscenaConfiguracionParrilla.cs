/*
 * Lets the player edit the names and colours of eleven AI drivers and save them to PlayerPrefs.
 * Awake sizes the GUI skin to the screen and sets the texts. Start loads names and colour indices,
 * filling in defaults. OnGUI draws a scrollable list bound directly to those arrays. Update
 * scrolls the list with the first touch's drag and, when the save button is released, writes every
 * entry back and loads the options menu.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaConfiguracionParrilla : MonoBehaviour
{
	//NOMBRES
	private string[] array_nombres_pilotos_ia;
	
	//VALORES PARA EL GUI
	private float AnchoFila;
	/// <summary>
	/// The scroll offset is shared: OnGUI's scroll view and Update's drag handling both change it.
	/// </summary>
	private Vector2 posicion_scroll;
	
	//VARIABLES DE EL NUMERO DE FILAS DE LA LISTA
	private float posicion_anterior_y;
	
	//SKIN DEL GUI PARA TUNEAR
	public GUISkin mi_skin;
	
	//COLORES COCHES IA
	private int[] array_colores_seleccionados;
	public Texture2D[] array_colores;
	
	//BOTON GUARDAR CONFIGURACION
	private bool boton_guardar_configuracion_pulsado;
	public GUITexture boton_guardar_configuracion;
	public GUIText guitext_boton_guardar_configuracion;
	public GUIText titulo;
	
	//SONIDO
	private AudioSource efecto_sonido_boton;
	
	//TOUCH
	private Vector2 input_position;
	
	//ESCENA CARGADA
	private bool cargando_escena = false;
	
	/// <summary>
	/// The skin is sized here so it is ready before the first OnGUI call.
	/// </summary>
	public void Awake() {
		
		//ASIGNPAR COMPONENTES
		efecto_sonido_boton = GetComponent<AudioSource>();
		
		EstablecerParametrosOnGUI();
		AjustarGUI();
	}
	
	public void Start () {
		//COGER COLORES DE LOS PILOTOS IA
		array_colores_seleccionados = new int [11];
		// Default colours give drivers 1 to 8 indices 0 to 7. The counter then resets at index 8,
		// so drivers 9 to 11 get 0 to 2.
		int coche_azul = 0;
		for(var a=0; a<array_colores_seleccionados.Length; a++) {
			if(a==8) coche_azul=0;
			array_colores_seleccionados[a] = PlayerPrefs.GetInt("ColorCocheIA_"+(a+1),coche_azul);
			coche_azul++;
		}
		array_nombres_pilotos_ia = new string [11];
		// Default names come from VariablesGlobales, whose array needs at least eleven entries.
		for(var a=0; a<array_nombres_pilotos_ia.Length; a++) array_nombres_pilotos_ia[a] = PlayerPrefs.GetString("NombrePilotoIA_"+(a+1),VariablesGlobales.array_nombres_pilotos_predeterminados[a] );
	}
	
	
	public void Update () {
		//ESPERAR TOUCH BOTON
		
		//RECOGER TOUCH
		if(Input.touchCount > 0 ) {
			// Only the first touch scrolls. Each move delta is doubled, so a 15-pixel drag up adds
			// 30 to the scroll y.
			Touch t = Input.touches[0];
			if (t.phase == TouchPhase.Began)  posicion_anterior_y = 0;
			else if (t.phase == TouchPhase.Ended) posicion_anterior_y = 0;
			else if (t.phase == TouchPhase.Moved) {
				posicion_anterior_y=t.deltaPosition.y;
				posicion_scroll.y = posicion_scroll.y+(t.deltaPosition.y*2);
			}	
		}
		
		
		//TOUCHES
		for(var i=0; i<Input.touchCount; i++)
		{
			//LEER POSICION DEL TOUCH
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// A touch that begins on the save button only sets the flag, and saving waits for
				// a frame with no touches.
				input_position = Input.GetTouch(i).position;
				
				//COMPROBAR SI TOUCH ES SOBRE EL BOTON DE GURDAR CONFIGURACION
				if(boton_guardar_configuracion.HitTest(input_position)) boton_guardar_configuracion_pulsado = true;
			}
		}//FIN FOR TOUCH
		
		
		//GUARDAR CONFIGURACION
		if(Input.touchCount==0 && boton_guardar_configuracion_pulsado==true) {
			// Dims the button to 0.7 alpha as feedback.
			float atenuar_luminosidad = 0.7f;
			Color color_boton = boton_guardar_configuracion.color;
			color_boton.a = atenuar_luminosidad;
			boton_guardar_configuracion.color = color_boton;
			boton_guardar_configuracion_pulsado = false;
			
			//ARREGLAR NOMBRES NULOS
			for(var ii=0; ii<array_nombres_pilotos_ia.Length; ii++)
				if(array_nombres_pilotos_ia[ii].Length==0) array_nombres_pilotos_ia[ii]=VariablesGlobales.array_nombres_pilotos_predeterminados[ii];
			
			//GUARDAR NOMBRES DE LOS PILOTOS
			PlayerPrefs.SetString("NombrePilotoIA_1",array_nombres_pilotos_ia[0]);PlayerPrefs.SetString("NombrePilotoIA_2",array_nombres_pilotos_ia[1]);
			PlayerPrefs.SetString("NombrePilotoIA_3",array_nombres_pilotos_ia[2]);PlayerPrefs.SetString("NombrePilotoIA_4",array_nombres_pilotos_ia[3]);
			PlayerPrefs.SetString("NombrePilotoIA_5",array_nombres_pilotos_ia[4]);PlayerPrefs.SetString("NombrePilotoIA_6",array_nombres_pilotos_ia[5]);
			PlayerPrefs.SetString("NombrePilotoIA_7",array_nombres_pilotos_ia[6]);PlayerPrefs.SetString("NombrePilotoIA_8",array_nombres_pilotos_ia[7]);
			PlayerPrefs.SetString("NombrePilotoIA_9",array_nombres_pilotos_ia[8]);PlayerPrefs.SetString("NombrePilotoIA_10",array_nombres_pilotos_ia[9]);
			PlayerPrefs.SetString("NombrePilotoIA_11",array_nombres_pilotos_ia[10]);
			
			//COMPONENTES COLORES COCHES IA 
			PlayerPrefs.SetInt("ColorCocheIA_1", array_colores_seleccionados[0]);PlayerPrefs.SetInt("ColorCocheIA_2", array_colores_seleccionados[1]);
			PlayerPrefs.SetInt("ColorCocheIA_3", array_colores_seleccionados[2]);PlayerPrefs.SetInt("ColorCocheIA_4", array_colores_seleccionados[3]);
			PlayerPrefs.SetInt("ColorCocheIA_5", array_colores_seleccionados[4]);PlayerPrefs.SetInt("ColorCocheIA_6", array_colores_seleccionados[5]);
			PlayerPrefs.SetInt("ColorCocheIA_7", array_colores_seleccionados[6]);PlayerPrefs.SetInt("ColorCocheIA_8",array_colores_seleccionados[7]);
			PlayerPrefs.SetInt("ColorCocheIA_9", array_colores_seleccionados[8]);PlayerPrefs.SetInt("ColorCocheIA_10",array_colores_seleccionados[9]);
			PlayerPrefs.SetInt("ColorCocheIA_11",array_colores_seleccionados[10]);
			
			//IR AL MENU PRINCIPAL
			StartCoroutine(CargarEscena("MENU_OPTIONS"));
			
		}
	}
	
	public void OnGUI() {
		//EL SKIN
		GUI.skin = mi_skin;
		
		//AREA VISIBLE SELECCION DE MODELOS
		GUILayout.BeginArea(new Rect(Screen.width*0.05f,Screen.height*0.15f,Screen.width*0.9f,Screen.height*0.6f));
		posicion_scroll = GUILayout.BeginScrollView (posicion_scroll, GUILayout.Width(Screen.width*0.9f), GUILayout.Height(Screen.height*0.6f));
		
		// Rows are labelled 0 to 10, with a leading zero under 10, so the labels read "- 03" and
		// "- 10".
		for(var i1=0;i1<11;i1++) {
			GUILayout.BeginHorizontal();
			
			//LABEL
			if(i1<10) GUILayout.Label(TextoJuego.nombre_del_piloto+" - 0"+i1);
			else GUILayout.Label(TextoJuego.nombre_del_piloto+" - "+i1);
			
			//TEXTFIELD
			array_nombres_pilotos_ia[i1] = GUILayout.TextField(array_nombres_pilotos_ia[i1], 10, GUILayout.Width(Screen.width*0.3f), GUILayout.Height(Screen.width*0.03f));
			
			//BOTONES DE COLORES -WC
			array_colores_seleccionados[i1] = GUILayout.SelectionGrid(array_colores_seleccionados[i1],array_colores,8);
			
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}
	
	//ON GUI PARAMETROS
	public void EstablecerParametrosOnGUI() {
		//BOTONES DE COLORES
		mi_skin.button.fixedHeight = Screen.width*0.03f;
		mi_skin.button.fixedWidth = Screen.width*0.03f;
		//TEXTFIELD
		mi_skin.textField.margin.right = (int)(Screen.width*0.1f);
		mi_skin.textField.fontSize = (int)(Screen.width*0.02f);
		//LABEL
		mi_skin.label.fontSize = (int)(Screen.width*0.015f);
		mi_skin.label.alignment = TextAnchor.MiddleRight;
	}
	
	public void AjustarGUI(){
		titulo.text = TextoJuego.configuracion_parrilla;
		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
	}
	
	/// <summary>
	/// Only the first call plays the clip and loads the scene, and later calls do nothing.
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
