// Plain stand-in of the Unity engine: only the members that the scripts in src/ and the example call.
// Unity itself is a whole engine that no registry serves; this lets the scripts run without it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		bool destroyed;

		// False for null or for a destroyed object, as the scripts' `if(itemInHand)` expects.
		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

		// Clones a GameObject with its components; a field that pointed at the original or one of its
		// components points at the clone's.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)") { components = source.components.Select(c => (Component)c.MemberwiseClone()).ToList() };
			foreach (var component in clone.components)
				for (var type = component.GetType(); type != null; type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue(component);
						var index = source.components.IndexOf(value as Component);
						if (value == source) field.SetValue(component, clone);
						else if (index >= 0) field.SetValue(component, clone.components[index]);
					}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// A destroyed GameObject leaves the scene, and its behaviours get OnDestroy.
		public static void Destroy(Object obj) {
			obj.destroyed = true;
			if (obj is GameObject gameObject) {
				GameObject.scene.Remove(gameObject);
				gameObject.SendMessage("OnDestroy");
				gameObject.components.ForEach(c => c.destroyed = true);
			}
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public string tag;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform => GetComponent<Transform>();
		public Animation animation => GetComponent<Animation>();
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the named method, public or not, on each behaviour that has it, with the arguments
		// converted to its parameters; false when none has it.
		public bool SendMessage(string methodName, params object[] args) {
			var sent = false;
			foreach (var component in components.ToList()) {
				var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				method.Invoke(component, method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray());
				sent = true;
			}
			return sent;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}

	public class Transform : Component {
		public Vector3 position, localPosition, localScale = Vector3.one;
		public Quaternion rotation, localRotation;
		public Transform parent;
	}

	public class MonoBehaviour : Component {
		internal static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

		public static void print(object message) => Debug.Log(message);

		// Runs the routine to its first yield; a WaitForSeconds holds the rest until Time.time passes it.
		public void StartCoroutine(IEnumerator routine) => Step(routine);

		static void Step(IEnumerator routine) {
			if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void ResumeCoroutines() {
			var due = routines.FindAll(r => r.at <= Time.time);
			routines.RemoveAll(due.Contains);
			due.ForEach(r => Step(r.routine));
		}
	}

	public record WaitForSeconds(float seconds);

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 zero => new Vector3();
		public static Vector3 one => new Vector3(1, 1, 1);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public record struct Color(float r, float g, float b, float a) {
		public static Color green => new Color(0, 1, 0, 1);
		public static Color red => new Color(1, 0, 0, 1);
	}

	public enum TouchPhase { Began }

	public struct Touch {
		public TouchPhase phase;
		public Vector3 position;
	}

	public static class Input {
		internal static List<Touch> touches = new List<Touch>();
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
	}

	public record struct Ray(Vector3 origin);

	public struct RaycastHit {
		public Transform transform;
	}

	// A box of the given size around its transform's position.
	public class Collider : Component {
		public Vector3 size;
	}

	public class Camera : Component {
		public static Camera main => GameObject.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		// A ray straight into the screen from the screen point.
		public Ray ScreenPointToRay(Vector3 position) => new Ray(position);
	}

	public static class Physics {
		// Hits the nearest active collider whose box holds the ray's x and y.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit { transform = GameObject.scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>())
				.Where(c => c != null && Math.Abs(c.transform.position.x - ray.origin.x) <= c.size.x / 2 && Math.Abs(c.transform.position.y - ray.origin.y) <= c.size.y / 2)
				.OrderBy(c => c.transform.position.z).FirstOrDefault()?.transform };
			return hit.transform != null;
		}
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time {
		public static float time;
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf {
		public static float Repeat(float t, float length) => t - MathF.Floor(t / length) * length;
		public static float Abs(float f) => Math.Abs(f);
		public static float Max(float a, float b) => Math.Max(a, b);
	}

	// Values kept in a text file, read at launch and written by Save().
	public static class PlayerPrefs {
		public static string path = "playerprefs.txt";
		static Dictionary<string, string> values = new Dictionary<string, string>();

		internal static void Load() => values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static float GetFloat(string key) => float.Parse(values[key], CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static string GetString(string key) => values[key];
		public static void SetString(string key, string value) => values[key] = value;
		public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
	}

	// Scenes are not written here: loading one records its name.
	public static class Application {
		public static string loadedLevelName;

		public static void LoadLevel(string name) {
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	// Textures, sounds and clips are blank placeholders: objects with a name.
	public class Texture2D : Object { }
	public class AudioClip : Object { }
	public class RuntimeAnimatorController : Object { }

	public class AnimationClip : Object {
		public float length;
	}

	public struct Material {
		public Texture2D mainTexture;
	}

	public class Renderer : Component {
		public Material material;
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class AudioSource : Component {
		public AudioClip playing;
		public void PlayOneShot(AudioClip clip) => playing = clip;
		public void Stop() => playing = null;
	}

	// Records the state it fades to and the parameters set.
	public class Animator : Component {
		public string state;
		public Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public void CrossFade(string stateName, float transitionDuration) => state = stateName;
		public void SetBool(string name, bool value) => parameters[name] = value;
	}

	// Legacy animation: a clip plays from CrossFade until its length has passed.
	public class Animation : Component {
		public List<AnimationClip> clips = new List<AnimationClip>();
		public string playing;
		float started;

		public AnimationClip GetClip(string name) => clips.Find(c => c.name == name);
		public bool IsPlaying(string name) => name == playing && Time.time < started + GetClip(name).length;

		public void CrossFade(string name) {
			playing = name;
			started = Time.time;
		}
	}
}
