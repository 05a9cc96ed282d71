/*
 * Holds an AI car's torque and driver name and measures the straight-line distance to the object
 * tagged Player. That object is searched for on each call until one is found, and then kept.
 */
using UnityEngine;

// Monoplaza IA: potencia del motor, nombre del piloto y distancia al player
public class ControlMonoplazaIA : MonoBehaviour {

	public int engine_torque = 200;
	public string nombre_piloto = "";

	private GameObject player;

	public int GetEngineTorque(){
		return engine_torque;
	}

	public void SetEngineTorque(int t){
		engine_torque = t;
	}

	public string GetNombrePiloto(){
		return nombre_piloto;
	}

	public void SetNombrePiloto(string n){
		nombre_piloto = n;
	}

	public float GetDistanciaAlPlayer(){
		if(player == null) player = GameObject.FindGameObjectWithTag("Player");
		return Vector3.Distance(transform.position, player.transform.position);
	}
}
