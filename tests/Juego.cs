using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a scene as the example does, from cleared PlayerPrefs, and drives it through Motor.
static class Juego
{
	static Juego() => Escenas.Registrar();

	public static void Empezar(string escena)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		VariablesGlobales.modo_juego = "VUELTA_RAPIDA";
		VariablesGlobales.lluvia_activa = false;
		VariablesGlobales.numero_total_vuelta_rapida = 0;
		VariablesGlobales.coche_seleccionado = 0;
		Motor.CargarEscena(escena);
	}

	public static GameObject Objeto(string nombre) => Motor.Objetos.First(g => g.name == nombre);
	public static T Componente<T>(string nombre) => Objeto(nombre).GetComponent<T>();
	public static string Texto(string nombre) => Componente<GUIText>(nombre).text;
	public static void Tocar(string boton) => Motor.Tocar(Componente<GUITexture>(boton).GetScreenRect().center);
	public static void Pulsar(string boton) => Motor.Pulsar(Componente<GUITexture>(boton).GetScreenRect().center);
	public static void Esperar(float segundos) => Programa.Esperar(segundos);

	// a tap on a button that loads another scene once its sound has played
	public static void Ir(string boton)
	{
		Tocar(boton);
		Esperar(0.3f);
	}
}
