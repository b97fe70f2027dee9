using UnityEngine;

/// <summary>
/// Builds the grid in Awake so the player car and the rivals exist before other scripts ask for
/// them in Start.
/// </summary>
public class ConfiguradorPartida : MonoBehaviour {
	
	private GameObject[] array_puntos_instanciar_monoplazas; // ARRAY QUE ALMACENA TODOS LOS PUNTOS DE SALIDA ORIGINALES DONDE SE INSTANCIARAN LOS MONOPLAZAS
	private int indice_posicion_salida_player; // POSICION DE SALIDA DEL JUGADOR
	

	//CONTROLDORES QUE SE COGERAN POR SCRIPT
	private GameObject prefab_formula_1_player; // PREFAB TIPO PARA EL COCHE DEL JUGADOR
	private GameObject player; // COCHE DEL JUGADOR
	private ControlCochePlayer script_control_coche_player; // CONTROLADOR DEL COCHE DEL JUGADOR
	private int engine_maximo_ia; // MAXIMO TORQUE PARA LOS CONTRINCANTES
	private ControlMonoplazaIA script_control_monoplaza_ia; // CONTROLADOR PARA LOS MONOPLAZAS IA
	private GameObject[] array_formula_1_ia; // ARRAY QUE ALMACENA LOS GAMEOBJECTS DE LOS CONTRINCANTES
	private int[] array_colores_seleccionados;
	private ParametrosCoche script_parametros_coche;
	
	public virtual GameObject[] GetArrayMonoplazasIA(){
		// Returns the array itself, so changes made by the caller reach this list.
		return this.array_formula_1_ia; // DEVOLVEMOS EL ARRAY DE LOS CONTINCANTES IA PARA QUE EN EL CONTROLADOR AL INICIAR YA LOS COJA INMEDIATAMENTE
	}
	
