/*
 * Runs the game as a text session. It registers the scenes, loads the splash scene, then reads one
 * command per line. Each command becomes a tap, a click, GUI input, a collision, a wait, or a
 * direct change to prefs or global fields, and the screen is printed after it. Engine frames
 * advance only through these commands. A command that answers with text prints that instead of the
 * screen, and any exception prints just its message.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The example: does the host's part. It starts the game at the splash scene, reads commands from standard input
// and, after each, prints the screen: the scene's name, every active GUIText and the lines OnGUI drew.
public static class Programa
{
	public static void Main()
	{
		Escenas.Registrar();
		Motor.CargarEscena("EscenaPresentacion");
		Console.WriteLine(Pantalla());
		string linea;
		// Stops when the game has called Application.Quit, when input ends, or on salir; blank
		// lines are skipped.
		while (!Motor.Terminado && (linea = Console.ReadLine()) != null)
		{
			// At most three words: the third keeps the rest of the line, spaces included, so
			// escribir can type text containing spaces.
			string[] orden = linea.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (orden.Length == 0) continue;
			if (orden[0] == "salir") break;
			try
			{
				Console.WriteLine(Ejecutar(orden) ?? Pantalla());
			}
			catch (Exception e)
			{
				// Missing words, unknown names and failed parses all end here, so one bad line
				// leaves the session running.
				Console.WriteLine(e.Message);
			}
		}
	}

	// what the command answers instead of the screen, else null
	static string Ejecutar(string[] orden)
	{
		// A missing word throws; Main prints the message, which names the command.
		string Arg(int i) => orden.Length > i ? orden[i] : throw new ArgumentException($"'{orden[0]}' needs more words");
		switch (orden[0])
		{
			case "escena":
				Motor.CargarEscena(Arg(1));
				// CargarEscena only runs Awake; this frame adds Start, Update and OnGUI before the
				// screen is printed.
				Motor.Fotograma();
				break;
			// Aims at the centre of the button's screen rect; a tap spans two frames, a click one.
			case "tocar": Motor.Tocar(Boton(Arg(1)).GetScreenRect().center); break;
			case "pulsar": Motor.Pulsar(Boton(Arg(1)).GetScreenRect().center); break;
			case "escribir": Motor.Escribir(int.Parse(Arg(1)), orden.Length > 2 ? orden[2] : ""); break;
			case "deslizar": Motor.Deslizar(int.Parse(Arg(1)), float.Parse(Arg(2), CultureInfo.InvariantCulture)); break;
			case "elegir": Motor.Elegir(int.Parse(Arg(1)), int.Parse(Arg(2))); break;
			case "esperar": Esperar(float.Parse(Arg(1), CultureInfo.InvariantCulture)); break;
			case "chocar":
				// The player car receives a collision with the named object, then a frame runs so
				// the reaction shows on screen.
				Jugador().SendMessage("OnCollisionEnter", new Collision(Objeto(Arg(1))));
				Motor.Fotograma();
				break;
			case "entrar":
				// The named object receives a trigger entry carrying the player's collider.
				Objeto(Arg(1)).SendMessage("OnTriggerEnter", Jugador().GetComponent<Collider>());
				Motor.Fotograma();
				break;
			case "ver": return Ver(Objeto(Arg(1)));
			case "pref":
				// A value that parses as an integer is stored with SetInt, so GetString on that
				// key returns its default; anything else is stored as a string.
				if (int.TryParse(Arg(2), out int entero)) PlayerPrefs.SetInt(Arg(1), entero);
				else PlayerPrefs.SetString(Arg(1), Arg(2));
				break;
			case "fijar": Fijar(Arg(1), Arg(2)); break;
			default: return $"Unknown command '{orden[0]}' (escena, tocar, pulsar, escribir, deslizar, elegir, esperar, chocar, entrar, ver, pref, fijar, salir)";
		}
		return null;
	}

	public static void Esperar(float segundos)
	{
		// Whole frames covering the time: 0.1 s gives 3 frames, 1.4 s gives 42. The 0.001 absorbs
		// float error in the division, which would otherwise round an exact multiple up by one
		// frame. A zero or negative wait runs no frame.
		for (int i = (int)Math.Ceiling(segundos / Motor.DuracionFotograma - 0.001f); i > 0; i--) Motor.Fotograma();
	}

	/// <summary>
	/// Inactive objects are searched too; with duplicate names the first registered wins.
	/// </summary>
	public static GameObject Objeto(string nombre) =>
		Motor.Objetos.FirstOrDefault(g => g.name == nombre) ?? throw new ArgumentException($"No object '{nombre}' in this scene");

	public static GUITexture Boton(string nombre) =>
		Objeto(nombre).GetComponent<GUITexture>() ?? throw new ArgumentException($"'{nombre}' is not a GUITexture");

	static GameObject Jugador() =>
		GameObject.FindGameObjectWithTag("Player") ?? throw new ArgumentException("No player car in this scene");

	// a VariablesGlobales field, as the race code would leave it
	static void Fijar(string campo, string valor)
	{
		FieldInfo f = typeof(VariablesGlobales).GetField(campo) ?? throw new ArgumentException($"VariablesGlobales has no field '{campo}'");
		if (f.IsLiteral) throw new ArgumentException($"'{campo}' is fixed");
		// Converts the text to the field's type with invariant culture (1.5, true); a failed
		// conversion throws into Main's catch.
		f.SetValue(null, Convert.ChangeType(valor, f.FieldType, CultureInfo.InvariantCulture));
	}

	public static string Pantalla()
	{
		// The scene name comes first, then each enabled GUIText of an active object in scene
		// order, then the OnGUI lines of the last frame.
		var lineas = new List<string> { "== " + Application.loadedLevelName };
		foreach (GameObject g in Motor.Objetos.Where(g => g.activeInHierarchy))
			foreach (GUIText t in g.GetComponents<GUIText>())
				if (t.enabled) lineas.Add($"{g.name}: {t.text}");
		lineas.AddRange(Motor.LineasGUI);
		return string.Join(Environment.NewLine, lineas);
	}

	static string Ver(GameObject g)
	{
		var lineas = new List<string> { $"{g.name}: active {g.activeSelf}, in hierarchy {g.activeInHierarchy}, position {g.transform.position}" };
		foreach (Component c in g.GetComponents<Component>())
		{
			lineas.Add("  " + c.GetType().Name);
			// Public and private instance fields are listed; fields declared internal are left
			// out.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(f => !f.IsAssembly))
				lineas.Add($"    {f.Name} = {Texto(f.GetValue(c))}");
		}
		return string.Join(Environment.NewLine, lineas);
	}

	/// <summary>
	/// Arrays print as [a, b], nested arrays recursively; numbers use invariant culture.
	/// </summary>
	static string Texto(object valor) =>
		valor is null ? "null" : valor is Array lista ? "[" + string.Join(", ", lista.Cast<object>().Select(Texto)) + "]" : Convert.ToString(valor, CultureInfo.InvariantCulture);
}
