using UnityEngine;
using System.Collections;

//Script asociado al objeto trigger de entrada al pitstop
[System.Serializable]
public class EntradaPitStop : MonoBehaviour 
{

	//Ruedas de los monoplazas
	GameObject rueda_monoplaza_0;
	GameObject rueda_monoplaza_1;
	GameObject rueda_monoplaza_2;
	GameObject rueda_monoplaza_3;


	//Botones para retirar ruedas y para colocarlas
	public GUITexture gui_quitar_rueda_monoplaza_0;
	public GUITexture gui_quitar_rueda_monoplaza_1;
	public GUITexture gui_quitar_rueda_monoplaza_2;
	public GUITexture gui_quitar_rueda_monoplaza_3;

	public GUITexture gui_colocar_rueda_monoplaza_0;
	public GUITexture gui_colocar_rueda_monoplaza_1;
	public GUITexture gui_colocar_rueda_monoplaza_2;
	public GUITexture gui_colocar_rueda_monoplaza_3;

	//Botones para desmonatar y arreglar la carrocería
	public GUITexture gui_desmontar_carroceria;
	public GUITexture gui_reparar_carroceria;


	//Variables de control del cambio de las 4 ruedas y la carrocería
	int ruedas_cambiadas;
	bool carroceria_cambiada;

	//Sonido del objeto
	AudioSource sound_atornillador;


	//Scripts del player
	ControlCochePlayer script_control_coche_player;
	StatusCoche script_status_coche;

	//Script que posee los datos de la cámara activa en cada momento
	GUICarrera script_informacion_gui_carrera;
	CambioCamara script_cambio_camara;


	//Player que realizará el pitstop
	GameObject player;

	//Número de pit_stops para saber la máxima velocidad del coche
	int numero_entradas_pitstop;


	//Cámaras
	Camera camara_exterior;
	Camera camara_cabina;

	/// <summary>
	/// Counts finished pit stops. The count rises only in FinalizarPitStop, not when the trigger is
	/// entered.
	/// </summary>
	public virtual int GetNumeroEntradasPitStop()
	{
		return numero_entradas_pitstop;
	}

	/// <summary>
	/// SituarGUIInicio runs here, before any Start or Update, so all ten buttons are already hidden
	/// and off screen on the first frame.
	/// </summary>
	public virtual void Awake()
	{
		//Asociamos las variables de cámara
		camara_cabina = GameObject.Find("ObjetoCamaraCabina").GetComponent(typeof(Camera)) as Camera;
		camara_exterior = GameObject.Find("ObjetoCamaraExterior").GetComponent(typeof(Camera)) as Camera;
		//Situar gui's fuera de la pantalla
		SituarGUIInicio ();
		//Asociamos el sonido
		sound_atornillador = GetComponent(typeof(AudioSource)) as AudioSource;
	}

