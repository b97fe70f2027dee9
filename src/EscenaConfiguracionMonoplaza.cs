/*
 * Drives the car setup menu, where the player steps through ten cars with arrow buttons, buys
 * upgrades in four categories and starts a race. Start loads money, experience and the four
 * upgrade levels from PlayerPrefs, then draws the labels, the unlock notice, the selected car, the
 * level bars and the buy-button alpha. Update marks a button when a touch begins on it and acts
 * only once every finger is lifted; each purchase takes 10000 and saves both money and level at
 * once. The selected index, money, experience and levels are fields shared by all handlers, and
 * starting a race hands the index to VariablesGlobales before the next scene loads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaConfiguracionMonoplaza : MonoBehaviour{
	
	#region variables
	/// <summary>
	/// Bar segments for each category; EstablecerBarritasMejoras fills segment i when that
	/// category's level is greater than i.
	/// </summary>
	public GUITexture[] array_barras_mejoras_engine;
	public GUITexture[] array_barras_mejoras_aerodinamica;
	public GUITexture[] array_barras_mejoras_resistencia_neumaticos;
	public GUITexture[] array_barras_mejoras_resistencia_impactos;
	
	/// <summary>
	/// Upgrade levels, 0 to 6 in normal play, because a press only counts while the level is below
	/// 6. They are saved under keys without the car index, so every car shows the same levels.
	/// </summary>
	private int nivel_mejoras_engine;
	private int nivel_mejoras_aerodinamica;
	private int nivel_mejoras_resistencia_neumaticos;
	private int nivel_mejoras_resistencia_impactos;
	
	#region variables guitext // Elementos graficos
	public GUIText texto_dinero;
	public GUIText texto_experiencia; // NIVEL
	public GUIText texto_desbloqueo;
	public GUITexture fondo_texto_desbloqueo;
	public GUIText guitext_info_mejoras;
	
	/// <summary>
	/// Tint for the bar segments above the current level.
	/// </summary>
	public Color color_casilla_vacia;
	#endregion
	
	#region variables boolean
	/// <summary>
	/// Set by ComprobarCocheDesbloqueado for the shown car; a touch on the start button is ignored
	/// while it is false.
	/// </summary>
	private bool coche_desbloqueado;
	#endregion
	
	#region variables Int
	private int experiencia;
	#endregion
	
	#region variables guitext
	public GUIText guitext_mejoras_motor; 
	public GUIText guitext_mejoras_aerodinamicas; 
	public GUIText guitext_resistencia_neumaticos; 
	public GUIText guitext_resistencia_impactos; 
	public GUIText guitext_boton_iniciar_carrera; 
	#endregion
	
	#region variables GUITexture
	public GUITexture boton_mejorar_engine;
	public GUITexture boton_mejorar_aerodinamica;
	public GUITexture boton_mejorar_resistencia_neumaticos;
	public GUITexture boton_mejorar_resistencia_impactos;
	public GUITexture boton_iniciar_carrera;
	public GUITexture boton_cambio_monoplaza_flecha_derecha;
	public GUITexture boton_cambio_monoplaza_flecha_izquierda;
	#endregion
	
	#region variables bool
	private bool boton_mejorar_engine_pulsado;
	private bool boton_mejorar_aerodinamica_pulsado;
	private bool boton_mejorar_resistencia_neumaticos_pulsado;
	private bool boton_mejorar_resistencia_impactos_pulsado;
	private bool boton_iniciar_carrera_pulsado;
	private bool boton_cambio_monoplaza_flecha_derecha_pulsado;
	private bool boton_cambio_monoplaza_flecha_izquierda_pulsado;
	#endregion
	
	#region variables int
	private int dinero;
	#endregion
	
	#region variables float
	/// <summary>
	/// Alpha for a pressed button and for buy buttons the player cannot afford; luminosidad_boton
	/// is the normal full alpha.
	/// </summary>
	private float luminosidad_boton_pulsado=0.2f;
	private float luminosidad_boton=1;
	#endregion
	
	#region comprador
	private AudioSource efecto_sonido_boton;
	public AudioClip clip_sonido_comprar;
	public AudioClip clip_sonido_boton;
	#endregion
	
	#region array_caracteristicas_segun_monoplaza
	public GameObject[] array_caracteristicas_basicas_monoplazas;
	#endregion
	
	#region array_materiales_segun_monoplaza
	public Material[] array_materiales_camion;
	public GameObject mesh_camion;
	#endregion
	
	#region transmision_datos
	/// <summary>
	/// Index 0 to 9 of the shown car; the arrows wrap it, and it indexes both the car object array
	/// and the material array.
	/// </summary>
	private int contador_monoplaza_seleccionado;
	#endregion
	
	#region control_menu
	private Vector2 input_position;
	#endregion
	
	#region control_carga_carrera
	/// <summary>
	/// Set by CargarEscena so that a second start request does not begin another load.
	/// </summary>
	private bool cargando_escena;
	#endregion
	#endregion
	
	public void Start()
	{
		VariablesGlobales.lluvia_activa=false;
		this.AjustarGUI ();
		
		// A player with no saved money starts with 20000, which is enough for two upgrades.
		dinero=PlayerPrefs.GetInt("Dinero",20000);
		efecto_sonido_boton=(AudioSource)this.GetComponent(typeof(AudioSource));
		
		//coloca el texto de cada uno de los guitext
		texto_dinero.text=(dinero+"$");
		experiencia=PlayerPrefs.GetInt("EXP",0);
		texto_experiencia.text=("EXPERIENCE (EXP) "+experiencia);
		 //establece lo que el coche se desbloquea
		 
		this.EstablecerTextoDesbloqueo(0); // en este caso el 0 es el coche escogido porque es el coche predeterminado
		this.ComprobarCocheDesbloqueado(0); // en este caso el 0 es el coche escogido porque es el coche predeterminado
		this.EstablecerMonoplaza(0);
		// The levels must be loaded before the bars and the buy buttons are drawn from them.
		this.RecuperarMejorarMonoplazaActualWC();
		this.EstablecerBarritasMejoras();
		this.EstablecerLuminosidadBotonesComprar();
	}
	
	public void Update()
	{
		for(int i=0;i<Input.touchCount;i++)
		{
			if(Input.GetTouch(i).phase==TouchPhase.Began)
			{
				input_position=Input.GetTouch(i).position;
				// A touch starts a press only when the player has 10000 and the category is below
				// level 6. Because of the else-if chain, one touch marks at most one button, and
				// that button stays dimmed until the release handler runs.
				if(boton_mejorar_engine.HitTest(input_position) && dinero>=10000 && nivel_mejoras_engine<6)
				{
					boton_mejorar_engine_pulsado=true; 
					Color color_boton=boton_mejorar_engine.color;
					color_boton.a=luminosidad_boton_pulsado;
					boton_mejorar_engine.color=color_boton;
				}
				
				else if(boton_mejorar_aerodinamica.HitTest(input_position) && dinero>=10000 && nivel_mejoras_aerodinamica<6)
				{
					boton_mejorar_aerodinamica_pulsado=true; 
					Color color_boton=boton_mejorar_aerodinamica.color;
					color_boton.a=luminosidad_boton_pulsado;
					boton_mejorar_aerodinamica.color=color_boton;
				}
				
				else if(boton_mejorar_resistencia_neumaticos.HitTest(input_position) && dinero>=10000 && nivel_mejoras_resistencia_neumaticos<6)
				{
					boton_mejorar_resistencia_neumaticos_pulsado=true; 
					Color color_boton=boton_mejorar_resistencia_neumaticos.color;
					color_boton.a=luminosidad_boton_pulsado;
					boton_mejorar_resistencia_neumaticos.color=color_boton;
				}
				
				else if(boton_mejorar_resistencia_impactos.HitTest(input_position) && dinero>=10000 && nivel_mejoras_resistencia_impactos<6)
				{
					boton_mejorar_resistencia_impactos_pulsado=true; 
					Color color_boton=boton_mejorar_resistencia_impactos.color;
					color_boton.a=luminosidad_boton_pulsado;
					boton_mejorar_resistencia_impactos.color=color_boton;
				}
				
				else if(boton_iniciar_carrera.HitTest(input_position) && coche_desbloqueado==true)
				{
					boton_iniciar_carrera_pulsado=true;
				}
				
				else if(boton_cambio_monoplaza_flecha_izquierda.HitTest(input_position))
				{
					boton_cambio_monoplaza_flecha_izquierda_pulsado=true;
				}
				else if(boton_cambio_monoplaza_flecha_derecha.HitTest(input_position))
				{
					boton_cambio_monoplaza_flecha_derecha_pulsado=true;
				}
			}
		}
		
		// At most one pending action runs on each release, in the order of this chain. Other
		// marked flags stay set and run on later frames with no touches, while the money still
		// covers them.
		if(Input.touchCount==0)
		{
	  		if(boton_mejorar_engine_pulsado==true && dinero>=10000)
			{
				boton_mejorar_engine_pulsado=false;
				DescontarDinero(10000);
				nivel_mejoras_engine++;
				EstablecerBarritasMejoras();
				// DescontarDinero has already saved the money, so both values are stored together
				// after each purchase.
				PlayerPrefs.SetInt("MejorasEngine",nivel_mejoras_engine);
				Color color_boton=boton_mejorar_engine.color;
				color_boton.a=luminosidad_boton;
				boton_mejorar_engine.color=color_boton;
				// This recomputes the alpha of every buy button from the remaining money, so the
				// full alpha set just above lasts only while at least 10000 remains. Example:
				// 20000 before, 10000 after, all four stay bright; 10000 before, 0 after, all four
				// drop to 0.2.
				EstablecerLuminosidadBotonesComprar();
				efecto_sonido_boton.PlayOneShot(clip_sonido_comprar,1);
			}
			else if(boton_mejorar_aerodinamica_pulsado==true && dinero>=10000)
			{
				boton_mejorar_aerodinamica_pulsado=false;
				DescontarDinero(10000);
				nivel_mejoras_aerodinamica++;
				EstablecerBarritasMejoras();
				PlayerPrefs.SetInt("MejorasAerodinamica",nivel_mejoras_aerodinamica);
				Color color_boton=boton_mejorar_aerodinamica.color;
				color_boton.a=luminosidad_boton;
				boton_mejorar_aerodinamica.color=color_boton;
				EstablecerLuminosidadBotonesComprar();
				efecto_sonido_boton.PlayOneShot(clip_sonido_comprar,1);
			}
			
			else if(boton_mejorar_resistencia_neumaticos_pulsado==true && dinero>=10000)
			{
				boton_mejorar_resistencia_neumaticos_pulsado=false;
				DescontarDinero(10000);
				nivel_mejoras_resistencia_neumaticos++;
				EstablecerBarritasMejoras();
				// This key is the one RecuperarMejorarMonoplazaActualWC and the race read back into
				// the tyre level. The keys in this handler and in the loader must change together.
				PlayerPrefs.SetInt("MejorasResistenciaNeumaticos",nivel_mejoras_resistencia_neumaticos);
				Color color_boton=boton_mejorar_resistencia_neumaticos.color;
				color_boton.a=luminosidad_boton;
				boton_mejorar_resistencia_neumaticos.color=color_boton;
				EstablecerLuminosidadBotonesComprar();
				efecto_sonido_boton.PlayOneShot(clip_sonido_comprar,1);
			}
			else if(boton_mejorar_resistencia_impactos_pulsado==true && dinero>=10000)
			{
				boton_mejorar_resistencia_impactos_pulsado=false;
				DescontarDinero(10000);
				nivel_mejoras_resistencia_impactos++;
				EstablecerBarritasMejoras();
				PlayerPrefs.SetInt("MejorasResistenciaImpactos",nivel_mejoras_resistencia_impactos);
				Color color_boton=boton_mejorar_resistencia_impactos.color;
				color_boton.a=luminosidad_boton;
				boton_mejorar_resistencia_impactos.color=color_boton;
				EstablecerLuminosidadBotonesComprar();
				efecto_sonido_boton.PlayOneShot(clip_sonido_comprar,1);
			}
			else if(boton_iniciar_carrera_pulsado==true)
			{
				boton_iniciar_carrera_pulsado=false;
				VariablesGlobales.coche_seleccionado=contador_monoplaza_seleccionado;
				// CargarEscena plays the AudioSource's own clip and waits for its length, so the
				// button clip is assigned here rather than played with PlayOneShot.
				efecto_sonido_boton.clip=clip_sonido_boton;
				StartCoroutine(this.CargarEscena("MENU_OPCIONES_CLIMA_CARRERA"));
			}
			
			else if(boton_cambio_monoplaza_flecha_derecha_pulsado==true)
			{
				boton_cambio_monoplaza_flecha_derecha_pulsado=false;
				efecto_sonido_boton.PlayOneShot(clip_sonido_boton,1);
				// Ten cars, indices 0 to 9: the right arrow goes from 9 to 0, and the left arrow
				// goes from 0 to 9.
				if(contador_monoplaza_seleccionado==9)
				{
					contador_monoplaza_seleccionado=0;
				}
				else
				{
					contador_monoplaza_seleccionado++;
				}
				// The order matters. EstablecerTextoDesbloqueo shows the threshold notice, and
				// ComprobarCocheDesbloqueado then hides it when the car is unlocked; in the other
				// order an unlocked car would keep its notice.
				this.EstablecerTextoDesbloqueo(contador_monoplaza_seleccionado);
				this.ComprobarCocheDesbloqueado(contador_monoplaza_seleccionado);
				this.EstablecerMonoplaza(contador_monoplaza_seleccionado);
			}
			
			else if(boton_cambio_monoplaza_flecha_izquierda_pulsado==true)
			{
				boton_cambio_monoplaza_flecha_izquierda_pulsado=false;
				efecto_sonido_boton.PlayOneShot(clip_sonido_boton,1);
				if(contador_monoplaza_seleccionado==0)
				{
					contador_monoplaza_seleccionado=9;
				}
				else
				{
					contador_monoplaza_seleccionado--;
				}
				this.EstablecerTextoDesbloqueo(contador_monoplaza_seleccionado);
				this.ComprobarCocheDesbloqueado(contador_monoplaza_seleccionado);
				this.EstablecerMonoplaza(contador_monoplaza_seleccionado);
			}
		}
	}
	
	///Comprueba segun la experiencia si el coche seleccionado esta desbloqueado
	public void ComprobarCocheDesbloqueado(int c)
	{
		if(c==0)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}
		
		else if(c==1 && experiencia>=5000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}
		
		else if(c==2 && experiencia>=10000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}
		
		else if(c==3 && experiencia>=20000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}
		
		else if(c==4 && experiencia>=40000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}
		
		else if(c==5 && experiencia>=60000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}	
		
		else if(c==6 && experiencia>=80000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}		


		else if(c==7 && experiencia>=100000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}			

		else if(c==8 && experiencia>=140000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}	
	
		else if(c==9 && experiencia>=200000)
		{
			coche_desbloqueado=true;
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}	
		
		else
		{
			coche_desbloqueado=false;
		}
	}
	
	/// <summary>
	/// Shows the experience needed for car c together with its background. These thresholds must
	/// match the ones in ComprobarCocheDesbloqueado, and an index outside 0 to 9 leaves the
	/// previous notice unchanged.
	/// </summary>
	public void EstablecerTextoDesbloqueo(int c)
	{
		if(c==0)
		{
			texto_desbloqueo.text=string.Empty;
			fondo_texto_desbloqueo.gameObject.SetActive(false);
		}
		else if(c==1)
		{
			texto_desbloqueo.text="5000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==2)
		{
			texto_desbloqueo.text="10000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==3)
		{
			texto_desbloqueo.text="20000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==4)
		{
			texto_desbloqueo.text="40000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==5)
		{
			texto_desbloqueo.text="60000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==6)
		{
			texto_desbloqueo.text="80000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==7)
		{
			texto_desbloqueo.text="100000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==8)
		{
			texto_desbloqueo.text="140000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
		else if(c==9)
		{
			texto_desbloqueo.text="200000 EXP UNLOCK";
			fondo_texto_desbloqueo.gameObject.SetActive(true);
		}
	}

	///Descuenta el valor escogido de la cartera de puntos
	public void DescontarDinero(int d)
	{
		dinero-=d;
		PlayerPrefs.SetInt("Dinero",dinero);
		texto_dinero.text=(dinero+"$");
	}
	
	/// <summary>
	/// Dims all four buy buttons to 0.2 when less than one upgrade price (10000) remains, and sets
	/// them to full alpha otherwise. A category already at level 6 is given the same alpha as the
	/// others.
	/// </summary>
	public void EstablecerLuminosidadBotonesComprar()
	{
		Color color_boton;
		if(dinero<10000)
		{
			color_boton=boton_mejorar_engine.color;
			color_boton.a=luminosidad_boton_pulsado;
			boton_mejorar_engine.color=color_boton;
			color_boton=boton_mejorar_aerodinamica.color;
			color_boton.a=luminosidad_boton_pulsado;
			boton_mejorar_aerodinamica.color=color_boton;
			color_boton=boton_mejorar_resistencia_neumaticos.color;
			color_boton.a=luminosidad_boton_pulsado;
			boton_mejorar_resistencia_neumaticos.color=color_boton;
			color_boton=boton_mejorar_resistencia_impactos.color;
			color_boton.a=luminosidad_boton_pulsado;
			boton_mejorar_resistencia_impactos.color=color_boton;
		}
		else
		{
			color_boton=boton_mejorar_engine.color;
			color_boton.a=luminosidad_boton;
			boton_mejorar_engine.color=color_boton;
			color_boton=boton_mejorar_aerodinamica.color;
			color_boton.a=luminosidad_boton;
			boton_mejorar_aerodinamica.color=color_boton;
			color_boton=boton_mejorar_resistencia_neumaticos.color;
			color_boton.a=luminosidad_boton;
			boton_mejorar_resistencia_neumaticos.color=color_boton;
			color_boton=boton_mejorar_resistencia_impactos.color;
			color_boton.a=luminosidad_boton;
			boton_mejorar_resistencia_impactos.color=color_boton;
		}
	}

	/// <summary>
	/// Coloca el monoplaza segun el numero que le entra por parametro
	/// </summary>
	/// <param name="m">
	/// A <see cref="System.Int32"/>
	/// </param>
	public void EstablecerMonoplaza(int m){
		for(int i=0;i<array_caracteristicas_basicas_monoplazas.Length;i++){
			array_caracteristicas_basicas_monoplazas[i].SetActive(false);
		}
		array_caracteristicas_basicas_monoplazas[m].SetActive(true);
		
		mesh_camion.renderer.material=array_materiales_camion[m];
	}
	
	public void EstablecerBarritasMejoras()
	{
		for(int i=0;i<array_barras_mejoras_engine.Length;i++)
		{
			// Segment i is filled when the level exceeds i. Example: level 3 fills segments 0, 1
			// and 2 and leaves segment 3 onward empty.
			if(nivel_mejoras_engine<=i)
			{
				array_barras_mejoras_engine[i].color=color_casilla_vacia;
			}
			else
			{
				array_barras_mejoras_engine[i].color=Color.blue;
			}
		}
		
		for(int i=0;i<array_barras_mejoras_aerodinamica.Length;i++)
		{
			if(nivel_mejoras_aerodinamica<=i)
			{
				array_barras_mejoras_aerodinamica[i].color=color_casilla_vacia;
			}
			else
			{
				array_barras_mejoras_aerodinamica[i].color=Color.blue;
			}
		}
		
		for(int i=0;i<array_barras_mejoras_resistencia_neumaticos.Length;i++)
		{
			if(nivel_mejoras_resistencia_neumaticos<=i)
			{
				array_barras_mejoras_resistencia_neumaticos[i].color=color_casilla_vacia;
			}
			else
			{
				array_barras_mejoras_resistencia_neumaticos[i].color=Color.blue;
			}
		}
		
		for(int i=0;i<array_barras_mejoras_resistencia_impactos.Length;i++)
		{
			if(nivel_mejoras_resistencia_impactos<=i)
			{
				array_barras_mejoras_resistencia_impactos[i].color=color_casilla_vacia;
			}
			else
			{
				array_barras_mejoras_resistencia_impactos[i].color=Color.blue;
			}
		}
		
		
	}
	/// <summary>
	/// Each missing key reads as level 0.
	/// </summary>
	public void RecuperarMejorarMonoplazaActualWC()
	{
		nivel_mejoras_engine=PlayerPrefs.GetInt("MejorasEngine",0);
		nivel_mejoras_aerodinamica=PlayerPrefs.GetInt("MejorasAerodinamica",0);
		nivel_mejoras_resistencia_neumaticos=PlayerPrefs.GetInt("MejorasResistenciaNeumaticos",0);
		nivel_mejoras_resistencia_impactos=PlayerPrefs.GetInt("MejorasResistenciaImpactos",0);
	}
	#region Functions
	
	
	#region Ajustar GUI
	public void AjustarGUI()
	{
		guitext_mejoras_motor.text=TextoJuego.mejoras_motor;
		guitext_mejoras_aerodinamicas.text=TextoJuego.mejoras_aerodinamicas;
		guitext_resistencia_neumaticos.text=TextoJuego.resistencia_neumaticos;
		guitext_resistencia_impactos.text=TextoJuego.resistencia_impactos;
		guitext_boton_iniciar_carrera.text=TextoJuego.boton_continuar;
		guitext_info_mejoras.text=TextoJuego.informacion_mejoras;
	}
	#endregion
	
	#region clip carga escena
	/// <summary>
	/// Later calls find cargando_escena already set and do nothing. The scene loads only after the
	/// clip's length has passed, so the click sound finishes first.
	/// </summary>
	public IEnumerator CargarEscena(string escena)
	{
		if(!cargando_escena)
		{
			cargando_escena=true;
			efecto_sonido_boton.PlayOneShot(efecto_sonido_boton.clip,1);
			yield return new WaitForSeconds(efecto_sonido_boton.clip.length);
			Application.LoadLevel(escena);
		}
	}
	#endregion
	
	#endregion
}
