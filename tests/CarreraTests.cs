/*
 * xUnit tests that load a race scene through Juego, with a callback that sets the game mode and
 * any prefs or globals. They then check grid placement, difficulty, weather, cameras, the pause
 * menu, abandoning, pit stops, impacts and the AI indicator. Results are read straight from scene
 * objects and components, from PlayerPrefs, RenderSettings and Time, and from the screen text
 * built by Programa.Pantalla. Time.timeScale, PlayerPrefs and VariablesGlobales are static and
 * shared by all tests, and each test begins by loading a race.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarreraTests
{
	/// <summary>
	/// The scene is CIRCUITO_ plus the circuit, e.g. CIRCUITO_SPAIN. The mode is set first, then
	/// any extra setup runs, and 0.1 s of game time is waited before any assertion.
	/// </summary>
	static void Carrera(string circuito, string modo, System.Action preparar = null)
	{
		Juego.Empezar("CIRCUITO_" + circuito, () => { VariablesGlobales.modo_juego = modo; preparar?.Invoke(); });
		Juego.Esperar(0.1f);
	}

	static GameObject Player => GameObject.FindGameObjectWithTag("Player");
	static ParametrosCoche Parametros => Player.GetComponent<ParametrosCoche>();
	/// <summary>
	/// Looks the car up by tag on every call, so it sees cars moved since; it gives null when no
	/// car has that tag, as in the lap mode test.
	/// </summary>
	static GameObject IA(int i) => GameObject.FindGameObjectWithTag("Player_IA_" + i);
	static ControlMonoplazaIA ControlIA(int i) => IA(i).GetComponent<ControlMonoplazaIA>();

	[Fact]
	public void LaCarreraColocaAlPlayerYALaIAConSusNombresColoresYMejoras()
	{
		Carrera("SPAIN", "WORLD_CHAMPIONSHIP", () =>
		{
			PlayerPrefs.SetString("Dificultad", "Medium");
			PlayerPrefs.SetString("NombrePilotoIA_3", "HUNT");
			PlayerPrefs.SetInt("ColorCocheIA_1", 7);
			PlayerPrefs.SetInt("MejorasEngine", 2);
			PlayerPrefs.SetInt("MejorasAerodinamica", 1);
		});
		// There are twelve grid points and eleven AI cars plus the player. Comparing the sorted
		// position strings checks that every point holds one car and no car stands elsewhere.
		var puntos = Enumerable.Range(1, 12).Select(i => GameObject.Find("Punto_" + i).transform.position.ToString()).ToList();
		var coches = Enumerable.Range(0, 11).Select(IA).Append(Player).Select(c => c.transform.position.ToString()).ToList();
		Assert.Equal(puntos.OrderBy(p => p), coches.OrderBy(p => p));
		Assert.All(Enumerable.Range(0, 11), i => Assert.Equal("PlayerIA", IA(i).name));
		Assert.Equal("NITRO", ControlIA(0).GetNombrePiloto());
		// The pref suffix counts from 1 while IA indices count from 0: NombrePilotoIA_3 names car
		// 2.
		Assert.Equal("HUNT", ControlIA(2).GetNombrePiloto());
		// At Medium the AI power differs by car: car 0 gets 220 and car 10 gets 200.
		Assert.Equal(220, ControlIA(0).GetEngineTorque());
		Assert.Equal(200, ControlIA(10).GetEngineTorque());
		Assert.Equal("Verde", IA(0).transform.Find("Mesh/Carroceria").renderer.material.name);
		Assert.Equal("Azul", IA(1).transform.Find("Mesh/Carroceria").renderer.material.name);
		Assert.Equal("Rojo", IA(8).transform.Find("Mesh/Carroceria").renderer.material.name);
		// Two engine upgrades and one aero upgrade over a base of 250 give 254.9, compared to
		// three decimals.
		Assert.Equal(250f + 2 * 1.6f + 1.7f, Parametros.GetEngineTorque(), 3);
		Assert.False(Juego.Componente<ControlLucesTraseras>("GameLogic").enabled);
	}

	/// <summary>
	/// Each row changes difficulty and rain together, so a row's numbers come from both. The
	/// player, with no upgrades set, reads 250 dry and 235 wet.
	/// </summary>
	[Theory]
	[InlineData("Easy", false, 210, 250)]
	[InlineData("Hard", true, 215, 235)]
	public void LaDificultadDaLaPotenciaDeLaIAYLaLluviaQuitaQuince(string dificultad, bool lluvia, int potencia_ia, float potencia_player)
	{
		Carrera("CHINA", "WORLD_CHAMPIONSHIP", () => { PlayerPrefs.SetString("Dificultad", dificultad); VariablesGlobales.lluvia_activa = lluvia; });
		Assert.Equal(potencia_ia, ControlIA(0).GetEngineTorque());
		Assert.Equal(potencia_player, Parametros.GetEngineTorque());
		// Rain shows each AI car's rear light child and enables the tail-light script; a dry race
		// leaves both off.
		Assert.Equal(lluvia, IA(0).transform.Find("LuzTraseraIA").gameObject.activeSelf);
		Assert.Equal(lluvia, Juego.Componente<ControlLucesTraseras>("GameLogic").enabled);
	}

	[Fact]
	public void LaVueltaRapidaSaleSinIAEnElPrimerPuesto()
	{
		Carrera("USA", "VUELTA_RAPIDA");
		// Lap mode places no AI car, and the player takes grid point 1.
		Assert.Null(IA(0));
		Assert.Equal(GameObject.Find("Punto_1").transform.position.ToString(), Player.transform.position.ToString());
		Assert.False(Juego.Objeto("IndicadorVehiculosIA").activeSelf);
	}

	[Fact]
	public void ElClimaFijaNieblaLuzYCielo()
	{
		Carrera("ITALIA", "VUELTA_RAPIDA", () => VariablesGlobales.lluvia_activa = true);
		Assert.Equal(FogMode.Exponential, RenderSettings.fogMode);
		Assert.Equal(0.5f, Juego.Componente<Light>("Luz_1").intensity);
		Assert.Equal("skybox_lluvia", RenderSettings.skybox.name);
		Assert.True(Juego.Objeto("particulas_lluvia").activeSelf);

		// Each Carrera loads a new scene; RenderSettings is static, so the asserts that follow
		// read what this race set.
		Carrera("SINGAPUR", "VUELTA_RAPIDA");
		Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
		Assert.False(RenderSettings.fog);
		Assert.Equal(1f, Juego.Componente<Light>("Luz_1").intensity);
		Assert.Equal("skybox_noche", RenderSettings.skybox.name);

		// Bahrain turns fog on, unlike the night race, and uses the first sunny skybox.
		Carrera("BAHRAIN", "VUELTA_RAPIDA");
		Assert.True(RenderSettings.fog);
		Assert.Equal("array_skybox_soleado_0", RenderSettings.skybox.name);
	}

	[Fact]
	public void ElBotonDeCamaraRecorreLasVistas()
	{
		Carrera("SPAIN", "VUELTA_RAPIDA");
		Assert.True(Juego.Objeto("CamaraCabina").activeSelf);
		// The first tap switches the cockpit camera to the view over the driver. The second
		// switches to the exterior camera and hides the cockpit camera and steering wheel.
		Juego.Tocar("boton_cambio_camara");
		Assert.Equal(1, Juego.Componente<CamaraCabina>("CamaraCabina").posicion_camara);
		Juego.Tocar("boton_cambio_camara");
		Assert.Equal(0, Juego.Componente<CambioCamara>("GameLogic").GetEstadoCamara());
		Assert.True(Juego.Objeto("CamaraExterior").activeSelf);
		Assert.False(Juego.Objeto("CamaraCabina").activeSelf);
		Assert.False(Juego.Objeto("VolanteMonoplazaPlayer").activeSelf);
		// A third tap stays outside but brings the follow camera to 0.8 high and 4.5 back.
		Juego.Tocar("boton_cambio_camara");
		Assert.Equal(0.8f, Juego.Componente<CarSmoothFollow>("CamaraExterior").altura);
		Assert.Equal(4.5f, Juego.Componente<CarSmoothFollow>("CamaraExterior").distancia);
	}

	[Fact]
	public void LaPausaAjustaElCocheYLoAplicaAlContinuar()
	{
		Carrera("SPAIN", "VUELTA_RAPIDA");
		Assert.DoesNotContain("guitext_ayuda_direccion", Programa.Pantalla());
		Juego.Tocar("boton_menu_ajustes");
		// Motor.Fotograma advances Time.time by frame length times timeScale, so game time stands
		// still while paused even though taps still run frames.
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("guitext_ayuda_direccion: Steering help", Programa.Pantalla());
		Assert.True(Juego.Objeto("boton_abandonar").activeSelf);
		Assert.False(Juego.Objeto("boton_result_vuelta_rapida").activeSelf);
		// The sensitivity lines are drawn before the brake lines. Motor.Control numbers sliders
		// per frame in drawing order, so slider 0 is sensitivity and slider 1 is brakes.
		Assert.Equal(new[] { "1", "-   ADJUST CONTROL SENSITIVITY   +", "1", "-   ADJUST BRAKES  +" }, Motor.LineasGUI);
		// Each Deslizar holds its value for one frame only, because Fotograma clears host input
		// after OnGUI.
		Motor.Deslizar(0, 1.3f);
		Motor.Deslizar(1, 0.2f);
		Juego.Tocar("boton_ayuda_direccion");
		Assert.False(Juego.Objeto("gui_seleccion_ayuda_direccion").activeSelf);
		Juego.Tocar("boton_sonido_musica");
		Assert.True(Juego.Componente<GestionSonidosEscena>("GameLogic").musica.mute);
		Assert.True(Juego.Objeto("marcar_silenciar_sonido_musica").activeSelf);
		Juego.Tocar("boton_sonido_motor");
		Assert.All(Juego.Componente<GestionSonidosEscena>("GameLogic").array_sonidos_fx, s => Assert.True(s.mute));
		Juego.Tocar("boton_continuar");
		Assert.Equal(1f, Time.timeScale);
		// After Continue the car keeps the chosen sensitivity of 1.3, while the brakes read 0.5
		// even though the slider was moved to 0.2.
		Assert.Equal(1.3f, Parametros.GetSensibilidadControles());
		Assert.Equal(0.5f, Parametros.GetInputFrenos());
		Assert.False(Parametros.GetAyudaDireccion());
		// No OnGUI lines remain once the menu closes; Motor clears them every frame before OnGUI
		// runs.
		Assert.Empty(Motor.LineasGUI);
		Assert.DoesNotContain("guitext_ayuda_direccion", Programa.Pantalla());

		Juego.Tocar("boton_menu_ajustes");
		// Restore brings the defaults back: sensitivity 1 and steering help on.
		Juego.Tocar("boton_restaurar");
		Juego.Tocar("boton_continuar");
		Assert.Equal(1f, Parametros.GetSensibilidadControles());
		Assert.True(Parametros.GetAyudaDireccion());
	}

	[Fact]
	public void AbandonarEnElMundialCuentaLaCarreraYSinMundialVaALaPublicidad()
	{
		Carrera("SPAIN", "WORLD_CHAMPIONSHIP");
		Juego.Tocar("boton_menu_ajustes");
		Juego.Tocar("boton_abandonar");
		// After the wait, a championship abandon has counted the race as both run and abandoned,
		// and timeScale is back from the pause's 0.
		Juego.Esperar(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("CarrerasDisputadas"));
		Assert.Equal(1, PlayerPrefs.GetInt("Abandonos"));
		Assert.True(VariablesGlobales.abandonar_carrera);
		Assert.Equal(1f, Time.timeScale);

		Carrera("SPAIN", "VUELTA_RAPIDA");
		Juego.Tocar("boton_menu_ajustes");
		Juego.Tocar("boton_abandonar");
		// Outside the championship no wait is needed before checking that the interstitial scene
		// is loaded.
		Assert.Equal("ESCENA_INTERMEDIA_INTERSTICIAL", Application.loadedLevelName);
	}

	[Fact]
	public void ConVueltasHechasLaPausaLlevaAlResultado()
	{
		// With two laps done, the pause menu hides abandon and offers the lap result, which opens
		// the online ranking entry scene.
		Carrera("SPAIN", "VUELTA_RAPIDA", () => VariablesGlobales.numero_total_vuelta_rapida = 2);
		Juego.Tocar("boton_menu_ajustes");
		Assert.False(Juego.Objeto("boton_abandonar").activeSelf);
		Juego.Tocar("boton_result_vuelta_rapida");
		Assert.Equal("ESCENA_INTRODUCIR_DATOS_RANKING_ONLINE", Application.loadedLevelName);
	}

	static void CambiarRueda(int r)
	{
		// Pulsar clicks with the mouse instead of tapping; the wheel mesh is hidden once removed
		// and shown again once fitted.
		Juego.Pulsar("gui_quitar_rueda_monoplaza_" + r);
		Assert.False(Juego.Objeto("MeshRuedaMonoplaza_" + r).activeSelf);
		Juego.Pulsar("gui_colocar_rueda_monoplaza_" + r);
		Assert.True(Juego.Objeto("MeshRuedaMonoplaza_" + r).activeSelf);
	}

	static void EntrarEnBoxes()
	{
		Carrera("SPAIN", "VUELTA_RAPIDA");
		// One wall hit before entering the pits leaves an impact count of 1, which the pit stop
		// should reset.
		Player.SendMessage("OnCollisionEnter", new Collision(Juego.Objeto("Muro")));
		Juego.Objeto("EntradaPitStop").SendMessage("OnTriggerEnter", Player.GetComponent<Collider>());
		// 3.1 s of game time pass before any pit control is used.
		Juego.Esperar(3.1f);
	}

	[Fact]
	public void ElPitStopCambiaLasCuatroRuedasYLaCarroceriaYRestauraElCoche()
	{
		EntrarEnBoxes();
		Assert.True(Player.GetComponent<ControlCochePlayer>().pit_stop);
		// The car's rigidbody stays constrained during the stop; finishing it frees the car.
		Assert.NotEqual(RigidbodyConstraints.None, Player.rigidbody.constraints);
		for (int r = 0; r < 4; r++) CambiarRueda(r);
		Juego.Pulsar("gui_desmontar_carroceria");
		Juego.Pulsar("gui_reparar_carroceria");
		Assert.False(Player.GetComponent<ControlCochePlayer>().pit_stop);
		Assert.Equal(0, Player.GetComponent<StatusCoche>().numero_impactos);
		Assert.Equal(RigidbodyConstraints.None, Player.rigidbody.constraints);
		Assert.Equal(1, Juego.Componente<EntradaPitStop>("EntradaPitStop").GetNumeroEntradasPitStop());
		// The entry is counted and the entrance collider is switched off; it is enabled again once
		// another 20.1 s have passed.
		Assert.False(Juego.Componente<Collider>("EntradaPitStop").enabled);
		Juego.Esperar(20.1f);
		Assert.True(Juego.Componente<Collider>("EntradaPitStop").enabled);
	}

	[Fact]
	public void ElPitStopNoTerminaSinLasCuatroRuedas()
	{
		EntrarEnBoxes();
		// With only wheels 0 to 2 changed, repairing the bodywork neither ends the stop nor clears
		// the impact. Fitting wheel 3 afterwards, with the bodywork already done, ends it.
		for (int r = 0; r < 3; r++) CambiarRueda(r);
		Juego.Pulsar("gui_desmontar_carroceria");
		Juego.Pulsar("gui_reparar_carroceria");
		Assert.True(Player.GetComponent<ControlCochePlayer>().pit_stop);
		Assert.Equal(1, Player.GetComponent<StatusCoche>().numero_impactos);
		CambiarRueda(3);
		Assert.False(Player.GetComponent<ControlCochePlayer>().pit_stop);
	}

	[Fact]
	public void ChocarConUnCocheIACuentaUnImpacto()
	{
		Carrera("SPAIN", "WORLD_CHAMPIONSHIP");
		// A hit with AI car 4 counts just like a wall hit.
		Player.SendMessage("OnCollisionEnter", new Collision(IA(4)));
		Assert.Equal(1, Player.GetComponent<StatusCoche>().numero_impactos);
	}

	[Fact]
	public void LosImpactosSeIgnoranDuranteUnSegundoYMedioYSoloCuentanMurosYCoches()
	{
		Carrera("SPAIN", "VUELTA_RAPIDA");
		var muro = new Collision(Juego.Objeto("Muro"));
		// A second wall hit 1.4 s later is ignored. At 1.6 s after the first hit a wall counts
		// again, while Luz_1, neither wall nor car, does not count.
		Player.SendMessage("OnCollisionEnter", muro);
		Juego.Esperar(1.4f);
		Player.SendMessage("OnCollisionEnter", muro);
		Assert.Equal(1, Player.GetComponent<StatusCoche>().numero_impactos);
		Juego.Esperar(0.2f);
		Player.SendMessage("OnCollisionEnter", new Collision(Juego.Objeto("Luz_1")));
		Assert.Equal(1, Player.GetComponent<StatusCoche>().numero_impactos);
		Player.SendMessage("OnCollisionEnter", muro);
		Assert.Equal(2, Player.GetComponent<StatusCoche>().numero_impactos);
	}

	// every AI car far away but car 3, which is put at that distance from the player along the track
	static void SituarIA(float z)
	{
		for (int i = 0; i < 11; i++) IA(i).transform.position = Player.transform.position + new Vector3(0f, 0f, 1000f);
		IA(3).transform.position = Player.transform.position + new Vector3(0f, 0f, z);
		// One frame runs Update so the indicator sees the new positions before the asserts.
		Motor.Fotograma();
	}

	[Fact]
	public void ElIndicadorMuestraElCocheIAMasCercanoPorDelante()
	{
		Carrera("SPAIN", "WORLD_CHAMPIONSHIP");
		// Car 3, 30 ahead and the only car nearby, puts its pilot name on the indicator.
		SituarIA(30f);
		Assert.True(Juego.Objeto("guitext_nombre_piloto").activeSelf);
		Assert.Equal("TORQUE", Juego.Texto("guitext_nombre_piloto"));
		Assert.True(Juego.Objeto("guitexture_fondo").activeSelf);
	}

	[Theory]
	[InlineData(90f)]
	[InlineData(-30f)]
	public void ElIndicadorSeOcultaLejosODetras(float z)
	{
		Carrera("SPAIN", "WORLD_CHAMPIONSHIP");
		// 90 ahead is too far and 30 behind is behind the player; both cases hide the name and the
		// background.
		SituarIA(z);
		Assert.False(Juego.Objeto("guitext_nombre_piloto").activeSelf);
		Assert.False(Juego.Objeto("guitexture_fondo").activeSelf);
	}
}
