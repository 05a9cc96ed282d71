/*
 * Shows the world championship table: points for 12 drivers across 18 circuits, read from
 * PlayerPrefs, with a total for each driver. Awake loads the grid, sums the totals, gathers the
 * driver names, then sizes the fonts and sets the button's look. OnGUI redraws the header and 12
 * rows every frame from those arrays. Row 0 is the player and rows 1 to 11 use stored AI names
 * with fallbacks. The continue button works only when the BotonContinuarMundialActivado preference
 * is 1; it then sets the game mode and loads the car setup scene.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class EscenaListadoClasificacion : MonoBehaviour
{
	private bool boton_continuar_mundial_pulsado;

	public GUIText guitext_boton_continuar_mundial;

	public GUITexture boton_continuar_mundial;

	public GUISkin mi_skin_tabla;

	public GUISkin mi_skin_tabla_cabecera;

	public GUIText titulo;

	private float ancho_fila;

	/// <summary>
	/// Rows are drivers (0 is the player, 1 to 11 are AI) and columns are circuits 0 to 17, in the
	/// same order as the header labels in OnGUI.
	/// </summary>
	private int[,] matriz_puntuaciones;

	/// <summary>
	/// Sum of each driver's row in matriz_puntuaciones, filled by CalcularPuntuacionTotal.
	/// </summary>
	private int[] array_puntuaciones_totales;

	private Array array_puntos_totales;

	private string[] array_pilotos;

	private AudioSource efecto_sonido_boton;

	private Vector2 input_position;

	private bool cargando_escena;

	public virtual void Awake()
	{
		Publicidad.MostrarIntersticialAdmob();
		efecto_sonido_boton = (AudioSource)GetComponent(typeof(AudioSource));
		matriz_puntuaciones = new int[12, 18];
		for (int i = 0; i < 12; i++)
		{
			for (int j = 0; j < 18; j++)
			{
				// The key is built from both indices, e.g. driver 2 at circuit 5 reads
				// "PUNTUACION_PLAYER_2_CIRCUITO_5"; a missing key gives 0.
				matriz_puntuaciones[i, j] = PlayerPrefs.GetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + j);
			}
		}
		// Must exist before CalcularPuntuacionTotal, which adds into each of its 12 entries.
		array_puntuaciones_totales = (int[])new Array(12).ToBuiltin(typeof(int));
		array_puntos_totales = new Array(12);
		// Index order matches the rows of matriz_puntuaciones: entry 0 is the player's name (empty
		// if unset), and entries 1 to 11 come from NombrePilotoIA_1 to NombrePilotoIA_11 with
		// built-in fallbacks.
		array_pilotos = (string[])new Array(new object[12]
		{
			PlayerPrefs.GetString("NombrePiloto", string.Empty),
			PlayerPrefs.GetString("NombrePilotoIA_1", "NITRO"),
			PlayerPrefs.GetString("NombrePilotoIA_2", "TURBO"),
			PlayerPrefs.GetString("NombrePilotoIA_3", "XXX"),
			PlayerPrefs.GetString("NombrePilotoIA_4", "TORQUE"),
			PlayerPrefs.GetString("NombrePilotoIA_5", "JASON"),
			PlayerPrefs.GetString("NombrePilotoIA_6", "CLINT"),
			PlayerPrefs.GetString("NombrePilotoIA_7", "MARCUS"),
			PlayerPrefs.GetString("NombrePilotoIA_8", "MAC"),
			PlayerPrefs.GetString("NombrePilotoIA_9", "MELLOW"),
			PlayerPrefs.GetString("NombrePilotoIA_10", "BRUCE"),
			PlayerPrefs.GetString("NombrePilotoIA_11", "DONOBAN")
		}).ToBuiltin(typeof(string));
		// Order matters: the totals need the grid loaded above, and ancho_fila must be set before
		// OnGUI draws the table.
		CalcularPuntuacionTotal();
		EstablecerParametrosOnGUI();
		AjustarGUI();
	}

	public virtual void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				input_position = Input.GetTouch(i).position;
				// A tap counts only while the preference is 1, so when the button is shown dimmed
				// by AjustarGUI it ignores touches.
				if (boton_continuar_mundial.HitTest(input_position) && PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)
				{
					boton_continuar_mundial_pulsado = true;
				}
			}
		}
		// The flag is never cleared, so every touchless frame restarts CargarEscena; the
		// cargando_escena guard lets only the first call load the scene.
		if (Input.touchCount == 0 && boton_continuar_mundial_pulsado)
		{
			VariablesGlobales.modo_juego = "WORLD_CHAMPIONSHIP";
			StartCoroutine(CargarEscena("ESCENA_CONFIGURACION_MONOPLAZA"));
		}
	}

	public virtual void CalcularPuntuacionTotal()
	{
		// Adds into the existing totals, so a second call would double them. Example: a driver
		// with 25 at circuit 0, 18 at circuit 1 and 0 elsewhere totals 43.
		for (int i = 0; i < 12; i++)
		{
			for (int j = 0; j < 18; j++)
			{
				array_puntuaciones_totales[i] += matriz_puntuaciones[i, j];
			}
		}
	}

	public virtual void EstablecerParametrosOnGUI()
	{
		// Integer division on the screen width, e.g. 1280 px gives a column width of 51, a font
		// size of 16 and margins of 4.
		ancho_fila = Screen.width / 25;
		mi_skin_tabla.label.fontSize = Screen.width / 80;
		mi_skin_tabla.label.margin.top = Screen.width / 300;
		mi_skin_tabla.label.margin.right = Screen.width / 300;
		mi_skin_tabla_cabecera.label.fontSize = Screen.width / 80;
		mi_skin_tabla_cabecera.label.margin.right = Screen.width / 300;
	}

	public virtual void OnGUI()
	{
		// Table area starts 2.5% from the left and 15% from the top and spans 95% of the width.
		GUILayout.BeginArea(new Rect(Screen.width * 0.025f, Screen.height * 0.15f, Screen.width * 0.95f, Screen.height * 0.8f));
		GUILayout.BeginHorizontal();
		GUI.skin = mi_skin_tabla_cabecera;
		// The pilot column is twice as wide, and 19 columns follow (18 circuits plus Total), so a
		// row is 21 column widths, about 84% of the screen before margins.
		GUILayout.Label("PILOT", GUILayout.Width(ancho_fila * 2f));
		GUILayout.Label("BAH", GUILayout.Width(ancho_fila));
		GUILayout.Label("MAL", GUILayout.Width(ancho_fila));
		GUILayout.Label("CHI", GUILayout.Width(ancho_fila));
		GUILayout.Label("CAN", GUILayout.Width(ancho_fila));
		GUILayout.Label("ESP", GUILayout.Width(ancho_fila));
		GUILayout.Label("MON", GUILayout.Width(ancho_fila));
		GUILayout.Label("AUS", GUILayout.Width(ancho_fila));
		GUILayout.Label("TUR", GUILayout.Width(ancho_fila));
		GUILayout.Label("GBR", GUILayout.Width(ancho_fila));
		GUILayout.Label("HUN", GUILayout.Width(ancho_fila));
		GUILayout.Label("BEL", GUILayout.Width(ancho_fila));
		GUILayout.Label("ITA", GUILayout.Width(ancho_fila));
		GUILayout.Label("SIN", GUILayout.Width(ancho_fila));
		GUILayout.Label("COR", GUILayout.Width(ancho_fila));
		GUILayout.Label("IND", GUILayout.Width(ancho_fila));
		GUILayout.Label("ABU", GUILayout.Width(ancho_fila));
		GUILayout.Label("USA", GUILayout.Width(ancho_fila));
		GUILayout.Label("BRA", GUILayout.Width(ancho_fila));
		GUILayout.Label("Total", GUILayout.Width(ancho_fila));
		GUILayout.EndHorizontal();
		// The row skin replaces the header skin and stays set for the rest of OnGUI.
		GUI.skin = mi_skin_tabla;
		for (int i = 0; i < 12; i++)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Label(array_pilotos[i], GUILayout.Width(ancho_fila * 2f));
			GUILayout.Label(matriz_puntuaciones[i, 0].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 1].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 2].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 3].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 4].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 5].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 6].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 7].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 8].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 9].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 10].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 11].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 12].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 13].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 14].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 15].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 16].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(matriz_puntuaciones[i, 17].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.Label(array_puntuaciones_totales[i].ToString(), GUILayout.Width(ancho_fila));
			GUILayout.EndHorizontal();
		}
		GUILayout.EndArea();
	}

	public virtual void AjustarGUI()
	{
		// Uses the same preference as Update: full alpha when enabled; otherwise 0.3 alpha, with
		// the label's periodic highlight component switched off.
		if (PlayerPrefs.GetInt("BotonContinuarMundialActivado", 0) == 1)
		{
			Color color = guitext_boton_continuar_mundial.color;
			color.a = 1f;
			guitext_boton_continuar_mundial.color = color;
		}
		else
		{
			Color color = guitext_boton_continuar_mundial.color;
			color.a = 0.3f;
			guitext_boton_continuar_mundial.color = color;
			((IluminacionPeriodicaGUIText)guitext_boton_continuar_mundial.GetComponent(typeof(IluminacionPeriodicaGUIText))).enabled = false;
		}
		titulo.text = TextoJuego.clasificacion_campeonato_del_mundo;
		guitext_boton_continuar_mundial.text = TextoJuego.boton_continuar_mundial;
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
