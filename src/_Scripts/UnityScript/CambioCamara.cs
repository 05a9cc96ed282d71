/*
 * Cycles the player's view through five states when a touch begins on the boton_cambio_camara
 * button. States 0 to 2 show the CamaraExterior object at different heights and distances, and
 * states 3 and 4 show CamaraCabina at two positions together with VolanteMonoplazaPlayer. Awake
 * finds both camera objects so Start can switch them and fetch their scripts, and Start begins in
 * state 3. Every switch also mutes all audio for 0.3 seconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CambioCamara : MonoBehaviour
{
    public GUITexture boton_cambio_camara;
    private bool boton_cambio_camara_pulsado;
    /// <summary>
    /// Current view from 0 to 4. CambiarSiguienteVistaCamara advances it and wraps from 4 back to
    /// 0.
    /// </summary>
    private int estado_camara;
    private CarSmoothFollow script_camara_exterior;
    private CamaraCabina script_camara_cabina;
    private GameObject camara_cabina;
    private GameObject camara_exterior;
    private GameObject volante_monoplaza_player;
    
    /// <summary>
    /// Lets other scripts read the current view. Values 3 and 4 mean CamaraCabina is the active
    /// camera.
    /// </summary>
    public virtual int GetEstadoCamara()
    {
        return this.estado_camara;
    }
    
    public virtual void Awake()
    {
        // These are looked up in Awake, before Start deactivates CamaraExterior, because
        // GameObject.Find does not return inactive objects.
        this.camara_cabina = GameObject.Find("CamaraCabina");
        this.camara_exterior = GameObject.Find("CamaraExterior");
    }
    
    public virtual void Start()
    {
        this.camara_exterior.SetActive(false);
        this.camara_cabina.SetActive(true);
        this.script_camara_exterior = (CarSmoothFollow)this.camara_exterior.GetComponent(typeof(CarSmoothFollow));
        this.script_camara_cabina = (CamaraCabina)this.camara_cabina.GetComponent(typeof(CamaraCabina));
        this.estado_camara = 3;
        this.volante_monoplaza_player = GameObject.Find("VolanteMonoplazaPlayer");
    }
    
    public virtual void Update()
    {
        bool verdadero = true;
        // A touch on the button only sets the flag, so several touches that begin on it in one
        // frame still give one view change, and holding a finger down does not repeat it.
        for (int i = 0; (i < Input.touchCount); i++)
        {
            if ((Input.GetTouch(i).phase == TouchPhase.Began))
            {
                if ((this.boton_cambio_camara.HitTest(Input.GetTouch(i).position) 
                            && this.boton_cambio_camara.gameObject.activeSelf))
                {
                    this.boton_cambio_camara_pulsado = true;
                }
            }
        }
        if ((this.boton_cambio_camara_pulsado == verdadero))
        {
            this.boton_cambio_camara_pulsado = false;
            this.CambiarSiguienteVistaCamara();
        }
    }
    
    public virtual void CambiarSiguienteVistaCamara()
    {
        this.StartCoroutine(this.DesactivarActivarAudioJuego());
        // Example: from the starting state 3, one tap gives 4 and the next wraps 5 to 0.
        this.estado_camara++;
        if ((this.estado_camara > 4))
        {
            this.estado_camara = 0;
        }
        if ((this.estado_camara == 0))
        {
            // Views 0 to 2 differ only in the height and distance passed to CarSmoothFollow, and
            // VolanteMonoplazaPlayer is hidden in all of them.
            this.script_camara_exterior.SetAltura(0.9f);
            this.script_camara_exterior.SetDistancia(5f);
            this.camara_exterior.SetActive(true);
            this.camara_cabina.SetActive(false);
            this.volante_monoplaza_player.SetActive(false);
        }
        else
        {
            if ((this.estado_camara == 1))
            {
                this.script_camara_exterior.SetAltura(0.8f);
                this.script_camara_exterior.SetDistancia(4.5f);
                this.camara_exterior.SetActive(true);
                this.camara_cabina.SetActive(false);
                this.volante_monoplaza_player.SetActive(false);
            }
            else
            {
                if ((this.estado_camara == 2))
                {
                    this.script_camara_exterior.SetAltura(0.6f);
                    this.script_camara_exterior.SetDistancia(4.5f);
                    this.camara_exterior.SetActive(true);
                    this.camara_cabina.SetActive(false);
                    this.volante_monoplaza_player.SetActive(false);
                }
                else
                {
                    if ((this.estado_camara == 3))
                    {
                        // Views 3 and 4 share the same camera object and pick a position through
                        // CambiarPosicion.
                        this.camara_exterior.SetActive(false);
                        this.camara_cabina.SetActive(true);
                        this.volante_monoplaza_player.SetActive(true);
                        this.script_camara_cabina.CambiarPosicion(0);
                    }
                    else
                    {
                        if ((this.estado_camara == 4))
                        {
                            this.camara_exterior.SetActive(false);
                            this.camara_cabina.SetActive(true);
                            this.volante_monoplaza_player.SetActive(true);
                            this.script_camara_cabina.CambiarPosicion(1);
                        }
                    }
                }
            }
        }
    }
    
    public virtual IEnumerator DesactivarActivarAudioJuego()
    {
        // AudioListener.volume is global, so this silences every sound and then sets the volume to
        // 1, not to any earlier value.
        AudioListener.volume = 0f;
        yield return new WaitForSeconds(0.3f);
        AudioListener.volume = 1f;
    }
}
