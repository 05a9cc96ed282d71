/*
 * Lets the player type a pilot name of up to ten characters and saves it under the NombrePiloto
 * preference. The text field drawn in OnGUI edits texto_textfield, and Update copies that value
 * into the large name label every frame. Touching the save button and then lifting every finger
 * stores the name and loads the main menu. Awake loads the stored name and sizes the field font
 * before the first OnGUI call.
 */
using System;
using UnityEngine;

[Serializable]
public class EscenaIntroducirNombre : MonoBehaviour
{
	private bool boton_guardar_configuracion_pulsado;

	public GUIText guitext_boton_guardar_configuracion;

	public GUITexture boton_guardar_configuracion;

	private string texto_textfield;

	private BarraMenu script_barra_menu;

	public GUIText titulo;

	public GUISkin mi_skin;

	public GUIText nombre_piloto_grande;

	private AudioSource efecto_sonido_boton;

	private Vector2 input_position;

	private bool cargando_escena;

	public EscenaIntroducirNombre()
	{
		texto_textfield = string.Empty;
	}

	public virtual void Awake()
	{
		// With no stored name, the large label starts as "---" while the text field starts empty;
		// Update overwrites the label from the field on the first frame.
		nombre_piloto_grande.text = PlayerPrefs.GetString("NombrePiloto", "---");
		texto_textfield = PlayerPrefs.GetString("NombrePiloto", string.Empty);
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
		EstablecerParametrosOnGUI();
	}

	public virtual void Start()
	{
		AjustarGUI();
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				// Once set, the flag stays set until all fingers lift; a touch elsewhere does not
				// cancel it.
				if (boton_guardar_configuracion.HitTest(input_position))
				{
					boton_guardar_configuracion_pulsado = true;
				}
			}
		}
		nombre_piloto_grande.text = texto_textfield;
		if (Input.touchCount == 0 && boton_guardar_configuracion_pulsado)
		{
			boton_guardar_configuracion_pulsado = false;
			PlayerPrefs.SetString("NombrePiloto", texto_textfield);
			StartCoroutine(CargarEscena("MENU_PRINCIPAL"));
		}
	}

	public virtual void AjustarGUI()
	{
		titulo.text = TextoJuego.nombre_del_piloto;
		guitext_boton_guardar_configuracion.text = TextoJuego.boton_guardar_configuracion;
	}

	public virtual void OnGUI()
	{
		GUI.skin = mi_skin;
		GUILayout.BeginArea(new Rect(Screen.width * 0.3f, Screen.height * 0.5f, Screen.width, Screen.height * 0.7f));
		// The maxLength of 10 limits typing only, so the Substring below also trims a longer
		// stored name loaded in Awake.
		texto_textfield = GUILayout.TextField(texto_textfield, 10, GUILayout.Width(Screen.width * 0.4f), GUILayout.Height(Screen.width * 0.03f));
		if (texto_textfield.Length > 10)
		{
			texto_textfield = texto_textfield.Substring(0, 10);
		}
		GUILayout.EndArea();
	}

	public virtual void EstablecerParametrosOnGUI()
	{
		// Scales the font with screen width, e.g. 1280 px gives 25.6, which truncates to 25.
		mi_skin.textField.fontSize = (int)(Screen.width * 0.02f);
	}

	public virtual System.Collections.IEnumerator CargarEscena(string escena)
	{
		if (!cargando_escena)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1f);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
}
