/*
 * Runs the in-race pause and settings menu for touch input. Update records which visible button a
 * new touch started on and acts only once all fingers are lifted. Opening the menu freezes time,
 * mutes the listener and swaps the race HUD for menu elements. Continuing reverses that and writes
 * the slider and steering-assist values back to ParametrosCoche. OnGUI draws two sliders while the
 * menu is shown; they edit local copies read in Start. Abandoning counts in PlayerPrefs and then
 * takes the continue path.
 */
using UnityEngine;
using System;

[Serializable]
public class MenuAjustes_Y_Pausa : MonoBehaviour {
	/// <summary>
	/// Local copies of car settings. The sliders and the restore button change them, but they reach
	/// ParametrosCoche only when continuing.
	/// </summary>
	private float ajuste_sensibilidad_controles;
	private float ajuste_input_frenos;
	private bool ayuda_direccion_activada;
	private bool mostrar_menu_ajustes;
	private float ancho_area;
	private float alto_area;
	private float pos_x_area;
	private float pos_y_area;
	public GUISkin mi_skin;
	/// <summary>
	/// Pressed flags are set when a touch begins and consumed after release.
	/// </summary>
	private bool boton_menu_ajustes_pulsado;
	private bool boton_abandonar_pulsado;
	private bool boton_result_vuelta_rapida_pulsado;
	private bool boton_continuar_pulsado;
	private bool boton_ayuda_direccion_pulsado;
	private bool boton_restaurar_pulsado;
	private bool boton_sonido_motor_pulsado;
	private bool boton_sonido_musica_pulsado;
	public GUITexture boton_sonido_motor;
	public GUITexture boton_sonido_musica;
	public GUITexture marcar_silenciar_sonido_motor;
	public GUITexture marcar_silenciar_sonido_musica;
	public GUITexture boton_cambio_camara;
	public GUITexture boton_menu_ajustes;
	public GUITexture boton_abandonar;
	public GUITexture boton_continuar;
	public GUITexture boton_ayuda_direccion;
	public GUITexture boton_restaurar;
	public GUIText guitext_boton_abandonar;
	public GUIText guitext_boton_continuar;
	public GUIText guitext_boton_result_vuelta_rapida;
	public GUITexture gui_seleccion_ayuda_direccion;
	public GameObject textos;
	public GUIText guitext_ayuda_direccion;
	public GUIText guitext_restaurar_configuracion;
	public GameObject texto_mensaje_pantalla;
	public GameObject fondo_mensaje_pantalla;
	public GameObject hud_status_monoplaza;
	public GUITexture fondo_oscuro;
	public GameObject minimap;
	public GameObject indicador_trasero;
	public GameObject controles;
	public GUITexture[] array_marcas_seleccion_sonidos_motor;
	private GestionSonidosEscena script_gestion_sonidos;
	private ParametrosCoche script_parametros_coche;
	private Controles script_controles;
	private GameObject player;
	private Vector2 input_position;
	private bool cargando_escena;

	public virtual void Awake() {
		// Awake sizes the skin and the slider area from the screen and fills the button texts
		// before the first OnGUI.
		EstablecerParametrosOnGUI();
		AjustarGUI();
	}

	public virtual void Start() {
		player = GameObject.FindGameObjectWithTag("Player");
		script_parametros_coche = (ParametrosCoche)player.GetComponent(typeof(ParametrosCoche));
		ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();
		script_controles = (Controles)GetComponent(typeof(Controles));
		script_gestion_sonidos = (GestionSonidosEscena)GetComponent(typeof(GestionSonidosEscena));
		ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
		ajuste_input_frenos = script_parametros_coche.GetInputFrenos();
	}

