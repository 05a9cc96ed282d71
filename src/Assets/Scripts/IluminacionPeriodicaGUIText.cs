using UnityEngine;

// Hace parpadear el GUIText del objeto variando su transparencia mientras el script esta activo
public class IluminacionPeriodicaGUIText : MonoBehaviour {

	public float velocidad = 3f;
	public float transparencia_minima = 0.3f;

	private GUIText texto;

	public void Awake(){
		texto = GetComponent<GUIText>();
	}

	public void Update(){
		Color c = texto.color;
		c.a = transparencia_minima + (1f - transparencia_minima) * (float)System.Math.Abs(System.Math.Sin(Time.time * velocidad));
		texto.color = c;
	}
}
