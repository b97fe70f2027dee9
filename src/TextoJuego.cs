/*
 * Holds the game's on-screen labels in two languages and picks one set at run time. Each label is
 * a two-entry string array, with Spanish at index 0 and English at index 1, paired with a static
 * string field that starts out holding the Spanish entry. EstablecerIdioma reads the device
 * language through Unity, stores the chosen index in indice_idioma and copies the matching entry
 * of each array into its field. Code that reads the plain fields therefore sees English only after
 * that method has run. All members are static, so the labels are reachable without any instance of
 * the component.
 */
using UnityEngine;

/// <summary>
/// Unity does not serialize static fields, so with only static members nothing of this class shows
/// up in the Inspector or is saved with a scene, whatever this attribute says.
/// </summary>
[System.Serializable]
public class TextoJuego : MonoBehaviour
{
	/// <summary>
	/// Language slot used to index every array below: 0 for Spanish, 1 for English. It starts at 0,
	/// so before EstablecerIdioma runs the labels are Spanish. That method overwrites this value
	/// from the system language, so setting it from outside lasts only until the next call.
	/// </summary>
	public static int indice_idioma = 0;
	
	//////////////////////////////
	//ARRAYS IDIOMA
	//////////////////////////////
	
	//Array formula unlimited 2014
	public static string[] array_formula_unlimited_2014 =
	{
		"FX-Racer Unlimited",
		"FX-Racer Unlimited",
	};
	
	//Array campeonato del mundo
	public static string[] array_campeonato_del_mundo =
	{
		"Campeonato del Mundo",
		"World Championship",
	};
	
	
	//Array comenzar nuevo campeonato del mundo
	public static string[] array_comenzar_nuevo_campeonato_del_mundo =
	{
		"Comenzar nuevo Cto. del Mundo",
		"Start New W. Championship",
	};
	
	
	//Array clasificación del campeonato del mundo
	public static string[] array_clasificacion_campeonato_del_mundo =
	{
		"Cto. del Mundo - Clasificacion",
		"W. Championship - Classification",
	};
	
	//Nombre de piloto	
	public static string[] array_nombre_del_piloto =	
	{	
		"Nombre del Piloto",
		"Pilot name",
	};
	
	
	//Mejor tiempo de vuelta
	public static string[] array_mejor_tiempo_vuelta =	
	{
		"Mejor tiempo de vuelta",
		"Fastest lap",
	};
	
	
	//Ajustes de control
	public static string[] array_ajustes_control =	
	{
		"Ajustes de Control",
		"Control settings",
	};
	
	
	//Seleccionar circuito
	public static string[] array_seleccionar_circuito =	
	{
		"Seleccionar circuito",
		"Select circuit",
	};
	
	
	//Opciones
	public static string[] array_opciones =	
	{	
		"Opciones",
		"Options",
	};
	
	
	//Opciones de carrera
	public static string[] array_opciones_carrera =	
	{
		"Opciones de Carrera",
		"Race Options",
	};
	
	//Ranking online
	public static string[] array_ranking_online =
	{
		"Ranking Online",
		"Online Ranking",
	};
		
	//Logros y Estadisticas
	public static string[] array_logros_y_estadisticas =
	{
		"Logros y Estadisticas",
		"Achievements and statistics",
	};
	
	
	//Configuración de parrilla
	public static string[] array_configuracion_parrilla =
	{
		"Configuracion Parrilla",
		"Grid configuration",
	};
	
	
	//Reglajes de la caja de cambios
	public static string[] array_reglajes_caja_cambios =
	{
		"Reglajes Caja Cambios",
		"GearBox Setting",
	};
	
	
	//clima
	public static string[] array_seleccionar_clima =
	{
		"Seleccionar clima",
		"Clima select",
	};
		
	//Botones
	//============================================================
	//============================================================

	//Boton nuevo mundial
	public static string[] array_boton_nuevo_mundial =
	{
		"Nuevo campeonato del mundo GT",
		"New world championship GT",
	};
	
	//Boton continuar mundial
	public static string[] array_boton_continuar_mundial =
	{
		"Continuar campeonato del mundo",
		"Continue world championship",
	};
	