	public virtual void Update() {
		for (int i = 0; i < Input.touchCount; i++) {
			// Only touches in the Began phase count. A touch over overlapping buttons sets just
			// the first match in this else-if order.
			if (Input.GetTouch(i).phase != TouchPhase.Began) {
				continue;
			}
			input_position = Input.GetTouch(i).position;
			if (boton_menu_ajustes.HitTest(input_position) && boton_menu_ajustes.gameObject.activeSelf) {
				boton_menu_ajustes_pulsado = true;
			} else if (boton_continuar.HitTest(input_position) && boton_continuar.gameObject.activeSelf) {
				boton_continuar_pulsado = true;
			} else if (boton_abandonar.HitTest(input_position) && boton_abandonar.gameObject.activeSelf) {
				boton_abandonar_pulsado = true;
			} else if (boton_ayuda_direccion.HitTest(input_position) && boton_ayuda_direccion.gameObject.activeSelf) {
				boton_ayuda_direccion_pulsado = true;
			} else if (boton_restaurar.HitTest(input_position) && boton_restaurar.gameObject.activeSelf) {
				boton_restaurar_pulsado = true;
			} else if (boton_sonido_motor.HitTest(input_position) && boton_sonido_motor.gameObject.activeSelf) {
				boton_sonido_motor_pulsado = true;
			} else if (boton_sonido_musica.HitTest(input_position) && boton_sonido_musica.gameObject.activeSelf) {
				boton_sonido_musica_pulsado = true;
			}
		}
		// Flags survive while any finger is down and are handled on the first frame with no
		// touches. One action runs per frame: opening the menu returns early, and the rest form an
		// else-if chain, so other pending flags wait for later frames.
		if (Input.touchCount == 0) {
			if (boton_menu_ajustes_pulsado) {
				mostrar_menu_ajustes = true;
				boton_menu_ajustes_pulsado = false;
				// A time scale of 0 halts time-scaled updates, and a listener volume of 0 silences
				// all audio while the menu is open.
				Time.timeScale = 0f;
				AudioListener.volume = 0f;
				boton_menu_ajustes.gameObject.SetActive(false);
				boton_continuar.gameObject.SetActive(true);
				guitext_boton_continuar.gameObject.SetActive(true);
				boton_cambio_camara.gameObject.SetActive(false);
				boton_ayuda_direccion.gameObject.SetActive(true);
				boton_restaurar.gameObject.SetActive(true);
				textos.SetActive(true);
				//activa gui de sonidos
				boton_sonido_motor.gameObject.SetActive(true);
				boton_sonido_musica.gameObject.SetActive(true);
				// Each mute mark is shown when its sound channel is off, so the menu reflects the
				// current state.
				if (script_gestion_sonidos.GetMusicaActivada()) {
					marcar_silenciar_sonido_musica.gameObject.SetActive(false);
				} else {
					marcar_silenciar_sonido_musica.gameObject.SetActive(true);
				}
				if (script_gestion_sonidos.GetEfectosActivados()) {
					marcar_silenciar_sonido_motor.gameObject.SetActive(false);
				} else {
					marcar_silenciar_sonido_motor.gameObject.SetActive(true);
				}
				boton_abandonar.gameObject.SetActive(true);
				guitext_boton_abandonar.gameObject.SetActive(true);
				guitext_boton_result_vuelta_rapida.gameObject.SetActive(false);
				minimap.SetActive(false);
				hud_status_monoplaza.SetActive(false);
				indicador_trasero.SetActive(false);
				controles.SetActive(false);
				script_controles.enabled = false;
				fondo_oscuro.gameObject.SetActive(true);
				texto_mensaje_pantalla.SetActive(false);
				fondo_mensaje_pantalla.SetActive(false);
				// The selection mark mirrors the local assist flag. Both branches return.
				if (!ayuda_direccion_activada) {
					gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
					return;
				} else {
					gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
					return;
				}
			}
			if (boton_continuar_pulsado) {
				mostrar_menu_ajustes = false;
				boton_continuar_pulsado = false;
				// Time scale and volume are set back to 1 regardless of their earlier values.
				Time.timeScale = 1f;
				AudioListener.volume = 1f;
				boton_abandonar.gameObject.SetActive(false);
				boton_continuar.gameObject.SetActive(false);
				guitext_boton_abandonar.gameObject.SetActive(false);
				guitext_boton_result_vuelta_rapida.gameObject.SetActive(false);
				guitext_boton_continuar.gameObject.SetActive(false);
				boton_menu_ajustes.gameObject.SetActive(true);
				boton_cambio_camara.gameObject.SetActive(true);
				boton_ayuda_direccion.gameObject.SetActive(false);
				boton_restaurar.gameObject.SetActive(false);
				gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
				textos.SetActive(false);
				//desactiva gui de sonidos
				boton_sonido_motor.gameObject.SetActive(false);
				boton_sonido_musica.gameObject.SetActive(false);
				marcar_silenciar_sonido_musica.gameObject.SetActive(false);
				marcar_silenciar_sonido_motor.gameObject.SetActive(false);
				indicador_trasero.SetActive(true);
				minimap.SetActive(true);
				hud_status_monoplaza.SetActive(true);
				controles.SetActive(true);
				script_controles.enabled = true;
				fondo_oscuro.gameObject.SetActive(false);
				fondo_mensaje_pantalla.SetActive(true);
				// Slider and assist changes made while paused are applied only here, on resume.
				script_parametros_coche.SetSensibilidadControles(ajuste_sensibilidad_controles);
				script_parametros_coche.SetInputFrenos(ajuste_input_frenos);
				script_parametros_coche.SetAyudaDireccion(ayuda_direccion_activada);
			} else if (boton_abandonar_pulsado) {
				boton_abandonar_pulsado = false;
				// Quitting counts an abandonment in saved prefs (the race end counts the race run),
				// then sets the global flag.
				PlayerPrefs.SetInt("Abandonos", PlayerPrefs.GetInt("Abandonos") + 1);
				VariablesGlobales.abandonar_carrera = true;
				// Setting the continue flag makes the next touch-free frame run the continue
				// branch, which unpauses time and audio.
				boton_continuar_pulsado = true;
			} else if (boton_ayuda_direccion_pulsado) {
				boton_ayuda_direccion_pulsado = false;
				// Only the local flag and its mark change here. ParametrosCoche receives the value
				// when continuing.
				if (ayuda_direccion_activada) {
					ayuda_direccion_activada = false;
					gui_seleccion_ayuda_direccion.gameObject.SetActive(false);
				} else {
					ayuda_direccion_activada = true;
					gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
				}
			} else if (boton_restaurar_pulsado) {
				boton_restaurar_pulsado = false;
				// ParametrosCoche restores its initial parameters first, and then the three local
				// copies are reloaded from it so the sliders show the restored values.
				gui_seleccion_ayuda_direccion.gameObject.SetActive(true);
				script_parametros_coche.RestaurarParametrosIniciales();
				ajuste_sensibilidad_controles = script_parametros_coche.GetSensibilidadControles();
				ajuste_input_frenos = script_parametros_coche.GetInputFrenos();
				ayuda_direccion_activada = script_parametros_coche.GetAyudaDireccion();
			} else if (boton_sonido_motor_pulsado) {
				boton_sonido_motor_pulsado = false;
				// Toggles effects through GestionSonidosEscena. The mark is shown while effects
				// are muted.
				if (script_gestion_sonidos.GetEfectosActivados()) {
					script_gestion_sonidos.DesactivarSonidosFX();
					marcar_silenciar_sonido_motor.gameObject.SetActive(true);
				} else {
					script_gestion_sonidos.ActivarSonidosFX();
					marcar_silenciar_sonido_motor.gameObject.SetActive(false);
				}
			} else if (boton_sonido_musica_pulsado) {
				boton_sonido_musica_pulsado = false;
				// Same toggle pattern as the effects button, applied to music.
				if (script_gestion_sonidos.GetMusicaActivada()) {
					script_gestion_sonidos.DesactivarMusica();
					marcar_silenciar_sonido_musica.gameObject.SetActive(true);
				} else {
					script_gestion_sonidos.ActivarMusica();
					marcar_silenciar_sonido_musica.gameObject.SetActive(false);
				}
			}
		}
	}