	// Use this for initialization
	public virtual void Start () 
	{
		//Asociamos los monoplazas y sus ruedas a sus respectivas variables
		rueda_monoplaza_0 = GameObject.Find("MeshRuedaMonoplaza_0");
		rueda_monoplaza_1 = GameObject.Find("MeshRuedaMonoplaza_1");
		rueda_monoplaza_2 = GameObject.Find("MeshRuedaMonoplaza_2");
		rueda_monoplaza_3 = GameObject.Find("MeshRuedaMonoplaza_3");

		// The player must carry the Player tag, ControlCochePlayer and StatusCoche, and a
		// GameLogic object must exist; a missing object makes these calls throw.
		player = GameObject.FindGameObjectWithTag("Player");
		script_control_coche_player = player.GetComponent(typeof(ControlCochePlayer)) as ControlCochePlayer;
		script_status_coche = player.GetComponent(typeof(StatusCoche)) as StatusCoche;
		script_informacion_gui_carrera = GameObject.Find("GameLogic").GetComponent(typeof(GUICarrera)) as GUICarrera;
		script_cambio_camara = GameObject.Find("GameLogic").GetComponent(typeof(CambioCamara)) as CambioCamara;

	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		//Comprobamos si se ha pulsado alguno de los botones para retirar alguna rueda
		if (Input.GetMouseButtonDown(0)) 
		{
			//Botón izq arriba desactivado
			if(gui_quitar_rueda_monoplaza_0.HitTest(Input.mousePosition) 
			   &&  gui_quitar_rueda_monoplaza_0.gameObject.activeSelf)
			{
				//Ocultar rueda
				rueda_monoplaza_0.SetActive(false);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Activar botón colocación
				ActivarBotonColocarRueda(0);

			}
			//Botón derecho arriba desactivado
			else if(gui_quitar_rueda_monoplaza_1.HitTest(Input.mousePosition) 
			   &&  gui_quitar_rueda_monoplaza_1.gameObject.activeSelf)
			{
				//Ocultar rueda
				rueda_monoplaza_1.SetActive(false);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Activar botón colocación
				ActivarBotonColocarRueda(1);
				
			}
			//Botón izq abajo desactivado
			else if(gui_quitar_rueda_monoplaza_2.HitTest(Input.mousePosition)
			   &&  gui_quitar_rueda_monoplaza_2.gameObject.activeSelf)
			{
				//Ocultar rueda
				rueda_monoplaza_2.SetActive(false);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Activar botón colocación
				ActivarBotonColocarRueda(2);
				
			}
			//Botón derecha abajo desactivado
			else if(gui_quitar_rueda_monoplaza_3.HitTest(Input.mousePosition) 
			   &&  gui_quitar_rueda_monoplaza_3.gameObject.activeSelf)
			{
				//Ocultar rueda
				rueda_monoplaza_3.SetActive(false);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Activar botón colocación
				ActivarBotonColocarRueda(3);
				
			}


			//Comprobamos se se ha pulsado alguno de los botones para colocar las ruedas
			//Botón izq arriba
			else if(gui_colocar_rueda_monoplaza_0.HitTest(Input.mousePosition) 
			        &&  gui_colocar_rueda_monoplaza_0.gameObject.activeSelf)
			{
				//Aumentamos el número de ruedas cambiadas
				ruedas_cambiadas++;
				//Mostrar rueda
				rueda_monoplaza_0.SetActive(true);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Desactivar botón colocación
				gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);
				
				// Only one button acts per click: the first hit in this else-if chain.
				// Deactivating is not enough on its own, so x is also set to Screen.width. That
				// puts the rectangle's left edge on the right border, out of view, as
				// SituarGUIInicio does for every button.
				int aux = Screen.width;
				// Rect is a struct, so pixelInset is copied, changed and assigned back. Writing
				// pixelInset.x directly does not compile.
				Rect rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.x = aux;
				gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;

			}
			//Botón derecho arriba
			else if(gui_colocar_rueda_monoplaza_1.HitTest(Input.mousePosition) 
			        &&  gui_colocar_rueda_monoplaza_1.gameObject.activeSelf)
			{
				//Aumentamos el número de ruedas cambiadas
				ruedas_cambiadas++;
				//Mostrar rueda
				rueda_monoplaza_1.SetActive(true);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Desactivar botón colocación
				gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);

				int aux = Screen.width;
				Rect rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.x = aux;
				gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				
			}
			//Botón izq abajo
			else if(gui_colocar_rueda_monoplaza_2.HitTest(Input.mousePosition)
			        &&  gui_colocar_rueda_monoplaza_2.gameObject.activeSelf)
			{
				//Aumentamos el número de ruedas cambiadas
				ruedas_cambiadas++;
				//Mostrar rueda
				rueda_monoplaza_2.SetActive(true);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Desactivar botón colocación
				gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);

