/*
 * Tracks a car's damage from impacts and from time spent off the track, and turns the two into a
 * status level from 0 to 4. That level picks a lower engine torque and a HUD status icon. Start
 * builds a five-step torque table from the car's starting torque. ModificarEstadoImpactos and
 * ModificarEstadoNeumaticos raise the counters, push warning messages to GUICarrera, set the
 * torque and then call ComprobarStatusVehiculo, which maps the counters to the icon and the status
 * index. RestaurarStatusMonoplaza puts everything back to level 0.
 */
using UnityEngine;
using System;

public class StatusCoche : MonoBehaviour {

	private GUITexture imagen_hud_status;										// Asignar la referencia a la textura del hud status /////////
	
	public Texture2D imagen_hud_status_1;										// Todo perfecto
	public Texture2D imagen_hud_status_2;										// Neumaticos desgastados
	public Texture2D imagen_hud_status_3;										// Neumaticos destrozados
	public Texture2D imagen_hud_status_4;										// Todo perfecto y aerodinámica dañada
	public Texture2D imagen_hud_status_5;										// Neumaticos desgastados y aerodinámica dañada
	public Texture2D imagen_hud_status_6;										// Neumaticos destrozados y aerodinámica dañada
	public Texture2D imagen_hud_status_7;										// Golpes excesivos, aerodinámica dañada
	public Texture2D imagen_hud_status_8;										// Aerodinámica dañada y neumaticos desgastados ////////////////
	public Texture2D imagen_hud_status_9;										// Aerodinámica dañada y neumaticos destrozados ////////////////
	
	/// <summary>
	/// Tyre wear level: 0 none, 1 after more than 15 s off track, 2 after more than 30 s.
	/// </summary>
	private int desgaste_ruedas;												// Indicar el desgaste que han sufrido las ruedas del coche /////
	/// <summary>
	/// Counted collisions, which ComprobarStatusVehiculo splits into the bands 0 to 3, 4 to 5, and
	/// 6 or more.
	/// </summary>
	private int impactos;														// Indicar el número de impactos que ha sufrido el coche ///////
	/// <summary>
	/// Seconds off track, added up across calls of ModificarEstadoNeumaticos; it only grows until
	/// RestaurarStatusMonoplaza zeroes it.
	/// </summary>
	private float tiempo_fuera_pista;											// Tiempo que ha estado el coche fuera de la pista //////////////
	/// <summary>
	/// Index into engine_torque_status, always 0 to 4, set by ComprobarStatusVehiculo.
	/// </summary>
	private int status;															// Status del vehículo //////////////////////////////////////////
	
	/// <summary>
	/// Torque per status level: index 0 is the car's starting torque and each level is 4 lower, so
	/// a base of 100 gives 100, 96, 92, 88 and 84.
	/// </summary>
	private float[] engine_torque_status;										// Array de posibles valores de torque del motor /////////////
	/// <summary>
	/// One flag for each off-track tyre message (1, 7, 15, 22 and 30 s), so each message is shown
	/// only once.
	/// </summary>
	private bool[] array_mensajes_neumaticos_mostrados;							// Control de mensajes mostrados en pantalla ////////////////
	
	private ParametrosCoche script_parametros_coche;							// Script que controla los parámetros del coche /////////
	private GUICarrera script_informacion_gui_carrera;							// Script con el GUI carrera /////////////////////////////
	
	
	public virtual void RestaurarStatusMonoplaza(){
		status = 0;
		impactos = 0;
		desgaste_ruedas = 0;
		tiempo_fuera_pista = 0;
		
		// With status zeroed, this restores the starting torque at index 0.
		script_parametros_coche.SetEngineTorque(engine_torque_status[status]);			// Establecer nuevo torque del motor ////////////////////
		
		// Rechecking with zero counters sets the first icon and keeps status at 0.
		ComprobarStatusVehiculo();														// Comprobar qué status está activo /////////////////////
	}
	
	
	public virtual void Awake () {
		array_mensajes_neumaticos_mostrados = new bool[5]; 

		// Runs before the component lookups because it needs only the HUDStatusMonoplaza object,
		// and it shows the first icon.
		AjustarGUI();
				
		script_parametros_coche = GetComponent<ParametrosCoche>();
		script_informacion_gui_carrera = GameObject.Find("GameLogic").GetComponent<GUICarrera>();
	}
	
	public virtual void Start () {
		engine_torque_status = new float[5];
	
		// The table is built from the torque ParametrosCoche holds at Start, once the grid has set
		// the chosen car's torque, so every reduction is taken from this starting value and
		// reductions never stack.
		engine_torque_status[0] = script_parametros_coche.GetEngineTorque();
		
		engine_torque_status[1] = engine_torque_status[0] - 4;
		engine_torque_status[2] = engine_torque_status[0] - 8;
		engine_torque_status[3] = engine_torque_status[0] - 12;
		engine_torque_status[4] = engine_torque_status[0] - 16;	
	}
	
