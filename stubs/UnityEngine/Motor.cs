// Stand-in for the Unity engine (UnityEngine): the frame loop, messages by name, coroutines, scenes, Resources,
// PlayerPrefs, time, screen and input. Motor is the host's side: it registers scenes and resources, loads a scene,
// runs frames of 1/30 s of game time, feeds touches, clicks and typed text, and keeps the lines OnGUI drew.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Motor
	{
		internal static readonly List<GameObject> objetos = new List<GameObject>();
		static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> recursos = new Dictionary<string, Object>();
		static readonly List<Corrutina> corrutinas = new List<Corrutina>();
		internal static readonly Dictionary<(string, int), object> entradas = new Dictionary<(string, int), object>();
		internal static readonly Dictionary<string, int> controles = new Dictionary<string, int>();
		internal static List<string> grupo;
		static bool construyendo;
		static string escenaPendiente;
		static int fotograma;

		internal static Touch[] toques = new Touch[0];
		internal static bool botonRaton;
		internal static Vector3 posicionRaton;

		public const float DuracionFotograma = 1f / 30f;

		// the objects of the scene, inactive ones included
		public static IReadOnlyList<GameObject> Objetos => objetos;

		// the lines OnGUI drew in the last frame
		public static List<string> LineasGUI { get; } = new List<string>();

		// set by Application.Quit()
		public static bool Terminado { get; set; }

		public static void RegistrarEscena(string nombre, Action construir) => escenas[nombre] = construir;

		// an asset: made outside any scene, handed out by Resources.Load
		public static void RegistrarRecurso(string ruta, Func<Object> crear)
		{
			construyendo = true;
			Object recurso = crear();
			construyendo = false;
			if (recurso is GameObject g) Quitar(g);
			recursos[ruta] = recurso;
		}

		static void Quitar(GameObject g)
		{
			objetos.Remove(g);
			foreach (Transform hijo in g.transform.hijos) Quitar(hijo.gameObject);
		}

		public static void CargarEscena(string nombre)
		{
			escenaPendiente = null;
			foreach (GameObject g in objetos) g.destruido = true;
			objetos.Clear();
			corrutinas.Clear();
			LineasGUI.Clear();
			Application.loadedLevelName = nombre;
			construyendo = true;
			if (escenas.TryGetValue(nombre, out Action construir)) construir();
			construyendo = false;
			foreach (GameObject g in objetos.ToList()) Despertar(g);
		}

		internal static void PedirEscena(string nombre) => escenaPendiente = nombre;

		internal static void Registrar(GameObject g) => objetos.Add(g);

		// Awake once, on active objects, when the scene is built or the object is made or activated
		internal static void Despertar(GameObject g)
		{
			if (construyendo || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.componentes.OfType<MonoBehaviour>().ToList())
				if (!b.despierto)
				{
					b.despierto = true;
					Invocar(b, "Awake");
				}
			foreach (Transform hijo in g.transform.hijos.ToList()) Despertar(hijo.gameObject);
		}

		internal static void Invocar(MonoBehaviour b, string metodo, params object[] argumentos)
		{
			MethodInfo m = b.GetType().GetMethod(metodo, BindingFlags.Public | BindingFlags.Instance, argumentos.Select(a => a.GetType()).ToArray());
			if (m == null) return;
			object resultado;
			try { resultado = m.Invoke(b, argumentos); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
			if (resultado is IEnumerator rutina) IniciarCorrutina(b, rutina);
		}

		// the scene's behaviours as they stand; each is checked again just before its call
		static List<MonoBehaviour> Comportamientos() => objetos.ToList().SelectMany(g => g.componentes.OfType<MonoBehaviour>()).ToList();

		static bool Vivo(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static void Llamar(string metodo)
		{
			foreach (MonoBehaviour b in Comportamientos())
				if (b.iniciado && Vivo(b)) Invocar(b, metodo);
		}

		// one frame of 1/30 s of game time
		public static void Fotograma()
		{
			fotograma++;
			Time.time += DuracionFotograma * Time.timeScale;
			foreach (MonoBehaviour b in Comportamientos())
				if (b.despierto && !b.iniciado && Vivo(b))
				{
					b.iniciado = true;
					Invocar(b, "Start");
				}
			Llamar("Update");
			foreach (Corrutina c in corrutinas.ToList())
			{
				if (!c.dueno.gameObject.activeInHierarchy) corrutinas.Remove(c);
				else if (fotograma > c.fotograma && Time.time >= c.hasta && !Avanzar(c)) corrutinas.Remove(c);
			}
			Llamar("LateUpdate");
			LineasGUI.Clear();
			controles.Clear();
			Llamar("OnGUI");
			entradas.Clear();
			if (escenaPendiente != null) CargarEscena(escenaPendiente);
		}

		internal static void IniciarCorrutina(MonoBehaviour dueno, IEnumerator rutina)
		{
			var c = new Corrutina { dueno = dueno, rutina = rutina };
			if (Avanzar(c)) corrutinas.Add(c);
		}

		// runs the coroutine to its next yield; false once it has ended
		static bool Avanzar(Corrutina c)
		{
			if (!c.rutina.MoveNext()) return false;
			c.fotograma = fotograma;
			c.hasta = Time.time + (c.rutina.Current is WaitForSeconds w ? w.segundos : 0f);
			return true;
		}

		class Corrutina
		{
			public MonoBehaviour dueno;
			public IEnumerator rutina;
			public int fotograma;
			public float hasta;
		}

		// a tap: one frame with a touch that begins at the point, then a frame with no touch
		public static void Tocar(Vector2 punto)
		{
			toques = new[] { new Touch { phase = TouchPhase.Began, position = punto } };
			Fotograma();
			toques = new Touch[0];
			Fotograma();
		}

		// a click: one frame with the left button going down at the point
		public static void Pulsar(Vector3 punto)
		{
			botonRaton = true;
			posicionRaton = punto;
			Fotograma();
			botonRaton = false;
		}

		// what the host typed, set or chose for the n-th text field, slider or selection grid, for one frame
		public static void Escribir(int n, string texto) => Introducir("TextField", n, texto);
		public static void Deslizar(int n, float valor) => Introducir("HorizontalSlider", n, valor);
		public static void Elegir(int n, int indice) => Introducir("SelectionGrid", n, indice);

		static void Introducir(string control, int n, object valor)
		{
			entradas[(control, n)] = valor;
			Fotograma();
		}

		// the host's value for the next control of that kind drawn in this frame, else the control's own
		internal static T Control<T>(string control, T actual)
		{
			controles.TryGetValue(control, out int n);
			controles[control] = n + 1;
			return entradas.TryGetValue((control, n), out object valor) ? (T)valor : actual;
		}

		internal static void Dibujar(string texto)
		{
			if (grupo != null) grupo.Add(texto);
			else LineasGUI.Add(texto);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float segundos;

		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static SystemLanguage systemLanguage =>
			CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch
			{
				"es" => SystemLanguage.Spanish,
				"en" => SystemLanguage.English,
				_ => SystemLanguage.Unknown
			};

		// at the end of the frame
		public static void LoadLevel(string name) => Motor.PedirEscena(name);

		public static void Quit() => Motor.Terminado = true;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class RenderSettings
	{
		public static FogMode fogMode;
		public static float fogStartDistance, fogEndDistance, fogDensity;
		public static Color fogColor, ambientLight;
		public static bool fog;
		public static Material skybox;
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance) =>
			Motor.recursos.TryGetValue(path, out Object recurso) && systemTypeInstance.IsInstanceOfType(recurso) ? recurso : null;
	}

	// kept in memory
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => valores.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => valores[key] = value;
		public static string GetString(string key, string defaultValue = "") => valores.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => valores[key] = value;
		public static void DeleteAll() => valores.Clear();
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		public static int touchCount => Motor.toques.Length;
		public static Touch[] touches => (Touch[])Motor.toques.Clone();
		public static Touch GetTouch(int index) => Motor.toques[index];
		public static bool GetMouseButtonDown(int button) => button == 0 && Motor.botonRaton;
		public static Vector3 mousePosition => Motor.posicionRaton;
	}
}
