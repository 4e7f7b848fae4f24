// Stand-in for the Unity engine: only the members the scripts in src/ call, and what the start in example/ needs to drive them.
// It renders nothing: with GUI.show set, each GUI call prints a line instead.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour {
		public GameObject gameObject;
		public bool enabled = true;
	}

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		public List<MonoBehaviour> components = new List<MonoBehaviour>();
		public GameObject (string name){ this.name = name; }
		public void SetActive (bool value){
			activeSelf = value;
			Console.WriteLine(name + " active: " + value);
		}
		public T GetComponent<T> () where T : MonoBehaviour { return (T)components.Find(component => component is T); }
		public T AddComponent<T> () where T : MonoBehaviour, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class GUIStyle {}
	public class GUISkin { public GUIStyle[] customStyles; }
	public class Texture { public int width, height; }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero;
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { public static Quaternion identity; }

	// Keeps the scale alone: the scripts only ever pass a zero position and an identity rotation.
	public struct Matrix4x4 {
		public Vector3 scale;
		public static Matrix4x4 identity = TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		public static Matrix4x4 TRS (Vector3 position, Quaternion rotation, Vector3 scale){ return new Matrix4x4 { scale = scale }; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 point){ return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b){ this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color black = new Color(0, 0, 0), white = new Color(1, 1, 1);
	}

	public static class Screen { public static int width = 1280, height = 800; }
	public static class Time { public static float deltaTime = 0.02F; }

	public enum TouchPhase { Began, Stationary }
	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	// Answers from what the start fed in for the current frame; click is a mouse click in GUI coordinates (top-left origin).
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector2? click;
		public static string key;
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index){ return touches[index]; }
		public static bool GetKey (string name){ return name == key; }
	}

	public static class GUI {
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static bool show;

		public static bool Button (Rect position, string text, GUIStyle style){
			Draw("button", position, text);
			var click = Input.click;
			return click != null && position.Contains(new Vector2(click.Value.x / matrix.scale.x, click.Value.y / matrix.scale.y));
		}
		public static void Label (Rect position, string text, GUIStyle style){ Draw("label", position, text); }
		public static void DrawTexture (Rect position, Texture image){ Draw("texture", position, ""); }
		static void Draw (string kind, Rect r, string text){
			var s = matrix.scale;
			if(show) Console.WriteLine($"{kind} {r.x * s.x} {r.y * s.y} {r.width * s.x} {r.height * s.y} {text}");
		}
	}

	// Kept between launches in a text file in the working directory, a "key value" line each.
	public static class PlayerPrefs {
		const string path = "playerprefs.txt";
		static Dictionary<string, int> prefs = File.Exists(path) ? File.ReadLines(path).Select(line => line.Split(' ')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		public static int GetInt (string key){ return prefs.GetValueOrDefault(key); }
		public static void SetInt (string key, int value){
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + " " + p.Value));
		}
	}

	// Records a request; the start carries it out at the end of the frame. next is a scene's index or name.
	public static class Application {
		public static int loadedLevel;
		public static object next;
		public static bool quit;
		public static void LoadLevel (int index){ next = index; }
		public static void LoadLevel (string name){ next = name; }
		public static void Quit (){ quit = true; }
	}
}
