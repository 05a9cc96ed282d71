/*
 * Shows a yes/no prompt for restarting the world championship, with its texts filled in on Awake.
 * Update marks a button when a new touch starts on it and acts only once no finger remains on
 * screen. Yes restarts the championship through VariablesGlobales, sets the game mode and opens
 * the car setup scene, while no returns to the main menu. CargarEscena plays the button sound
 * before the scene change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EscenaAlertaBorrarDatos : MonoBehaviour
{	
	public GUITexture boton_yes;
	public GUITexture boton_not;

	public GUIText guitext_boton_yes;
	public GUIText guitext_boton_not;
	private bool boton_yes_pulsado = false;
	private bool boton_not_pulsado = false;
	public GameObject gui_loading;
	
	private AudioSource efecto_sonido_boton;
	
	public GUIText titulo;
	
	private Vector2 input_position;
	
	/// <summary>
	/// Set on the first CargarEscena call so the sound and scene load run once, even though Update
	/// keeps starting the coroutine on later frames.
	/// </summary>
	private bool cargando_escena = false;
	
	#region OVERRIDE_METHODS
	
	public virtual void Awake()
	{
		AjustarGUI();
		
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
	}

	public virtual void Update()
	{
		bool b = true;
		
		// GESTIÓN BOTONES TÁCTILES
	    for(int i = 0 ; i < Input.touchCount ; i++)
		{
	    	if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				
				if (boton_yes.HitTest(input_position)) boton_yes_pulsado = true;
				else if (boton_not.HitTest(input_position)) boton_not_pulsado = true;
			}
	    }
		
		// Acting on release rather than on the touch itself means a press takes effect when the
		// finger lifts; yes is checked first, so it wins if both flags were set.
		if (Input.touchCount == 0)
		{
			if (boton_yes_pulsado == b)
			{
				VariablesGlobales.ReiniciarCampeonato();				
				VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
				StartCoroutine( CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA") );									
			}
			else if (boton_not_pulsado == b)
			{
				StartCoroutine( CargarEscena("MENU_PRINCIPAL") );
			}
		}
	}
	
	public virtual void AjustarGUI()
	{
		titulo.text = TextoJuego.comenzar_nuevo_campeonato_del_mundo;		
		guitext_boton_yes.text = TextoJuego.boton_si_reiniciar_mundial;
		guitext_boton_not.text = TextoJuego.boton_no_reiniciar_mundial;
	}
	
	public virtual IEnumerator CargarEscena(string escena)
	{
		if (this.cargando_escena == false)
		{
			this.cargando_escena = true;			
			
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip);	
			gui_loading.gameObject.SetActive(true);
			
			// Delays the load by the clip's length so the click sound finishes before the scene is
			// replaced.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
	
	#endregion
}