	public virtual void Awake (){
		// A stored difficulty other than the three names leaves the rival maximum at 0, which the
		// floor below lifts to 175 for every rival.
		if(PlayerPrefs.GetString("Dificultad","Easy") == "Easy") // FACIL? 
			this.engine_maximo_ia = 280; // EL COCHE MAS FUERTE DEL COCHE IA SERA DE 280
		else if( PlayerPrefs.GetString("Dificultad","Easy") == "Medium")  // MEDIO?
			this.engine_maximo_ia = 290; // EL COCHE MAS FUERTE DEL COCHE IA SERA DE 290
		else if( PlayerPrefs.GetString("Dificultad","Easy") == "Hard")  // DIFICIL?
			this.engine_maximo_ia = 300; // EL COCHE MAS FUERTE DEL COCHE IA SERA DE 300
		
		this.prefab_formula_1_player = (GameObject)Resources.Load("Coches_Player/Formula1_Player_0", typeof(GameObject)); // PREFAB DEL COCHE DEL JUGADOR
		

		//CARAGMOS TODOS LOS PUNTOS DE SALIDAS EN LA ESCENA
		this.array_puntos_instanciar_monoplazas = new GameObject[12];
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
		
		// ELEGIMOS ALEATORIAMENTE DONDE SE INSTANCIARA EL COCHE DEL JUGADOR
		this.indice_posicion_salida_player = Random.Range(0,12);
		// INSTANCIAMOS EL JUGADOR EN ESE PUNTO ALEATORIO DE SALIDA
		this.player = (GameObject)Instantiate(this.prefab_formula_1_player, this.array_puntos_instanciar_monoplazas[this.indice_posicion_salida_player].transform.position, this.array_puntos_instanciar_monoplazas[this.indice_posicion_salida_player].transform.rotation);
		this.script_parametros_coche = (ParametrosCoche)this.player.GetComponent("ParametrosCoche");
		
		// CONFIGURACION DEL EL MOTOR DEL VEHICULO DEL JUGADOR Y DE LOS CONTRINCANTES
		if( VariablesGlobales.coche_seleccionado == 0){ // PRIMER COCHE
			
			// Example: on Medium with car 0 the strongest rival gets 290-35 = 255 against the
			// player's 180.
			this.engine_maximo_ia -= 35; // LE BAJAMOS 35 PUES ES EL DE REFERENCIA PARA LOS CONTRINCANTES
			this.script_parametros_coche.SetEngineTorque(180); // CONFIGURAMOS EL MOTOR A 180 TORQUE		
			// The original torque is stored before upgrades and rain change the current one, so it
			// keeps the plain car value.
			this.script_parametros_coche.SetEngineTorqueOriginal(180); // CONFIGURAMOS EL MOTOR A 180 TORQUE
		}
		else if( VariablesGlobales.coche_seleccionado >0 && VariablesGlobales.coche_seleccionado <=3){ // ENTRE 1 Y 3 COCHES DE LOS NARANJAS
			
			this.engine_maximo_ia -= 30;  // LE BAJAMOS 30 AL CONTRINCANTE IA
			this.script_parametros_coche.SetEngineTorque(190); // CONFIGURAMOS EL MOTOR A 190 TORQUE
			this.script_parametros_coche.SetEngineTorqueOriginal(190); // CONFIGURAMOS EL MOTOR A 190 TORQUE
		}
		else if( VariablesGlobales.coche_seleccionado == 4){ // TERCER COCHE
			
			this.engine_maximo_ia -= 25;  // LE BAJAMOS 25 AL CONTRINCANTE IA
			this.script_parametros_coche.SetEngineTorque(200); // CONFIGURAMOS EL MOTOR A 200 TORQUE
			this.script_parametros_coche.SetEngineTorqueOriginal(200); // CONFIGURAMOS EL MOTOR A 200 TORQUE
		}
		else if( VariablesGlobales.coche_seleccionado == 5){ // COCHE BLANCO BASICO
			
			this.engine_maximo_ia -= 20;   // LE BAJAMOS 20 AL CONTRINCANTE IA
			this.script_parametros_coche.SetEngineTorque(210); // CONFIGURAMOS EL MOTOR A 210 TORQUE
			this.script_parametros_coche.SetEngineTorqueOriginal(210); // CONFIGURAMOS EL MOTOR A 210 TORQUE
		}
		else if( VariablesGlobales.coche_seleccionado == 6){ // COCHE BLANCO BASICO
			
			this.engine_maximo_ia -= 15;   // LE BAJAMOS 15 AL CONTRINCANTE IA
			this.script_parametros_coche.SetEngineTorque(220); // CONFIGURAMOS EL MOTOR A 220 TORQUE
			this.script_parametros_coche.SetEngineTorqueOriginal(220); // CONFIGURAMOS EL MOTOR A 220 TORQUE
		}
		else if( VariablesGlobales.coche_seleccionado == 7){ // COCHE BLANCO BASICO
			
			this.engine_maximo_ia -= 10;  // LE BAJAMOS 10 AL CONTRINCANTE IA
			this.script_parametros_coche.SetEngineTorque(230); // CONFIGURAMOS EL MOTOR A 230 TORQUE
			this.script_parametros_coche.SetEngineTorqueOriginal(230); // CONFIGURAMOS EL MOTOR A 230 TORQUE
		}
		else if( VariablesGlobales.coche_seleccionado == 8){ // COCHE BLANCO BASICO
			
			this.engine_maximo_ia -= 5;  // LE BAJAMOS 5 AL CONTRINCANTE IA
			this.script_parametros_coche.SetEngineTorque(235);  // CONFIGURAMOS EL MOTOR A 235 TORQUE
			this.script_parametros_coche.SetEngineTorqueOriginal(235); // CONFIGURAMOS EL MOTOR A 235 TORQUE
		}
		else if( VariablesGlobales.coche_seleccionado == 9){ // COCHE BLANCO BASICO
			
			this.engine_maximo_ia -= 5;    // LE BAJAMOS 5 AL CONTRINCANTE IA
			this.script_parametros_coche.SetEngineTorque(240);  // CONFIGURAMOS EL MOTOR A 240 TORQUE
			this.script_parametros_coche.SetEngineTorqueOriginal(240);  // CONFIGURAMOS EL MOTOR A 240 TORQUE
		}
		
		// INSTANCIAMOS LOS 11 COCHES DE LOS CONTRINCANTES 
		this.array_formula_1_ia = new GameObject[11];
		// Counts filled rival slots; it lags the grid index by one after the player's point is
		// passed.
		int array_puntos_instanciar_monoplazas_recortado = 0; // AHORA NO HAY 11 WAYPOINTPARA QUE NO SE INSTANCIEN EN EL MISMO SITIO CONTROLAREMOS POR ESTA VARIABLE
		int indice = 0; // VARIABLE AUXILIAR PARA RECORRER LOS PUNTOS DE SALIDA
		while( indice <= this.array_puntos_instanciar_monoplazas.Length-1){ // MIENTAS SEA MENOR O IGUAL A INDICE INCREMENTARLA
			// The decrement in the else branch is undone by the increment below, so the player's
			// point is skipped without leaving a gap in the rival array.
			if( indice != this.indice_posicion_salida_player && array_puntos_instanciar_monoplazas_recortado <= this.array_formula_1_ia.Length) // PERO NO LO INICIALICE EN EL PUNTO DE SALIDA DONDE SE INICIALIZO EL JUGADOR Y RECORTE LA LIISTO FINAL DE COCHES IA HASTA 11
				this.array_formula_1_ia[array_puntos_instanciar_monoplazas_recortado] = (GameObject)Instantiate((GameObject)Resources.Load("Coches_IA/Formula1_IA_0", typeof(GameObject)), this.array_puntos_instanciar_monoplazas[indice].transform.position, this.array_puntos_instanciar_monoplazas[indice].transform.rotation); // INSTANCIAMOS TODOS LOS COCHES IA
			else
				array_puntos_instanciar_monoplazas_recortado--;  // SI NO SE INCREMENTA ESTA VARIABLE CADA VEZ QUE CUMPLA LA CONDICION DE INSTANCIAR EL COCHE PLAYER, POR ESTA VARIABLE SABRA DONDE QUEDO EN EL ARRAY ANTES DE OMITIR ESE PUNTO
			array_puntos_instanciar_monoplazas_recortado++;
			indice++;
			
		}
		
		indice = 0; // VARIABLE AUXILIAR PARA CONSTRUIR EL NOMBRE DEL COCHE IA
		while( indice <= this.array_formula_1_ia.Length-1){ // ESTE ES UN ARRAY DE 11 ELEMENTOS, MIENTRAS ESTE INDICE A O POR DEBAJO, SE PASARA
			// Each tag from "Player_IA_0" to "Player_IA_10" must already be defined in the
			// project's tag list, or setting it fails.
			this.array_formula_1_ia[indice].gameObject.tag = "Player_IA_" + indice; // LE CAMBIAMOS EL TAG
			this.array_formula_1_ia[indice].gameObject.name = "PlayerIA";
			indice++;
		}
		
		// DAMOS OTROS AJUSTES DE CONFIGURACION DE PARAMETROS
		this.AjustarParametrosIA();
		this.EstablecerNombresPilotosIA();
		this.AjustarParametrosLluviaIA();
		this.AjustarParametrosLluviaPlayer();
		this.EstablecerConfiguracionMonoplazaPlayer();
	}
	
