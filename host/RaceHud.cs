using System.Globalization;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The race scene's HUD, damage and player pit stop parts: the HUD scripts with the objects they
	/// find, the minimap with its camera and one marker a car, and the dirt beside the track. Its
	/// commands deliver the collisions and the ground the stand-in does not simulate.
	/// </summary>
	public static class RaceHud
	{
		public static void Build(GameObject logic)
		{
			new GameObject("Base") { tag = "Base" }.AddComponent<BoxCollider>();

			// The 3D speedometer, lap text and RPM bar float ahead of the car with the HUD object.
			HUDPlayer hud = new GameObject("HUDPlayer").AddComponent<HUDPlayer>();
			hud.distancia_vista_camara_exterior = 6;
			hud.distancia_vista_camara_cabina = 4;
			hud.altura_vista_camara_exterior = 1.5f;
			hud.altura_vista_camara_cabina = 1;
			hud.velocidad_rotacion_exterior = 5;
			hud.velocidad_rotacion_cabina = 8;
			foreach (string part in new[] { "HUDVelocimetro3D", "HUDMinimap3D", "HUDBarraRPM3D" })
				GameObject.Find(part).transform.parent = hud.transform;

			GUICarrera messages = logic.GetComponent<GUICarrera>();
			messages.guitext_mensaje.gameObject.AddComponent<PosicionadorGUITextRelativoFondo>().fondo_guitexture = messages.fondo_mensaje;
			Scenes.Add(new GameObject("IndicadorTrasero"), typeof(IndicadorTrasero));
			Scenes.Add(new GameObject("IndicadorVehiculosIA"), typeof(IndicadorVehiculosIA));
			Scenes.Add(new GameObject("MostrarFPS"), typeof(MostrarFPS));

			// The minimap camera looks straight down on the track; the markers keep its height.
			GameObject map = new GameObject("MiniMap");
			MiniMap mini = map.AddComponent<MiniMap>();
			mini.height = 300;
			GameObject eye = Scenes.Child(map, "CamaraMiniMap");
			eye.transform.position = new Vector3(250, mini.height, 100);
			eye.transform.rotation = Quaternion.Euler(90, 0, 0);
			mini.camara = eye.AddComponent<Camera>();
			for (int k = -1; k < 11; k++)
			{
				string tag = k < 0 ? "Player" : "Player_IA_" + k;
				GameObject marker = Scenes.Child(map, "ObjetoMiniMap_" + tag);
				marker.transform.position = new Vector3(0, 100, 0);
				marker.AddComponent<ObjetoMiniMap>().TagObjetivo = tag;
			}
		}

		/// <summary>
		/// hit WHAT: the player's car collides with the object tagged or named WHAT (Muro, PlayerIA).
		/// ground TAG [SLIP]: its four wheels stand on the ground tagged TAG (Carretera, Base),
		/// slipping sideways by SLIP. Returns an error, or null when done.
		/// </summary>
		public static string Command(string[] w)
		{
			if (w[0] != "hit" && w[0] != "ground") return "unknown command " + w[0];
			GameObject car = GameObject.FindGameObjectWithTag("Player");
			if (!car) return "no car Player";
			GameObject other = GameObject.FindGameObjectWithTag(w[1]);
			if (!other) other = GameObject.Find(w[1]);
			if (!other || !other.collider) return "nothing to touch named or tagged " + w[1];
			if (w[0] == "hit")
				StandIn.Collide(car.collider, other.collider);
			else
			{
				float slip = w.Length > 2 ? float.Parse(w[2], CultureInfo.InvariantCulture) : 0;
				foreach (Transform t in car.transform)
				{
					WheelCollider wheel = t.GetComponent<WheelCollider>();
					if (wheel) StandIn.PutGround(wheel, other.collider, slip);
				}
			}
			StandIn.Frame();
			return null;
		}
	}
}
