/*
 * Stores the player car's tunable values behind getters and setters, with min and max bounds that
 * the class only reports, so any value a setter receives is stored as given. Awake snapshots
 * sensitivity, brake input and steering aid, and RestaurarParametrosIniciales puts back just those
 * three; torque and both resistances keep whatever was last set.
 */
using UnityEngine;

// Parametros del monoplaza del player, ajustables en el inspector, en el menu de pausa y con las mejoras compradas
public class ParametrosCoche : MonoBehaviour {

	public float engine_torque = 250f;

	public float sensibilidad_controles = 1f;
	public float min_sensibilidad_controles = 0.5f;
	public float max_sensibilidad_controles = 1.5f;

	public float input_frenos = 1f;
	public float min_input_frenos = 0.5f;
	public float max_input_frenos = 1f;

	public bool ayuda_direccion = true;

	public float resistencia_impactos = 0f;
	public float resistencia_neumaticos = 0f;

	//Valores con los que sale el monoplaza
	private float sensibilidad_controles_inicial;
	private float input_frenos_inicial;
	private bool ayuda_direccion_inicial;

	/// <summary>
	/// Values placed on the component before Awake, for example in the inspector, become the
	/// restore point; changes made after Awake are not kept as defaults.
	/// </summary>
	public void Awake(){
		sensibilidad_controles_inicial = sensibilidad_controles;
		input_frenos_inicial = input_frenos;
		ayuda_direccion_inicial = ayuda_direccion;
	}

	public float GetEngineTorque(){ return engine_torque; }
	public void SetEngineTorque(float t){ engine_torque = t; }

	public float GetSensibilidadControles(){ return sensibilidad_controles; }
	public void SetSensibilidadControles(float s){ sensibilidad_controles = s; }
	public float GetMinSensibilidadControles(){ return min_sensibilidad_controles; }
	public float GetMaxSensibilidadControles(){ return max_sensibilidad_controles; }

	public float GetInputFrenos(){ return input_frenos; }
	public void SetInputFrenos(float f){ input_frenos = f; }
	public float GetMinInputFrenos(){ return min_input_frenos; }
	public float GetMaxInputFrenos(){ return max_input_frenos; }

	public bool GetAyudaDireccion(){ return ayuda_direccion; }
	public void SetAyudaDireccion(bool a){ ayuda_direccion = a; }

	public void SetResistenciaImpactos(float r){ resistencia_impactos = r; }
	public void SetResistenciaNeumaticos(float r){ resistencia_neumaticos = r; }

	public void RestaurarParametrosIniciales(){
		sensibilidad_controles = sensibilidad_controles_inicial;
		input_frenos = input_frenos_inicial;
		ayuda_direccion = ayuda_direccion_inicial;
	}
}
