using UnityEngine;
using System.Collections;

[System.Serializable]
public class  EscenaPrecarga  : MonoBehaviour {
/*
Description: Scene to start campeonato del mundo

*/


	public 	 GUIText guitext_nombre_circuito;
	public 	 GUIText titulo;

	/// <summary>
	/// Start runs as a coroutine: labels are set at once, then a fixed 2 s pause precedes the
	/// VariablesGlobales call.
	/// </summary>
	public IEnumerator Start (){
		
		// set GUI
		AjustarGUI ();

		// wait for data to load
		yield return new WaitForSeconds ( 2F );

		// load next scene
		VariablesGlobales.GestionarCargaSiguienteCircuitoMundial ();

	}

	public void AjustarGUI (){

		guitext_nombre_circuito.text = VariablesGlobales.GetCircuitoSiguienteMundial ();
		titulo.text = TextoJuego.campeonato_del_mundo;

	}

}