	public virtual void OnGUI() {
		GUI.skin = mi_skin;
		if (mostrar_menu_ajustes) {
			// The font size is recomputed from screen width on each call while the menu is open.
			// For example, 800 px wide gives 20.
			mi_skin.label.fontSize = Screen.width / 40;
			GUILayout.BeginArea(new Rect(pos_x_area, pos_y_area, ancho_area, alto_area));
			GUILayout.BeginVertical();
			// Slider bounds come from ParametrosCoche. Only the local copy changes here.
			ajuste_sensibilidad_controles = GUILayout.HorizontalSlider(ajuste_sensibilidad_controles, script_parametros_coche.GetMinSensibilidadControles(), script_parametros_coche.GetMaxSensibilidadControles());
			mi_skin.label.normal.textColor = Color.white;
			GUILayout.Label("-   ADJUST CONTROL SENSITIVITY   +");
			// The gap between the two sliders is 5% of screen height.
			GUILayout.Space(Screen.height * 0.05f);
			ajuste_input_frenos = GUILayout.HorizontalSlider(ajuste_input_frenos, script_parametros_coche.GetMinInputFrenos(), script_parametros_coche.GetMaxInputFrenos());
			GUILayout.Label("-   ADJUST BRAKES  +");
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}

	public virtual void EstablecerParametrosOnGUI() {
		mi_skin.label.alignment = TextAnchor.MiddleCenter;
		mi_skin.label.fixedWidth = 0f;
		mi_skin.label.normal.textColor = Color.white;
		mi_skin.label.fontSize = Screen.width / 40;
		// On a 1200×800 screen, the area is 800 wide and 600 tall, placed at (60, 80). The height
		// uses integer division of the width.
		ancho_area = Screen.width / 1.5f;
		alto_area = Screen.width / 2;
		pos_x_area = Screen.width * 0.05f;
		pos_y_area = Screen.height * 0.1f;
		mi_skin.horizontalSlider.fixedWidth = 0f;
		// Integer division: a screen 1200 px wide gives sliders and thumbs 40 px high.
		mi_skin.horizontalSlider.fixedHeight = Screen.width / 30;
		mi_skin.horizontalSliderThumb.fixedHeight = Screen.width / 30;
		mi_skin.horizontalSliderThumb.fixedWidth = Screen.width / 30;
	}

	public virtual void AjustarGUI() {
		// Fills the button and label texts from the static strings in TextoJuego.
		guitext_ayuda_direccion.text = TextoJuego.ayuda_direccion;
		guitext_restaurar_configuracion.text = TextoJuego.restaurar_configuracion;
		guitext_boton_abandonar.text = TextoJuego.boton_abandonar;
		guitext_boton_continuar.text = TextoJuego.boton_continuar;
	}

	public virtual void CargarEscena(string escena) {
		// Only the first call on this instance loads a scene; later calls are ignored.
		if (!cargando_escena) {
			cargando_escena = true;
			Application.LoadLevel(escena);
		}
	}
}
