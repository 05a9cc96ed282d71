/*
 * Builds the starting grid in Awake from saved preferences and globals. It loads the player prefab
 * and eight AI materials and finds twelve spawn points named Punto_1 to Punto_12. In
 * WORLD_CHAMPIONSHIP mode the player takes a random slot and eleven AI cars fill the others, then
 * get torque, colours, pilot names and lluvia settings in that order. Any other mode places only
 * the player, on the first slot. Last, the player's torque is adjusted for lluvia and saved
 * upgrades.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
using Array = UnityScript.Lang.Array;

[Serializable]
public class ConfiguradorPartida : MonoBehaviour
{
    private GameObject[] array_puntos_instanciar_monoplazas;
    private int indice_posicion_salida_player;
    private GameObject prefab_formula_1_player;
    private GameObject player;
    private ControlCochePlayer script_control_coche_player;
    /// <summary>
    /// Torque for AI car 0, set by difficulty. Each later car gets 2 less.
    /// </summary>
    private int engine_maximo_ia;
    private ControlMonoplazaIA script_control_monoplaza_ia;
    private GameObject[] array_formula_1_ia;
    private Material[] array_materiales_coches_ia;
    private int[] array_colores_seleccionados;
    private ControlLucesTraseras script_control_luces_traseras;
    private ParametrosCoche script_parametros_coche;
    
    /// <summary>
    /// Returns null outside WORLD_CHAMPIONSHIP, because only that branch creates the array.
    /// </summary>
    public virtual GameObject[] GetArrayMonoplazasIA()
    {
        return this.array_formula_1_ia;
    }
    
    public virtual void Awake()
    {
        this.script_control_luces_traseras = (ControlLucesTraseras)this.GetComponent(typeof(ControlLucesTraseras));
        // Any stored string other than Easy, Medium or Hard leaves engine_maximo_ia at 0.
        if ((UnityEngine.PlayerPrefs.GetString("Dificultad", "Easy") == "Easy"))
        {
            this.engine_maximo_ia = 210;
        }
        else
        {
            if ((UnityEngine.PlayerPrefs.GetString("Dificultad", "Easy") == "Medium"))
            {
                this.engine_maximo_ia = 220;
            }
            else
            {
                if ((UnityEngine.PlayerPrefs.GetString("Dificultad", "Easy") == "Hard"))
                {
                    this.engine_maximo_ia = 230;
                }
            }
        }
        // Only indices 0 and 1 load a prefab. Any other value leaves prefab_formula_1_player null
        // for the Instantiate calls below.
        if ((VariablesGlobales.coche_seleccionado == 0))
        {
            this.prefab_formula_1_player = ((GameObject)(Resources.Load("Coches_Player/Formula1_Player_0", typeof(GameObject))));
        }
        else
        {
            if ((VariablesGlobales.coche_seleccionado == 1))
            {
                this.prefab_formula_1_player = ((GameObject)(Resources.Load("Coches_Player/Formula1_Player_1", typeof(GameObject))));
            }
        }
        // The order matters because saved ColorCocheIA values are indices into these eight
        // materials.
        this.array_materiales_coches_ia = ((Material[])(new Array(8).ToBuiltin(typeof(Material))));
        this.array_materiales_coches_ia[0] = ((Material)(Resources.Load("MaterialesIA/Rojo", typeof(Material))));
        this.array_materiales_coches_ia[1] = ((Material)(Resources.Load("MaterialesIA/Azul", typeof(Material))));
        this.array_materiales_coches_ia[2] = ((Material)(Resources.Load("MaterialesIA/Gris", typeof(Material))));
        this.array_materiales_coches_ia[3] = ((Material)(Resources.Load("MaterialesIA/Negro", typeof(Material))));
        this.array_materiales_coches_ia[4] = ((Material)(Resources.Load("MaterialesIA/Morado", typeof(Material))));
        this.array_materiales_coches_ia[5] = ((Material)(Resources.Load("MaterialesIA/Blanco", typeof(Material))));
        this.array_materiales_coches_ia[6] = ((Material)(Resources.Load("MaterialesIA/Amarillo", typeof(Material))));
        this.array_materiales_coches_ia[7] = ((Material)(Resources.Load("MaterialesIA/Verde", typeof(Material))));
        // Slot n holds the object Punto_n+1. Slot 0 is also the player's start outside
        // WORLD_CHAMPIONSHIP.
        this.array_puntos_instanciar_monoplazas = ((GameObject[])(new Array(12).ToBuiltin(typeof(GameObject))));
        this.array_puntos_instanciar_monoplazas[0] = GameObject.Find("Punto_1");
        this.array_puntos_instanciar_monoplazas[1] = GameObject.Find("Punto_2");
        this.array_puntos_instanciar_monoplazas[2] = GameObject.Find("Punto_3");
        this.array_puntos_instanciar_monoplazas[3] = GameObject.Find("Punto_4");
        this.array_puntos_instanciar_monoplazas[4] = GameObject.Find("Punto_5");
        this.array_puntos_instanciar_monoplazas[5] = GameObject.Find("Punto_6");
        this.array_puntos_instanciar_monoplazas[6] = GameObject.Find("Punto_7");
        this.array_puntos_instanciar_monoplazas[7] = GameObject.Find("Punto_8");
        this.array_puntos_instanciar_monoplazas[8] = GameObject.Find("Punto_9");
        this.array_puntos_instanciar_monoplazas[9] = GameObject.Find("Punto_10");
        this.array_puntos_instanciar_monoplazas[10] = GameObject.Find("Punto_11");
        this.array_puntos_instanciar_monoplazas[11] = GameObject.Find("Punto_12");
        if ((VariablesGlobales.modo_juego == "WORLD_CHAMPIONSHIP"))
        {
            if ((!VariablesGlobales.lluvia_activa))
            {
                // In championship races without lluvia, the ControlLucesTraseras component on this
                // object is turned off.
                this.script_control_luces_traseras.enabled = false;
            }
            // Integer Random.Range excludes 12, so the slot is 0 to 11.
            this.indice_posicion_salida_player = UnityEngine.Random.Range(0, 12);
            this.player = ((GameObject)(UnityEngine.Object.Instantiate(this.prefab_formula_1_player, this.array_puntos_instanciar_monoplazas[this.indice_posicion_salida_player].transform.position, this.array_puntos_instanciar_monoplazas[this.indice_posicion_salida_player].transform.rotation)));
            this.array_formula_1_ia = ((GameObject[])(new Array(11).ToBuiltin(typeof(GameObject))));
            int indice_ia = 0;
            // The decrement in the else branch cancels the increment below, so the player's slot
            // leaves no gap. Example: with the player on slot 4, slots 0 to 3 fill AI 0 to 3 and
            // slots 5 to 11 fill AI 4 to 10.
            for (int indice_punto = 0; (indice_punto < this.array_puntos_instanciar_monoplazas.Length); indice_punto++)
            {
                if (((indice_punto != this.indice_posicion_salida_player) && (indice_ia <= this.array_formula_1_ia.Length)))
                {
                    this.array_formula_1_ia[indice_ia] = ((GameObject)(UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Coches_IA/Formula1_IA", typeof(GameObject)), this.array_puntos_instanciar_monoplazas[indice_punto].transform.position, this.array_puntos_instanciar_monoplazas[indice_punto].transform.rotation)));
                }
                else
                {
                    indice_ia--;
                }
                indice_ia++;
            }
            for (int i = 0; (i < this.array_formula_1_ia.Length); i++)
            {
                // Tags Player_IA_0 to Player_IA_10 must be defined in Unity's tag list, or the
                // assignment throws.
                this.array_formula_1_ia[i].gameObject.tag = ("Player_IA_" + i);
                this.array_formula_1_ia[i].gameObject.name = "PlayerIA";
            }
            // AjustarParametrosIA sets torque outright, so it must run before
            // AjustarParametrosLluviaIA subtracts 15, or the penalty would be overwritten.
            this.AjustarParametrosIA();
            this.CambiarMaterialesIA();
            this.EstablecerNombresPilotosIA();
            this.AjustarParametrosLluviaIA();
        }
        else
        {
            this.player = ((GameObject)(UnityEngine.Object.Instantiate(this.prefab_formula_1_player, this.array_puntos_instanciar_monoplazas[0].transform.position, this.array_puntos_instanciar_monoplazas[0].transform.rotation)));
            this.script_control_luces_traseras.enabled = false;
        }
        this.script_parametros_coche = (ParametrosCoche)this.player.GetComponent(typeof(ParametrosCoche));
        // Both player adjustments add to or subtract from the current torque, so the result is the
        // prefab torque, minus 15 with lluvia, plus the upgrade bonus.
        this.AjustarParametrosLluviaPlayer();
        this.EstablecerConfiguracionMonoplazaPlayer();
    }
    
    public virtual void EstablecerConfiguracionMonoplazaPlayer()
    {
        // Example: 3 MejorasEngine and 2 MejorasAerodinamica add 3 × 1.6 + 2 × 1.7 = 8.2.
        this.script_parametros_coche.SetEngineTorque(this.script_parametros_coche.GetEngineTorque() + 
            UnityEngine.PlayerPrefs.GetInt("MejorasEngine", 0) * 1.6f + 
            UnityEngine.PlayerPrefs.GetInt("MejorasAerodinamica", 0) * 1.7f);
        this.script_parametros_coche.SetResistenciaImpactos(UnityEngine.PlayerPrefs.GetInt("MejorasResistenciaImpactos", 0));
        this.script_parametros_coche.SetResistenciaNeumaticos(UnityEngine.PlayerPrefs.GetInt("MejorasResistenciaNeumaticos", 0));
    }
    
    public virtual void AjustarParametrosIA()
    {
        for (int i = 0; (i < this.array_formula_1_ia.Length); i++)
        {
            this.script_control_monoplaza_ia = ((ControlMonoplazaIA)(this.array_formula_1_ia[i].GetComponent("ControlMonoplazaIA")));
            // Example: on Medium (220), car 0 gets 220, car 1 gets 218 and car 10 gets 200.
            this.script_control_monoplaza_ia.SetEngineTorque(this.engine_maximo_ia - (i * 2));
        }
    }
    
    public virtual void EstablecerNombresPilotosIA()
    {
        Array lista_nombres_pilotos = new Array(11);
        for (int i = 0; (i < this.array_formula_1_ia.Length); i++)
        {
            // Keys run from NombrePilotoIA_1 to NombrePilotoIA_11. A missing key falls back to the
            // default at index i, so the defaults array needs eleven entries.
            lista_nombres_pilotos[i] = UnityEngine.PlayerPrefs.GetString(("NombrePilotoIA_" + (i + 1)), VariablesGlobales.array_nombres_pilotos_predeterminados[i]);
            this.script_control_monoplaza_ia = ((ControlMonoplazaIA)(this.array_formula_1_ia[i].GetComponent("ControlMonoplazaIA")));
            this.script_control_monoplaza_ia.SetNombrePiloto(((string)(lista_nombres_pilotos[i])));
        }
    }
    
    public virtual void CambiarMaterialesIA()
    {
        this.array_colores_seleccionados = ((int[])(new Array(11).ToBuiltin(typeof(int))));
        int color_maximo = 0;
        // Default colours count 0 to 7 and restart at car 8, so cars 8 to 10 get 0 to 2. Saved
        // values must stay within 0 to 7 to index the material array.
        for (int i = 0; (i < 11); i++)
        {
            if ((i == 8))
            {
                color_maximo = 0;
            }
            this.array_colores_seleccionados[i] = UnityEngine.PlayerPrefs.GetInt(("ColorCocheIA_" + (i + 1)), color_maximo);
            color_maximo++;
            // Each AI prefab must have the child path Mesh/Carroceria, or Find returns null.
            this.array_formula_1_ia[i].transform.Find("Mesh/Carroceria").renderer.material = this.array_materiales_coches_ia[this.array_colores_seleccionados[i]];
        }
    }
    
    public virtual void AjustarParametrosLluviaIA()
    {
        if (VariablesGlobales.lluvia_activa)
        {
            for (int i = 0; (i < 11); i++)
            {
                this.script_control_monoplaza_ia = ((ControlMonoplazaIA)(this.array_formula_1_ia[i].GetComponent("ControlMonoplazaIA")));
                // Example: on Hard, car 0 drops from 230 to 215, the same 15 taken from the
                // player.
                this.script_control_monoplaza_ia.SetEngineTorque(this.script_control_monoplaza_ia.GetEngineTorque() - 15);
            }
        }
        else
        {
            for (int i = 0; (i < 11); i++)
            {
                // Without lluvia, the LuzTraseraIA and EstelaAguaIA children of each AI car are
                // deactivated.
                this.array_formula_1_ia[i].transform.Find("LuzTraseraIA").gameObject.SetActive(false);
                this.array_formula_1_ia[i].transform.Find("EstelaAguaIA").gameObject.SetActive(false);
            }
        }
    }
    
    public virtual void AjustarParametrosLluviaPlayer()
    {
        if (VariablesGlobales.lluvia_activa)
        {
            this.script_parametros_coche.SetEngineTorque((this.script_parametros_coche.GetEngineTorque() - 15));
        }
    }
}
