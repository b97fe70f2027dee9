using UnityEngine;

namespace Host
{
	/// <summary>
	/// The race scene's pause menu, sounds, weather and track parts: the pause menu pointed at the
	/// race objects it hides, the light and rain, a ring of wall points around the track with the
	/// wall and distance sign prefabs, a turning display and the start smoke.
	/// </summary>
	public static class RaceTrack
	{
		// The wall ring, in metres, round the outside of the track: its segments run from under 30
		// to over 300 long.
		static readonly Vector3[] ring =
		{
			new Vector3(-30, 0, -150), new Vector3(-30, 0, 180), new Vector3(20, 0, 430), new Vector3(60, 0, 470),
			new Vector3(250, 0, 580), new Vector3(340, 0, 570), new Vector3(470, 0, 530), new Vector3(580, 0, 300),
			new Vector3(530, 0, 0), new Vector3(480, 0, -270), new Vector3(460, 0, -290), new Vector3(250, 0, -385),
			new Vector3(50, 0, -335),
		};

		public static void Build(GameObject logic, MenuAjustes_Y_Pausa pause)
		{
			// The pause menu hides and brings back the race's own message, status icon, minimap and
			// rear indicator; the two help texts sit under the texts object it shows.
			GUICarrera messages = logic.GetComponent<GUICarrera>();
			pause.texto_mensaje_pantalla = messages.guitext_mensaje.gameObject;
			pause.fondo_mensaje_pantalla = messages.fondo_mensaje.gameObject;
			pause.hud_status_monoplaza = GameObject.Find("HUDStatusMonoplaza");
			pause.minimap = GameObject.Find("MiniMap");
			pause.indicador_trasero = GameObject.Find("IndicadorTrasero");
			foreach (GUIText help in new[] { pause.guitext_ayuda_direccion, pause.guitext_restaurar_configuracion })
			{
				help.transform.parent = pause.textos.transform;
				help.gameObject.SetActive(true);
			}

			// The rain is switched on by the render settings and keeps to the player's car.
			GameObject rain = new GameObject("Lluvia");
			((Lluvia)Scenes.Add(rain, typeof(Lluvia))).particulas_lluvia.AddComponent<ParticleSystem>();
			rain.SetActive(false);
			ConfiguracionRenderSetting render = new GameObject("ConfiguracionRenderSetting").AddComponent<ConfiguracionRenderSetting>();
			render.particulas_lluvia = rain;
			render.iluminacion_color_despejado = new Color(0.8f, 0.8f, 0.75f);
			render.color_niebla_despejado = new Color(0.7f, 0.8f, 0.9f);
			render.intensidad_luz_despejado = 0.9f;
			render.iluminacion_color_lluvia = new Color(0.4f, 0.4f, 0.45f);
			render.color_niebla_lluvia = new Color(0.5f, 0.5f, 0.55f);
			render.intensidad_luz_lluvia = 0.35f;
			render.activar_sombras = true;
			Scenes.Fill(render);

			// Walls and signs are prefabs: out of the scene until the wall maker copies them.
			CreadorMuros walls = new GameObject("Muros").AddComponent<CreadorMuros>();
			walls.prefab_muro = Prefab("Muro", true);
			walls.prefab_letrero_20 = Prefab("Letrero_20", false);
			walls.prefab_letrero_70 = Prefab("Letrero_70", false);
			walls.prefab_letrero_200 = Prefab("Letrero_200", false);
			walls.array_puntos = new GameObject[ring.Length];
			ConexionPuntoMuro[] points = new ConexionPuntoMuro[ring.Length];
			for (int i = 0; i < ring.Length; i++)
			{
				points[i] = Scenes.Child(walls.gameObject, "PuntoMuro_" + i).AddComponent<ConexionPuntoMuro>();
				points[i].transform.position = ring[i];
				walls.array_puntos[i] = points[i].gameObject;
			}
			for (int i = 0; i < ring.Length; i++) points[i].next = points[(i + 1) % ring.Length];

			GameObject display = new GameObject("PantallaGigante");
			display.transform.position = new Vector3(-20, 0, 30);
			display.AddComponent<MeshRenderer>();
			GiroPeriodico turn = display.AddComponent<GiroPeriodico>();
			turn.velocidad_rotacion = 0.5f;
			turn.angulo_maximo = 30;

			// Smoke over the grid that clears soon after the start.
			GameObject smoke = new GameObject("HumoSalida");
			smoke.transform.position = new Vector3(0, 0, -40);
			smoke.AddComponent<ParticleSystem>();
			smoke.AddComponent<Autodestruir>().tiempo = 9;
		}

		// A wall is tagged Muro and has a collider, as the collision script expects.
		static GameObject Prefab(string name, bool wall)
		{
			GameObject g = new GameObject(name);
			g.AddComponent<MeshRenderer>();
			if (wall)
			{
				g.tag = "Muro";
				g.AddComponent<BoxCollider>();
			}
			StandIn.RegisterPrefab("Muros/" + name, g);
			return g;
		}
	}
}
