using UnityEngine;

// Estado del monoplaza del player: impactos recibidos desde que salio nuevo o del ultimo pit stop
public class StatusCoche : MonoBehaviour {

	public int numero_impactos = 0;

	public void ModificarEstadoImpactos(){
		numero_impactos++;
	}

	public void RestaurarStatusMonoplaza(){
		numero_impactos = 0;
	}
}