				int aux = Screen.width;
				Rect rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.x = aux;
				gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				
			}
			//Botón derecha abajo
			else if(gui_colocar_rueda_monoplaza_3.HitTest(Input.mousePosition) 
			        &&  gui_colocar_rueda_monoplaza_3.gameObject.activeSelf)
			{
				//Aumentamos el número de ruedas cambiadas
				ruedas_cambiadas++;
				//Mostrar rueda
				rueda_monoplaza_3.SetActive(true);
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Desactivar botón colocación
				gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);

				int aux = Screen.width;
				Rect rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.x = aux;
				gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
				
			}

			//Comprobamos se se ha pulsado alguno de los botones para desmontar/reparar la carrocería
			//Botón desmontar la carrocería
			else if(gui_desmontar_carroceria.HitTest(Input.mousePosition) 
			        &&  gui_desmontar_carroceria.gameObject.activeSelf)
			{

				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Activar botón colocación
				ActivarBotonRepararCarroceria();
				
			}
			//Botón para reparar la carrocería
			else if(gui_reparar_carroceria.HitTest(Input.mousePosition) 
			        &&  gui_reparar_carroceria.gameObject.activeSelf)
			{

				//Carrocería Cambiada
				carroceria_cambiada = true;
				//Reproducir sonido
				sound_atornillador.PlayOneShot(sound_atornillador.clip);
				//Desactivar botón reparar carrocería
				gui_reparar_carroceria.gameObject.SetActive(false);

				int aux = Screen.width;
				Rect rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
				rect_aux.x = aux;
				gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;

			}

		}

		//Comprobamos si se han cambiado todas las ruedas y la carrocería
		if(ruedas_cambiadas == 4 && carroceria_cambiada)
		{
			//Iniciamos variables
			ruedas_cambiadas = 0;
			// Both counters are cleared before FinalizarPitStop so the next pit stop starts from
			// zero. The check runs every frame and needs exactly four placed wheels. A wheel
			// counts only when its colocar button is clicked, and that button appears only after
			// its quitar button.
			carroceria_cambiada = false;
			//Terminamos el pitstop
			FinalizarPitStop();
		}

	}



	//Función que activa el botón para reparar la carrocería
	public virtual void  ActivarBotonRepararCarroceria()
	{
			//Ocultar GUI
		gui_desmontar_carroceria.gameObject.SetActive(false);

		// desmontar is hidden and pushed off screen before reparar is shown. SituarGUIRuedas
		// already placed reparar at the same spot, so the body button seems to change in place.
		int aux = Screen.width;
		Rect rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
		rect_aux.x = aux;
		gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;

		//Mostrar GUI
		gui_reparar_carroceria.gameObject.SetActive(true);
	}




	//Función que activa el botón para colocar la rueda "r" cuya posición es vado en el array de ruedas
	public virtual void  ActivarBotonColocarRueda(int r)
	{
		//Rueda 0 - Rueda Izq delantera
		if(r==0)
		{
			//Ocultar GUI
			gui_quitar_rueda_monoplaza_0.gameObject.SetActive(false);

			// Each wheel's quitar button is swapped for its colocar button at the same spot. An r
			// outside 0 to 3 matches no branch and changes nothing.
			int aux = Screen.width;
			Rect rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
			rect_aux.x = aux;
			gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;

			//Mostrar GUI
			gui_colocar_rueda_monoplaza_0.gameObject.SetActive(true);
		}
		//Rueda 1 - Rueda Der delantera
		else if(r==1)
		{
			//Ocultar GUI
			gui_quitar_rueda_monoplaza_1.gameObject.SetActive(false);

			int aux = Screen.width;
			Rect rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
			rect_aux.x = aux;
			gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;

			//Mostrar GUI
			gui_colocar_rueda_monoplaza_1.gameObject.SetActive(true);
		}
		//Rueda 2 - Rueda Izq trasera
		else if(r==2)
		{
			//Ocultar GUI
			gui_quitar_rueda_monoplaza_2.gameObject.SetActive(false);

			int aux = Screen.width;
			Rect rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
			rect_aux.x = aux;
			gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;

			//Mostrar GUI
			gui_colocar_rueda_monoplaza_2.gameObject.SetActive(true);
		}
		//Rueda 3 - Rueda Der trasera
		else if(r==3)
		{
			//Ocultar GUI
			gui_quitar_rueda_monoplaza_3.gameObject.SetActive(false);

			int aux = Screen.width;
			Rect rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
			rect_aux.x = aux;
			gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;

			//Mostrar GUI
			gui_colocar_rueda_monoplaza_3.gameObject.SetActive(true);
		}

	}


	//Función que termina el PitStop
	public virtual void FinalizarPitStop()
	{
		//Desactivar trigger
		DesactivarTrigger();
		//Restaurar datos del monoplaza
		script_status_coche.RestaurarStatusMonoplaza();
		//Desbloquear posición del player
		player.rigidbody.constraints= RigidbodyConstraints.None;
		
		//Modo pitstop desactivado
		script_control_coche_player.SetPitStop(false);
		
		//Desactivar GUI
		gui_quitar_rueda_monoplaza_0.gameObject.SetActive(false);
		// All ten buttons are hidden whatever their state, so the next pit stop again begins from
		// the quitar and desmontar buttons only. The constraints set to None above undo the freeze
		// from OnTriggerEnter.
		gui_quitar_rueda_monoplaza_1.gameObject.SetActive(false);
		gui_quitar_rueda_monoplaza_2.gameObject.SetActive(false);
		gui_quitar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_desmontar_carroceria.gameObject.SetActive(false);
		gui_reparar_carroceria.gameObject.SetActive(false);
		//Incrementamos el número de pit_stop realizados
		numero_entradas_pitstop++;
	}


	//Función que desactiva el trigger nada más inicializar el pit_stop
	public virtual void DesactivarTrigger()
	{
		// The trigger is turned off first, so the car, still inside it, cannot start a second pit
		// stop. ActivarTrigger turns it back on after 20 seconds of scaled game time. Coroutines
		// stop when their object is deactivated, and that would leave the collider off.
		collider.enabled = false;
		StartCoroutine(ActivarTrigger(20));
	}

	//Función que reactiva el trigger tras el tiempo recibido como parámetro
	public virtual IEnumerator ActivarTrigger(float t)
	{
		yield return new WaitForSeconds(t);
		collider.enabled = true;
	}





	/// <summary>
	/// Acts on the player stored in Start, not on other, so the tagged object that entered is taken
	/// to be that same car.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other) 
	{
		// Velocity is zeroed before every position and rotation axis is frozen, so the car stays
		// where it stopped until FinalizarPitStop sets the constraints back to None.
		// SituarGUIRuedas places the buttons after three seconds.
		if (other.gameObject.tag == "Player") 
		{
			//Paramos el movimiento del coche si le quedase inercia
			player.gameObject.rigidbody.velocity = Vector3.zero;
			//Modo pitstop activado
			script_control_coche_player.SetPitStop(true);
			//Bloqueamos posición del player
			player.rigidbody.constraints = RigidbodyConstraints.FreezeRotationZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
			//Posición de los GUI
			StartCoroutine(SituarGUIRuedas(3));

		}
	}


	//Función que situa los gui_botones de las ruedas en la posición de las ruedas en la cámara activa en ese momento
	public virtual IEnumerator SituarGUIRuedas(float t)
	{
		// Everything below runs after the wait, so wheel positions and the camera state are read
		// as they stand three seconds after entry. A camera change later in the pit stop does not
		// move the buttons again.
		yield return new WaitForSeconds(t);


			// Only wheels 0 and 1 are projected through the cabin camera. Buttons 2 and 3 are laid
			// out from buttons 0 and 1.
			if(script_cambio_camara.GetEstadoCamara() >= 3)  //Dentro de cabina de algún monoplaza
			{
				//POSICIONES DE LOS BOTONES ANTES DE SER DESACTIVADOS
				//Botón izq arriba
				float aux_x = camara_cabina.WorldToScreenPoint(rueda_monoplaza_0.transform.position).x;
				Rect rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				float aux_y = camara_cabina.WorldToScreenPoint(rueda_monoplaza_0.transform.position).y;
				rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				//Botón derecho arriba
				aux_x = camara_cabina.WorldToScreenPoint(rueda_monoplaza_1.transform.position).x - gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset.width;
				rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				aux_y = camara_cabina.WorldToScreenPoint(rueda_monoplaza_1.transform.position).y;
				rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				//Botón izq abajo
				aux_x = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset.x - gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset.width;
				rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				aux_y = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset.y;
				rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				//Botón derecho abajo
				aux_x = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset.x + gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset.width;
				rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
				aux_y = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset.y;
				rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;

				//Posición de los GUI de rotura/reparación de la carrocería
				aux_x = Screen.width/2 - gui_desmontar_carroceria.guiTexture.pixelInset.width/2;
				rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;
				aux_y = Screen.height/2 - gui_desmontar_carroceria.guiTexture.pixelInset.width/2;
				rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;
			}
			else  //Cámaras exteriores
			{

				//POSICIONES DE LOS BOTONES ANTES DE SER DESACTIVADOS
				//Botón izq arriba
				float aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_0.transform.position).x;
				Rect rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				float aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_0.transform.position).y;
				rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				//Botón derecho arriba
				aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_1.transform.position).x - gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset.width;
				rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_1.transform.position).y;
				rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;

				//Botón izq abajo
				aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_2.transform.position).x;
				rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_2.transform.position).y;
				rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				//Botón derecho abajo
				aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_3.transform.position).x - gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset.width;
				rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
				aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_3.transform.position).y;
				rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;

				//Posición de los GUI de rotura/reparación de la carrocería
				aux_x = camara_exterior.WorldToScreenPoint(player.transform.position).x - gui_desmontar_carroceria.guiTexture.pixelInset.width/2;
				rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;
				aux_y = camara_exterior.WorldToScreenPoint(player.transform.position).y - gui_desmontar_carroceria.guiTexture.pixelInset.width;
				rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;
			}

			//Activar GUI
			gui_quitar_rueda_monoplaza_0.gameObject.SetActive(true);
			gui_quitar_rueda_monoplaza_1.gameObject.SetActive(true);
			gui_quitar_rueda_monoplaza_2.gameObject.SetActive(true);
			gui_quitar_rueda_monoplaza_3.gameObject.SetActive(true);
			gui_desmontar_carroceria.gameObject.SetActive(true);

			




			//POSICIONES DE LOS BOTONES TRAS SER ACTIVADOS
			if(script_cambio_camara.GetEstadoCamara() >= 3)  //Dentro de cabina de algún monoplaza
			{
				//POSICIONES DE LOS BOTONES TRAS SER DESACTIVADOS
				//Botón izq arriba
				float aux_x = camara_cabina.WorldToScreenPoint(rueda_monoplaza_0.transform.position).x;
				// This second pass gives each colocar button the spot of its quitar button, so the
				// swap in ActivarBotonColocarRueda keeps the button over the same wheel.
				// GetEstadoCamara is read again within the same frame, so both passes take the
				// same branch.
				Rect rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				float aux_y = camara_cabina.WorldToScreenPoint(rueda_monoplaza_0.transform.position).y;
				rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				//Botón derecho arriba
				aux_x = camara_cabina.WorldToScreenPoint(rueda_monoplaza_1.transform.position).x - gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset.width;
				rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				aux_y = camara_cabina.WorldToScreenPoint(rueda_monoplaza_1.transform.position).y;
				rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				//Botón izq abajo
				aux_x = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset.x - gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset.width;
				rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				aux_y = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset.y;
				rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				//Botón derecho abajo
				aux_x = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset.x + gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset.width;
				rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
				aux_y = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset.y;
				rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;

				//Posición de los GUI de rotura/reparación de la carrocería
				aux_x = gui_desmontar_carroceria.guiTexture.pixelInset.x;
				rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;
				aux_y = gui_desmontar_carroceria.guiTexture.pixelInset.y;
				rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;
			}
			else  //Cámaras exteriores
			{
				//POSICIONES DE LOS BOTONES TRAS SER DESACTIVADOS
				//Botón izq arriba
				float aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_0.transform.position).x;
				Rect rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				float aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_0.transform.position).y;
				rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
				//Botón derecho arriba
				aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_1.transform.position).x - gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset.width;
				rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_1.transform.position).y;
				rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
				
				//Botón izq abajo
				aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_2.transform.position).x;
				rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_2.transform.position).y;
				rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
				//Botón derecho abajo
				aux_x = camara_exterior.WorldToScreenPoint(rueda_monoplaza_3.transform.position).x - gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset.width;
				rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
				aux_y = camara_exterior.WorldToScreenPoint(rueda_monoplaza_3.transform.position).y;
				rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;

				//Posición de los GUI de rotura/reparación de la carrocería
				aux_x = gui_desmontar_carroceria.guiTexture.pixelInset.x;
				rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
				rect_aux.x = aux_x;
				gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;
				aux_y = gui_desmontar_carroceria.guiTexture.pixelInset.y;
				rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
				rect_aux.y = aux_y;
				gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;
			}

			//Desactivamos los botones para cambiar la rueda
			gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);
			gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);
			gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);
			gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);
			//Desactivamos el botón para reparar la carrocería
			gui_reparar_carroceria.gameObject.SetActive(false);
				
	}



	public virtual void SituarGUIInicio()
	{
		//Desactivamos las gui_texture fuera de la pantalla Guarroniando los parámetros del pixelInset pk se pilla el último frame
		//Botón izq arriba
		gui_quitar_rueda_monoplaza_0.transform.position = Vector3.zero;
		gui_quitar_rueda_monoplaza_0.transform.localScale = Vector3.zero;
		// Wheel buttons are a tenth of the screen width and body buttons an eighth, both by
		// integer division: a 1024 px screen gives 102 and 128 px. These sizes come from the width
		// when Awake runs, and later code only moves x and y.
		int aux_w = Screen.width/10;
		Rect rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
		// Height is copied from width, so every button is square.
		float aux_h = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset.width;
		rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
		// An x of Screen.width puts the left edge on the right border, out of view, with y at 0.
		int aux_x = Screen.width;
		rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
		int aux_y = 0;
		rect_aux = gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
		//Botón derecho arriba
		gui_quitar_rueda_monoplaza_1.transform.position = Vector3.zero;
		gui_quitar_rueda_monoplaza_1.transform.localScale = Vector3.zero;
		aux_w = Screen.width/10;
		rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
		aux_h = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset.width;
		rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
		//Botón izq abajo
		gui_quitar_rueda_monoplaza_2.transform.position = Vector3.zero;
		gui_quitar_rueda_monoplaza_2.transform.localScale = Vector3.zero;
		aux_w = Screen.width/10;
		rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
		aux_h = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset.width;
		rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
		//Botón derecho abajo
		gui_quitar_rueda_monoplaza_3.transform.position = Vector3.zero;
		gui_quitar_rueda_monoplaza_3.transform.localScale = Vector3.zero;
		aux_w = Screen.width/10;
		rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
		aux_h = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset.width;
		rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;

		//Botón colocar rueda izquierda delantera
		gui_colocar_rueda_monoplaza_0.transform.position = Vector3.zero;
		gui_colocar_rueda_monoplaza_0.transform.localScale = Vector3.zero;
		aux_w = Screen.width/10;
		rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
		aux_h = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset.width;
		rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset = rect_aux;

		//Botón colocar rueda derecha delantera
		gui_colocar_rueda_monoplaza_1.transform.position = Vector3.zero;
		gui_colocar_rueda_monoplaza_1.transform.localScale = Vector3.zero;
		aux_w = Screen.width/10;
		rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
		aux_h = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset.width;
		rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset = rect_aux;

		//Botón colocar rueda izquierda trasera
		gui_colocar_rueda_monoplaza_2.transform.position = Vector3.zero;
		gui_colocar_rueda_monoplaza_2.transform.localScale = Vector3.zero;
		aux_w = Screen.width/10;
		rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
		aux_h = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset.width;
		rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset = rect_aux;

		//Botón colocar rueda derecha trasera
		gui_colocar_rueda_monoplaza_3.transform.position = Vector3.zero;
		gui_colocar_rueda_monoplaza_3.transform.localScale = Vector3.zero;
		aux_w = Screen.width/10;
		rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
		aux_h = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset.width;
		rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset = rect_aux;

		//Botón desmontar carrocería
		gui_desmontar_carroceria.transform.position = Vector3.zero;
		gui_desmontar_carroceria.transform.localScale = Vector3.zero;
		aux_w = Screen.width/8;
		rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;
		aux_h = gui_desmontar_carroceria.guiTexture.pixelInset.width;
		rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_desmontar_carroceria.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_desmontar_carroceria.guiTexture.pixelInset = rect_aux;

		//Botón reparar carrocería
		gui_reparar_carroceria.transform.position = Vector3.zero;
		gui_reparar_carroceria.transform.localScale = Vector3.zero;
		aux_w = Screen.width/8;
		rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
		rect_aux.width = aux_w;
		gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;
		aux_h = gui_reparar_carroceria.guiTexture.pixelInset.width;
		rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
		rect_aux.height = aux_h;
		gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;
		aux_x = Screen.width;
		rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
		rect_aux.x = aux_x;
		gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;
		aux_y = 0;
		rect_aux = gui_reparar_carroceria.guiTexture.pixelInset;
		rect_aux.y = aux_y;
		gui_reparar_carroceria.guiTexture.pixelInset = rect_aux;



		//Desactivamos GUI
		gui_quitar_rueda_monoplaza_0.gameObject.SetActive(false);
		gui_quitar_rueda_monoplaza_1.gameObject.SetActive(false);
		gui_quitar_rueda_monoplaza_2.gameObject.SetActive(false);
		gui_quitar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_desmontar_carroceria.gameObject.SetActive(false);
		gui_reparar_carroceria.gameObject.SetActive(false);
	}

}