	//Boton clasificacion mundial
	public static string[] array_boton_clasificacion_mundial =
	{
		"Clasificacion",
		"World championship classification",
	};
	
	
	//Boton vuelta rapida
	public static string[] array_boton_vuelta_rapida =
	{	
		"Vuelta rapida",
		"Fastest lap",
	};
	
	
	//Boton ranking mejores tiempos
	public static string[] array_boton_ranking_mejores_tiempos =
	{
		"Ranking mejores tiempos vuelta",
		"Ranking - Best times",
	};
	
	
	//Boton configuración parrilla
	public static string[] array_boton_configuracion_parrilla =
	{
		"Configuracion parrilla",
		"Grid configuration",
	};
	
	
	//Boton reglajes caja de cambios
	public static string[] array_boton_reglajes_caja_cambios =
	{
		"Reglajes caja de cambios",
		"Gearbox setting",
	};
	
	
	//Boton salir
	public static string[] array_boton_salir =
	{
		"Salir",
		"Exit",
	};
		
	//Boton NO, reiniciar mundial
	public static string[] array_boton_no_reiniciar_mundial =
	{
		"NO - Volver a menu principal",
		"NOT - Back to main menu",
	};
		
	
	//Boton SI, reiniciar mundial
	public static string[] array_boton_si_reiniciar_mundial =
	{
		"SI - Reiniciar campeonato del mundo",
		"YES - New world championship",
	};
		
	//Boton continuar
	public static string[] array_boton_continuar =
	{
		"Continuar",
		"Continue",
	};
	
	//Boton finalizar
	public static string[] array_boton_finalizar_vuelta_rapida =
	{
		"Finalizar vuelta rapida",
		"Finish",
	};
	
	
	//Boton menu principal
	public static string[] array_boton_menu_principal =
	{
		"Menu Principal",
		"Main Menu",
	};
	
	//Botón guardar configuración
	public static string[] array_boton_guardar_configuracion =
	{
		"Guardar configuracion",
		"Save setting",
	};
	
	//Botón guardar tiempo de vuelta
	public static string[] array_boton_guardar_tiempo_vuelta =
	{
		"Guardar tiempo vuelta",
		"Upload your lap time",
	};
	
	//Boton ver ranking online
	public static string[] array_boton_ver_ranking_circuito =
	{
		"Ver ranking del circuito",
		"Online ranking",
	};
	
	//Boton abandonar
	public static string[] array_boton_abandonar =
	{
		"Retirarse",
		"Retire",
	};
	
		
	
	
	
	//Mejoras en el motor
	public static string[] array_mejoras_motor =
	{
		"Mejoras en el motor",
		"Engine improvements",
	};
	
	
	//Mejoras aerodinamicas
	public static string[] array_mejoras_aerodinamicas =
	{
		"Mejoras aerodinamicas",
		"Aerodinamic improvements",
	};
	
	
	//Resistencia neumáticos
	public static string[] array_resistencia_neumaticos =
	{
		"Resistencia de neumaticos",
		"Tyre wear",
	};
	
	
	//Resistencia impacto
	public static string[] array_resistencia_impactos =
	{
		"Resistencia a impactos",
		"Impact resistance",
	}; 
	
	
	//Tabla ranking online
	//================================================================
	//================================================================
	//Nombre
	public static string[] array_nombre =
	{
		"Nombre",
		"Name",
	}; 
	
	//Posicion
	public static string[] array_posicion =
	{
		"Posicion",
		"Posicion",
	};
	
	//Tiempo vuelta
	public static string[] array_tiempo_vuelta =
	{
		"Tiempo vuelta",
		"Lap time",
	}; 
	
	
	//Tabla ajustes de control de carrera
	//================================================================
	//Modelo de monoplaza
	public static string[] array_modelo_monoplaza =
	{
		"Modelo de coche",
		"Car model",
	}; 
	
	//Botones
	public static string[] array_botones =
	{
		"Botones",
		"Buttons",
	};
	
	
	//Acelerómetro
	public static string[] array_acelerometro =
	{
		"Acelerometro",
		"Accelerometer",
	};
	
