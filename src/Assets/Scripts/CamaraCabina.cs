using UnityEngine;

// Camara de cabina: vista elegida (0 cabina, 1 sobre el piloto)
public class CamaraCabina : MonoBehaviour {

	public int posicion_camara = 0;

	public void CambiarPosicion(int p){
		posicion_camara = p;
	}
}
