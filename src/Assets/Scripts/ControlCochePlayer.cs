using UnityEngine;

// Control del monoplaza del player: si esta en modo pit stop
public class ControlCochePlayer : MonoBehaviour {

	public bool pit_stop = false;

	public void SetPitStop(bool activar){
		pit_stop = activar;
	}
}
