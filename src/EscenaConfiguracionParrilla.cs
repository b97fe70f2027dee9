/*
 * Lets the player rename the eleven computer-controlled drivers in a scrolled list and save them.
 * Start loads each name and color index from PlayerPrefs, with defaults, and OnGUI draws one text
 * field per driver that edits array_nombres_pilotos_ia. Update scrolls that list with a finger
 * drag; when the save button is released it writes all names and colors and loads the options
 * scene. Awake sizes the GUI skin from the screen width before any OnGUI pass.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EscenaConfiguracionParrilla : MonoBehaviour 
{
	#region variables
	
	#region array de nombres de los pilotos tanto los escogidos como los predeterminados
	private string[] array_nombres_pilotos_ia;
	#endregion
	
	#region medidas del GUI
	private float AnchoFila;
	private Vector2 posicion_scroll=Vector2.zero;
	private float posicion_anterior_y=0;
	public GUISkin mi_skin;
	#endregion
	
	#region colores seleccionados y array con colores
	private int[] array_colores_seleccionados;
	public Texture2D[] array_colores;
	#endregion
	
	#region botoncitos
	private bool boton_guardar_configuracion_pulsado;
	
	public GUITexture boton_guardar_configuracion;
	#endregion
	
	#region guitext
	public GUIText guitext_boton_guardar_configuracion;
	public GUIText titulo;
	#endregion
	
	private AudioSource efecto_sonido_boton;
	private Vector2 input_position;
	private bool cargando_escena;
	#endregion
	
	#region Awake
	public void Awake()
	{
		efecto_sonido_boton=(AudioSource)this.GetComponent(typeof(AudioSource));
		this.EstablecerParametrosOnGUI();
		this.AjustarGUI();		
	}
	#endregion
	
	#region Start
	public void Start()
	{
		// Default colors count 0 to 7 for drivers 1 to 8, then restart, so drivers 9, 10 and 11
		// get 0, 1 and 2. The keys use the 1-based driver number.
		array_colores_seleccionados=new int[11];
		int j=0;
		for(int i=0;i<11;i++)
		{
			if(i==8)
			{
				j=0;
			}
			array_colores_seleccionados[i]=PlayerPrefs.GetInt("ColorCocheIA_"+(i+1),j);
			j++;
		}
		
		array_nombres_pilotos_ia=new string[11];
		for(int i=0;i<11;i++)
		{
			// The default-name array needs at least 11 entries.
			array_nombres_pilotos_ia[i]=PlayerPrefs.GetString("NombrePilotoIA_"+(i+1),VariablesGlobales.array_nombres_pilotos_predeterminados[i]);
		}
	}
	#endregion
	
	#region Update
	public void Update()
	{
		if(Input.touchCount>0)
		{
			Touch toque=Input.touches[0];
			if(toque.phase==TouchPhase.Began)
			{
				posicion_anterior_y=0;
			}
			
			else if(toque.phase==TouchPhase.Canceled)
			{
				posicion_anterior_y=0;
			}
			
			
			else if(toque.phase==TouchPhase.Moved)
			{
				// Only the first touch scrolls: its vertical movement, doubled, moves the scroll
				// position that OnGUI passes to BeginScrollView.
				posicion_anterior_y=toque.deltaPosition.y;
				posicion_scroll.y+=toque.deltaPosition.y*2;
			}
		}
		
		
		///botones
		for(int i=0;i<Input.touchCount;i++)
		{
			if(Input.GetTouch(i).phase==TouchPhase.Began)
			{
				input_position=Input.GetTouch(i).position;
				// Any touch that begins on the button marks it, and the save runs only once every
				// finger is lifted.
				if(boton_guardar_configuracion.HitTest(input_position))
				{
					boton_guardar_configuracion_pulsado=true;
				}
				
			}
		}
		
		if(Input.touchCount==0 && boton_guardar_configuracion_pulsado==true)
		{
			Color color_boton=boton_guardar_configuracion.color;
			color_boton.a=0.7f;
			boton_guardar_configuracion.color=color_boton;
			boton_guardar_configuracion_pulsado=false;
			
			// A cleared field would save an empty name, so it falls back to the default name for
			// that slot.
			for(int i=0;i<array_nombres_pilotos_ia.Length;i++)
			{
				if(array_nombres_pilotos_ia[i].Length==0)
				{
					array_nombres_pilotos_ia[i]=VariablesGlobales.array_nombres_pilotos_predeterminados[i];
				}
			}
			
			PlayerPrefs.SetString("NombrePilotoIA_1",array_nombres_pilotos_ia[0]);
			PlayerPrefs.SetString("NombrePilotoIA_2",array_nombres_pilotos_ia[1]);
			PlayerPrefs.SetString("NombrePilotoIA_3",array_nombres_pilotos_ia[2]);
			PlayerPrefs.SetString("NombrePilotoIA_4",array_nombres_pilotos_ia[3]);
			PlayerPrefs.SetString("NombrePilotoIA_5",array_nombres_pilotos_ia[4]);
			PlayerPrefs.SetString("NombrePilotoIA_6",array_nombres_pilotos_ia[5]);
			PlayerPrefs.SetString("NombrePilotoIA_7",array_nombres_pilotos_ia[6]);
			PlayerPrefs.SetString("NombrePilotoIA_8",array_nombres_pilotos_ia[7]);
			PlayerPrefs.SetString("NombrePilotoIA_9",array_nombres_pilotos_ia[8]);
			PlayerPrefs.SetString("NombrePilotoIA_10",array_nombres_pilotos_ia[9]);
			PlayerPrefs.SetString("NombrePilotoIA_11",array_nombres_pilotos_ia[10]);
			
			
			// Colors are written back as held in array_colores_seleccionados, which on a first
			// visit are the defaults from Start.
			PlayerPrefs.SetInt("ColorCocheIA_1",array_colores_seleccionados[0]);
			PlayerPrefs.SetInt("ColorCocheIA_2",array_colores_seleccionados[1]);
			PlayerPrefs.SetInt("ColorCocheIA_3",array_colores_seleccionados[2]);
			PlayerPrefs.SetInt("ColorCocheIA_4",array_colores_seleccionados[3]);
			PlayerPrefs.SetInt("ColorCocheIA_5",array_colores_seleccionados[4]);
			PlayerPrefs.SetInt("ColorCocheIA_6",array_colores_seleccionados[5]);
			PlayerPrefs.SetInt("ColorCocheIA_7",array_colores_seleccionados[6]);
			PlayerPrefs.SetInt("ColorCocheIA_8",array_colores_seleccionados[7]);
			PlayerPrefs.SetInt("ColorCocheIA_9",array_colores_seleccionados[8]);
			PlayerPrefs.SetInt("ColorCocheIA_10",array_colores_seleccionados[9]);
			PlayerPrefs.SetInt("ColorCocheIA_11",array_colores_seleccionados[10]);
			
			StartCoroutine(this.CargarEscena("MENU_OPTIONS"));
		}
		
	}
	#endregion
	
	
	#region OnGUI
	public void OnGUI()
	{
		GUI.skin=mi_skin;

		// The list sits 5% from the left and 15% from the top, and is 90% wide and 60% tall, all
		// relative to the screen.
		GUILayout.BeginArea(new Rect(Screen.width*0.05f,Screen.height*0.15f,Screen.width*0.9f,Screen.height*0.6f));
		//empieza a ser usada la caja de scroll estableciendo media anchura y media altura en pixeles en este caso no ha sido posible hacerlo de otra forma.
		posicion_scroll=GUILayout.BeginScrollView(posicion_scroll,GUILayout.Width(Screen.width*0.9f),GUILayout.Height(Screen.height*0.6f));
		
		///este for muestra los nombres y los posibles colores asignados a cada piloto.
		for(int i=0;i<11;i++)
		{
			GUILayout.BeginHorizontal();
			// Labels use the 0-based index padded to two digits, 00 to 10, while the saved keys
			// use 1 to 11.
			if(i<10)
			{
				GUILayout.Label(TextoJuego.nombre_del_piloto+" - 0"+i);
			}
			else
			{
				GUILayout.Label(TextoJuego.nombre_del_piloto+" - "+i);
			}
			// Each pass writes the edited text back, capped at 10 characters.
			array_nombres_pilotos_ia[i]=GUILayout.TextField(array_nombres_pilotos_ia[i],10,GUILayout.Width(Screen.width*0.3f),GUILayout.Height(Screen.width*0.03f));
			
			GUILayout.EndHorizontal();
		}
		
		GUILayout.EndScrollView();
		GUILayout.EndArea();
		//termina usando la caja!
	}
	#endregion
	
	#region Functions
	
	/// <summary>
	/// Sizes come from Screen.width. On a 1280-pixel screen, buttons are 38.4 pixels square, field
	/// text is 25 and label text 19 after truncation, and the right margin is 128 pixels.
	/// </summary>
	public void EstablecerParametrosOnGUI()
	{
		mi_skin.button.fixedHeight=Screen.width*0.03f;
		mi_skin.button.fixedWidth=Screen.width*0.03f;
		mi_skin.textField.margin.right=(int)(Screen.width*0.1f);
		mi_skin.textField.fontSize=(int)(Screen.width*0.02f);
		mi_skin.label.fontSize=(int)(Screen.width*0.015f);
		mi_skin.label.alignment=TextAnchor.MiddleRight;
	}
	
	#region Ajustar GUI
	public void AjustarGUI()
	{
		titulo.text=TextoJuego.configuracion_parrilla;
		guitext_boton_guardar_configuracion.text=TextoJuego.boton_guardar_configuracion;	
	}
	#endregion
	
	#region clip carga escena
	/// <summary>
	/// Later calls find cargando_escena already set and do nothing. The AudioSource's assigned clip
	/// plays, and the load waits for its full length.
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