	/////////////////////////// MANEJO DE STATUS DEL VEHICULO ///////////////////////////
	
	
	public virtual void ModificarEstadoImpactos () {
		// Messages: the 1st impact shows 100%, the 4th and 5th show 75% with a performance
		// warning, and from the 7th on each impact shows 50%.
		impactos ++;
				
		if(impactos == 1)
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_aerodinamica + " 100%", 2);
		
		else if(impactos > 3 && impactos < 6){
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_aerodinamica + " 75%", 2);
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.advertencias_rendimiento_2, 2);
		}
		
		else if(impactos > 6)
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_aerodinamica + " 50%", 2);

		// Torque comes from the status value the field holds when this line runs;
		// ComprobarStatusVehiculo then recomputes status and the icon from the new count.
		script_parametros_coche.SetEngineTorque(engine_torque_status[status]);
		
		ComprobarStatusVehiculo();
	}
	
	
	
	public virtual void ModificarEstadoNeumaticos () {
		// Adds the frame time on each call, so off-track time grows by the length of each calling
		// frame; the same time is added to the global penalty time.
		tiempo_fuera_pista += Time.deltaTime;
		
		VariablesGlobales.tiempo_penalizacion += Time.deltaTime;
		
		// The else-if chain shows at most one message per call, and a message already shown falls
		// through to the next branch: at 8 s, with the 1 s message already shown, the 7 s branch
		// fires.
		if(tiempo_fuera_pista > 1 && array_mensajes_neumaticos_mostrados[0] == false){
			array_mensajes_neumaticos_mostrados[0] = true;
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_neumaticos + " 100%", 2);
		}	
		else if(tiempo_fuera_pista > 7 && array_mensajes_neumaticos_mostrados[1] == false){
			array_mensajes_neumaticos_mostrados[1] = true;
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_neumaticos + " 90%", 2);
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.advertencias_rendimiento_0, 2);
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.advertencias_rendimiento_1, 2);
		}
		
		else if(tiempo_fuera_pista > 15 && array_mensajes_neumaticos_mostrados[2] == false){
			array_mensajes_neumaticos_mostrados[2] = true;
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_neumaticos + " 75%", 2);
		}
		
		else if(tiempo_fuera_pista > 22 && array_mensajes_neumaticos_mostrados[3] == false){
			array_mensajes_neumaticos_mostrados[3] = true;
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_neumaticos + " 65%", 2);
		}
		
		else if(tiempo_fuera_pista > 30 && array_mensajes_neumaticos_mostrados[4] == false){
			array_mensajes_neumaticos_mostrados[4] = true;
			script_informacion_gui_carrera.MostrarNuevoMensaje(TextoJuego.estado_neumaticos + " 50%", 2);
		}
		
		// Wear is set only inside these bands, so 20 s gives 1 and 31 s gives 2; below 15 s it
		// keeps its value.
		if(tiempo_fuera_pista > 15 && tiempo_fuera_pista < 30)
			desgaste_ruedas = 1;
		else if(tiempo_fuera_pista > 30)
			desgaste_ruedas = 2;
		
		script_parametros_coche.SetEngineTorque(engine_torque_status[status]);
		ComprobarStatusVehiculo();
	}
	
	
	/// <summary>
	/// Status equals the impact band (0 for up to 3, 1 for 4 to 5, 2 for 6 or more) plus the wear
	/// level, so 5 impacts with wear 1 give status 2 and the fifth icon.
	/// </summary>
	public virtual void ComprobarStatusVehiculo () {
		if(impactos <= 3){
			if(desgaste_ruedas == 0){
				imagen_hud_status.guiTexture.texture = imagen_hud_status_1;
				status = 0;
			}
				
			else if(desgaste_ruedas == 1){
				imagen_hud_status.guiTexture.texture = imagen_hud_status_2;
				status = 1;
			}
			
			else if(desgaste_ruedas == 2){
				imagen_hud_status.guiTexture.texture = imagen_hud_status_3;
				status = 2;
			}
		}
		
		else if(impactos > 3 && impactos < 6){
			if(desgaste_ruedas == 0){
				imagen_hud_status.guiTexture.texture = imagen_hud_status_4;
				status = 1;
			}
			
			else if(desgaste_ruedas == 1){
				imagen_hud_status.guiTexture.texture = imagen_hud_status_5;
				status = 2;
			}
			
			else if(desgaste_ruedas == 2){
				imagen_hud_status.guiTexture.texture = imagen_hud_status_6;
				status = 3;
			}
		}
		
		else if(impactos >= 6){
			if(desgaste_ruedas == 0){
				status = 2;
				imagen_hud_status.guiTexture.texture = imagen_hud_status_7;
			}
			
			else if(desgaste_ruedas == 1){
				status = 3;
				imagen_hud_status.guiTexture.texture = imagen_hud_status_8;
			}
			
			else if(desgaste_ruedas == 2){
				status = 4;
				imagen_hud_status.guiTexture.texture = imagen_hud_status_9;
			}
		}
	}
	
	/////////////////////////// AJUSTAR GUI ///////////////////////////
	
	public virtual void AjustarGUI () {
		imagen_hud_status = GameObject.Find("HUDStatusMonoplaza").GetComponent<GUITexture>();
		imagen_hud_status.guiTexture.texture = imagen_hud_status_1;	
	}
}