	//Volante
	public static string[] array_volante =
	{
		"Volante",
		"Steering wheel",
	};
	
	
	//Modo de la carrera
	//========================================================
	//Número de vueltas
	public static string[] array_numero_vueltas =
	{
		"Nº de vueltas",
		"Number of laps",
	};
	
	//Dificultad
	public static string[] array_dificultad =
	{
		"Dificultad",
		"Difficulty",
	};
	
	//PitStop jugador
	public static string[] array_pitstop_obligatorio =
	{
		"1 PitStop obligatorio",
		"1 Pitstop required",
	};
	
	
	//Mensajes avisos
	//========================================================
	//Ultima vuelta
	public static string[] array_ultima_vuelta =
	{
		"Ultima vuelta!!",
		"Last lap!!",
	};
	
		
	//Final carrera
	public static string[] array_final_carrera =
	{
		"Final!!",
		"Finish!!",
	};	

	//Esatado de neumáticos
	public static string[] array_estado_neumaticos =
	{
		"Neumaticos al",
		"Tyre status",
	};
	
	//Estado aerodinamica
	public static string[] array_estado_aerodinamica =
	{
		"Estado aerodinamica al",
		"Aerodinamic status",
	};
	
	//Advertencias de rendimiento
	public static string[] array_advertencias_rendimiento_0 =
	{
		"Las salidas de pista\ndestrozan los neumaticos",
		"",
	};
	/// <summary>
	/// The "\n" splits the warning into two display lines. Like the other arrays, slot 0 is Spanish
	/// and slot 1 is English.
	/// </summary>
	public static string[] array_advertencias_rendimiento_1 =
	{
		"Cuida los neumaticos\nAfectan al rendimiento del camion",
		"",
	};
	/// <summary>
	/// Third warning of the set. The numeric suffix is the only link between these arrays and their
	/// fields advertencias_rendimiento_0 to _2.
	/// </summary>
	public static string[] array_advertencias_rendimiento_2 =
	{
		"Cuidado con los impactos\nLa aerodinamica afecta tu rendimiento",
		"",
	};
	
	//Penalización tiempo
	public static string[] array_penalizacion =
	{
		"Penalizacion tiempo: ",
		"Penalty time: ",
	};
	
	//Kits
	public static string[] array_no_hay_kits_disponibles =
	{
		"No hay kits disponibles",
		"No kit available",
	}; 
	
	/// <summary>
	/// This array and array_kits_carroceria below, together with array_no_hay_kits_disponibles,
	/// have no matching string field here. Callers must index them directly, and only indexing with
	/// indice_idioma keeps them in step with the chosen language.
	/// </summary>
	public static string[] array_kits_neumaticos =
	{
		"Kits Neumaticos",
		"Tyre kits",
	};
	 
	/// <summary>
	/// Read by index like array_kits_neumaticos. EstablecerIdioma does not touch it.
	/// </summary>
	public static string[] array_kits_carroceria =
	{
		"Kits Carroceria",
		"Bodywork kits",
	};
	
	//Tabla clasificación campeonatos
	//================================================================
	public static string[] array_experiencia =
	{
		"Experiencia",
		"EXP",
	};
	
	/// <summary>
	/// Label for the experience earned in one event, shown alongside array_experiencia_total. The
	/// English side uses the short form "EXP".
	/// </summary>
	public static string[] array_experiencia_ganada =
	{
		"Experiencia ganada",
		"EXP won",
	};
	
	
	/// <summary>
	/// Label for the running experience total. Its field is set from the same indice_idioma as the
	/// other labels.
	/// </summary>
	public static string[] array_experiencia_total =
	{
		"Experiencia total",
		"Total EXP",
	};
	
