// A plain stand-in for the Unity engine: what the scripts call, a scene and its frame loop.
using System.Reflection;

namespace UnityEngine;

public class ExecuteInEditMode : Attribute {}
public class GUIStyle {}
public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer }

public record struct Vector2 (float x, float y);
public record struct Rect (float x, float y, float width, float height);
public record struct Color (float r, float g, float b);
public record struct Quaternion (Vector3 eulerAngles);

public record struct Vector3 (float x, float y, float z) {
	public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
	public static Vector3 operator * (Vector3 a, float f) => new (a.x * f, a.y * f, a.z * f);
	public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
}

public record struct LayerMask (int value) {
	public static implicit operator int (LayerMask mask) => mask.value;
}

public class GameObject {
	public string name;
	public int layer;
	public Transform transform = new ();
	public List<Component> components = new ();

	public GameObject (string name, params Component[] parts) {
		this.name = name;
		Array.ForEach (parts, Add);
	}

	public void Add (Component part) {
		part.gameObject = this;
		components.Add (part);
	}

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	public void SendMessage (string message, object value = null) {
		foreach (Component part in components.ToArray ()) {
			MethodInfo method = part.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (part, method.GetParameters ().Length == 0 ? null : new[] { value });
		}
	}

	/// <summary>
	/// Only this object gets the message here, unlike Unity, which also sends it to every ancestor.
	/// </summary>
	public void SendMessageUpwards (string message, object value) => SendMessage (message, value);
}

public class Component {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;

	/// <summary>
	/// The copy keeps the original's name here, while Unity appends (Clone) to it.
	/// </summary>
	public static GameObject Instantiate (GameObject original, Vector3 position = default, Quaternion rotation = default) {
		GameObject copy = new GameObject (original.name, original.components.Select (part => (Component)part.MemberwiseClone ()).ToArray ()) {
			layer = original.layer, transform = new Transform { position = position, rotation = rotation }
		};
		Scene.objects.Add (copy);
		return copy;
	}

	/// <summary>
	/// Removal is immediate here; Unity delays destruction until after the current Update loop.
	/// </summary>
	public static void Destroy (object obj) {
		if (obj is Component part)
			part.gameObject.components.Remove (part);
		else
			Scene.objects.Remove ((GameObject)obj);
	}
}

public class MonoBehaviour : Component {
	public static void print (object message) => Debug.Log (message);
}

public class Collider : Component {
	public float radius = 5;
}

public class Transform {
	public Vector3 position;
	public Quaternion rotation;

	// About the y axis, left-handed: +90 degrees takes +x to -z.
	public Vector3 TransformDirection (Vector3 v) {
		double angle = rotation.eulerAngles.y * Math.PI / 180, cos = Math.Cos (angle), sin = Math.Sin (angle);
		return new ((float)(v.x * cos + v.z * sin), v.y, (float)(v.z * cos - v.x * sin));
	}

	public Vector3 TransformPoint (Vector3 v) => position + TransformDirection (v);
	public void Translate (float x, float y, float z) => position = TransformPoint (new (x, y, z));
}

public class Texture2D {
	public int width;
	public Color[] pixels;
	public Color[] GetPixels () => pixels;
}

public static class Physics {
	public static bool Raycast (Vector3 origin, Vector3 direction, float maxDistance, int layerMask) {
		Vector3 unit = direction * (1 / direction.magnitude);
		return Scene.Colliders ().Any (collider => {
			Vector3 offset = collider.transform.position - origin;
			float along = Math.Clamp (offset.x * unit.x + offset.y * unit.y + offset.z * unit.z, 0, maxDistance);
			return (layerMask & 1 << collider.gameObject.layer) != 0 && (offset - unit * along).magnitude < collider.radius;
		});
	}
}

public static class Input {
	public static string[] held = {}, released = {};
	public static bool GetKey (string key) => held.Contains (key);
	public static bool GetKeyUp (string key) => released.Contains (key);
}

public static class Application {
	public static object level;
	public static bool quit;
	public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	public static void LoadLevel (object name) => level = name;
	public static void Quit () => quit = true;
}

public static class GUI {
	public static List<string> labels = new ();
	public static void Label (Rect position, string text, GUIStyle style) => labels.Add (text);
}

public static class Screen {
	public static int width = 800, height = 600;
}

public static class Time {
	/// <summary>
	/// A fixed step here; in Unity deltaTime varies from frame to frame.
	/// </summary>
	public static float deltaTime = 0.02f;
}

public static class Debug {
	public static void Log (object message, object context = null) => Console.Error.WriteLine (message);
}

public static class Gizmos {
	/// <summary>
	/// Draws nothing here, unlike Unity, which draws a line in the Scene view.
	/// </summary>
	public static void DrawRay (Vector3 from, Vector3 direction) {}
}

public static class Scene {
	public static List<GameObject> objects = new ();

	public static Collider[] Colliders () => objects.SelectMany (o => o.components.OfType<Collider> ()).ToArray ();

	public static void Frame () {
		Send ("FixedUpdate");
		Collider[] colliders = Colliders ();
		// OnTriggerEnter repeats every frame that two colliders overlap, unlike Unity, which sends
		// it once on entry.
		foreach (Collider a in colliders)
			foreach (Collider b in colliders)
				if (a != b && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
					a.gameObject.SendMessage ("OnTriggerEnter", b);
		Send ("Update");
		GUI.labels.Clear ();
		Send ("OnGUI");
	}

	static void Send (string message) {
		foreach (GameObject o in objects.ToArray ())
			o.SendMessage (message);
	}
}
