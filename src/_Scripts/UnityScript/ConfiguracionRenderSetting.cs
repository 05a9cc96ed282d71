/*
 * Sets fog, ambient light, skybox, light intensity and shadows once at Start, depending on the
 * global lluvia_activa flag. When it is set, the scene gets dense exponential fog, skybox_lluvia
 * and optional particles. When it is not set, the scene gets distant linear fog and a skybox
 * picked by loaded level name. Colours and intensity come from inspector fields, and shadows
 * follow activar_sombras.
 */
using System;
using UnityEngine;

[Serializable]
public class ConfiguracionRenderSetting : MonoBehaviour
{
    public Color iluminacion_color_despejado;
    public Color color_niebla_despejado;
    public float intensidad_luz_despejado;
    public Color iluminacion_color_lluvia;
    public Color color_niebla_lluvia;
    public float intensidad_luz_lluvia;
    public GameObject particulas_lluvia;
    public Material skybox_lluvia;
    public Material skybox_noche;
    public Material[] array_skybox_soleado;
    public bool activar_sombras;
    private Light luz;
    
    public virtual void Start()
    {
        // The light is found by the object name Luz_1, so that object must exist and be active
        // when Start runs.
        this.luz = (Light)GameObject.Find("Luz_1").GetComponent(typeof(Light));
        if (VariablesGlobales.lluvia_activa)
        {
            RenderSettings.fogMode = FogMode.Exponential;
            // Exponential fog reads only fogDensity. The start and end distances are used only in
            // Linear mode.
            RenderSettings.fogStartDistance = 20f;
            RenderSettings.fogEndDistance = 100f;
            RenderSettings.fogDensity = 0.003f;
            RenderSettings.fogColor = this.color_niebla_lluvia;
            RenderSettings.fog = true;
            RenderSettings.ambientLight = this.iluminacion_color_lluvia;
            RenderSettings.skybox = this.skybox_lluvia;
            this.luz.light.intensity = this.intensidad_luz_lluvia;
            // The particle object is optional, and the code skips it when the field is empty.
            if ((this.particulas_lluvia != null))
            {
                this.particulas_lluvia.SetActive(true);
            }
        }
        else
        {
            RenderSettings.fogMode = FogMode.Linear;
            RenderSettings.fogStartDistance = 500f;
            RenderSettings.fogEndDistance = 1500f;
            RenderSettings.fogDensity = 0.0001f;
            RenderSettings.fogColor = this.color_niebla_despejado;
            RenderSettings.fog = true;
            RenderSettings.ambientLight = this.iluminacion_color_despejado;
            this.CambiarSkyBoxSoleado();
            this.luz.light.intensity = this.intensidad_luz_despejado;
            // The fog that this branch just enabled is turned off again for CIRCUITO_SINGAPUR.
            if ((Application.loadedLevelName == "CIRCUITO_SINGAPUR"))
            {
                RenderSettings.fog = false;
            }
        }
        if (this.activar_sombras)
        {
            this.luz.light.shadows = LightShadows.Hard;
            this.luz.light.shadowStrength = 0.7f;
            this.luz.light.shadowBias = 0f;
        }
        else
        {
            this.luz.light.shadows = LightShadows.None;
        }
    }
    
    public virtual void CambiarSkyBoxSoleado()
    {
        // These three levels always take element 0, so array_skybox_soleado needs at least one
        // entry there.
        if ((((Application.loadedLevelName == "CIRCUITO_ABU_DHABI") 
                    || (Application.loadedLevelName == "CIRCUITO_BAHRAIN")) 
                    || (Application.loadedLevelName == "CIRCUITO_TURQUIA")))
        {
            RenderSettings.skybox = this.array_skybox_soleado[0];
        }
        else
        {
            if ((Application.loadedLevelName == "CIRCUITO_SINGAPUR"))
            {
                RenderSettings.skybox = this.skybox_noche;
            }
            else
            {
                // Integer Random.Range excludes its upper bound, so with three skyboxes the index
                // is 0, 1 or 2. An empty array leaves the current skybox unchanged.
                if ((this.array_skybox_soleado.Length > 0))
                {
                    int numero_skybox = UnityEngine.Random.Range(0, this.array_skybox_soleado.Length);
                    RenderSettings.skybox = this.array_skybox_soleado[numero_skybox];
                }
            }
        }
    }
}
