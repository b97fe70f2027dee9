using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The race scene that the host builds for every CIRCUITO_ name: the objects the race scripts
	/// find by name or tag, the car prefabs, a closed waypoint chain with a pit branch and ten
	/// checkpoints a lap. The stand-in simulates no physics, so the race commands deliver it.
	/// </summary>
	public static class RaceScene
	{
		public const string FirstWaypoint = "Waypoint_0";

		// The track, in metres: the grid stands behind the origin facing +z, the chain runs round
		// clockwise and its last waypoint leads into the pit lane beside the grid.
		static readonly Vector3[] track =
		{
			new Vector3(20, 0, 150), new Vector3(60, 0, 400), new Vector3(250, 0, 550), new Vector3(450, 0, 500),
			new Vector3(550, 0, 300), new Vector3(500, 0, 0), new Vector3(450, 0, -250), new Vector3(250, 0, -350),
			new Vector3(60, 0, -300), new Vector3(10, 0, -120),
		};

		static readonly string[] tags =
		{
			"Player", "Player_IA_0", "Player_IA_1", "Player_IA_2", "Player_IA_3", "Player_IA_4", "Player_IA_5",
			"Player_IA_6", "Player_IA_7", "Player_IA_8", "Player_IA_9", "Player_IA_10",
		};

		static GameObject[] checkpoints;
		static readonly Dictionary<string, Collider> pits = new Dictionary<string, Collider>();
		static readonly Dictionary<string, int> passed = new Dictionary<string, int>();

		public static void Build(string level)
		{
			pits.Clear();
			passed.Clear();
			Collider road = new GameObject("Carretera") { tag = "Carretera" }.AddComponent<BoxCollider>();
			// Woken first, so the cars exist before the scripts that look for them wake.
			new GameObject("ConfiguradorPartida").AddComponent<ConfiguradorPartida>();
			StandIn.RegisterPrefab("Coches_Player/Formula1_Player_0", RacePrefabs.Player(road));
			StandIn.RegisterPrefab("Coches_IA/Formula1_IA_0", RacePrefabs.Rival(road));

			for (int i = 0; i < 12; i++)
				new GameObject("Punto_" + (i + 1)).transform.position = new Vector3(i % 2 == 0 ? -2.5f : 2.5f, 0, -8 * i);

			GameObject pit = new GameObject("LogicaPitStop");
			pit.transform.position = new Vector3(-15, 0, -70);
			pits["Player"] = Trigger(pit);
			pit.AddComponent<AudioSource>();
			Scenes.Add(pit, typeof(EntradaPitStop));

			GameObject logic = new GameObject("GameLogic");
			Scenes.Add(logic, typeof(GameLogic));
			Scenes.Add(logic, typeof(GUICarrera));
			logic.AddComponent<ap>();
			CambioCamara cameraButton = (CambioCamara)Scenes.Add(logic, typeof(CambioCamara));
			GameObject controls = Scenes.Child(logic, "controles");
			MenuAjustes_Y_Pausa pause = logic.AddComponent<MenuAjustes_Y_Pausa>();
			pause.boton_cambio_camara = cameraButton.boton_cambio_camara;
			pause.controles = controls;
			Scenes.Fill(pause);
			// The settings menu is closed while racing.
			foreach (Component c in new Component[] { pause.boton_abandonar, pause.boton_continuar, pause.guitext_boton_abandonar,
				pause.guitext_boton_result_vuelta_rapida, pause.guitext_boton_continuar, pause.boton_ayuda_direccion, pause.boton_restaurar,
				pause.gui_seleccion_ayuda_direccion, pause.textos.transform, pause.boton_sonido_motor, pause.boton_sonido_musica,
				pause.marcar_silenciar_sonido_musica, pause.marcar_silenciar_sonido_motor, pause.fondo_oscuro, pause.guitext_ayuda_direccion,
				pause.guitext_restaurar_configuracion })
				c.gameObject.SetActive(false);
			Scenes.Add(logic, typeof(GestionarSalida));
			Controles scheme = logic.AddComponent<Controles>();
			scheme.boton_acelerador = Button(controls, "ControlACELERADOR");
			scheme.boton_frenar = Button(controls, "ControlFRENAR");
			scheme.boton_derecha = Button(controls, "ControlDERECHA");
			scheme.boton_izquierda = Button(controls, "ControlIZQUIERDA");
			scheme.boton_mitad_inferior = Button(controls, "ControlMITAD_INFERIOR");
			scheme.boton_mitad_izquierda = Button(controls, "ControlMITAD_IZQUIERDA");
			scheme.boton_mitad_derecha = Button(controls, "ControlMITAD_DERECHA");
			Scenes.Fill(scheme);
			GestionSonidosEscena sounds = logic.AddComponent<GestionSonidosEscena>();
			sounds.musica_fondo = logic.GetComponent<GameLogic>().musica_fondo.gameObject;

			GameObject start = new GameObject("SonidoSalida");
			start.AddComponent<AudioSource>();
			start.AddComponent<GestionAudioSalida>();

			GameObject chase = new GameObject("CamaraExterior");
			CarSmoothFollow follow = chase.AddComponent<CarSmoothFollow>();
			follow.smooth_rotacion = 0.05f;
			// The eye sits raised and tilted down toward the car; its mount holds that offset, as the
			// shake owns the eye's own height.
			GameObject mount = Scenes.Child(chase, "SoporteCamaraExterior");
			GameObject eye = Scenes.Child(mount, "ObjetoCamaraExterior");
			mount.transform.localPosition = new Vector3(0, 6, 3);
			mount.transform.localRotation = Quaternion.Euler(45, 0, 0);
			eye.AddComponent<Camera>();
			EfectoVibracionCamara shake = eye.AddComponent<EfectoVibracionCamara>();
			shake.rango = 0.05f;
			shake.velocidad_vibracion = 0.01f;
			Scenes.Add(eye, typeof(ObliqueNear));

			Scenes.Place(new GameObject("HUDStatusMonoplaza").AddComponent<GUITexture>());
			new GameObject("HUDVelocimetro3D").AddComponent<TextMesh>();
			new GameObject("HUDMinimap3D").AddComponent<TextMesh>();
			new GameObject("HUDBarraRPM3D");
			new GameObject("Luz_1").AddComponent<Light>();

			Waypoint[] chain = new Waypoint[track.Length];
			for (int i = 0; i < track.Length; i++) chain[i] = Point("Waypoint_" + i, track[i]);
			for (int i = 0; i < track.Length; i++) chain[i].next = chain[(i + 1) % track.Length];
			Waypoint exit = Point("PitLaneSalida", new Vector3(-15, 0, 120));
			exit.next = chain[0];
			Waypoint[] boxes = chain[track.Length - 1].array_waypoints_pitlane = new Waypoint[11];
			for (int i = 0; i < 11; i++)
			{
				boxes[i] = Point("PitLane_" + i, new Vector3(-15, 0, -60 + 10 * i));
				boxes[i].next = exit;
				EntradaPitStopIA stop = boxes[i].gameObject.AddComponent<EntradaPitStopIA>();
				stop.tag_ia = tags[i + 1];
				stop.tiempo_parada = 3;
				pits[stop.tag_ia] = Trigger(stop.gameObject);
			}

			checkpoints = new GameObject[track.Length];
			for (int i = 0; i < track.Length; i++)
			{
				checkpoints[i] = new GameObject("Checkpoint_" + i);
				checkpoints[i].transform.position = track[i];
				foreach (string tag in tags) Scenes.Child(checkpoints[i], tag).AddComponent<Posicionador>().tag_coche = tag;
				foreach (Transform t in checkpoints[i].transform) Trigger(t.gameObject);
			}

			RaceHud.Build(logic);
			RaceTrack.Build(logic, pause);
		}

		static Collider Trigger(GameObject g)
		{
			BoxCollider c = g.AddComponent<BoxCollider>();
			c.isTrigger = true;
			return c;
		}

		static GameObject Button(GameObject parent, string name)
		{
			GameObject b = Scenes.Child(parent, name);
			b.AddComponent<GUITexture>();
			return b;
		}

		static Waypoint Point(string name, Vector3 position)
		{
			Waypoint w = new GameObject(name).AddComponent<Waypoint>();
			w.transform.position = position;
			w.array_waypoints_pitlane = new Waypoint[0];
			return w;
		}

		/// <summary>
		/// The race commands, the physics events the stand-in does not simulate: speed TAG V (the
		/// car moves at V m/s), cross TAG [N] (it passes its next checkpoint, N times, a frame
		/// apart), pit TAG (it enters the pit lane). Returns an error, or null when done.
		/// </summary>
		public static string Command(string[] w)
		{
			if (w[0] != "speed" && w[0] != "cross" && w[0] != "pit") return RaceHud.Command(w);
			GameObject car = GameObject.FindGameObjectWithTag(w[1]);
			if (!car || !car.rigidbody) return "no car " + w[1];
			switch (w[0])
			{
				case "speed":
					float v = float.Parse(w[2], CultureInfo.InvariantCulture);
					car.rigidbody.velocity = car.transform.forward * v;
					foreach (Transform t in car.transform)
					{
						WheelCollider wheel = t.GetComponent<WheelCollider>();
						if (wheel) wheel.rpm = v * 60 / (2 * (float)Math.PI * wheel.radius);
					}
					StandIn.Frame();
					break;
				case "cross":
					for (int n = w.Length > 2 ? int.Parse(w[2]) : 1; n > 0; n--)
					{
						passed.TryGetValue(w[1], out int k);
						passed[w[1]] = k + 1;
						StandIn.Trigger(checkpoints[k % checkpoints.Length].transform.Find(w[1]).GetComponent<Collider>(), car.collider);
						StandIn.Frame();
					}
					break;
				case "pit":
					StandIn.Trigger(pits[w[1]], car.collider);
					StandIn.Frame();
					break;
			}
			return null;
		}
	}
}
