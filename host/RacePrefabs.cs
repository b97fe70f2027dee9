/*
 * Builds the two car prefabs for the race scene. Car gives each one a 640 kg Rigidbody and a box
 * collider, and Wheels adds four WheelColliders standing on the road. Player then adds tuning,
 * control, sound, effects and wheel meshes, while Rival adds the AI driver with its own gears and
 * effects. Scenes.Fill fills only public fields that are still null. Fields set by hand before a
 * Fill call keep their values, and objects used after a Fill call exist because Fill created them.
 */
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The two car prefabs the grid loads from Resources: the player's Formula 1 and the rivals'.
	/// Tuning values are plain plausible numbers; every wheel stands on the given road.
	/// </summary>
	public static class RacePrefabs
	{
		/// <summary>
		/// Used both as each wheel collider's radius and as its height above the car's origin;
		/// RaceScene's speed command turns m/s into wheel rpm with it, 10 m/s giving about 273 rpm.
		/// </summary>
		public const float WheelRadius = 0.35f;

		public static GameObject Player(Collider road)
		{
			GameObject car = Car("Formula1_Player_0", "Player");
			WheelCollider[] w = Wheels(car, "WheelColliderPlayer", road);
			ParametrosCoche p = car.AddComponent<ParametrosCoche>();
			p.tipo_reglajes = TipoReglajes.Formula_1;
			p.tipo_traccion = TipoTraccion.Trasera;
			p.engine_torque = 180;
			p.engine_torque_salida_drifting = 120;
			p.min_input_frenos = 1;
			p.max_input_frenos = 3;
			p.min_sensibilidad_controles = 1;
			p.max_sensibilidad_controles = 3;
			p.ayuda_direccion = true;
			p.angulo_giro = 20;
			p.velocidad_comienzo_reduccion_giro = 15;
			p.divisor_drag = 60;
			p.divisor_enderezar_direccion = 4;
			p.centro_de_masa = -0.4f;
			p.altura_suspension = 0.1f;
			p.factor_stiffness_friccion_lateral_drifting = 0.6f;
			p.factor_stiffness_friccion_frontal_drifting = 0.9f;
			p.factor_stiffness_friccion_lateral_trompo = 0.4f;
			p.factor_stiffness_friccion_frontal_trompo = 0.5f;
			p.factor_stiffness_friccion_lateral_superficies_deslizantes = 0.5f;
			p.factor_stiffness_friccion_frontal_superficies_deslizantes = 0.5f;
			p.sideways_slip_minimo_drifting = 0.2f;
			p.sideways_slip_minimo_derrape = 0.3f;
			p.sideways_slip_minimo_trompo = 0.5f;
			p.array_gear_ratio = new float[] { 2.9f, 2.2f, 1.9f, 1.65f, 1.45f, 1.25f, 1.1f };
			// w follows the order Wheels builds: front right, front left, rear right, rear left.
			p.wheel_collider_delantero_derecho = w[0];
			p.wheel_collider_delantero_izquierdo = w[1];
			p.wheel_collider_trasero_derecho = w[2];
			p.wheel_collider_trasero_izquierdo = w[3];
			p.curva_de_friccion = new CurvaDeFriccion
			{
				forward_friction_extremum_slip = 0.4f, forward_friction_extremum_value = 1, forward_friction_asymptote_slip = 0.8f,
				forward_friction_asymptote_value = 0.5f, forward_friction_stiffness_factor = 1,
				sideways_friction_extremum_slip = 0.2f, sideways_friction_extremum_value = 1, sideways_friction_asymptote_slip = 0.5f,
				sideways_friction_asymptote_value = 0.75f, sideways_friction_stiffness_factor = 1,
			};
			car.AddComponent<ControlCochePlayer>();

			// SonidosPlayer holds the player's sounds; EfectosCoche switches the engine, a child of it.
			GameObject engineSound = Scenes.Child(Scenes.Child(car, "SonidosPlayer"), "SonidoMotorPlayer");
			// Looped so the engine keeps sounding.
			engineSound.AddComponent<AudioSource>().loop = true;
			SonidoMotor engine = engineSound.AddComponent<SonidoMotor>();
			engine.min_pitch = 0.5f;
			engine.max_pitch = 2.2f;
			engine.divisor_pitch = 3500;
			engine.volumen = 0.6f;
			EfectosCoche effects = car.AddComponent<EfectosCoche>();
			effects.sonidos_motor = engineSound;
			// sonidos_motor is set first so Fill keeps it and creates only the fields still empty.
			Scenes.Fill(effects);
			// objeto_estela_agua exists here only because Fill created it.
			effects.objeto_estela_agua.AddComponent<ParticleSystem>();
			// The shadow keeps to the car, level whatever the car's roll.
			FollowTransform shadow = effects.shadow.AddComponent<FollowTransform>();
			shadow.targetTransform = car.transform;
			shadow.faceForward = true;
			((ColorCamionPlayer)Scenes.Add(car, typeof(ColorCamionPlayer))).mesh_camion.AddComponent<MeshRenderer>();

			Scenes.Add(car, typeof(StatusCoche));
			car.AddComponent<RPM>().rpm_modo_0 = true;
			Scenes.Add(car, typeof(Collisionador));
			for (int i = 0; i < 4; i++)
			{
				// Mesh i is linked to collider i, so mesh 0 turns with the front right wheel.
				Rueda wheel = Scenes.Child(car, "MeshRuedaMonoplaza_" + i).AddComponent<Rueda>();
				wheel.wheel_collider_rueda = w[i];
				wheel.player = car;
				Scenes.Fill(wheel);
			}
			return car;
		}

		public static GameObject Rival(Collider road)
		{
			GameObject car = Car("Formula1_IA_0", "Untagged");
			WheelCollider[] w = Wheels(car, "WheelColliderIA", road);
			ControlMonoplazaIA ia = car.AddComponent<ControlMonoplazaIA>();
			ia.rueda_delantera_derecha = w[0];
			ia.rueda_delantera_izquierda = w[1];
			ia.rueda_trasera_derecha = w[2];
			ia.rueda_trasera_izquierda = w[3];
			ia.array_marchas = new float[] { 4f, 3f, 2.4f, 2f, 1.7f, 1.45f, 1.25f };
			ia.divisor_drag = 30;
			ia.engine_torque = 250;
			// The AI starts from the first waypoint of the chain RaceScene builds.
			ia.waypoint_string = RaceScene.FirstWaypoint;
			Scenes.Fill(ia);
			// sonido_motor is tagged after Fill, which created it, so the tag lands on that new
			// child.
			ia.sonido_motor.tag = "SonidoMotorIA";
			Scenes.Child(car, "LuzTraseraIA").AddComponent<Light>();
			EfectosMonoplazaIA effects = car.AddComponent<EfectosMonoplazaIA>();
			// No Fill runs on EfectosMonoplazaIA, so its wake object is made by hand.
			effects.objeto_estela_agua = Scenes.Child(car, "EstelaAguaIA");
			effects.objeto_estela_agua.AddComponent<ParticleSystem>();
			((ColorCamionIA)Scenes.Add(car, typeof(ColorCamionIA))).mesh_camion.AddComponent<MeshRenderer>();
			return car;
		}

		static GameObject Car(string name, string tag)
		{
			GameObject car = new GameObject(name) { tag = tag };
			car.AddComponent<Rigidbody>().mass = 640;
			car.AddComponent<BoxCollider>();
			return car;
		}

		// Front right, front left, rear right, rear left: the order ParametrosCoche keeps.
		static WheelCollider[] Wheels(GameObject car, string suffix, Collider road)
		{
			string[] names = { "FrontRight", "FrontLeft", "RearRight", "RearLeft" };
			WheelCollider[] w = new WheelCollider[4];
			for (int i = 0; i < 4; i++)
			{
				w[i] = Scenes.Child(car, names[i] + suffix).AddComponent<WheelCollider>();
				// Even indices sit right at x 0.8 and odd ones left at -0.8; the first two sit
				// front at z 1.6 and the rest rear at -1.4; all sit one radius up. Example: i=3
				// gives (-0.8, 0.35, -1.4), rear left.
				w[i].transform.localPosition = new Vector3(i % 2 == 0 ? 0.8f : -0.8f, WheelRadius, i < 2 ? 1.6f : -1.4f);
				w[i].radius = WheelRadius;
				// Every wheel starts on the road, so the car is grounded before any ground
				// command.
				StandIn.PutGround(w[i], road);
			}
			return w;
		}
	}
}
