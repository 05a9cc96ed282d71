/*
 * Keeps music and effects on or off as flags and mirrors each change onto the mute of the wired
 * AudioSources. Both flags start true whatever the sources' state, and the effect toggles walk
 * every element of array_sonidos_fx, so the array and its elements must be set.
 */
using UnityEngine;

// Musica y efectos de sonido de la carrera, activados al empezar
public class GestionSonidosEscena : MonoBehaviour {

	public AudioSource musica;
	public AudioSource[] array_sonidos_fx;

	private bool musica_activada = true;
	private bool efectos_activados = true;

	public bool GetMusicaActivada(){
		return musica_activada;
	}

	public bool GetEfectosActivados(){
		return efectos_activados;
	}

	public void ActivarMusica(){
		musica_activada = true;
		musica.mute = false;
	}

	public void DesactivarMusica(){
		musica_activada = false;
		musica.mute = true;
	}

	public void ActivarSonidosFX(){
		efectos_activados = true;
		for(int i = 0; i < array_sonidos_fx.Length; i++) array_sonidos_fx[i].mute = false;
	}

	public void DesactivarSonidosFX(){
		efectos_activados = false;
		for(int i = 0; i < array_sonidos_fx.Length; i++) array_sonidos_fx[i].mute = true;
	}
}
