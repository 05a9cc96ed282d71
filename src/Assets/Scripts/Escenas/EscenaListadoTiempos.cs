using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaListadoTiempos : MonoBehaviour {
	public GUISkin MiSkinTABLA; 
	public GUISkin MiSkinTABLACABECERA;
	float AnchoFila;
	Vector2 posicion_scroll;//Posición del scroll view
	float posicion_anterior_y;
	
	
	//variables del Online ranking
	string[] received_data;
	int NumeroScores;
	
	public GUIText guitext_boton_menu_rankings;
	public GUITexture boton_menu_rankings;
	private bool boton_menu_rankings_pulsado;
	
	public GUIText titulo;
	
	AudioSource efecto_sonido_boton;
	
	private Vector2 input_position;
	
	private bool cargando_escena = false;
	
	public void Awake () {

		efecto_sonido_boton = GetComponent<AudioSource>();
		// This runs in Awake so the skins are sized before the first OnGUI.
		EstablecerParametrosOnGUI();
		AjustarGUI();
	}

	public void Start () {
		// Until the request finishes, NumeroScores stays 0, so OnGUI draws only the header and
		// never touches the still-null received_data.
		StartCoroutine(show_highscore(VariablesGlobales.circuito_ranking));
	}
	
	public void Update () {
		bool gesture = true;
		if (Input.touchCount > 0) {//Si existe un toque
			Touch tocar = Input.touches[0];      //guardamos el primer toque en la variable tocar
			if (tocar.phase == TouchPhase.Began) {     //Si la fase del toque es Begin
				posicion_anterior_y=0;
			}
			else if (tocar.phase == TouchPhase.Canceled) {//Si la fase del toque es Canceled       
    			posicion_anterior_y=0;     
			}
			else if (tocar.phase == TouchPhase.Moved) {//Si la fase del toque es Moved
    			posicion_anterior_y = tocar.deltaPosition.y;//la variable posición anterior vale deltaPosition.y
    			// The finger's vertical movement is doubled, so a 10 pixel drag moves the list 20
    			// pixels.
    			posicion_scroll.y+=tocar.deltaPosition.y*2;
			}
		}
		
		//Detectamos la pulsación en los botones
		for (int i = 0; i < Input.touchCount; ++i) {
			if (Input.GetTouch(i).phase == TouchPhase.Began) {
				input_position = Input.GetTouch(i).position;
				
				// The flag stays set after the press. The scene only changes on a later frame with
				// no touches, so the action fires on release.
				if(boton_menu_rankings.HitTest(input_position)) boton_menu_rankings_pulsado = true;
				
			}
		}
		
		
		if(Input.touchCount == 0){	
		 	if(boton_menu_rankings_pulsado == gesture){
		 		// This runs every frame once no touches remain. The cargando_escena guard in
		 		// CargarEscena stops repeated loads.
		 		StartCoroutine(CargarEscena("MENU_RANKING_CIRCUITOS"));
		 	}
		}

	}
	
	public void OnGUI () {
		GUILayout.BeginArea(new Rect (  (Screen.width * 5/100f),Screen.height * 15/100f,  (Screen.width*90/100f) ,(Screen.height * 60/100f)));  
		GUILayout.BeginHorizontal();
		// The header sits outside the scroll view with its own skin, so it stays fixed while the
		// rows scroll.
		GUI.skin = MiSkinTABLACABECERA;//Establecemos el skin tabla cabecera
		GUILayout.Label(TextoJuego.posicion, GUILayout.Width(AnchoFila));
		GUILayout.Label(TextoJuego.nombre, GUILayout.Width(AnchoFila));
		GUILayout.Label(TextoJuego.tiempo_vuelta, GUILayout.Width(AnchoFila));
		GUILayout.Label(TextoJuego.modelo_monoplaza, GUILayout.Width(AnchoFila));
		GUILayout.EndHorizontal();
		
		//SCROLLVIEW 
		//Iniciamos el scroll en la posición scroll que guarda los valores de la posición y del toque el anterior cuadro
		posicion_scroll = GUILayout.BeginScrollView(posicion_scroll, GUILayout.Width(Screen.width*5), GUILayout.Height(Screen.height * 60/100f));
		GUI.skin = MiSkinTABLA; //Establecemos el skin tabla detalles
		for (int i = 0; i< NumeroScores ; ++i)//Para cada score
		{
			// Row i reads pieces 3i to 3i+2. NumeroScores keeps the last index, c, inside
			// received_data.
			int a = i*3; //Establecemos el valor de a para optimizar el código, por ejemplo i=6, nombre valdria 18
        	int b = a+1; 
        	int c = b+1;
        	string nombre = received_data[a];
        	string puntos = received_data[b];
        	string fecha = received_data[c];

        	GUILayout.BeginHorizontal();
		    //Como el skin de la cabecera y la tabla son distintos la cabecera deberá hacerse aparte
	       	GUILayout.Label(""+ (i+1) , GUILayout.Width(AnchoFila));//Aumentamos la posición que corresponde con i+1 y establecemos al anchoFila
			GUILayout.Label(nombre, GUILayout.Width(AnchoFila));//El nombre del escore y el ancho de la celda ya establecido inicialmente
			GUILayout.Label(puntos, GUILayout.Width(AnchoFila));
			GUILayout.Label(fecha, GUILayout.Width(AnchoFila));
			
			GUILayout.EndHorizontal();//TERMINA LA HORIZONTAL   
		}
		GUILayout.EndScrollView();//END SCROLLVIEW
		GUILayout.EndArea();//TERMINA AREA
	}
	
	//funcion que obtiene el high score desde el servidor y lo va almacenando en un array
    public IEnumerator show_highscore(string Circuito) {
    	
    	//Introducimos en el formulario las siguientes variables que se comparan en la puesta en marcha de la escena
	    	WWWForm form = new WWWForm();
	    	form.AddField("action","show_highscore");//Valor de las acciones realizar, cargar escena inicial
			form.AddField("circuito",Circuito);
			
			
			//Enlace donde está ubicado nuestro script php donde se realizan las diferentes operaciones
			string url = "http://highscores.example/Unity3D/HighScoreFormulaUnlimited_2014.php";
			
			WWW w = new WWW(url,form);//Con la instancia y en forma de la unión de las variables del formulario y la dirección con en script de php se comprueba la conexión
			yield return w;//Realizamos una espera hasta obtener la información del servidor
				
			received_data = System.Text.RegularExpressions.Regex.Split(w.text, "</next>");//Introducimos en el array del texto obtenido del servidor
			// The split leaves one empty trailing piece after the last "</next>", so the count is
			// (pieces - 1) / 3. For example, 10 pieces give 3 scores, and an empty response gives
			// 1 piece and 0 scores. Integer division drops any incomplete row.
			NumeroScores= (received_data.Length -1)/3;//Obtenemos el Número de scores conseguidos a partir de el array obtenido y se indica en la variable			
    }
    
	    /// <summary>
	    /// Sizes scale with screen width. At 1000 px a column is about 212.8, the font is 20, the
	    /// top margin 10 and the right margin 5. Four columns take about 85% of the width, inside
	    /// the 90% area.
	    /// </summary>
	    public void EstablecerParametrosOnGUI () {
		AnchoFila= Screen.width / 4.7f;
		MiSkinTABLA.label.margin.top = Screen.width/100;
		MiSkinTABLA.label.margin.right = Screen.width/200;
		MiSkinTABLA.label.alignment = TextAnchor.MiddleCenter;
		
		MiSkinTABLACABECERA.label.fontSize = Screen.width/50;
      	MiSkinTABLACABECERA.label.margin.right = Screen.width/200;
		MiSkinTABLA.label.fontSize = Screen.width/50;
	}
	
	public void AjustarGUI (){
		titulo.text = TextoJuego.ranking_online + ": " + VariablesGlobales.circuito_ranking;

		guitext_boton_menu_rankings.text = TextoJuego.boton_ranking_mejores_tiempos;
		
	}
	
	public IEnumerator CargarEscena(string escena){
		// Only the first call plays the sound and loads. Later calls return at once, and the flag
		// is never reset.
		if(!cargando_escena){
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);
			// Waiting the full clip length keeps the click sound from being cut off by the load.
			yield return new WaitForSeconds (efecto_sonido_boton.clip.length);
			Application.LoadLevel (escena);
		}
	}
}
