// Stand-in for the Unity engine, which no registry serves and which is not rebuilt here. It holds
// only the members that src/HomeSwitch.cs and example/ call, each doing its small real part.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		// t is held to 0..1
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		// Angles in degrees, turned about z, then x, then y
		public static Quaternion Euler (float x, float y, float z) {
			return Mul (Mul (Axis (y, 0, 1, 0), Axis (x, 1, 0, 0)), Axis (z, 0, 0, 1));
		}

		static Quaternion Axis (float degrees, float ax, float ay, float az) {
			float s = (float)Math.Sin (degrees * Math.PI / 360), c = (float)Math.Cos (degrees * Math.PI / 360);
			return new Quaternion (ax * s, ay * s, az * s, c);
		}

		static Quaternion Mul (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}
	}

	public static class Time {
		public static float timeScale = 1f;
	}

	public static class Application {
		public static int targetFrameRate = -1;
	}

	public class Material {
		public string name;
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
	}

	public class GameObject {

		// Every object made, newest last
		static readonly List<GameObject> all = new List<GameObject> ();
		readonly List<Component> components = new List<Component> ();

		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform = new Transform ();

		public GameObject (string name) {
			this.name = name;
			all.Add (this);
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// An active object with this tag, the newest one, so a new scene hides an older one
		public static GameObject FindGameObjectWithTag (string tag) {
			return all.LastOrDefault (o => o.activeSelf && o.tag == tag);
		}

		// Calls the method by name, public or private, on each script of this object, as the engine does
		public void SendMessage (string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo m = b.GetType ().GetMethod (methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				if (m == null) continue;
				m.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { value });
				received = true;
			}
			if (!received) Console.Error.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public Renderer renderer {
			get { return gameObject.renderer; }
		}
	}

	public class MonoBehaviour : Component { }

	public class TextMesh : Component { }

	public class Renderer : Component {
		public bool enabled = true;
		public Material material;
	}

	// Its renderer is the Renderer on the same object
	public class ParticleSystem : Component {
		public Color startColor = new Color (1f, 1f, 1f, 1f);
	}
}