	//Array logros estadisticas
	public static string[] array_carreras_disputadas =
	{
		"Carreras Disputadas:",
		"Races:",
	};
	/// <summary>
	/// Like the other statistics labels in this block, both language entries end with a colon so a
	/// caller can append the value directly, for example "Races won:" followed by 3.
	/// </summary>
	public static string[] array_campeonatos_ganados =
	{
		"Campeonatos Ganados:",
		"Championships won:",
	};
	/// <summary>
	/// The Spanish text says races won, while the member name mentions grand prix. Both refer to
	/// the same entry at the same index.
	/// </summary>
	public static string[] array_grandes_premios_ganados =
	{
		"Carreras Ganadas:",
		"Races won:",
	};
	/// <summary>
	/// Count label for second places, paired with array_terceros_puestos in the statistics screen.
	/// </summary>
	public static string[] array_segundos_puestos =
	{
		"Segundos Puestos:",
		"Second places:",
	};
	/// <summary>
	/// Count label for third places. It ends with a colon like the rest of this block.
	/// </summary>
	public static string[] array_terceros_puestos =
	{
		"Terceros Puestos:",
		"Third places:",
	};
	/// <summary>
	/// Label for races not finished. It uses the same retire wording as array_boton_abandonar.
	/// </summary>
	public static string[] array_abandonos =
	{
		"Abandonos:",
		"Race retirements:",
	};
	/// <summary>
	/// Total points label. Array_informacion_estadisticas describes this value as the numerator of
	/// the per-race average.
	/// </summary>
	public static string[] array_total_puntos_conseguidos =
	{
		"Puntos totales:",
		"Total points:",
	};
	/// <summary>
	/// Label for the per-race average. By the formula text in array_informacion_estadisticas, 50
	/// points over 10 races would read as 5.
	/// </summary>
	public static string[] array_media_puntos_carrera =
	{
		"Promedio puntos por carrera:",
		"Career average points:",
	};
	/// <summary>
	/// Label for the pilot rating. By the formula text below, an average of 5 points per race gives
	/// a rating of 2.
	/// </summary>
	public static string[] array_categoria_piloto =
	{
		"Valoracion del Piloto:",
		"Pilot Rating:",
	};
	/// <summary>
	/// Explanatory text only. It states the two formulas in words, average equals total points
	/// divided by races, and rating equals that average divided by 2.5. The "\n" puts each formula
	/// on its own line.
	/// </summary>
	public static string[] array_informacion_estadisticas =
	{
		"Promedio puntos por carrera = Puntos totales/Nº Carreras\nValoracion del Piloto = Promedio puntos por carrera / 2.5",
		"Career average points = Total points/Races\nPilot Rating = Career average points / 2.5",
	};
	
	//Array "circuito"
	public static string[] array_circuito =
	{
		"Circuito",
		"Circuit",
	}; 
	
	//Array "cargando"
	public static string[] array_cargando =
	{
		"Cargando...",
		"Loading...",
	}; 
	
	//Array "presenta"
	public static string[] array_presenta =
	{
		"Presenta",
		"Presents",
	}; 
	
	
	//DINERO
	public static string[] array_dinero =
	{
		"Dinero",
		"Money",
	}; 
	
	/// <summary>
	/// Money earned in one event, shown next to array_dinero_total, which follows the same
	/// experiencia_ganada and experiencia_total pattern.
	/// </summary>
	public static string[] array_dinero_ganado =
	{
		"Dinero ganado",
		"Money won",
	}; 
	
	/// <summary>
	/// Running money total label.
	/// </summary>
	public static string[] array_dinero_total =
	{
		"Dinero total",
		"Total money",
	}; 
	
	
	//Clasificación falsa
	public static string[] array_descalificado_1 =
	{
		"Descalificado",
		"Disqualified",
	}; 
	
	/// <summary>
	/// Second line of the disqualification notice, explaining the mandatory pit stop. Its rule
	/// matches the wording of array_pitstop_obligatorio.
	/// </summary>
	public static string[] array_descalificado_2 =
	{
		"Debes realizar 1 PitStop como minimo en carreras de 3,5 y 10 vueltas.",
		"At least 1 pitstop is required in 3,5 and 10 lap races.",
	};
	
	//Array ranking online
	public static string[] array_conectando =
	{
		"Conectando...",
		"Connecting...",
	}; 
	
