/*
 * Runs the circuit picker: eighteen touch buttons, one per circuit, each leading to its own track
 * scene. Awake sets the localized title and finds the AudioSource, and Start hides the loading
 * text. Update records which button a new touch lands on and waits for every finger to lift before
 * acting. It then stores the chosen circuit name in VariablesGlobales for lap-time and ranking use
 * and starts CargarEscena. That coroutine plays the button sound, shows the loading text and loads
 * the scene once the sound has played. The cargando_escena flag keeps the load from repeating
 * while Update keeps firing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EscenaCircuitos : MonoBehaviour
{	
	public GUITexture boton_australia;
	public GUITexture boton_belgica;
	public GUITexture boton_brasil;
	public GUITexture boton_china;
	public GUITexture boton_corea;
	public GUITexture boton_gran_bretana;
	public GUITexture boton_india;
	public GUITexture boton_singapur;
	
	public GUITexture boton_monaco;
	public GUITexture boton_usa;
	public GUITexture boton_abu_dhabi;
	public GUITexture boton_bahrain;
	public GUITexture boton_canada;
	public GUITexture boton_hungria;
	public GUITexture boton_italia;
	public GUITexture boton_malasia;
	public GUITexture boton_spain;
	public GUITexture boton_turquia;	
	
	public GUIText gui_loading;
	public GUIText titulo;

	/// <summary>
	/// One flag per button, set in Update when a touch begins over that button; once set, none is
	/// cleared here, so the choice stands until the scene changes.
	/// </summary>
	private bool boton_australia_pulsado = false;
	private bool boton_belgica_pulsado = false;
	private bool boton_brasil_pulsado = false;
	private bool boton_china_pulsado = false;
	private bool boton_corea_pulsado = false;
	private bool boton_gran_bretana_pulsado = false;
	private bool boton_india_pulsado = false;
	private bool boton_singapur_pulsado = false;
	private bool boton_monaco_pulsado = false;
	private bool boton_usa_pulsado = false;
	private bool boton_abu_dhabi_pulsado = false;
	private bool boton_bahrain_pulsado = false;
	private bool boton_canada_pulsado = false;
	private bool boton_hungria_pulsado = false;
	private bool boton_italia_pulsado = false;
	private bool boton_malasia_pulsado = false;
	private bool boton_spain_pulsado = false;
	private bool boton_turquia_pulsado = false;	
	
	private AudioSource efecto_sonido_boton;
	
	/// <summary>
	/// Holds the circuit key copied into both VariablesGlobales fields; the scene name is the same
	/// key prefixed with CIRCUITO_.
	/// </summary>
	private string circuito;
	private Vector2 input_position;	
	/// <summary>
	/// Guards CargarEscena: Update calls it on every touch-free frame after a pick, and only the
	/// first call plays the sound and loads.
	/// </summary>
	private bool cargando_escena = false;

	#region OVERRIDE_METHODS
	
	public virtual void Awake()
	{
		AjustarGUI();
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	public virtual void Start()
	{
		// Start runs after Awake, so the loading text is hidden here until a pick shows it again
		// in CargarEscena.
		gui_loading.gameObject.SetActive(false);		
	}
	
	public virtual void Update()
	{	
		bool b = true;
		
		// GESTIÓN BOTONES TÁCTILES
	    for(int i = 0 ; i < Input.touchCount ; i++)
		{
	    	// Only the first frame of each touch counts; moving or held touches are ignored, so
	    	// sliding a finger onto a button does not press it.
	    	if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				
				// Each new touch selects at most one button, the first in this chain whose area
				// contains the position; overlapping buttons resolve in this order.
				if (boton_australia.HitTest(input_position)) boton_australia_pulsado = true;
				else if (boton_belgica.HitTest(input_position)) boton_belgica_pulsado = true;
				else if (boton_brasil.HitTest(input_position)) boton_brasil_pulsado = true;
				else if (boton_china.HitTest(input_position)) boton_china_pulsado = true;
				else if (boton_corea.HitTest(input_position)) boton_corea_pulsado = true;
				else if (boton_gran_bretana.HitTest(input_position)) boton_gran_bretana_pulsado = true;
				else if (boton_india.HitTest(input_position)) boton_india_pulsado = true;
				else if (boton_singapur.HitTest(input_position)) boton_singapur_pulsado = true;			
			
				else if (boton_monaco.HitTest(input_position)) boton_monaco_pulsado = true;
				else if (boton_usa.HitTest(input_position)) boton_usa_pulsado = true;
				else if (boton_abu_dhabi.HitTest(input_position)) boton_abu_dhabi_pulsado = true;
				else if (boton_bahrain.HitTest(input_position)) boton_bahrain_pulsado = true;
				else if (boton_canada.HitTest(input_position)) boton_canada_pulsado = true;
				else if (boton_hungria.HitTest(input_position)) boton_hungria_pulsado = true;
				else if (boton_italia.HitTest(input_position)) boton_italia_pulsado = true;
				else if (boton_malasia.HitTest(input_position)) boton_malasia_pulsado = true;
				else if (boton_spain.HitTest(input_position)) boton_spain_pulsado = true;
				else if (boton_turquia.HitTest(input_position)) boton_turquia_pulsado = true;	
			}
	    }
		
		// Running only when no finger is down makes the choice take effect on release. If several
		// flags were set by multiple touches, the first one in this chain wins, so Australia
		// outranks Turkey.
		if (Input.touchCount == 0)
		{
			if (boton_australia_pulsado == b)
			{
				// Lap-time and ranking data share this key, so both globals are set before the
				// load starts.
				circuito = "AUSTRALIA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				// CIRCUITO_AUSTRALIA follows the pattern used by every branch below: CIRCUITO_
				// plus the circuit key, e.g. GRAN_BRETANA gives CIRCUITO_GRAN_BRETANA.
				StartCoroutine( CargarEscena("CIRCUITO_AUSTRALIA") );
			}
			else if (boton_belgica_pulsado == b)
			{
				circuito = "BELGICA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_BELGICA") );
			}
			else if (boton_brasil_pulsado == b)
			{
				circuito = "BRASIL";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_BRASIL") );
			}
			else if (boton_china_pulsado == b)
			{
				circuito = "CHINA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_CHINA") );
			}
			else if (boton_corea_pulsado == b)
			{
				circuito = "COREA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_COREA") );
			}
			else if (boton_gran_bretana_pulsado == b)
			{
				circuito = "GRAN_BRETANA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_GRAN_BRETANA") );
			}
			else if (boton_india_pulsado == b)
			{
				circuito = "INDIA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_INDIA") );
			}
			else if (boton_singapur_pulsado == b)
			{
				circuito = "SINGAPUR";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_SINGAPUR") );
			}
			else if (boton_monaco_pulsado == b)
			{
				circuito = "MONACO";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_MONACO") );
			}
			else if (boton_usa_pulsado == b)
			{
				circuito = "USA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_USA") );
			}
			else if (boton_abu_dhabi_pulsado == b)
			{
				circuito = "ABU_DHABI";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_ABU_DHABI") );
			}
			else if (boton_bahrain_pulsado == b)
			{
				circuito = "BAHRAIN";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_BAHRAIN") );
			}
			else if (boton_canada_pulsado == b)
			{
				circuito = "CANADA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_CANADA") );
			}
			else if (boton_hungria_pulsado == b)
			{
				circuito = "HUNGRIA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_HUNGRIA") );
			}
			else if (boton_italia_pulsado == b)
			{
				circuito = "ITALIA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_ITALIA") );
			}
			else if (boton_malasia_pulsado == b)
			{
				circuito = "MALASIA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_MALASIA") );
			}
			else if (boton_spain_pulsado == b)
			{
				circuito = "SPAIN";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_SPAIN") );
			}
			else if (boton_turquia_pulsado == b)
			{
				circuito = "TURQUIA";
				VariablesGlobales.circuito_vuelta_rapida = circuito;
				VariablesGlobales.circuito_ranking = circuito;
				StartCoroutine( CargarEscena("CIRCUITO_TURQUIA") );
			}	
		}
	}
	
	public virtual void AjustarGUI()
	{
		// Only the title is localized here; the circuit buttons keep whatever textures were
		// assigned to them.
		titulo.text = TextoJuego.seleccionar_circuito;
	}
	
	public virtual IEnumerator CargarEscena(string escena)
	{
		// On the second and later calls this check fails and the coroutine ends at once without
		// yielding.
		if (this.cargando_escena == false)
		{
			this.cargando_escena = true;			
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);	
			// Shown before the wait so the player sees the loading text while the click sound
			// plays.
			gui_loading.gameObject.SetActive(true);
			
			// Uses the clip's own length as the delay, so a longer sound means a longer pause
			// before the track loads.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			// Loads the scene by name; the string must match a scene included in the build.
			Application.LoadLevel(escena);
		}
	}
	#endregion
}
