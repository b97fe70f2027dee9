using UnityEngine;

public class ConfiguracionRenderSetting : MonoBehaviour {
	
	// VARIABLES REGULABLES SETTINGS
	public Color iluminacion_color_despejado; // COLOR DE ILUMINACION DEL ESCENARIO SOLEADO 
	public Color color_niebla_despejado;  // COLOR DE LA NIEBLA EN ESCENARIO SOLEADO
	public float intensidad_luz_despejado; // INTENSIDAD DE LA LUZ SOLEADO
	public Color iluminacion_color_lluvia; // COLOR DE ILUMINACION DEL ESCENARIO DE LLUVIA
	public Color color_niebla_lluvia; // COLOR DE LA NIEBLA EN ESCENARIO LLUVIA
	public float intensidad_luz_lluvia; // INTENSIDAD DE LA LUZ LLUVIA
	public GameObject particulas_lluvia; // TODAS LAS PARTICULAS PARA O QUE IMITEN LA LLUVIA
	public Material skybox_lluvia; // SKYBOX PARA CUANDO LLUEVA
	public Material skybox_noche; // SKYBOX PARA CUANDO SEA DE NOCHE
	public Material[] array_skybox_soleado; // SKYBOX PARA CUANDO HAGA SOL
	public bool activar_sombras; // BOOLEANO PARA ACTIVAR LAS SOMBRAS EN EL ESCENARIO

	// VARIABLES CONTROLADAS DESDE EL SCRIPT
	private Light luz; // ELEMENTO QUE CONTROLA LA ILUMINACION DEL ESCENARIO

	// Use this for initialization
	public virtual void Start (){
		// Needs a scene object named "Luz_1" with a Light; without it Start fails before any
		// render setting is applied.
		this.luz = (Light)GameObject.Find("Luz_1").GetComponent("Light");
		
		if(VariablesGlobales.lluvia_activa){ // CONFIGURAMOS EL RENDER SETTING PARA CONDICIONES DE LLUVIA
			// In exponential mode only the density is used, so the start and end distances here
			// have no visible effect.
			RenderSettings.fogMode = FogMode.Exponential; // NIEBLA AL ESTILO EXPONENCIAL
			RenderSettings.fogStartDistance = 20;
			RenderSettings.fogEndDistance = 100;
			RenderSettings.fogDensity = 0.003f;
			RenderSettings.fogColor = this.color_niebla_lluvia; // COLOR DE LA NIEBLA
			RenderSettings.fog = true; // ACTIVAMOS QUE SALGA NIEBLA
			RenderSettings.ambientLight = this.iluminacion_color_lluvia;  // ILUMINACION DEL ESCENARIO
			RenderSettings.skybox = this.skybox_lluvia; // CIELO
			this.luz.light.intensity = this.intensidad_luz_lluvia; // INTENSIDAD DE LA LUZ
			if(this.particulas_lluvia) // SI EXISTEN LAS PARTICULAS ACTIVAMOS LA LLUVIA
				this.particulas_lluvia.SetActive(true);
		}
		else{ // CONFIGURAMOS EL RENDER SETTING PARA CONDICIONES NORMALES SOLEADAS
			// In linear mode only the start and end distances apply; fog begins at 500 and is full
			// at 1500.
			RenderSettings.fogMode = FogMode.Linear; // NIEBLA ALSTILO LINEAL
			RenderSettings.fogStartDistance = 500;
			RenderSettings.fogEndDistance = 1500;
			RenderSettings.fogDensity = 0.0001f;
			RenderSettings.fogColor = this.color_niebla_despejado; // COLOR DE LA NIEBLA
			RenderSettings.fog = true; // ACTIVAMOS EL USO DE NIEBLA EN EL ESCENARIO
			RenderSettings.ambientLight = this.iluminacion_color_despejado; // ILUMINACION DEL ESCENARIO
			this.CambiarSkyBoxSoleado();
			this.luz.light.intensity = this.intensidad_luz_despejado; // INTENSIDAD DE LA LUZ
			
			// EN ESTE CIRCUITO LA NIEBLA ES OTRO TIPO DE OBJETOS, ASI QUE LA PONEMOS AQUI EN FALSE
			if( Application.loadedLevelName == "CIRCUITO_SINGAPUR")
				RenderSettings.fog = false;
		}
			
		// Shadows are set after the weather branch so they apply the same way in rain and sun.
		if( this.activar_sombras){ // SE ACTIVAN LAS SOMBRAS DEL ESCENARIO
			this.luz.light.shadows = LightShadows.Hard; // TIPO DE SOMBRA
			this.luz.light.shadowStrength = 0.7f; // INTESIDAD DE LAS SOMBRAS
			this.luz.light.shadowBias = 0; // NO SE USA SON PROBLEMAS
		}
		else // NO SE PONDRAN SOMBRAS EN EL ESCENARIO
			this.luz.light.shadows = LightShadows.None; // PONEMOS SIN SOMBRAS
		
	}
	
	/// <summary>
	/// Only used in dry weather; rain always takes the rain skybox instead.
	/// </summary>
	public virtual void CambiarSkyBoxSoleado(){ // CAMBIA EL SKYBOX DEL CIELO DEPENDIENDO DE CIRCUITO EN EL QUEESTEMOS
		if( Application.loadedLevelName == "CIRCUITO_ABU_DHABI" ||  Application.loadedLevelName == "CIRCUITO_BAHRAIN" || Application.loadedLevelName == "CIRCUITO_TURQUIA"){
			// These three tracks need at least one entry in the sunny array, or this index fails.
			RenderSettings.skybox = this.array_skybox_soleado[0];
		}
		else if( Application.loadedLevelName == "CIRCUITO_SINGAPUR" ){
			RenderSettings.skybox = this.skybox_noche;
		}else{ // SI ES UN CIRCUITO CUALQUIERA NO ESPECIFICO Y QUE TIENE CONDICIONES METIOROLOGICAS DE SOL SE ELIGUIRA ALEATORIAMENTE UN SKYBOX DE INTERES 
			// With an empty array the skybox from the scene is kept.
			if ( this.array_skybox_soleado.Length > 0){
				// The int overload excludes the upper bound, so every index from 0 to Length-1 can
				// be chosen.
				int eleccion_númerica_skybox = Random.Range (0,array_skybox_soleado.Length);
				RenderSettings.skybox = this.array_skybox_soleado[eleccion_númerica_skybox];
			}
		}
	}
}
