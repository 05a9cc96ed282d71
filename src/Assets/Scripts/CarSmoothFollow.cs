using UnityEngine;

// Camara exterior que sigue al monoplaza: altura y distancia de seguimiento
public class CarSmoothFollow : MonoBehaviour {

	public float altura = 0.9f;
	public float distancia = 5f;

	public void SetAltura(float a){
		altura = a;
	}

	public void SetDistancia(float d){
		distancia = d;
	}
}
