/*
 * Shows the player's fastest lap on a circuit and offers two buttons: one opens the online ranking
 * list, the other sends that lap to a web score server. Awake formats the lap time once into a
 * text string, which feeds both the on-screen timer and the submitted score. Update notes which
 * button a new touch landed on and acts only after every finger has lifted. Sending hides the send
 * button and its label, and a coroutine posts the form and then shows the server's reply status.
 */
using System;
using UnityEngine;

[Serializable]
public class EscenaIntroducirDatosRankingOnline : MonoBehaviour
{
	/// <summary>
	/// Sent as the car field of every submitted score; it is set only in the constructor.
	/// </summary>
	private string nombre_coche;

	public GUISkin mi_skin;

	public GUITexture boton_ver_clasificacion_online;

	public GUITexture boton_subir_puntuacion_online;

	public GUIText guitext_boton_ver_clasificacion_online;

	public GUIText guitext_boton_subir_puntuacion_online;

	/// <summary>
	/// These two flags are set when a touch begins over a button and are acted on only once no
	/// finger remains, so a press takes effect on release.
	/// </summary>
	private bool boton_ver_clasificacion_online_pulsado;

	private bool boton_subir_puntuacion_online_pulsado;

	/// <summary>
	/// Lap time as minutes:seconds:hundredths text, built in EstablecerTiempos and posted as the
	/// score field.
	/// </summary>
	private string texto_tiempo_vuelta_ranking_online;

	public GUIText guitext_tiempo_crono;

	public GUIText guitext_circuito;

	public GUIText guitext_info_server;

	public GUIText titulo;

	private AudioSource efecto_sonido_boton;

	private Vector2 input_position;

	/// <summary>
	/// Makes every call to CargarEscena after the first do nothing, so the scene load starts only
	/// once.
	/// </summary>
	private bool cargando_escena;

	public EscenaIntroducirDatosRankingOnline()
	{
		nombre_coche = "FU-2014";
	}

	public virtual void Awake()
	{
		// WaitForSeconds in CargarEscena runs on scaled time, so a zero time scale here would
		// stall the scene change after a button press.
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Publicidad.MostrarIntersticialAdmob();
		EstablecerTiempos();
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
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
				// Only touches that begin this frame change the flags, and a touch outside both
				// buttons clears both, cancelling an earlier press. The send button counts only
				// while it is active, so once hidden its area no longer registers.
				if (boton_ver_clasificacion_online.HitTest(input_position))
				{
					boton_ver_clasificacion_online_pulsado = true;
				}
				else if (boton_subir_puntuacion_online.HitTest(input_position) && boton_subir_puntuacion_online.gameObject.activeSelf)
				{
					boton_subir_puntuacion_online_pulsado = true;
				}
				else
				{
					boton_ver_clasificacion_online_pulsado = false;
					boton_subir_puntuacion_online_pulsado = false;
				}
			}
		}
		// The ranking flag is never cleared, so each touchless frame calls CargarEscena again;
		// cargando_escena turns those repeat calls into no-ops.
		if (Input.touchCount == 0)
		{
			if (boton_ver_clasificacion_online_pulsado)
			{
				StartCoroutine(CargarEscena("ESCENA_MOSTRAR_LISTADO_RANKING"));
			}
			else
			{
				if (!boton_subir_puntuacion_online_pulsado)
				{
					return;
				}
				efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1f);
				boton_subir_puntuacion_online_pulsado = false;
				// The coroutine keeps running on its own; hiding the button and its label below is
				// what stops a second tap from sending the same lap again.
				StartCoroutine(submit_highscore(PlayerPrefs.GetString("NombrePiloto"), texto_tiempo_vuelta_ranking_online, VariablesGlobales.circuito_vuelta_rapida, nombre_coche));
				boton_subir_puntuacion_online.gameObject.SetActive(false);
				guitext_boton_subir_puntuacion_online.gameObject.SetActive(false);
			}
		}
	}

	public virtual System.Collections.IEnumerator submit_highscore(string player_name, string player_score, string circuito, string coche)
	{
		WWWForm form = new WWWForm();
		form.AddField("action", "submit_highscore");
		form.AddField("name", player_name);
		form.AddField("score", player_score);
		form.AddField("circuito", circuito);
		form.AddField("coche", coche);
		guitext_info_server.gameObject.SetActive(true);
		guitext_info_server.text = TextoJuego.conectando;
		string url = "http://www.scores.example/Unity3D/HighScoreFormulaUnlimited_2014.php";
		WWW w = new WWW(url, form);
		// Suspends until the request finishes. A null error shows the received-data text;
		// otherwise the error message itself is shown.
		yield return w;
		guitext_info_server.text = w.error == null ? TextoJuego.datos_recibidos : w.error;
	}

	public virtual void AjustarGUI()
	{
		guitext_circuito.text = TextoJuego.circuito + ": " + VariablesGlobales.circuito_vuelta_rapida;
		titulo.text = TextoJuego.mejor_tiempo_vuelta;
		guitext_info_server.gameObject.SetActive(false);
		guitext_boton_ver_clasificacion_online.text = TextoJuego.boton_ranking_mejores_tiempos;
		guitext_boton_subir_puntuacion_online.text = TextoJuego.boton_guardar_tiempo_vuelta;
	}

	public virtual void EstablecerTiempos()
	{
		// Example: 83.456 s gives minutos 1, segundos 23, and centesimas 8345.6 % 100 = 45.6,
		// truncated to 45, which formats as "01:23:45".
		float tiempo = VariablesGlobales.tiempo_vuelta_rapida;
		int minutos = (int)(tiempo / 60f);
		int segundos = (int)(tiempo % 60f);
		int centesimas = (int)(tiempo * 100f % 100f);
		texto_tiempo_vuelta_ranking_online = $"{minutos:00}:{segundos:00}:{centesimas:00}";
		guitext_tiempo_crono.text = TextoJuego.mejor_tiempo_vuelta + ": " + texto_tiempo_vuelta_ranking_online;
	}

	public virtual System.Collections.IEnumerator CargarEscena(string escena)
	{
		if (!cargando_escena)
		{
			cargando_escena = true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip, 1f);
			// Delays the scene change by the click sound's length so the sound plays out first.
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
}
