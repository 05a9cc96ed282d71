/*
 * Fills a statistics screen once, when the scene starts. Each caption label gets its text from
 * TextoJuego, and each value label gets an integer counter read from PlayerPrefs. Two values are
 * worked out from those counters: the average points per race, and a rating out of 10 equal to
 * that average divided by 2.5. Nothing updates afterwards, so the screen shows the stored values
 * as they were when it opened.
 */
using UnityEngine;

[System.Serializable]
public class EscenaLogrosYEstadisticas : MonoBehaviour {
	
	public GUIText guitext_carreras_disputadas;
	public GUIText guitext_campeonatos_ganados;
	public GUIText guitext_grandes_premios_ganados;
	public GUIText guitext_segundos_puestos;
	public GUIText guitext_terceros_puestos;
	public GUIText guitext_abandonos;
	public GUIText guitext_total_puntos_conseguidos;
	public GUIText guitext_media_puntos_carrera;
	public GUIText guitext_categoria_piloto;
	
	
	public GUIText guitext_datos_carreras_disputadas;
	public GUIText guitext_datos_campeonatos_ganados;
	public GUIText guitext_datos_grandes_premios_ganados;
	public GUIText guitext_datos_segundos_puestos;
	public GUIText guitext_datos_terceros_puestos;
	public GUIText guitext_datos_abandonos;
	public GUIText guitext_datos_total_puntos_conseguidos;
	public GUIText guitext_datos_media_puntos_carrera;
	public GUIText guitext_datos_categoria_piloto;
	
	public GUIText titulo;
	
	public GUIText guitext_informacion_estadisticas;
	
	private float media_puntos_totales;
	
	public void Start () {
		AjustarGUI();
	}
	
	public void AjustarGUI () {
		titulo.text = TextoJuego.logros_y_estadisticas;
		
		guitext_carreras_disputadas.text = TextoJuego.carreras_disputadas;
		guitext_campeonatos_ganados.text = TextoJuego.campeonatos_ganados;
		guitext_grandes_premios_ganados.text = TextoJuego.grandes_premios_ganados;
		guitext_segundos_puestos.text = TextoJuego.segundos_puestos;
		guitext_terceros_puestos.text = TextoJuego.terceros_puestos;
		guitext_abandonos.text = TextoJuego.abandonos;
		guitext_total_puntos_conseguidos.text = TextoJuego.total_puntos_conseguidos;
		guitext_media_puntos_carrera.text = TextoJuego.media_puntos_carrera;
		guitext_categoria_piloto.text = TextoJuego.categoria_piloto;
		
		
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a new player sees zeros
		// rather than an error.
		guitext_datos_carreras_disputadas.text = PlayerPrefs.GetInt("CarrerasDisputadas").ToString();
		guitext_datos_campeonatos_ganados.text = PlayerPrefs.GetInt("CampeonatosGanados").ToString();
		guitext_datos_grandes_premios_ganados.text = PlayerPrefs.GetInt("CarrerasGanadas").ToString();
		guitext_datos_segundos_puestos.text = PlayerPrefs.GetInt("SegundosPuestos").ToString();
		guitext_datos_terceros_puestos.text = PlayerPrefs.GetInt("TercerosPuestos").ToString();
		guitext_datos_abandonos.text = PlayerPrefs.GetInt("Abandonos").ToString();
		guitext_datos_total_puntos_conseguidos.text = PlayerPrefs.GetInt("PuntosTotalesGlobales").ToString();
		
		guitext_informacion_estadisticas.text = TextoJuego.informacion_estadisticas;
		
		
		// Checking the race count first avoids dividing by zero; with no races, fixed placeholders
		// "---" and "0/10" are shown instead.
		if (PlayerPrefs.GetInt("CarrerasDisputadas") > 0 ) {
				
				// The float cast stops integer division: 50 points over 4 races gives 12.5 here,
				// where int division would give 12.
				media_puntos_totales = (float)PlayerPrefs.GetInt("PuntosTotalesGlobales") / PlayerPrefs.GetInt("CarrerasDisputadas");
				
				guitext_datos_media_puntos_carrera.text = System.Math.Round((double)media_puntos_totales, 2).ToString();
				
				// Example: 50 points over 4 races gives an average of 12.5, and 12.5 / 2.5 gives
				// "5/10"; 10 points over 3 races gives 3.33 and "1.33/10".
				guitext_datos_categoria_piloto.text = System.Math.Round((double)(media_puntos_totales/2.5f), 2).ToString() + "/10";
				
			}
			else {
				guitext_datos_media_puntos_carrera.text = "---";
				guitext_datos_categoria_piloto.text =  "0" + "/10";
			}
		
	}
	
}
