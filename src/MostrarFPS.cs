using UnityEngine;

/// <summary>
/// Shows the average frame rate, refreshed every half second, as a label centred near the bottom of
/// the screen.
/// </summary>
public class MostrarFPS : MonoBehaviour
{
	float updateInterval = 0.5f;
	
	private float accum   = 0; // FPS accumulated over the interval
	private int frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private string texto_fps;

	private float Ancho_Pantalla;
	private float Ancho_GUI_FRAMES;
	private float Alto_GUI_FRAMES;
	private float Posicion_X_FRAMES;
	private float Posicion_Y_FRAMES;

	public GUISkin MiSkin;

	private ControlCochePlayer ScriptPlayer;


	
	// Use this for initialization
	void Start () 
	{
		timeleft = updateInterval;
		ScriptPlayer = (ControlCochePlayer)(GameObject.FindGameObjectWithTag ("Player").GetComponent  ("ControlCochePlayer"));
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instant rate, so the label is the mean of per-frame rates, scaled by
		// timeScale; at timeScale 0 it reads zero.
		accum += (Time.deltaTime > 0f) ? Time.timeScale/Time.deltaTime : 0f;
		++frames;

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0f)
		{
			timeleft = updateInterval;
			// Example: 30 frames whose rates add up to 1800 give "60.00".
			texto_fps = (accum/frames).ToString("f2");
			accum = 0.0f;
			frames = 0;
		}
	
	}
	
	void Awake()
	{
		Ancho_Pantalla = Screen.width;
		// Sizes use integer division before widening to float, so a 1280-wide screen gives a 256
		// by 36 box.
		Ancho_GUI_FRAMES = Screen.width/5;
		Alto_GUI_FRAMES = Screen.width/35;
		Posicion_X_FRAMES = Ancho_Pantalla/2 - Ancho_GUI_FRAMES/2;
		Posicion_Y_FRAMES = Screen.height*0.95f;
	}


	void OnGUI()
	{
		GUI.skin = MiSkin;
		GUI.skin.label.normal.textColor = Color.black;
		GUI.skin.label.fontSize = Screen.width/40;
		GUI.Label(new Rect(Posicion_X_FRAMES,Posicion_Y_FRAMES,Ancho_GUI_FRAMES,Alto_GUI_FRAMES),"FPS : " + texto_fps);

	}
}
