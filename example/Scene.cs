// Plays the engine's part for HomeSwitch: builds the scene that the script expects, sends each
// line of standard input to the main camera as UnitySendMessage does, runs frames and prints the scene.
using System;
using UnityEngine;

public static class Scene {

	static readonly string[] emitters = { "Left", "Right", "Center" };

	// Main camera with HomeSwitch, its back camera and three emitters, all at rest
	public static GameObject Build () {
		GameObject cam = new GameObject ("Main Camera");
		cam.transform.position = new Vector3 (-9.8f, 0f, -33.77f);
		cam.transform.rotation = Quaternion.Euler (270, 0, 0);
		HomeSwitch hs = cam.AddComponent<HomeSwitch> ();

		hs.go = new GameObject ("Back Camera");
		hs.go.transform.position = new Vector3 (-10.1f, 0f, -33.1f);
		hs.go.transform.rotation = Quaternion.Euler (90, 0, 0);

		// Materials a to g
		foreach (char m in "abcdefg") {
			typeof (HomeSwitch).GetField (m.ToString ()).SetValue (hs, new Material { name = m.ToString () });
		}

		foreach (string t in emitters) {
			GameObject o = new GameObject (t);
			o.tag = t;
			o.AddComponent<ParticleSystem> ();
			o.AddComponent<Renderer> ();
		}
		return cam;
	}

	// The engine calls LateUpdate once a frame
	public static void Frames (GameObject cam, int n) {
		for (int i = 0; i < n; i++) {
			cam.SendMessage ("LateUpdate");
		}
	}

	static string Place (Transform t) {
		Vector3 p = t.position;
		Quaternion q = t.rotation;
		return $"position {p.x:0.000} {p.y:0.000} {p.z:0.000} rotation {q.x:0.000} {q.y:0.000} {q.z:0.000} {q.w:0.000}";
	}

	static void Print (GameObject cam) {
		GameObject back = cam.GetComponent<HomeSwitch> ().go;
		Console.WriteLine ("  camera " + Place (cam.transform));
		Console.WriteLine ("  back camera " + (back.activeSelf ? "on " : "off ") + Place (back.transform));
		foreach (string t in emitters) {
			GameObject o = GameObject.FindGameObjectWithTag (t);
			Color c = o.GetComponent<ParticleSystem> ().startColor;
			string material = o.renderer.material == null ? "none" : o.renderer.material.name;
			Console.WriteLine ($"  {t} color {c.r:0.000} {c.g:0.000} {c.b:0.000} material {material} {(o.renderer.enabled ? "shown" : "hidden")}");
		}
		Console.WriteLine ($"  timeScale {Time.timeScale} targetFrameRate {Application.targetFrameRate}");
	}

	// Lines "Method argument", or "frames N"
	public static void Main () {
		GameObject cam = Build ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] w = line.Trim ().Split (' ', 2);
			if (w[0] == "") continue;
			if (w[0] == "frames") {
				Frames (cam, int.Parse (w[1]));
			} else {
				cam.SendMessage (w[0], w.Length > 1 ? w[1] : "");
			}
			Console.WriteLine (line);
			Print (cam);
		}
	}
}