	public virtual void EstablecerConfiguracionMonoplazaPlayer (){ // AJUSTAMOS ALGUNOS PARAMETROS DE MEJORA EN EL COCHE DEL JUGADOR
		// Added to the current torque, after the rain penalty; example: 3 engine and 2 aero
		// upgrades add 3×1.6 + 2×1.7 = 8.2.
		this.script_parametros_coche.SetEngineTorque(this.script_parametros_coche.GetEngineTorque()+(PlayerPrefs.GetInt("MejorasEngine",0)*1.6f)+(PlayerPrefs.GetInt("MejorasAerodinamica",0)*1.7f)); // AÑADIMOS AL DEL COCHE ALGUNA MEJORA DEL MOTOR
		this.script_parametros_coche.SetResistenciaImpactos(PlayerPrefs.GetInt("MejorasResistenciaImpactos",0)); // MEJORA DE LA RESISTENCIA DEL COCHE DEL JUGADOR A LOS IMPACTOS
		this.script_parametros_coche.SetResistenciaNeumaticos(PlayerPrefs.GetInt("MejorasResistenciaNeumaticos",0)); // MEJORA LA RESISTENCIA DE LOS NEUMATICOS
	}
	
	public virtual void AjustarParametrosIA (){ // AJUSTAMOS PARAMETROS DE LOS CONTRINCANTES IA
		int torque_ia = 0; // VARIABLE AUXILIAR PARA PONER EN LA POSICION DEL ARRAY LOS MOTORES (MAS POTENTES AL PRINCIPIO)
		for(int j = 0; j <= this.array_formula_1_ia.Length-1; j++){
			this.script_control_monoplaza_ia = (ControlMonoplazaIA)this.array_formula_1_ia[j].GetComponent("ControlMonoplazaIA");
			// Example: with a maximum of 255, slot 0 gets 255, slot 1 gets 253 and slot 10 gets
			// 235.
			torque_ia = this.engine_maximo_ia-(j*2); // EL MAYOR MOTOR AL PRIMERO Y CADA SIGUIENTE 2 PUNTOS MENOS
			// The floor of 175 stops low maxima from going lower; the rain penalty applied later
			// can still take a rival below it.
			if( torque_ia < 175) // CONTROLAMOS QUE NO LE BAJEMOS A UN VALOR QUE HAGA AL COCHE PARECER TORTUGA
				torque_ia = 175;
			this.script_control_monoplaza_ia.SetEngineTorque(torque_ia);
		}
	}
	
