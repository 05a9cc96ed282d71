/*
 * Gives the engine a builder for each scene name and a factory for each Resources path: Menu for
 * the menu scripts, Carrera for every circuit, and cars and coloured materials for the race. Each
 * builder calls Empezar, adds its scripts and hands each one to Cablear. Cablear fills every empty
 * public reference field by reflection through Crear, and keeps what it made in hechos so that
 * same-named fields across the scene share one object. Carrera then fetches some of those objects
 * by field name through Hecho, so wiring has to come before hiding or reparenting them.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// The host's part that the Unity editor's scene files play in the game: it builds each scene's objects by the names
// the scripts load, and registers the cars and materials that the race loads from Resources.
public static class Escenas
{
	/// <summary>
	/// Each name becomes a scene "CIRCUITO_" plus the name, built by Carrera. The list matches
	/// VariablesGlobales.array_circuitos_mundial, whose entries
	/// GestionarCargaSiguienteCircuitoMundial loads with the same prefix.
	/// </summary>
	public static readonly string[] Circuitos = {
		"BAHRAIN", "MALASIA", "CHINA", "CANADA", "SPAIN", "MONACO", "AUSTRALIA", "TURQUIA", "GRAN_BRETANA",
		"HUNGRIA", "BELGICA", "ITALIA", "SINGAPUR", "COREA", "INDIA", "ABU_DHABI", "USA", "BRASIL"
	};

	// objects made for the scene being built, by field name: fields of the same name share one object
	static readonly Dictionary<string, object> hechos = new Dictionary<string, object>();
	static int botones;

	public static void Registrar()
	{
		Motor.RegistrarEscena("EscenaPresentacion", Menu<EscenaPresentacion>);
		Motor.RegistrarEscena("MENU_PRINCIPAL", Menu<EscenaMenuInicio>);
		Motor.RegistrarEscena("ESCENA_ALERTA_BORRAR_DATOS", Menu<EscenaAlertaBorrarDatos>);
		Motor.RegistrarEscena("ESCENA_CONFIGURACION_MONOPLAZA", Menu<EscenaConfiguracionMonoplaza>);
		Motor.RegistrarEscena("ESCENA_LISTADO_CLASIFICACION", Menu<EscenaListadoClasificacion>);
		Motor.RegistrarEscena("MENU_RANKING_CIRCUITOS", Menu<EscenaRankingCircuitos>);
		Motor.RegistrarEscena("ESCENA_MOSTRAR_LISTADO_RANKING", Menu<EscenaListadoTiempos>);
		Motor.RegistrarEscena("MENU_OPTIONS", Menu<EscenaOpciones>);
		Motor.RegistrarEscena("MENU_OPTIONS_CONTROL_SETTINGS", Menu<EscenaOpcionesControlSetting>);
		Motor.RegistrarEscena("MENU_OPTIONS_RACING", Menu<EscenaOpcionesCarrera>);
		Motor.RegistrarEscena("ESCENA_CONFIGURACION_PARRILLA", Menu<EscenaConfiguracionParrilla>);
		Motor.RegistrarEscena("ESCENA_INTRODUCIR_DATOS_RANKING_ONLINE", Menu<EscenaIntroducirDatosRankingOnline>);
		Motor.RegistrarEscena("EscenaCircuitos", Menu<EscenaCircuitos>);
		Motor.RegistrarEscena("EscenaIntroducirNombre", Menu<EscenaIntroducirNombre>);
		Motor.RegistrarEscena("EscenaLogrosYEstadisticas", Menu<EscenaLogrosYEstadisticas>);
		Motor.RegistrarEscena("EscenaPrecarga", Menu<EscenaPrecarga>);
		foreach (string circuito in Circuitos) Motor.RegistrarEscena("CIRCUITO_" + circuito, Carrera);

		// RegistrarRecurso runs the factory at once, so each car is built a single time while
		// Registrar runs, and every Resources.Load of the path returns that object.
		Motor.RegistrarRecurso("Coches_Player/Formula1_Player_0", () => CochePlayer("Formula1_Player_0"));
		Motor.RegistrarRecurso("Coches_Player/Formula1_Player_1", () => CochePlayer("Formula1_Player_1"));
		Motor.RegistrarRecurso("Coches_IA/Formula1_IA", CocheIA);
		foreach (string color in new[] { "Rojo", "Azul", "Gris", "Negro", "Morado", "Blanco", "Amarillo", "Verde" })
			Motor.RegistrarRecurso("MaterialesIA/" + color, () => new Material { name = color });
	}

	// a menu: one object with the script and the button sound, and an object for each field the script leaves empty
	static void Menu<T>() where T : MonoBehaviour
	{
		// Clearing first keeps this scene's fields from reusing objects made for the previous one.
		// The engine holds Awake back until the whole scene is built, so Cablear fills the fields
		// before any script wakes.
		Empezar();
		var objeto = new GameObject(typeof(T).Name);
		Sonido(objeto);
		Cablear(objeto.AddComponent<T>());
	}

	static void Carrera()
	{
		Empezar();
		var logica = new GameObject("GameLogic");
		// All eight scripts share the GameLogic object and are wired in this order, so a field
		// name that two of them declare with fitting types gets one shared object.
		foreach (Type tipo in new[] { typeof(ConfiguradorPartida), typeof(ControlLucesTraseras), typeof(CambioCamara), typeof(GUICarrera),
			typeof(ConfiguracionRenderSetting), typeof(MenuAjustes_Y_Pausa), typeof(Controles), typeof(GestionSonidosEscena) })
			Cablear(logica.AddComponent(tipo));
		var render = logica.GetComponent<ConfiguracionRenderSetting>();
		render.intensidad_luz_despejado = 1f;
		render.intensidad_luz_lluvia = 0.5f;

		new GameObject("Luz_1").AddComponent<Light>();
		// Twelve points zigzag along z, 8 apart: Punto_1 at (-2, 0, 0), Punto_2 at (2, 0, 8),
		// Punto_12 at (2, 0, 88).
		for (int i = 0; i < 12; i++)
			new GameObject("Punto_" + (i + 1)).transform.position = new Vector3(i % 2 == 0 ? -2f : 2f, 0f, 8f * i);

		// cameras a little behind the first slot, looking along the grid
		Camara("CamaraCabina", "ObjetoCamaraCabina", new Vector3(-2f, 1f, -3f)).AddComponent<CamaraCabina>();
		// Camara returns the holder, so the camera scripts sit on the parent while the Camera
		// component sits on the child at the given point.
		Camara("CamaraExterior", "ObjetoCamaraExterior", new Vector3(-2f, 1.5f, -4f)).AddComponent<CarSmoothFollow>();
		new GameObject("VolanteMonoplazaPlayer");

		var indicador = new GameObject("IndicadorVehiculosIA");
		Cablear(indicador.AddComponent<IndicadorVehiculosIA>());

		// what the pause shows starts hidden; the texts that the pause and the indicator show as a whole stand under them
		foreach (string nombre in new[] { "boton_continuar", "boton_abandonar", "boton_result_vuelta_rapida", "guitext_boton_continuar",
			"guitext_boton_abandonar", "guitext_boton_result_vuelta_rapida", "boton_ayuda_direccion", "boton_restaurar",
			"gui_seleccion_ayuda_direccion", "textos", "boton_sonido_motor", "boton_sonido_musica", "marcar_silenciar_sonido_motor",
			"marcar_silenciar_sonido_musica", "fondo_oscuro" })
			Hecho(nombre).SetActive(false);
		Hecho("guitext_ayuda_direccion").transform.parent = Hecho("textos").transform;
		Hecho("guitext_restaurar_configuracion").transform.parent = Hecho("textos").transform;
		Hecho("guitext_nombre_piloto").transform.parent = indicador.transform;
		Hecho("guitexture_fondo").transform.parent = indicador.transform;

		var pit = new GameObject("EntradaPitStop");
		pit.AddComponent<Collider>();
		Sonido(pit);
		Cablear(pit.AddComponent<EntradaPitStop>());

		new GameObject("Muro") { tag = "Muro" }.AddComponent<Collider>();
	}

	static void Empezar()
	{
		hechos.Clear();
		botones = 0;
	}

	/// <summary>
	/// Values in hechos are either GameObjects or components, and a component resolves to its
	/// object. A name that no wired field declared throws KeyNotFoundException.
	/// </summary>
	static GameObject Hecho(string nombre) => hechos[nombre] as GameObject ?? ((Component)hechos[nombre]).gameObject;

	static GameObject Camara(string nombre, string nombre_camara, Vector3 posicion)
	{
		var soporte = new GameObject(nombre);
		var camara = new GameObject(nombre_camara);
		camara.transform.parent = soporte.transform;
		camara.transform.position = posicion;
		camara.AddComponent<Camera>();
		return soporte;
	}

	static GameObject CochePlayer(string nombre)
	{
		// The Player tag is what ControlMonoplazaIA.GetDistanciaAlPlayer searches for.
		var coche = new GameObject(nombre) { tag = "Player" };
		coche.AddComponent<ParametrosCoche>();
		coche.AddComponent<ControlCochePlayer>();
		coche.AddComponent<StatusCoche>();
		coche.AddComponent<Collisionador>().sonido_impacto = Sonido(coche);
		coche.AddComponent<Rigidbody>();
		coche.AddComponent<Collider>();
		// Wheels 0 and 1 sit in front at z 1.5 and wheels 2 and 3 behind at -1.5. Even indices go
		// left at x -1.2, odd ones right at 1.2.
		for (int i = 0; i < 4; i++)
			Hijo(coche, "MeshRuedaMonoplaza_" + i).transform.localPosition = new Vector3(i % 2 == 0 ? -1.2f : 1.2f, 0.3f, i < 2 ? 1.5f : -1.5f);
		return coche;
	}

	static GameObject CocheIA()
	{
		var coche = new GameObject("Formula1_IA");
		coche.AddComponent<ControlMonoplazaIA>();
		coche.AddComponent<Rigidbody>();
		coche.AddComponent<Collider>();
		Hijo(Hijo(coche, "Mesh"), "Carroceria").AddComponent<Renderer>();
		Hijo(coche, "LuzTraseraIA");
		Hijo(coche, "EstelaAguaIA");
		return coche;
	}

	static GameObject Hijo(GameObject padre, string nombre)
	{
		var hijo = new GameObject(nombre);
		hijo.transform.parent = padre.transform;
		return hijo;
	}

	static AudioSource Sonido(GameObject objeto)
	{
		var sonido = objeto.AddComponent<AudioSource>();
		sonido.clip = Clip("clip");
		return sonido;
	}

	// a blank clip of a fraction of a second
	static AudioClip Clip(string nombre) => new AudioClip { name = nombre, length = 0.2f };

	// every public field the script leaves empty gets a new object named after the field; arrays are 8 long
	static void Cablear(Component script)
	{
		foreach (FieldInfo campo in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (campo.GetValue(script) != null || campo.FieldType.IsValueType || campo.FieldType == typeof(string)) continue;
			// An entry is reused only when its type fits the field; otherwise a new object
			// replaces it. For example, a GameObject field named like an earlier AudioSource field
			// gets a fresh GameObject, and scripts wired later see that one.
			if (!hechos.TryGetValue(campo.Name, out object valor) || !campo.FieldType.IsInstanceOfType(valor))
				hechos[campo.Name] = valor = Crear(campo.FieldType, campo.Name);
			campo.SetValue(script, valor);
		}
	}

	static object Crear(Type tipo, string nombre)
	{
		if (tipo.IsArray)
		{
			// Arrays get 8 elements made by the same rules, each named with a suffix: a field
			// named luces gives luces_0 to luces_7.
			var lista = System.Array.CreateInstance(tipo.GetElementType(), 8);
			for (int i = 0; i < 8; i++) lista.SetValue(Crear(tipo.GetElementType(), nombre + "_" + i), i);
			return lista;
		}
		if (!typeof(Component).IsAssignableFrom(tipo) && tipo != typeof(GameObject))
		{
			// Types that are neither components nor GameObject are treated as assets: clips get
			// the blank clip, and others are built with their parameterless constructor.
			if (tipo == typeof(AudioClip)) return Clip(nombre);
			var recurso = (UnityEngine.Object)Activator.CreateInstance(tipo);
			recurso.name = nombre;
			return recurso;
		}
		var objeto = new GameObject(nombre);
		if (nombre.StartsWith("carroceria") || nombre.StartsWith("aleron"))
			objeto.AddComponent<Renderer>().materials = new Material[2];
		// That script reads its GUIText in Awake. The component of the field's type is added
		// below, and Awake waits until the scene is built, so a GUIText field of this name is
		// found.
		if (nombre == "guitext_boton_continuar_mundial") objeto.AddComponent<IluminacionPeriodicaGUIText>();
		if (tipo == typeof(GameObject)) return objeto;
		if (tipo == typeof(AudioSource)) return Sonido(objeto);
		Component componente = objeto.AddComponent(tipo);
		if (componente is GUITexture boton)
		{
			// each button on its own rectangle of a 10 × 12 grid
			boton.transform.localScale = Vector3.zero;
			// Zero scale and zero position make the screen rect equal pixelInset. Button 0 lands
			// at (0, 0), 9 at (1152, 0), 10 at (0, 60) and 25 at (640, 120), each 120 × 50 inside
			// a 128 × 60 cell.
			boton.pixelInset = new Rect(botones % 10 * 128, botones / 10 * 60, 120, 50);
			botones++;
		}
		return componente;
	}
}
