/*
 * Lays out the on-screen touch driving controls for the layout saved in PlayerPrefs under
 * "Control". In the steering-wheel layout it also draws a wheel texture that turns with the
 * player's front wheel. Awake reads the layout key and positions the button GUITextures. Start
 * finds the wheel collider and computes the screen rectangle that OnGUI later rotates and draws
 * in. The control string is the shared state: SituarControles takes button sizes and positions
 * from it, and OnGUI draws only when it equals "Volante".
 */
using UnityEngine;

public class Controles : MonoBehaviour {
 
    /// <summary>
    /// Layout key, read once in Awake. A value that matches no case leaves every button active,
    /// with only its alpha changed.
    /// </summary>
    private string control;

	/// <summary>
	/// Each button object is used through its GUITexture, so each one assigned here must carry that
	/// component before Awake runs SituarControles.
	/// </summary>
	public GameObject boton_acelerador;
	public GameObject boton_frenar;
	public GameObject boton_izquierda;
	public GameObject boton_derecha;
	public GameObject boton_mitad_izquierda;
	public GameObject boton_mitad_derecha;
	/// <summary>
	/// Only the Botones_1 layout sizes and places this strip; the other layouts never touch it.
	/// </summary>
	public GameObject boton_mitad_inferior;
 
	//Elementos para el Volante
	private WheelCollider collider_rueda_direccion_player;
	public Texture2D textura_volante;
	private Vector2 centro;
	private float posicion_x_hud_volante;
	private float posicion_y_hud_volante;
	private float ancho_hud_volante;
	private float alto_hud_volante;
	private Rect encuadre;
	private float smooth = 10F;
	private Matrix4x4 matrix_backup;
	/// <summary>
	/// Smoothed wheel angle in degrees. It is kept between OnGUI calls so that each call eases it
	/// toward the target.
	/// </summary>
	private float giro_volante_gui;
	
	//Referencia al script que controla las acciones del coche del Player
	private ControlCochePlayer script_control_coche_player;
	
	public void Awake(){
		script_control_coche_player = (ControlCochePlayer)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(ControlCochePlayer));
		
		// The layout must be known before SituarControles, because its switch reads it. With no
		// saved value, the plain button layout Botones_0 is used.
		control = PlayerPrefs.GetString("Control", "Botones_0");
		
