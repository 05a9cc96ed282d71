using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene as the example does, from cleared PlayerPrefs, and drives it through Motor.
static class Juego
{
	// the ranking's stand-in on this machine, reached as the http proxy
	public static readonly int Puerto = PuertoLibre();

	static Juego()
	{
		Escenas.Registrar();
		ServidorRanking.Iniciar(Puerto);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + Puerto);
	}

	public static int PuertoLibre()
	{
		var l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return puerto;
	}

	// what the earlier screens or the race would leave behind is set in preparar, before the scene is built
	public static void Empezar(string escena, System.Action preparar = null)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		VariablesGlobales.modo_juego = "VUELTA_RAPIDA";
		VariablesGlobales.lluvia_activa = false;
		VariablesGlobales.numero_total_vuelta_rapida = 0;
		VariablesGlobales.coche_seleccionado = 0;
		preparar?.Invoke();
		Motor.CargarEscena(escena);
	}

	public static GameObject Objeto(string nombre) => Programa.Objeto(nombre);
	public static T Componente<T>(string nombre) => Objeto(nombre).GetComponent<T>();
	public static string Texto(string nombre) => Componente<GUIText>(nombre).text;
	public static void Tocar(string boton) => Motor.Tocar(Programa.Boton(boton).GetScreenRect().center);
	public static void Pulsar(string boton) => Motor.Pulsar(Programa.Boton(boton).GetScreenRect().center);
	public static void Esperar(float segundos) => Programa.Esperar(segundos);

	// a tap on a button that loads another scene once its sound has played
	public static void Ir(string boton)
	{
		Tocar(boton);
		Esperar(0.3f);
	}
}
