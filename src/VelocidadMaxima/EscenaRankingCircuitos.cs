/*
 * Shows eighteen circuit buttons. When one is tapped and released, its upper-case name is stored
 * in the static VariablesGlobales.circuito_ranking and the ESCENA_MOSTRAR_LISTADO_RANKING scene is
 * loaded. Awake sets the title and fetches the button sound. Update tests each new touch against
 * every button, then acts once no finger is down. The chosen name travels only through that static
 * field, which is set before the load starts. CargarEscena plays the button sound, waits its
 * length and loads the scene, guarded so only one load begins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class  EscenaRankingCircuitos  : MonoBehaviour {
/*
	Main Menu: give selection for online leardboards

*/


	public 	 GUITexture boton_australia;
	public 	 GUITexture boton_belgica;
	public 	 GUITexture boton_brasil;
	public 	 GUITexture boton_china;
	public 	 GUITexture boton_corea;
	public 	 GUITexture boton_gran_bretana;
	public 	 GUITexture boton_india;
	public 	 GUITexture boton_singapur;
	public 	 GUITexture boton_monaco;
	public 	 GUITexture boton_usa;
	public 	 GUITexture boton_abu_dhabi;
	public 	 GUITexture boton_bahrain;
	public 	 GUITexture boton_canada;
	public 	 GUITexture boton_hungria;
	public 	 GUITexture boton_italia;
	public 	 GUITexture boton_malasia;
	public 	 GUITexture boton_spain;
	public 	 GUITexture boton_turquia;


	/// <summary>
	/// Set when a touch begins on the button. No code here clears them, so once a flag is set, its
	/// branch in Update runs on every frame with no touches.
	/// </summary>
	private 	 bool boton_australia_pulsado = false;
	private 	 bool boton_belgica_pulsado = false;
	private 	 bool boton_brasil_pulsado = false;
	private 	 bool boton_china_pulsado = false;
	private 	 bool boton_corea_pulsado = false;
	private 	 bool boton_gran_bretana_pulsado = false;
	private 	 bool boton_india_pulsado = false;
	private 	 bool boton_singapur_pulsado = false;
	private 	 bool boton_monaco_pulsado = false;
	private 	 bool boton_usa_pulsado = false;
	private 	 bool boton_abu_dhabi_pulsado = false;
	private 	 bool boton_bahrain_pulsado = false;
	private 	 bool boton_canada_pulsado = false;
	private 	 bool boton_hungria_pulsado = false;
	private 	 bool boton_italia_pulsado = false;
	private 	 bool boton_malasia_pulsado = false;
	private 	 bool boton_spain_pulsado = false;
	private 	 bool boton_turquia_pulsado = false;

	private  AudioSource efecto_sonido_boton;

	/// <summary>
	/// Name of the chosen circuit, copied into VariablesGlobales.circuito_ranking right after it is
	/// set.
	/// </summary>
	private  string circuito;
	public 	 GUIText titulo;

	private 	 Vector2 input_position;
	/// <summary>
	/// Set by the first CargarEscena run; any later run sees it and returns at once.
	/// </summary>
	private  bool cargando_escena = false;

	/// <summary>
	/// The AudioSource must sit on the same GameObject, because CargarEscena plays its clip and
	/// waits on the clip's length.
	/// </summary>
	public void Awake (){

		AjustarGUI ();

		// set audio
		efecto_sonido_boton = GetComponent<AudioSource> ();

	}


	public void  Update () {


		// Only touches in the Began phase count. Where button areas overlap, the first button in
		// the else-if order wins.
		for ( int i = 0; i < Input.touchCount; i++){
		  if (Input.GetTouch(i).phase == TouchPhase.Began){
			  input_position = Input.GetTouch(i).position;


			  // HitTest checks the touch position, in screen pixels, against the texture's
			  // on-screen rectangle.
			  if ( boton_australia.HitTest(input_position) ) boton_australia_pulsado = true;
			  else if ( boton_belgica.HitTest(input_position) ) boton_belgica_pulsado = true;
			  else if ( boton_brasil.HitTest(input_position) ) boton_brasil_pulsado = true;
			  else if ( boton_china.HitTest(input_position) ) boton_china_pulsado = true;
			  else if ( boton_corea.HitTest(input_position) ) boton_corea_pulsado = true;
			  else if ( boton_gran_bretana.HitTest(input_position) ) boton_gran_bretana_pulsado = true;
			  else if ( boton_india.HitTest(input_position) ) boton_india_pulsado = true;
			  else if ( boton_singapur.HitTest(input_position) ) boton_singapur_pulsado = true;

			  else if ( boton_monaco.HitTest(input_position) ) boton_monaco_pulsado = true;
			  else if ( boton_usa.HitTest(input_position) ) boton_usa_pulsado = true;
			  else if ( boton_abu_dhabi.HitTest(input_position) ) boton_abu_dhabi_pulsado = true;
			  else if ( boton_bahrain.HitTest(input_position) ) boton_bahrain_pulsado = true;
			  else if ( boton_canada.HitTest(input_position) ) boton_canada_pulsado = true;

			  else if ( boton_hungria.HitTest(input_position) ) boton_hungria_pulsado = true;
			  else if ( boton_italia.HitTest(input_position) ) boton_italia_pulsado = true;
			  else if ( boton_malasia.HitTest(input_position) ) boton_malasia_pulsado = true;
			  else if ( boton_spain.HitTest(input_position) ) boton_spain_pulsado = true;
			  else if ( boton_turquia.HitTest(input_position) ) boton_turquia_pulsado = true;

			
		  }
		}

		// Si se ha pulsado el boton y ha sido soltado, realizamos la accion
		if (Input.touchCount == 0 ){
			
			// Seleccion pista
			if ( boton_australia_pulsado == true ){
				
				// seleccionamos el circuito
				circuito = "AUSTRALIA";
				
				// guardamos la cadena en el objeto estatico VariablesGlobales
				VariablesGlobales.circuito_ranking = circuito;
				
				// cargamos la escena del listado de ranking
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			} else if ( boton_belgica_pulsado == true ){
				
				// Every branch sets the name, stores it in the static field and starts the load.
				// Because the flag stays set, this repeats on each touch-free frame until the
				// scene changes; the cargando_escena guard makes those later coroutines end
				// without effect. If two flags were set, the earlier circuit in this chain is the
				// one stored.
				circuito = "BELGICA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			} else if ( boton_brasil_pulsado == true ){
				
				circuito = "BRASIL";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_china_pulsado == true ){
				
				circuito = "CHINA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_corea_pulsado == true ){
				
				circuito = "COREA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			} else if ( boton_gran_bretana_pulsado == true ){
				
				// Names are upper case with underscores in place of spaces, as in "GRAN_BRETANA"
				// and "ABU_DHABI". A new circuit needs its own button, flag, hit test and branch.
				circuito = "GRAN_BRETANA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_india_pulsado == true ){
				
				circuito = "INDIA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			} else if ( boton_singapur_pulsado == true ){
				
				circuito = "SINGAPUR";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_monaco_pulsado == true ){
				
				circuito = "MONACO";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_usa_pulsado == true ){
				
				circuito = "USA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_abu_dhabi_pulsado == true ){
				
				circuito = "ABU_DHABI";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_bahrain_pulsado == true ){
				
				circuito = "BAHRAIN";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			} else if ( boton_canada_pulsado == true ){
				
				circuito = "CANADA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_hungria_pulsado == true ){
				
				circuito = "HUNGRIA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_italia_pulsado == true ){
				
				circuito = "ITALIA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_malasia_pulsado == true ){
				
				circuito = "MALASIA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			} else if ( boton_spain_pulsado == true ){
				
				circuito = "SPAIN";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			}  else if ( boton_turquia_pulsado == true ){
				
				// Last in the chain, so this name is stored only when no earlier flag is set.
				circuito = "TURQUIA";
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena ( "ESCENA_MOSTRAR_LISTADO_RANKING" ) );
				
			} 

		}
		
		
	}


	public void  AjustarGUI () {

		// Only the title is localized here; the circuit button labels are not set by this script.
		titulo.text = TextoJuego.ranking_online;

	}

	
	
	public IEnumerator CargarEscena ( string escena ){
		
		// Because the pressed flags stay set, Update starts this coroutine on every touch-free
		// frame. This check stops those extra runs from replaying the sound or loading again.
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
