using System.Linq;
using System.Net;
using System.Net.Http;
using UnityEngine;
using Xunit;

public class RankingTests
{
	static void Enviar(string circuito, float tiempo, string nombre)
	{
		Juego.Empezar("ESCENA_INTRODUCIR_DATOS_RANKING_ONLINE", () =>
		{
			VariablesGlobales.circuito_vuelta_rapida = circuito;
			VariablesGlobales.tiempo_vuelta_rapida = tiempo;
			PlayerPrefs.SetString("NombrePiloto", nombre);
		});
		Juego.Tocar("boton_subir_puntuacion_online");
		Juego.Esperar(0.1f);
	}

	static string[] Listado(string circuito)
	{
		Juego.Empezar("ESCENA_MOSTRAR_LISTADO_RANKING", () => VariablesGlobales.circuito_ranking = circuito);
		Juego.Esperar(0.1f);
		// The first GUI line is dropped, so only ranking rows are compared.
		return Motor.LineasGUI.Skip(1).ToArray();
	}

	[Fact]
	public void LaMejorVueltaSeMuestraYSeEnviaAlRanking()
	{
		Enviar("SPAIN", 83.5f, "ALONSO");
		// 83.5 seconds shows as 01:23:50: one minute, 23 seconds and 50 hundredths.
		Assert.Equal(TextoJuego.mejor_tiempo_vuelta + ": 01:23:50", Juego.Texto("guitext_tiempo_crono"));
		Assert.Equal(TextoJuego.circuito + ": SPAIN", Juego.Texto("guitext_circuito"));
		Assert.Equal(TextoJuego.datos_recibidos, Juego.Texto("guitext_info_server"));
		Assert.False(Juego.Objeto("boton_subir_puntuacion_online").activeSelf);
		Assert.Contains("1 | ALONSO | 01:23:50 | FU-2014", Listado("SPAIN"));
	}

	[Fact]
	public void ElListadoDeUnCircuitoVaDelMasRapidoAlMasLentoYSoloMuestraEseCircuito()
	{
		Enviar("MONACO", 95.25f, "LENTO");
		Enviar("MONACO", 80f, "RAPIDO");
		Assert.Equal(new[] { "1 | RAPIDO | 01:20:00 | FU-2014", "2 | LENTO | 01:35:25 | FU-2014" }, Listado("MONACO"));
		Assert.Empty(Listado("HUNGRIA"));
		Assert.Equal(TextoJuego.ranking_online + ": HUNGRIA", Juego.Texto("titulo"));
		Juego.Ir("boton_menu_rankings");
		Assert.Equal("MENU_RANKING_CIRCUITOS", Application.loadedLevelName);
	}

	[Fact]
	public void SinServidorElListadoQuedaVacio()
	{
		Enviar("COREA", 90f, "KIM");
		// Routing requests through a proxy on a free port makes them fail, so the listing is built
		// without a reachable server.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Juego.PuertoLibre());
		try
		{
			Assert.Empty(Listado("COREA"));
		}
		finally
		{
			// Restored in finally so later tests reach the server on Juego.Puerto again, even if
			// the assertion throws.
			HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Juego.Puerto);
		}
	}
}
