/*
 * Runs a pit-stop minigame for the player's car. A trigger collision stops and freezes the car,
 * and after a 3-second coroutine delay, clickable GUI buttons appear over the four wheels and the
 * body, placed by projecting world positions through the exterior camera. Each left click in
 * Update is matched against the visible buttons: removing a wheel swaps its button for a
 * place-wheel button, and the body goes from dismantle to repair. When four wheels are placed and
 * the body is repaired, FinalizarPitStop restores the car, unfreezes it, hides every button and
 * turns the trigger off for 20 seconds. Awake sizes the buttons and parks them off screen, and
 * Start looks up the wheel meshes, player and game scripts, so clicks need both to have run.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EntradaPitStop: MonoBehaviour{
	/// <summary>
	/// Wheel mesh objects found by name in Start; index 0–3 ties each one to the matching
	/// quitar/colocar button pair, and Update hides or shows them to show a wheel being removed or
	/// fitted.
	/// </summary>
	protected GameObject rueda_monoplaza_0;
	protected GameObject rueda_monoplaza_1;
	protected GameObject rueda_monoplaza_2;
	protected GameObject rueda_monoplaza_3;
	
	/// <summary>
	/// Remove-wheel buttons, assigned in the inspector. They are shown only between SituarGUIRuedas
	/// and the click that removes that wheel.
	/// </summary>
	public GUITexture gui_quitar_rueda_monoplaza_0;
	public GUITexture gui_quitar_rueda_monoplaza_1;
	public GUITexture gui_quitar_rueda_monoplaza_2;
	public GUITexture gui_quitar_rueda_monoplaza_3;
	
	/// <summary>
	/// Place-wheel buttons, placed over the same wheel as their remove button but kept inactive
	/// until that wheel is removed.
	/// </summary>
	public GUITexture gui_colocar_rueda_monoplaza_0;
	public GUITexture gui_colocar_rueda_monoplaza_1;
	public GUITexture gui_colocar_rueda_monoplaza_2;
	public GUITexture gui_colocar_rueda_monoplaza_3;
	/// <summary>
	/// Body buttons: desmontar is shown first, and clicking it hides it and shows reparar at the
	/// same pixel spot.
	/// </summary>
	public GUITexture gui_desmontar_carroceria;
	public GUITexture gui_reparar_carroceria;
	
	/// <summary>
	/// Counts place-wheel clicks in the current stop; Update ends the stop at exactly 4, which
	/// works because each place button deactivates itself after one click.
	/// </summary>
	protected int ruedas_cambiadas;
	/// <summary>
	/// Set only by the repair click; together with ruedas_cambiadas == 4 it completes the stop.
	/// </summary>
	protected bool carroceria_cambiada;
	/// <summary>
	/// Taken from this object in Awake; every successful button click plays its clip once.
	/// </summary>
	protected AudioSource sound_atornillador;
	protected ControlCochePlayer script_control_coche_player;
	protected StatusCoche script_status_coche;
	protected GUICarrera script_informacion_gui_carrera;
	protected CambioCamara script_cambio_camara;
	protected GameObject player;
	/// <summary>
	/// Incremented only in FinalizarPitStop, so stops that are entered but never finished are not
	/// counted.
	/// </summary>
	protected int numero_entradas_pitstop;//cuantas veces ha entrado el jugador en el pitstop
	/// <summary>
	/// Used to convert wheel and player world positions into screen pixels for button placement.
	/// </summary>
	protected Camera camara_exterior;


	/// <summary>
	/// Rect is a struct, so pixelInset returns a copy; the copy is edited and written back,
	/// otherwise the change would be lost. The other three helpers follow the same pattern for y,
	/// width and height.
	/// </summary>
	private static void SetPixelInsetX(GUITexture gui, float x){
		Rect inset = gui.pixelInset;
		inset.x = x;
		gui.pixelInset = inset;
	}

	private static void SetPixelInsetY(GUITexture gui, float y){
		Rect inset = gui.pixelInset;
		inset.y = y;
		gui.pixelInset = inset;
	}

	private static void SetPixelInsetWidth(GUITexture gui, float width){
		Rect inset = gui.pixelInset;
		inset.width = width;
		gui.pixelInset = inset;
	}

	private static void SetPixelInsetHeight(GUITexture gui, float height){
		Rect inset = gui.pixelInset;
		inset.height = height;
		gui.pixelInset = inset;
	}

	/// <summary>
	/// Returns the number of completed pit stops.
	/// </summary>
	public virtual int GetNumeroEntradasPitStop(){

		return numero_entradas_pitstop;
	}

	/// <summary>
	/// Runs before Start, so the buttons are already hidden and off screen before any frame; this
	/// relies on the inspector GUITexture fields being set.
	/// </summary>
	public virtual void  Awake (){	
		this.camara_exterior = (Camera)GameObject.Find("ObjetoCamaraExterior").GetComponent(typeof(Camera));
		SituarGUIInicio();
		this.sound_atornillador = (AudioSource)GetComponent(typeof(AudioSource));
	}
	
	// Use this for initialization
	public virtual void  Start (){		
		// Looked up by name each time Start runs; SituarGUIRuedas and the Update click branches
		// dereference these, so a missing object fails there rather than here.
		rueda_monoplaza_0 = GameObject.Find("MeshRuedaMonoplaza_0");
		rueda_monoplaza_1 = GameObject.Find("MeshRuedaMonoplaza_1");
		rueda_monoplaza_2 = GameObject.Find("MeshRuedaMonoplaza_2");
		rueda_monoplaza_3 = GameObject.Find("MeshRuedaMonoplaza_3");		
        player = GameObject.FindGameObjectWithTag("Player");
        
		this.script_control_coche_player = (ControlCochePlayer)player.GetComponent(typeof(ControlCochePlayer));
		
		this.script_status_coche = (StatusCoche)player.GetComponent(typeof(StatusCoche));
		
		this.script_informacion_gui_carrera = (GUICarrera)GameObject.Find("GameLogic").GetComponent(typeof(GUICarrera));
		
		this.script_cambio_camara = (CambioCamara)GameObject.Find("GameLogic").GetComponent(typeof(CambioCamara));

	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Only one action happens per click: the else-if chain stops at the first button whose
		// rectangle contains the mouse and is active. Overlapping buttons therefore resolve in
		// this order, wheels 0–3 remove, wheels 0–3 place, then body.
		if(Input.GetMouseButtonDown(0)) {	
			if(gui_quitar_rueda_monoplaza_0.HitTest(Input.mousePosition) && gui_quitar_rueda_monoplaza_0.gameObject.activeSelf){
				// Hiding the mesh shows the wheel as taken off; ActivarBotonColocarRueda then
				// swaps this wheel's remove button for its place button.
				rueda_monoplaza_0.SetActive(false);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				ActivarBotonColocarRueda(0);
			}else if(gui_quitar_rueda_monoplaza_1.HitTest(Input.mousePosition) && gui_quitar_rueda_monoplaza_1.gameObject.activeSelf){
				rueda_monoplaza_1.SetActive(false);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				ActivarBotonColocarRueda(1);
			}else if(gui_quitar_rueda_monoplaza_2.HitTest(Input.mousePosition) && gui_quitar_rueda_monoplaza_2.gameObject.activeSelf){
				rueda_monoplaza_2.SetActive(false);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				ActivarBotonColocarRueda(2);
			}else if(gui_quitar_rueda_monoplaza_3.HitTest(Input.mousePosition) && gui_quitar_rueda_monoplaza_3.gameObject.activeSelf){
				rueda_monoplaza_3.SetActive(false);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				ActivarBotonColocarRueda(3);
			}else if(gui_colocar_rueda_monoplaza_0.HitTest(Input.mousePosition) && gui_colocar_rueda_monoplaza_0.gameObject.activeSelf){
				// Counted here and not on removal, so a wheel counts only once it has been removed
				// and then put back.
				ruedas_cambiadas++;
				rueda_monoplaza_0.SetActive(true);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				// Deactivated and moved to x = Screen.width (just past the right edge), so it
				// cannot be hit again in this stop; SituarGUIRuedas places it again on the next
				// stop.
				gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);
				SetPixelInsetX(gui_colocar_rueda_monoplaza_0.guiTexture, Screen.width);
			}else if(gui_colocar_rueda_monoplaza_1.HitTest(Input.mousePosition) && gui_colocar_rueda_monoplaza_1.gameObject.activeSelf){
				ruedas_cambiadas++;
				rueda_monoplaza_1.SetActive(true);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);
				SetPixelInsetX(gui_colocar_rueda_monoplaza_1.guiTexture, Screen.width);
			}else if(gui_colocar_rueda_monoplaza_2.HitTest(Input.mousePosition) && gui_colocar_rueda_monoplaza_2.gameObject.activeSelf){
				ruedas_cambiadas++;
				rueda_monoplaza_2.SetActive(true);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);
				SetPixelInsetX(gui_colocar_rueda_monoplaza_2.guiTexture, Screen.width);
			}else if(gui_colocar_rueda_monoplaza_3.HitTest(Input.mousePosition) && gui_colocar_rueda_monoplaza_3.gameObject.activeSelf){
				ruedas_cambiadas++;
				rueda_monoplaza_3.SetActive(true);
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);
				SetPixelInsetX(gui_colocar_rueda_monoplaza_3.guiTexture, Screen.width);
			}else if(gui_desmontar_carroceria.HitTest(Input.mousePosition) && gui_desmontar_carroceria.gameObject.activeSelf){
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				// Hides the dismantle button and reveals the repair button in the same place.
				ActivarBotonRepararCarroceria();
			}else if(gui_reparar_carroceria.HitTest(Input.mousePosition) && gui_reparar_carroceria.gameObject.activeSelf){				
				carroceria_cambiada=true;
				this.sound_atornillador.PlayOneShot(this.sound_atornillador.clip);
				gui_reparar_carroceria.gameObject.SetActive(false);
				SetPixelInsetX(gui_reparar_carroceria.guiTexture, Screen.width);
			}
		}
		
		// Checked every frame, not just on clicks. Counters are reset before FinalizarPitStop so
		// the next stop starts from zero.
		if(ruedas_cambiadas==4 && carroceria_cambiada==true){
			ruedas_cambiadas=0;
			carroceria_cambiada=false;
			FinalizarPitStop();			
		}		
	}

	/// <summary>
	/// Moves the dismantle button off screen as well as deactivating it, the same as every other
	/// button once it is used.
	/// </summary>
	public virtual void  ActivarBotonRepararCarroceria (){
				
		gui_desmontar_carroceria.gameObject.SetActive(false);
		SetPixelInsetX(gui_desmontar_carroceria.guiTexture, Screen.width);
		gui_reparar_carroceria.gameObject.SetActive(true);			
		
	}
	
	/// <summary>
	/// Indices outside 0–3 change nothing. Example: r = 2 hides gui_quitar_rueda_monoplaza_2, parks
	/// it at x = Screen.width and shows gui_colocar_rueda_monoplaza_2, which SituarGUIRuedas
	/// already placed at that wheel.
	/// </summary>
	public virtual void  ActivarBotonColocarRueda ( int r  ){
		if(r==0){
			
			gui_quitar_rueda_monoplaza_0.gameObject.SetActive(false);
			SetPixelInsetX(gui_quitar_rueda_monoplaza_0.guiTexture, Screen.width);
			gui_colocar_rueda_monoplaza_0.gameObject.SetActive(true);
			
		}else if(r==1){
			
			gui_quitar_rueda_monoplaza_1.gameObject.SetActive(false);		
			SetPixelInsetX(gui_quitar_rueda_monoplaza_1.guiTexture, Screen.width);
			gui_colocar_rueda_monoplaza_1.gameObject.SetActive(true);
			
		}else if(r==2){
			
			gui_quitar_rueda_monoplaza_2.gameObject.SetActive(false);	
			SetPixelInsetX(gui_quitar_rueda_monoplaza_2.guiTexture, Screen.width);
			gui_colocar_rueda_monoplaza_2.gameObject.SetActive(true);
			
		}else if(r==3){
			
			gui_quitar_rueda_monoplaza_3.gameObject.SetActive(false);	
			SetPixelInsetX(gui_quitar_rueda_monoplaza_3.guiTexture, Screen.width);
			gui_colocar_rueda_monoplaza_3.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Order: the trigger is turned off first, car status is restored, physics is unfrozen and
	/// pit-stop mode is cleared so the player can drive away, then all ten buttons are hidden and
	/// the stop is counted.
	/// </summary>
	public virtual void  FinalizarPitStop (){
		DesactivarTrigger();
		this.script_status_coche.RestaurarStatusMonoplaza();
		
		// Reverses the FreezeAll set in OnTriggerEnter.
		player.gameObject.rigidbody.constraints=RigidbodyConstraints.None;
		
		this.script_control_coche_player.SetPitStop(false);

		gui_quitar_rueda_monoplaza_0.gameObject.SetActive(false);		
		gui_quitar_rueda_monoplaza_1.gameObject.SetActive(false);		
		gui_quitar_rueda_monoplaza_2.gameObject.SetActive(false);		
		gui_quitar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);		
		gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);		
		gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_desmontar_carroceria.gameObject.SetActive(false);
		gui_reparar_carroceria.gameObject.SetActive(false);
		
		numero_entradas_pitstop++;
	}
	
	
	/// <summary>
	/// Turns off this object's collider so OnTriggerEnter cannot start a new stop while the car
	/// leaves, and starts a coroutine that turns it back on after 20 seconds.
	/// </summary>
	public virtual void  DesactivarTrigger (){
		((Collider)GetComponent(typeof(Collider))).enabled=false;
		StartCoroutine(ActivarTrigger(20));
	}
	
	/// <summary>
	/// Waits t seconds of scaled game time, then turns the collider back on.
	/// </summary>
	public virtual IEnumerator ActivarTrigger ( float t  ){
		
		yield return new WaitForSeconds(t);
		
		((Collider)GetComponent(typeof(Collider))).enabled=true;
	}
	
	/// <summary>
	/// Only objects tagged Player start a stop. Velocity is zeroed and all rigidbody motion frozen
	/// so the car stays put while the wheels are worked on; the buttons appear 3 seconds later.
	/// </summary>
	public virtual void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.tag=="Player"){

			player.gameObject.rigidbody.velocity=Vector3.zero;
			this.script_control_coche_player.SetPitStop(true);			
			
			player.gameObject.rigidbody.constraints=RigidbodyConstraints.FreezeAll;			
			
			this.StartCoroutine(SituarGUIRuedas(3));			
		}
	}
	
	/// <summary>
	/// Waits t seconds, then projects each wheel and the player into screen pixels.
	/// WorldToScreenPoint and pixelInset both measure from the bottom-left corner, so the projected
	/// x and y can be used directly as inset offsets.
	/// </summary>
	public virtual IEnumerator SituarGUIRuedas ( float t  ){
		
		yield return new WaitForSeconds(t);
		
		// Wheels 0 and 2 put the button's left edge at the wheel's screen point; wheels 1 and 3
		// subtract the button width so the button sits to the left of the point. Example: wheel 1
		// at x = 900 with a 128-pixel button gives inset x = 772.
		SetPixelInsetX(gui_quitar_rueda_monoplaza_0.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_0.transform.position).x);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_0.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_0.transform.position).y);

		SetPixelInsetX(gui_quitar_rueda_monoplaza_1.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_1.transform.position).x-gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset.width);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_1.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_1.transform.position).y);

		SetPixelInsetX(gui_quitar_rueda_monoplaza_2.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_2.transform.position).x);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_2.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_2.transform.position).y);	
		
		SetPixelInsetX(gui_quitar_rueda_monoplaza_3.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_3.transform.position).x-gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset.width);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_3.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_3.transform.position).y);		

		// The body button is centred horizontally on the player and placed at 1.5 times the
		// player's screen y. Example: player at (640, 200) with a 160-pixel button gives x = 560
		// and y = 300.
		SetPixelInsetX(gui_desmontar_carroceria.guiTexture, this.camara_exterior.WorldToScreenPoint(this.player.transform.position).x-gui_desmontar_carroceria.guiTexture.pixelInset.width/2);
		SetPixelInsetY(gui_desmontar_carroceria.guiTexture, this.camara_exterior.WorldToScreenPoint(this.player.transform.position).y+this.camara_exterior.WorldToScreenPoint(this.player.transform.position).y/2);
		
		// Only the remove and dismantle buttons become clickable at this point; their counterparts
		// are positioned below but left inactive.
		gui_quitar_rueda_monoplaza_0.gameObject.SetActive(true);		
		gui_quitar_rueda_monoplaza_1.gameObject.SetActive(true);		
		gui_quitar_rueda_monoplaza_2.gameObject.SetActive(true);		
		gui_quitar_rueda_monoplaza_3.gameObject.SetActive(true);
		gui_desmontar_carroceria.gameObject.SetActive(true);
				
		// The place buttons use the same formulas as the remove buttons, so a place button appears
		// exactly where its remove button was.
		SetPixelInsetX(gui_colocar_rueda_monoplaza_0.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_0.transform.position).x);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_0.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_0.transform.position).y);

		SetPixelInsetX(gui_colocar_rueda_monoplaza_1.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_1.transform.position).x-gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset.width);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_1.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_1.transform.position).y);

		SetPixelInsetX(gui_colocar_rueda_monoplaza_2.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_2.transform.position).x);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_2.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_2.transform.position).y);	
		
		SetPixelInsetX(gui_colocar_rueda_monoplaza_3.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_3.transform.position).x-gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset.width);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_3.guiTexture, this.camara_exterior.WorldToScreenPoint(this.rueda_monoplaza_3.transform.position).y);		
		
		// Copies the dismantle button's final inset, so repair appears in the same spot when it is
		// swapped in.
		SetPixelInsetX(gui_reparar_carroceria.guiTexture, gui_desmontar_carroceria.guiTexture.pixelInset.x);
		SetPixelInsetY(gui_reparar_carroceria.guiTexture, gui_desmontar_carroceria.guiTexture.pixelInset.y);
		
		gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);		
		gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);		
		gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);		
		gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_reparar_carroceria.gameObject.SetActive(false);
	}
	/// <summary>
	/// Called from Awake. Each button gets zero transform position and zero scale, so pixelInset
	/// alone sets its on-screen rectangle. Each is then sized as a square, moved to x =
	/// Screen.width so it sits just off the right edge, and deactivated.
	/// </summary>
	public virtual void  SituarGUIInicio (){

		gui_quitar_rueda_monoplaza_0.transform.position=Vector3.zero;
		gui_quitar_rueda_monoplaza_0.transform.localScale=Vector3.zero;	
		// Integer division: wheel buttons are Screen.width / 10 pixels wide, e.g. 1280 gives 128,
		// and the next line copies that into the height to make the button square.
		SetPixelInsetWidth(gui_quitar_rueda_monoplaza_0.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_quitar_rueda_monoplaza_0.guiTexture, gui_quitar_rueda_monoplaza_0.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_quitar_rueda_monoplaza_0.guiTexture, Screen.width);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_0.guiTexture, 0);		
		
		gui_quitar_rueda_monoplaza_1.transform.position=Vector3.zero;
		gui_quitar_rueda_monoplaza_1.transform.localScale=Vector3.zero;	
		SetPixelInsetWidth(gui_quitar_rueda_monoplaza_1.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_quitar_rueda_monoplaza_1.guiTexture, gui_quitar_rueda_monoplaza_1.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_quitar_rueda_monoplaza_1.guiTexture, Screen.width);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_1.guiTexture, 0);
		
		gui_quitar_rueda_monoplaza_2.transform.position=Vector3.zero;
		gui_quitar_rueda_monoplaza_2.transform.localScale=Vector3.zero;	
		SetPixelInsetWidth(gui_quitar_rueda_monoplaza_2.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_quitar_rueda_monoplaza_2.guiTexture, gui_quitar_rueda_monoplaza_2.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_quitar_rueda_monoplaza_2.guiTexture, Screen.width);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_2.guiTexture, 0);
		
		gui_quitar_rueda_monoplaza_3.transform.position=Vector3.zero;
		gui_quitar_rueda_monoplaza_3.transform.localScale=Vector3.zero;	
		SetPixelInsetWidth(gui_quitar_rueda_monoplaza_3.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_quitar_rueda_monoplaza_3.guiTexture, gui_quitar_rueda_monoplaza_3.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_quitar_rueda_monoplaza_3.guiTexture, Screen.width);
		SetPixelInsetY(gui_quitar_rueda_monoplaza_3.guiTexture, 0);
		
		gui_colocar_rueda_monoplaza_0.transform.position=Vector3.zero;
		gui_colocar_rueda_monoplaza_0.transform.localScale=Vector3.zero;	
		SetPixelInsetWidth(gui_colocar_rueda_monoplaza_0.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_colocar_rueda_monoplaza_0.guiTexture, gui_colocar_rueda_monoplaza_0.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_colocar_rueda_monoplaza_0.guiTexture, Screen.width);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_0.guiTexture, 0);
		
		gui_colocar_rueda_monoplaza_1.transform.position=Vector3.zero;
		gui_colocar_rueda_monoplaza_1.transform.localScale=Vector3.zero;	
		SetPixelInsetWidth(gui_colocar_rueda_monoplaza_1.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_colocar_rueda_monoplaza_1.guiTexture, gui_colocar_rueda_monoplaza_1.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_colocar_rueda_monoplaza_1.guiTexture, Screen.width);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_1.guiTexture, 0);
		
		gui_colocar_rueda_monoplaza_2.transform.position=Vector3.zero;
		gui_colocar_rueda_monoplaza_2.transform.localScale=Vector3.zero;	
		SetPixelInsetWidth(gui_colocar_rueda_monoplaza_2.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_colocar_rueda_monoplaza_2.guiTexture, gui_colocar_rueda_monoplaza_2.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_colocar_rueda_monoplaza_2.guiTexture, Screen.width);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_2.guiTexture, 0);
		
		gui_colocar_rueda_monoplaza_3.transform.position=Vector3.zero;
		gui_colocar_rueda_monoplaza_3.transform.localScale=Vector3.zero;	
		SetPixelInsetWidth(gui_colocar_rueda_monoplaza_3.guiTexture, Screen.width/10);
		SetPixelInsetHeight(gui_colocar_rueda_monoplaza_3.guiTexture, gui_colocar_rueda_monoplaza_3.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_colocar_rueda_monoplaza_3.guiTexture, Screen.width);
		SetPixelInsetY(gui_colocar_rueda_monoplaza_3.guiTexture, 0);
		
		gui_desmontar_carroceria.transform.position=Vector3.zero;
		gui_desmontar_carroceria.transform.localScale=Vector3.zero;
		// The body buttons are larger, Screen.width / 8, e.g. 1280 gives 160; SituarGUIRuedas uses
		// this width to centre the button on the car.
		SetPixelInsetWidth(gui_desmontar_carroceria.guiTexture, Screen.width/8);
		SetPixelInsetHeight(gui_desmontar_carroceria.guiTexture, gui_desmontar_carroceria.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_desmontar_carroceria.guiTexture, Screen.width);
		SetPixelInsetY(gui_desmontar_carroceria.guiTexture, 0);
		

		gui_reparar_carroceria.transform.position=Vector3.zero;
		gui_reparar_carroceria.transform.localScale=Vector3.zero;
		SetPixelInsetWidth(gui_reparar_carroceria.guiTexture, Screen.width/8);
		SetPixelInsetHeight(gui_reparar_carroceria.guiTexture, gui_reparar_carroceria.guiTexture.pixelInset.width);
		SetPixelInsetX(gui_reparar_carroceria.guiTexture, Screen.width);
		SetPixelInsetY(gui_reparar_carroceria.guiTexture, 0);
		
		// Every button starts inactive; only OnTriggerEnter, through SituarGUIRuedas, makes any of
		// them clickable.
		gui_quitar_rueda_monoplaza_0.gameObject.SetActive(false);		
		gui_quitar_rueda_monoplaza_1.gameObject.SetActive(false);		
		gui_quitar_rueda_monoplaza_2.gameObject.SetActive(false);		
		gui_quitar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_0.gameObject.SetActive(false);
		gui_colocar_rueda_monoplaza_1.gameObject.SetActive(false);		
		gui_colocar_rueda_monoplaza_2.gameObject.SetActive(false);		
		gui_colocar_rueda_monoplaza_3.gameObject.SetActive(false);
		gui_desmontar_carroceria.gameObject.SetActive(false);
		gui_reparar_carroceria.gameObject.SetActive(false);

	}
	
	
}