	/// <summary>
	/// Shown after array_conectando once the online ranking data has arrived. The two are set
	/// together in EstablecerIdioma.
	/// </summary>
	public static string[] array_datos_recibidos =
	{
		"Datos recibidos!",
		"Data received!",
	}; 
	
	
	//Array configuración
	public static string[] array_restaurar_configuracion =
	{
		"Restaurar",
		"Restore",
	}; 
	
	
	//Array ayuda dirección
	public static string[] array_ayuda_direccion =
	{
		"Asistencia en la \ndireccion",
		"Steering Assist",
	}; 
	
	//Array signo marcha
	public static string[] array_marcha =
	{
		"Marcha",
		"Gear",
	}; 
	
	/// <summary>
	/// Three lines of text separated by "\n". Its field informacion_mejoras sits in the middle of
	/// the field list and near the end of EstablecerIdioma, away from the array order.
	/// </summary>
	public static string[] array_informacion_mejoras =
	{
		"Estas mejoras se aplican a todos los coches\nque tengamos desbloqueados.\nSolo se mantienen durante el campeonato actual",
		"These improvements to the cars\nthat we have unlocked apply.\nOnly remain during the current championship",
	};
	
	
	
	/// <summary>
	/// C# runs static field initializers in textual order, so each array must be declared above the
	/// field that indexes it. A field placed above its array would index a null array and fail the
	/// type's initialization. Every field here takes slot 0, so these defaults are Spanish.
	/// </summary>
	public static string formula_unlimited_2014 = array_formula_unlimited_2014[0];
	public static string campeonato_del_mundo = array_campeonato_del_mundo[0];
	public static string comenzar_nuevo_campeonato_del_mundo = array_comenzar_nuevo_campeonato_del_mundo[0];
	public static string clasificacion_campeonato_del_mundo = array_clasificacion_campeonato_del_mundo[0];
	/// <summary>
	/// Each field holds the string reference it was given. Later edits to an array element are not
	/// seen until EstablecerIdioma copies the entries again.
	/// </summary>
	public static string nombre_del_piloto = array_nombre_del_piloto[0];
	public static string mejor_tiempo_vuelta = array_mejor_tiempo_vuelta[0];
	public static string ajustes_control = array_ajustes_control[0];
	public static string seleccionar_circuito = array_seleccionar_circuito[0];
	public static string opciones = array_opciones[0];
	public static string opciones_carrera = array_opciones_carrera[0];
	public static string ranking_online = array_ranking_online[0];
	public static string logros_y_estadisticas = array_logros_y_estadisticas[0];
	public static string configuracion_parrilla = array_configuracion_parrilla[0];
	public static string reglajes_caja_cambios = array_reglajes_caja_cambios[0];
	public static string seleccionar_clima = array_seleccionar_clima[0];
	public static string boton_nuevo_mundial = array_boton_nuevo_mundial[0];
	public static string boton_continuar_mundial = array_boton_continuar_mundial[0];
	public static string boton_clasificacion_mundial = array_boton_clasificacion_mundial[0];
	public static string boton_vuelta_rapida = array_boton_vuelta_rapida[0];
	public static string boton_ranking_mejores_tiempos = array_boton_ranking_mejores_tiempos[0];
	public static string boton_configuracion_parrilla = array_boton_configuracion_parrilla[0];
	public static string boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[0];
	public static string boton_salir = array_boton_salir[0];
	public static string boton_no_reiniciar_mundial = array_boton_no_reiniciar_mundial[0];
	public static string boton_si_reiniciar_mundial = array_boton_si_reiniciar_mundial[0];
	public static string boton_continuar = array_boton_continuar[0];
	public static string boton_finalizar_vuelta_rapida = array_boton_finalizar_vuelta_rapida[0];
	public static string boton_menu_principal = array_boton_menu_principal[0];
	public static string boton_guardar_configuracion = array_boton_guardar_configuracion[0];
	public static string boton_guardar_tiempo_vuelta = array_boton_guardar_tiempo_vuelta[0];
	public static string boton_ver_ranking_circuito = array_boton_ver_ranking_circuito[0];
	public static string boton_abandonar = array_boton_abandonar[0];
	public static string mejoras_motor = array_mejoras_motor[0];
	public static string mejoras_aerodinamicas = array_mejoras_aerodinamicas[0];
	public static string resistencia_neumaticos = array_resistencia_neumaticos[0];
	public static string resistencia_impactos = array_resistencia_impactos[0];
	public static string nombre = array_nombre[0];
	public static string posicion = array_posicion[0];
	public static string tiempo_vuelta = array_tiempo_vuelta[0];
	public static string modelo_monoplaza = array_modelo_monoplaza[0];
	public static string botones = array_botones[0];
	public static string acelerometro = array_acelerometro[0];
	public static string volante = array_volante[0];
	public static string numero_vueltas = array_numero_vueltas[0];
	public static string dificultad = array_dificultad[0];
	public static string pitstop_obligatorio = array_pitstop_obligatorio[0];
	public static string ultima_vuelta = array_ultima_vuelta[0];
	public static string final_carrera = array_final_carrera[0];
	public static string estado_neumaticos = array_estado_neumaticos[0];
	public static string estado_aerodinamica = array_estado_aerodinamica[0];
	/// <summary>
	/// The three warning fields take the same slot as every other field, so all three warnings
	/// switch language together.
	/// </summary>
	public static string advertencias_rendimiento_0 = array_advertencias_rendimiento_0[0];
	public static string advertencias_rendimiento_1 = array_advertencias_rendimiento_1[0];
	public static string advertencias_rendimiento_2 = array_advertencias_rendimiento_2[0];
	public static string penalizacion = array_penalizacion[0];
	/// <summary>
	/// Out of step with the array order, but still valid because array_informacion_mejoras is
	/// declared above this line.
	/// </summary>
	public static string informacion_mejoras = array_informacion_mejoras[0];
	public static string experiencia = array_experiencia[0];
	public static string experiencia_ganada = array_experiencia_ganada[0];
	public static string experiencia_total = array_experiencia_total[0];
	public static string carreras_disputadas = array_carreras_disputadas[0];
	public static string campeonatos_ganados = array_campeonatos_ganados[0];
	public static string grandes_premios_ganados = array_grandes_premios_ganados[0];
	public static string segundos_puestos = array_segundos_puestos[0];
	public static string terceros_puestos = array_terceros_puestos[0];
	public static string abandonos = array_abandonos[0];
	public static string total_puntos_conseguidos = array_total_puntos_conseguidos[0];
	public static string media_puntos_carrera = array_media_puntos_carrera[0];
	public static string categoria_piloto = array_categoria_piloto[0];
	/// <summary>
	/// This field carries the two-line formula text, so a display area using it needs room for two
	/// lines.
	/// </summary>
	public static string informacion_estadisticas = array_informacion_estadisticas[0];
	public static string circuito = array_circuito[0];
	public static string cargando = array_cargando[0];
	public static string presenta = array_presenta[0];
	public static string dinero = array_dinero[0];
	public static string dinero_ganado = array_dinero_ganado[0];
	public static string dinero_total = array_dinero_total[0];
	public static string descalificado_1 = array_descalificado_1[0];
	/// <summary>
	/// The disqualification text is split across descalificado_1 and descalificado_2. Each half is
	/// switched separately, but both are set in the same call.
	/// </summary>
	public static string descalificado_2 = array_descalificado_2[0];
	public static string conectando = array_conectando[0];
	public static string datos_recibidos = array_datos_recibidos[0];
	public static string restaurar_configuracion = array_restaurar_configuracion[0];
	public static string ayuda_direccion = array_ayuda_direccion[0];
	/// <summary>
	/// Last field of the list. Any label added later needs both an array above this block and a
	/// line here, plus an assignment in EstablecerIdioma.
	/// </summary>
	public static string marcha = array_marcha[0];
	
	
	
