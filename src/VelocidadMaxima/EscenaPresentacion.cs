/*
 * Splash scene: Awake calls TextoJuego.EstablecerIdioma, then fills the subtitle from
 * TextoJuego.presenta; Start waits one second and loads MENU_PRINCIPAL.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class  EscenaPresentacion  : MonoBehaviour {
/*
	Logo Presentation and load next scene
*/


	public 	 GUIText subtitulo;

	public void  Awake (){

		TextoJuego.EstablecerIdioma ();

		AjustarGUI();

	}


	public IEnumerator  Start () {

		yield return new WaitForSeconds ( 1f );

		Application.LoadLevel ( "MENU_PRINCIPAL" );


	}


	public void  AjustarGUI () {

		subtitulo.text = TextoJuego.presenta;

	}


}
