/*
 * Static fields carry the game mode, the chosen car and race flags from one scene to the next,
 * while championship progress lives in PlayerPrefs under keys built from player and circuit
 * indices. ReiniciarCampeonato zeroes the score grid and the circuit counter, and
 * GetCircuitoSiguienteMundial uses that counter as an index into array_circuitos_mundial, so the
 * counter must stay below its 18 entries.
 */
using UnityEngine;

// Estado del juego compartido entre escenas
public class VariablesGlobales {

	//Modo de juego: "VUELTA_RAPIDA" o "WORLD_CHAMPIONSHIP"
	public static string modo_juego = "VUELTA_RAPIDA";

	//Vuelta rapida y ranking online
	public static string circuito_vuelta_rapida = "";
	public static string circuito_ranking = "";
	public static float tiempo_vuelta_rapida = 0f;
	public static int numero_total_vuelta_rapida = 0;

	//Carrera
	public static bool reproducir_musica_menus = true;
	public static bool lluvia_activa = false;
	public static bool abandonar_carrera = false;
	public static int coche_seleccionado = 0;
	public static int color_coche_seleccionado = 0;

	//Version comprada: "Version_LITE" o "Version_COMPLETA"
	public const string version = "Version_LITE";

	public static string[] array_nombres_pilotos_predeterminados = new string[] {
		"NITRO", "TURBO", "XXX", "TORQUE", "JASON", "CLINT", "MARCUS", "MAC", "MELLOW", "BRUCE", "DONOBAN"
	};

	//Circuitos del mundial en el orden de las columnas de la clasificacion
	public static string[] array_circuitos_mundial = new string[] {
		"BAHRAIN", "MALASIA", "CHINA", "CANADA", "SPAIN", "MONACO", "AUSTRALIA", "TURQUIA", "GRAN_BRETANA",
		"HUNGRIA", "BELGICA", "ITALIA", "SINGAPUR", "COREA", "INDIA", "ABU_DHABI", "USA", "BRASIL"
	};

	public static void ReiniciarCampeonato(){
		// Scores form 12 players by 18 circuits; player 3 on circuit 5, for example, uses the key
		// PUNTUACION_PLAYER_3_CIRCUITO_5.
		for(int i = 0; i < 12; i++)
			for(int j = 0; j < array_circuitos_mundial.Length; j++)
				PlayerPrefs.SetInt("PUNTUACION_PLAYER_" + i + "_CIRCUITO_" + j, 0);
		PlayerPrefs.SetInt("NumeroCircuitosDisputadosMundial", 0);
		PlayerPrefs.SetInt("Estado_Mundial", 1);
		PlayerPrefs.SetInt("BotonContinuarMundialActivado", 0);
	}

	public static string GetCircuitoSiguienteMundial(){
		return array_circuitos_mundial[PlayerPrefs.GetInt("NumeroCircuitosDisputadosMundial", 0)];
	}

	public static void GestionarCargaSiguienteCircuitoMundial(){
		// With a counter of 0 this loads CIRCUITO_BAHRAIN, the scene name that the scene builder
		// registers for each circuit.
		Application.LoadLevel("CIRCUITO_" + GetCircuitoSiguienteMundial());
	}
}
