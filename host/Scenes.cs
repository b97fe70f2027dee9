using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Builds each scene the scripts load: a table of scene name to the scripts it holds, whose
	/// public fields are filled the way the inspector would, by reflection. Engine scenes and art
	/// are not rebuilt: every object is plain and every asset a blank placeholder.
	/// </summary>
	public static class Scenes
	{
		// The scenes with a menu bar, by the scene script each one holds.
		static readonly Dictionary<string, Type> menus = new Dictionary<string, Type>
		{
			{ "MENU_PRINCIPAL", typeof(EscenaMenuInicio) },
			{ "ESCENA_ALERTA_BORRAR_DATOS", typeof(EscenaAlertaBorrarDatos) },
			{ "ESCENA_CONFIGURACION_MONOPLAZA", typeof(EscenaConfiguracionMonoplaza) },
			{ "MENU_OPCIONES_CLIMA_CARRERA", typeof(EscenaSeleccionClimaCarrera) },
			{ "ESCENA_RESULT_GP", typeof(EscenaResultGP) },
			{ "ESCENA_LISTADO_CLASIFICACION", typeof(EscenaListadoClasificacion) },
			{ "MENU_OPTIONS", typeof(EscenaOpciones) },
			{ "MENU_OPTIONS_RACING", typeof(EscenaOpcionesCarrera) },
			{ "MENU_OPTIONS_CONTROL_SETTINGS", typeof(EscenaOpcionesControlSetting) },
			{ "ESCENA_REGLAJES_CAJA_CAMBIOS", typeof(EscenaReglajesCajaCambios) },
			{ "ESCENA_CONFIGURACION_PARRILLA", typeof(EscenaConfiguracionParrilla) },
			{ "ESCENA_LOGROS_Y_ESTADISTICAS", typeof(EscenaLogrosYEstadisticas) },
			{ "ESCENA_INTRODUCIR_NOMBRE_SESION", typeof(EscenaIntroducirNombre) },
		};

		// The scenes without one.
		static readonly Dictionary<string, Type> plain = new Dictionary<string, Type>
		{
			{ "ESCENA_PRESENTACION", typeof(EscenaPresentacion) },
			{ "ESCENA_PRECARGA", typeof(EscenaPrecarga) },
			{ "ESCENA_INTERMEDIA_INTERSTICIAL", typeof(EscenaIntermediaIntersticial) },
		};

		// Array fields get the length their script indexes.
		static readonly Dictionary<string, int> arrayLengths = new Dictionary<string, int>
		{
			{ "array_barras_mejoras_engine", 6 },
			{ "array_barras_mejoras_aerodinamica", 6 },
			{ "array_barras_mejoras_resistencia_neumaticos", 6 },
			{ "array_barras_mejoras_resistencia_impactos", 6 },
			{ "array_caracteristicas_basicas_monoplazas", 10 },
			{ "array_materiales_camion", 10 },
			{ "array_colores", 8 },
			{ "array_puntos_raycast_frontales", 3 },
			{ "array_puntos_raycast_laterales", 3 },
			{ "array_skybox_soleado", 3 },
			{ "array_materiales_camiones", 10 },
			{ "array_materiales_coches_ia", 10 },
		};

		static int cells;

		public static void Load(string level)
		{
			cells = 0;
			if (menus.TryGetValue(level, out Type menu)) Menu(level, menu, true);
			else if (plain.TryGetValue(level, out Type script)) Menu(level, script, false);
			else if (level.StartsWith("CIRCUITO_")) RaceScene.Build(level);
			else StandIn.Print("[host] no scene named " + level);
		}

		static void Menu(string level, Type sceneScript, bool bar)
		{
			GameObject scene = new GameObject(sceneScript.Name);
			AudioSource sound = scene.AddComponent<AudioSource>();
			sound.clip = Clip("clip_boton");
			Add(scene, sceneScript);
			if (bar) Add(scene, typeof(BarraMenu));

			if (level == "ESCENA_PRESENTACION") new GameObject("Publicidad").AddComponent<IniciarPublicidad>();
			GameObject keys = new GameObject("BotonesHard") { tag = "BotonesHard" };
			keys.AddComponent<BotonesHard>();
			GameObject music = new GameObject("MusicaFondo") { tag = "ObjetoMusicaFondo" };
			Add(music, typeof(MusicaFondo));

			// What the code implies beyond the fields: the loading overlay shows its text once
			// activated, the continue labels glow, the truck mesh has a renderer.
			Transform loading = scene.transform.Find("gui_loading");
			if (loading != null)
			{
				loading.gameObject.AddComponent<GUIText>();
				loading.gameObject.AddComponent<GUILoading>();
				loading.gameObject.SetActive(false);
			}
			Transform glow = scene.transform.Find("guitext_boton_continuar_mundial");
			if (glow != null)
			{
				IluminacionPeriodicaGUIText light = glow.gameObject.AddComponent<IluminacionPeriodicaGUIText>();
				light.velocidad = 3;
				light.rango = 0.2f;
			}
			Transform truck = scene.transform.Find("mesh_camion");
			if (truck != null) truck.gameObject.AddComponent<MeshRenderer>();
			// The result shows its disqualified texts only when the code activates them.
			foreach (string hidden in new[] { "guitext_descalificado", "guitext_descalificado_2" })
				scene.transform.Find(hidden)?.gameObject.SetActive(false);
		}

		/// <summary>Adds a script and fills its public fields as the inspector would.</summary>
		public static Component Add(GameObject owner, Type script)
		{
			Component c = owner.AddComponent(script);
			Fill(c);
			return c;
		}

		public static void Fill(Component script)
		{
			foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.IsDefined(typeof(NonSerializedAttribute)) || f.DeclaringType.Namespace == "UnityEngine") continue;
				if (f.FieldType.IsArray)
				{
					if (f.GetValue(script) != null || !arrayLengths.TryGetValue(f.Name, out int n)) continue;
					Array a = Array.CreateInstance(f.FieldType.GetElementType(), n);
					for (int i = 0; i < n; i++) a.SetValue(Make(script.gameObject, f.FieldType.GetElementType(), f.Name + "_" + i), i);
					f.SetValue(script, a);
				}
				else if (f.GetValue(script) == null)
				{
					object value = Make(script.gameObject, f.FieldType, f.Name);
					if (value != null) f.SetValue(script, value);
				}
			}
		}

		static object Make(GameObject owner, Type type, string name)
		{
			if (type == typeof(GUIText) || type == typeof(GUITexture) || type == typeof(AudioSource) || type == typeof(TextMesh))
			{
				GameObject child = Child(owner, name);
				Component c = child.AddComponent(type);
				if (c is GUITexture t) Place(t);
				if (c is AudioSource s) s.clip = Clip(name);
				return c;
			}
			if (type == typeof(GameObject)) return Child(owner, name);
			if (type == typeof(Transform)) return Child(owner, name).transform;
			if (type == typeof(GUISkin)) return new GUISkin { name = name };
			if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D { name = name };
			if (type == typeof(Material)) return new Material { name = name };
			if (type == typeof(AudioClip)) return Clip(name);
			return null;
		}

		public static GameObject Child(GameObject owner, string name)
		{
			GameObject child = new GameObject(name);
			child.transform.parent = owner.transform;
			return child;
		}

		public static AudioClip Clip(string name) { return new AudioClip { name = name, length = 0.1f }; }

		// Every GUITexture gets a screen rectangle of its own, in a grid of 10 by 10 cells filled from
		// the top row down, clear of the race controls laid out along the bottom, so that a tap hits
		// that one only.
		public static void Place(GUITexture t)
		{
			int k = cells++;
			t.transform.position = new Vector3((k % 10) / 10f, (9 - k / 10 % 10) / 10f, 0);
			t.pixelInset = new Rect(2, 2, Screen.width / 10f - 4, Screen.height / 10f - 4);
		}
	}
}
