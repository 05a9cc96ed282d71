/*
 * Plays an impact sound and reports to StatusCoche when this car hits an object named PlayerIA or
 * tagged Muro. A coroutine then ignores further hits for 1.5 seconds after each counted one.
 */
using UnityEngine;
using System.Collections;

public class Collisionador : MonoBehaviour {

  public AudioSource sonido_impacto;

  private bool desactivar_impactos = false;

  private StatusCoche script_status_coche;

  public void Awake(){
    sonido_impacto.pitch = 1;
    sonido_impacto.volume = 0.1f;
    sonido_impacto.playOnAwake = false;

    script_status_coche = (StatusCoche)this.GetComponent(typeof(StatusCoche));	
  }

  public void OnCollisionEnter(Collision colision) {
    if((colision.gameObject.name == "PlayerIA") || (colision.gameObject.tag == "Muro")){

       if(!desactivar_impactos){

          // The flag is raised before the sound and status update, so any contact during the
          // cooldown is dropped until ActivarImpactos clears it.
          desactivar_impactos = true;
          StartCoroutine(ActivarImpactos(1.5f));
			
          EfectoImpacto();	
          script_status_coche.ModificarEstadoImpactos();

	   }
    }
  }

  public IEnumerator ActivarImpactos(float t){
    yield return new WaitForSeconds(t);

    desactivar_impactos = false;
  }

  public void EfectoImpacto(){

    if(sonido_impacto.gameObject.activeInHierarchy) sonido_impacto.PlayOneShot(sonido_impacto.clip, 1);

  }
}