		SituarControles ();
		DesactivarControles ();
	}
 
	// Use this for initialization
	public void Start () {
		// Looked up by exact object name. In the Volante layout OnGUI reads its steerAngle on
		// every call, so the object must exist there.
		collider_rueda_direccion_player = (WheelCollider)GameObject.Find("FrontRightWheelColliderPlayer").GetComponent(typeof(WheelCollider));
		
		//Dimensiones del HUD del volante
		ancho_hud_volante = Screen.width/3;
		// Screen.width/3 above is integer division. For a 1280x720 screen: width 426, height
		// 213*1.2 = 255.6, x = 1280/50 = 25, y = 720-25-255.6 = 439.4. GUI y counts from the top,
		// so the wheel sits 25 pixels from the left and bottom edges, and centro comes out as
		// (238, 567.2).
		alto_hud_volante = (ancho_hud_volante/2)*1.2f;
		posicion_x_hud_volante = Screen.width/50;
		posicion_y_hud_volante = Screen.height-Screen.width/50-alto_hud_volante;
		encuadre = new Rect(posicion_x_hud_volante, posicion_y_hud_volante, ancho_hud_volante, alto_hud_volante);
		centro = new Vector2(posicion_x_hud_volante+ancho_hud_volante/2, posicion_y_hud_volante+alto_hud_volante/2);
    }
	
	public void DesactivarControles (){
	}
	
	/// <summary>
	/// Fades the four arrow and pedal buttons to 15% opacity, then positions the buttons of the
	/// chosen layout by writing their pixelInset. Buttons a layout does not use are switched off
	/// with SetActive(false).
	/// </summary>
	public void SituarControles (){
		Color color;
		Rect inset;
		
		color = boton_acelerador.guiTexture.color;
		color.a = 0.15f;
		boton_acelerador.guiTexture.color = color;
		color = boton_frenar.guiTexture.color;
		color.a = 0.15f;
		boton_frenar.guiTexture.color = color;
		color = boton_izquierda.guiTexture.color;
		color.a = 0.15f;
		boton_izquierda.guiTexture.color = color;
		color = boton_derecha.guiTexture.color;
		color.a = 0.15f;
		boton_derecha.guiTexture.color = color;
		
		//Colocar los Controles
		switch (control){
			// CONTROL 0 - Botones
			case "Botones_0":
				//Frenar
				boton_frenar.transform.position = Vector3.zero;
				// With position and scale both zero, the GUITexture is sized and placed purely by
				// pixelInset, in pixels from the bottom-left of the screen. Every button below
				// repeats this pair for the same reason.
				boton_frenar.transform.localScale = Vector3.zero;
				inset = boton_frenar.guiTexture.pixelInset;
				// Square buttons one seventh of the screen wide. On a 1280x720 screen that is 182
				// pixels, so the brake sits at x = 1098, y = 14 in the bottom-right corner, and
				// the accelerator sits above it at y = 720/3.5 ≈ 205.7.
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width-inset.width;
				inset.y = (int)(Screen.height/50f);
				boton_frenar.guiTexture.pixelInset = inset;
				
				//Acelerador
				boton_acelerador.transform.position = Vector3.zero;
				boton_acelerador.transform.localScale = Vector3.zero;
				inset = boton_acelerador.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width-inset.width;
				inset.y = Screen.height/3.5f;
				boton_acelerador.guiTexture.pixelInset = inset;
				
				//Derecha
				boton_derecha.transform.position = Vector3.zero;
				boton_derecha.transform.localScale = Vector3.zero;
				inset = boton_derecha.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				// The right arrow sits just past the left one with a 30% gap: 182 + 54.6 = 236.6
				// on a 1280-wide screen. The left arrow is at x = 25.
				inset.x = inset.width+inset.width*0.3f;
				inset.y = (int)(Screen.height/50f);
				boton_derecha.guiTexture.pixelInset = inset;
				
				//Izquierda
				boton_izquierda.transform.position = Vector3.zero;
				boton_izquierda.transform.localScale = Vector3.zero;
				inset = boton_izquierda.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = (int)(Screen.width/50f);
				inset.y = (int)(Screen.height/50f);
				boton_izquierda.guiTexture.pixelInset = inset;
				
				boton_mitad_izquierda.SetActive(false);
				boton_mitad_derecha.SetActive(false);
				break;
			
			// CONTROL 1 - Botones y Mitad Inferior de la Pantalla
			case "Botones_1":
				//Frenar
				boton_frenar.transform.position = Vector3.zero;
				boton_frenar.transform.localScale = Vector3.zero;
				inset = boton_frenar.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				// The pedals are pushed to the top-right corner, outside the visible area.
				inset.x = Screen.width;
				inset.y = Screen.height;
				boton_frenar.guiTexture.pixelInset = inset;
				
				//Acelerador
				boton_acelerador.transform.position = Vector3.zero;
				boton_acelerador.transform.localScale = Vector3.zero;
				inset = boton_acelerador.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width;
				inset.y = Screen.height;
				boton_acelerador.guiTexture.pixelInset = inset;
				
				//Derecha
				boton_derecha.transform.position = Vector3.zero;
				boton_derecha.transform.localScale = Vector3.zero;
				inset = boton_derecha.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				// Reads the accelerator's inset assigned above, so this step must stay after it.
				// 1280 - 182*1.1 = 1079.8 puts the right arrow at the right edge, a third of the
				// way up.
				inset.x = Screen.width-boton_acelerador.guiTexture.pixelInset.width*1.1f;
				inset.y = (int)(Screen.height/3f);
				boton_derecha.guiTexture.pixelInset = inset;
				
				//Izquierda
				boton_izquierda.transform.position = Vector3.zero;
				boton_izquierda.transform.localScale = Vector3.zero;
				inset = boton_izquierda.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width*0.015f;
				inset.y = (int)(Screen.height/3f);
				boton_izquierda.guiTexture.pixelInset = inset;
				
				//Mitad derecha e izquierda
				boton_mitad_inferior.transform.position = Vector3.zero;
				boton_mitad_inferior.transform.localScale = Vector3.zero;
				inset = boton_mitad_inferior.guiTexture.pixelInset;
				inset.width = Screen.width;
				inset.height = Screen.height*0.3f;
				
				inset.x = 0;
				inset.y = 0;
				boton_mitad_inferior.guiTexture.pixelInset = inset;
				
				boton_mitad_izquierda.SetActive(false);
				boton_mitad_derecha.SetActive(false);
				
				//Para que funcione bien el control en la tablet grande de momento dejo los botones de acelerar y frenar fuera
				boton_acelerador.SetActive(false);
				boton_frenar.SetActive(false);
				
				break;
			
			//CONTROL 2 - Acelerómetro
			case "Acelerometro":
				//Colocar los dos botones grandes
				
				boton_mitad_derecha.transform.position = Vector3.zero;
				boton_mitad_derecha.transform.localScale = Vector3.zero;
				inset = boton_mitad_derecha.guiTexture.pixelInset;
				// Each half takes the full height and half the width: the left half at x = 0, the
				// right half at x = width/2. Together they cover the whole screen, under the
				// pedals placed next.
				inset.width = (int)(Screen.width/2f);
				inset.height = Screen.height;
				
				inset.x = (int)(Screen.width/2f);
				inset.y = 0;
				boton_mitad_derecha.guiTexture.pixelInset = inset;
				
				boton_mitad_izquierda.transform.position = Vector3.zero;
				boton_mitad_izquierda.transform.localScale = Vector3.zero;
				inset = boton_mitad_izquierda.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/2f);
				inset.height = Screen.height;
				
				inset.x = 0;
				inset.y = 0;
				boton_mitad_izquierda.guiTexture.pixelInset = inset;
				
				//Colocar los botones de acelerador y frenar
				
				//Frenar
				boton_frenar.transform.position = Vector3.zero;
				boton_frenar.transform.localScale = Vector3.zero;
				inset = boton_frenar.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width*0.015f;
				inset.y = (int)(Screen.height/3f);
				boton_frenar.guiTexture.pixelInset = inset;
				
				//Acelerador
				boton_acelerador.transform.position = Vector3.zero;
				boton_acelerador.transform.localScale = Vector3.zero;
				inset = boton_acelerador.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width-inset.width*1.1f;
				inset.y = (int)(Screen.height/3f);
				boton_acelerador.guiTexture.pixelInset = inset;
				
				boton_izquierda.SetActive(false);
				boton_derecha.SetActive(false);
				
				break;
				
			//CONTROL 3 - Volante
			case "Volante":
				//Colocar los botones de izquierda y derecha
				
				boton_mitad_izquierda.transform.position = Vector3.zero;
				boton_mitad_izquierda.transform.localScale = Vector3.zero;
				inset = boton_mitad_izquierda.guiTexture.pixelInset;
				// Each half button is a sixth of the screen wide and 1.2 times as tall, 25 pixels
				// in from the left and bottom at 1280 wide. The pair spans 426 by 255.6, the same
				// as the wheel rectangle from Start, so the two buttons cover its left and right
				// halves.
				inset.width = (int)(Screen.width/6f);
				inset.height = inset.width*1.2f;
				
				inset.x = (int)(Screen.width/50f);
				inset.y = (int)(Screen.width/50f);
				boton_mitad_izquierda.guiTexture.pixelInset = inset;
				
				boton_mitad_derecha.transform.position = Vector3.zero;
				boton_mitad_derecha.transform.localScale = Vector3.zero;
				inset = boton_mitad_derecha.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/6f);
				inset.height = inset.width*1.2f;
				
				// Derived from the left half's inset just assigned, so this must follow it: 25 +
				// 213 = 238 at 1280 wide.
				inset.x = boton_mitad_izquierda.guiTexture.pixelInset.x+inset.width;
				inset.y = (int)(Screen.width/50f);
				boton_mitad_derecha.guiTexture.pixelInset = inset;
				
				//Colocar los botones de acelerador y frenar
				
				//Frenar
				boton_frenar.transform.position = Vector3.zero;
				boton_frenar.transform.localScale = Vector3.zero;
				inset = boton_frenar.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width-inset.width;
				inset.y = (int)(Screen.height/50f);
				boton_frenar.guiTexture.pixelInset = inset;
				
				//Acelerador
				boton_acelerador.transform.position = Vector3.zero;
				boton_acelerador.transform.localScale = Vector3.zero;
				inset = boton_acelerador.guiTexture.pixelInset;
				inset.width = (int)(Screen.width/7f);
				inset.height = inset.width;
				
				inset.x = Screen.width-inset.width;
				inset.y = Screen.height/3.5f;
				boton_acelerador.guiTexture.pixelInset = inset;
							
				boton_izquierda.SetActive(false);
				boton_derecha.SetActive(false);
				
				break;
		}
	}

	public void  OnGUI (){
		if (control == "Volante"){
			// The GUI matrix is saved before rotating and restored after drawing, so later GUI
			// drawing is not rotated.
			matrix_backup = GUI.matrix;
			// Moves halfway toward five times the steer angle on each OnGUI call, and Unity can
			// make several calls per frame. For example, steerAngle 10 gives a target of 50, so 0
			// becomes 25, then 37.5. The clamp keeps the drawn angle within ±75 degrees even when
			// the target is larger.
			giro_volante_gui = Mathf.Lerp (giro_volante_gui, collider_rueda_direccion_player.steerAngle*5, 0.5f);
			giro_volante_gui = Mathf.Clamp (giro_volante_gui, -75, 75);
			GUIUtility.RotateAroundPivot (giro_volante_gui, centro);
			GUI.DrawTexture(encuadre, textura_volante);
			GUI.matrix = matrix_backup;
		}
	}
}