	/// <summary>
	/// Can be called any number of times. Each call re-reads the system language and reassigns
	/// every field, so the result depends only on the current device setting. Only
	/// SystemLanguage.Spanish selects slot 0. Every other value, including languages Unity reports
	/// as unknown, falls to slot 1. Adding a third language would mean a third entry in every array
	/// and a wider choice here.
	/// </summary>
	public static void EstablecerIdioma()
	{
		//Detecta el idioma del dispositivo
		if(Application.systemLanguage == SystemLanguage.Spanish)
		indice_idioma = 0; else indice_idioma = 1;
		
		//Asignación de palabras de forma automática según el idioma
		formula_unlimited_2014 = array_formula_unlimited_2014[indice_idioma];
		// From here on, each line copies the entry at indice_idioma into the matching field. Every
		// array has exactly two entries, so indices 0 and 1 are always in range.
		campeonato_del_mundo = array_campeonato_del_mundo[indice_idioma];
		comenzar_nuevo_campeonato_del_mundo = array_comenzar_nuevo_campeonato_del_mundo[indice_idioma];
		clasificacion_campeonato_del_mundo = array_clasificacion_campeonato_del_mundo[indice_idioma];
		nombre_del_piloto = array_nombre_del_piloto[indice_idioma];
		mejor_tiempo_vuelta = array_mejor_tiempo_vuelta[indice_idioma];
		ajustes_control = array_ajustes_control[indice_idioma];
		seleccionar_circuito = array_seleccionar_circuito[indice_idioma];
		opciones = array_opciones[indice_idioma];
		opciones_carrera = array_opciones_carrera[indice_idioma];
		ranking_online = array_ranking_online[indice_idioma];
		logros_y_estadisticas = array_logros_y_estadisticas[indice_idioma];
		configuracion_parrilla = array_configuracion_parrilla[indice_idioma];
		reglajes_caja_cambios = array_reglajes_caja_cambios[indice_idioma];
		seleccionar_clima = array_seleccionar_clima[indice_idioma];
		boton_nuevo_mundial = array_boton_nuevo_mundial[indice_idioma];
		boton_continuar_mundial = array_boton_continuar_mundial[indice_idioma];
		boton_clasificacion_mundial = array_boton_clasificacion_mundial[indice_idioma];
		boton_vuelta_rapida = array_boton_vuelta_rapida[indice_idioma];
		boton_ranking_mejores_tiempos = array_boton_ranking_mejores_tiempos[indice_idioma];
		boton_configuracion_parrilla = array_boton_configuracion_parrilla[indice_idioma];
		boton_reglajes_caja_cambios = array_boton_reglajes_caja_cambios[indice_idioma];
		boton_salir = array_boton_salir[indice_idioma];
		boton_no_reiniciar_mundial = array_boton_no_reiniciar_mundial[indice_idioma];
		boton_si_reiniciar_mundial = array_boton_si_reiniciar_mundial[indice_idioma];
		boton_continuar = array_boton_continuar[indice_idioma];
		boton_finalizar_vuelta_rapida = array_boton_finalizar_vuelta_rapida[indice_idioma];
		boton_menu_principal = array_boton_menu_principal[indice_idioma];
		boton_guardar_configuracion = array_boton_guardar_configuracion[indice_idioma];
		boton_guardar_tiempo_vuelta = array_boton_guardar_tiempo_vuelta[indice_idioma];
		boton_ver_ranking_circuito = array_boton_ver_ranking_circuito[indice_idioma];
		boton_abandonar = array_boton_abandonar[indice_idioma];
		mejoras_motor = array_mejoras_motor[indice_idioma];
		mejoras_aerodinamicas = array_mejoras_aerodinamicas[indice_idioma];
		resistencia_neumaticos = array_resistencia_neumaticos[indice_idioma];
		// A field missing from this list would keep its Spanish default on English devices,
		// because only this method moves a field off slot 0.
		resistencia_impactos = array_resistencia_impactos[indice_idioma];
		//Nombre
		nombre = array_nombre[indice_idioma];
		//Posición
		posicion = array_posicion[indice_idioma];
		//tiempo vuelta
		tiempo_vuelta = array_tiempo_vuelta[indice_idioma];
		//Modelo de monoplaza
		modelo_monoplaza = array_modelo_monoplaza[indice_idioma];
		//Botones
		botones = array_botones[indice_idioma];
		//Acelerómetro
		acelerometro = array_acelerometro[indice_idioma];
		//volante
		volante = array_volante[indice_idioma];
		
		//Número de vueltas
		numero_vueltas = array_numero_vueltas[indice_idioma];
		//Dificultad
		dificultad = array_dificultad[indice_idioma];
		//PitStop jugador
		pitstop_obligatorio = array_pitstop_obligatorio[indice_idioma];
		//Ultima vuelta
		ultima_vuelta = array_ultima_vuelta[indice_idioma];
		
		//Final carrera
		final_carrera = array_final_carrera[indice_idioma];
		
		//Estado de los neumáticos
		estado_neumaticos = array_estado_neumaticos[indice_idioma];
		//Estado aerodinámica
		estado_aerodinamica = array_estado_aerodinamica[indice_idioma];
		//Advertencias rendimiento
		advertencias_rendimiento_0 = array_advertencias_rendimiento_0[indice_idioma];
		// Set right after advertencias_rendimiento_0 so the three warning fields change as a
		// group.
		advertencias_rendimiento_1 = array_advertencias_rendimiento_1[indice_idioma];
		// Last of the three warning fields.
		advertencias_rendimiento_2 = array_advertencias_rendimiento_2[indice_idioma];
		
		//Penalizacion
		penalizacion = array_penalizacion[indice_idioma];		
		
		
		
		//Experiencia
		experiencia = array_experiencia[indice_idioma];
		
		// Experience earned. It sits between experiencia and experiencia_total, in the same order
		// as their arrays.
		experiencia_ganada = array_experiencia_ganada[indice_idioma];
		
		// Experience total, closing the experience group.
		experiencia_total = array_experiencia_total[indice_idioma];
		
		//Estadisticas carrera
		carreras_disputadas = array_carreras_disputadas[indice_idioma];
		
		// The statistics labels below follow the array order from array_carreras_disputadas to
		// array_informacion_estadisticas.
		campeonatos_ganados = array_campeonatos_ganados[indice_idioma];
		
		// Races won, taken from the array whose name mentions grand prix.
		grandes_premios_ganados = array_grandes_premios_ganados[indice_idioma];
		
		// Second places label.
		segundos_puestos = array_segundos_puestos[indice_idioma];
		
		// Third places label.
		terceros_puestos = array_terceros_puestos[indice_idioma];
		
		// Retirements label.
		abandonos = array_abandonos[indice_idioma];
		
		// Total points label.
		total_puntos_conseguidos = array_total_puntos_conseguidos[indice_idioma];
		
		// Per-race average label.
		media_puntos_carrera = array_media_puntos_carrera[indice_idioma];
		
		// Pilot rating label.
		categoria_piloto = array_categoria_piloto[indice_idioma];
								
		// Formula text, switched together with the labels it explains.
		informacion_estadisticas = array_informacion_estadisticas[indice_idioma];
		
		//Array "circuito"
		circuito = array_circuito[indice_idioma];
	
		//Array "cargando"
		cargando = array_cargando[indice_idioma];
		
		//Array "presenta"
		presenta = array_presenta[indice_idioma];
		
		//DINERO
		dinero = array_dinero[indice_idioma]; 
		// Money earned, set right after dinero.
		dinero_ganado = array_dinero_ganado[indice_idioma]; 
		// Money total, closing the money group.
		dinero_total = array_dinero_total[indice_idioma]; 
		
		//Clasificación falsa
		descalificado_1 = array_descalificado_1[indice_idioma]; 
		// Second half of the disqualification notice, set together with the first half.
		descalificado_2 = array_descalificado_2[indice_idioma]; 
			
		
		//Array ranking online
		conectando = array_conectando[indice_idioma]; 	
		// Set in the same step as conectando, so both online ranking messages share one language.
		datos_recibidos = array_datos_recibidos[indice_idioma]; 
		
		//Array configuracion
		restaurar_configuracion = array_restaurar_configuracion[indice_idioma];
		
		//Array ayuda direccion
		ayuda_direccion = array_ayuda_direccion[indice_idioma];
		
		//Array signo marcha
		marcha = array_marcha[indice_idioma]; 
							
		// The last assignment, placed away from the order of the field list but required all the
		// same. Without it, informacion_mejoras would stay Spanish on every device.
		informacion_mejoras = array_informacion_mejoras[indice_idioma];
		
	}

	
	
}
