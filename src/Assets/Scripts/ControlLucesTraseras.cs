using UnityEngine;

// Componente que los scripts de este proyecto solo buscan, activan o desactivan
public class ControlLucesTraseras : MonoBehaviour {
}