	public virtual void EstablecerNombresPilotosIA (){ // BUSCA EN LA BBDD LO NOMBRES DE LOS PILOTOS IA
		UnityScript.Lang.Array nombre_piloto; // NOMBRE DEL PILOTO
		nombre_piloto = new UnityScript.Lang.Array(11);
		for(int j = 0; j <= this.array_formula_1_ia.Length-1; j++){
			// Stored names are keyed 1 to 11 while slots are 0 to 10; the default list must hold
			// at least eleven names.
			nombre_piloto[j] = PlayerPrefs.GetString("NombrePilotoIA_"+(j+1),VariablesGlobales.array_nombres_pilotos_predeterminados[j]); // SI NO EXISTE NINGUN PILOTO ASIGNADO SE LE ASGINA UNO POR DEFECTO AL PILOTO ACTUAL
			this.script_control_monoplaza_ia = (ControlMonoplazaIA)this.array_formula_1_ia[j].GetComponent("ControlMonoplazaIA");
			this.script_control_monoplaza_ia.SetNombrePiloto((string)nombre_piloto[j]);
		}
	}
	
	/// <summary>
	/// Fixed bounds 0 to 10 assume exactly eleven rivals, as built in Awake.
	/// </summary>
	public virtual void AjustarParametrosLluviaIA (){
		if(VariablesGlobales.lluvia_activa){ // LUVIA ACTIVADA
			// DISMINUIMOS EN 15 PUNTOS EL TORQUE DE TODOS LOS COCHES IA POR QUE HAY PISTA CON CONDICIONES DE LLUVIA
			for(int j = 0; j <= 10; j++){
				this.script_control_monoplaza_ia = (ControlMonoplazaIA)this.array_formula_1_ia[j].GetComponent("ControlMonoplazaIA");
				// Example: a rival at 235 drops to 220 in rain.
				this.script_control_monoplaza_ia.SetEngineTorque((int)(this.script_control_monoplaza_ia.GetEngineTorque()-15));
			}
		}
		else{ // LUVIA DESACTIVADA
			// DESACTIVAMOS TODAS LAS PARTICULAS DE LOS COCHES CUANDO NO TIENE PUESTO LLUVIA ESTAS NO DEBEN APARECER PORQUE OCUPAN MUCHOS RECURSOS
			for(int j = 0; j <= 10; j++){
				// Each rival prefab must contain children named "LuzTraseraIA" and "EstelaAguaIA",
				// or Find returns null and this fails.
				this.array_formula_1_ia[j].transform.Find("LuzTraseraIA").gameObject.SetActive(false); // LUZ DEL COCHE TRASERA IA
				this.array_formula_1_ia[j].transform.Find("EstelaAguaIA").gameObject.SetActive(false); // ESTELA DE LA RUEDA IA
			}
		}
		
	}
	
	public virtual void AjustarParametrosLluviaPlayer (){
		// Runs before the upgrades are added, so the 15 is taken from the base torque.
		if(VariablesGlobales.lluvia_activa) // SI ESTA LLUVIANDO
			script_parametros_coche.SetEngineTorque(script_parametros_coche.GetEngineTorque() -15); // LE BAJAMOS LOS TORQUE PARA QUE NO RUEDE MUCHO AUNQUE VAYA MOJADA POR QUE ES MAS PELIGRO
	}
}
