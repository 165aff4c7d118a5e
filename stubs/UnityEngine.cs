// Stand-in for the Unity engine, which is not to be had here: only the members that the game's
// scripts call, and Engine, a plain frame loop that runs them. It draws nothing: a sound played,
// a Debug.Log and a scene load each print one line on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static GameObject Instantiate(GameObject original){
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.components = original.components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform = copy.GetComponent<Transform>();
			return copy;
		}
		public static void Destroy(GameObject obj, float t){
			Engine.Later(t, null, () => Engine.objects.Remove(obj));
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
		internal Component CopyTo(GameObject obj){
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = obj;
			if(copy is MonoBehaviour script){
				script.started = false;
			}
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine){
			if(routine.MoveNext()){
				Engine.Later(((WaitForSeconds)routine.Current).seconds, this, () => StartCoroutine(routine));
			}
		}
		public void Invoke(string methodName, float time){
			Engine.Later(time, this, () => Engine.Call(this, methodName));
		}
	}

	/// <summary>
	/// A prefab is made with inScene false: it stays out of the scene until Instantiate copies it.
	/// </summary>
	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, bool inScene = true){
			this.name = name;
			transform = AddComponent<Transform>();
			if(inScene){
				Engine.objects.Add(this);
			}
		}
		public T AddComponent<T>() where T : Component, new(){
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public void SetActive(bool value){
			activeSelf = value;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;

		public void Rotate(Vector3 eulers){
			eulerAngles = new Vector3(eulerAngles.x + eulers.x, eulerAngles.y + eulers.y, eulerAngles.z + eulers.z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y){
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator *(Vector3 a, float d){
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
		/// <summary>
		/// Equal when closer than 1e-5, so a point reached through Lerp equals the end point.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b){
			return Distance(a, b) < 1e-5f;
		}
		public static bool operator !=(Vector3 a, Vector3 b){
			return !(a == b);
		}
		public override bool Equals(object other){
			return other is Vector3 v && this == v;
		}
		public override int GetHashCode(){
			return 0;
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t){
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public static float Distance(Vector3 a, Vector3 b){
			return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	/// <summary>
	/// A box around its object's position.
	/// </summary>
	public class Collider2D : Component {
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);
	}

	public class Collision2D {
		public Collider2D collider;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;

		public void Play(){
			Console.WriteLine("play " + clip.name);
		}
		public void PlayOneShot(AudioClip clip){
			Console.WriteLine("play " + clip.name);
		}
	}

	public class Animator : Component {
		public void SetBool(string name, bool value){
		}
	}

	public enum KeyCode {
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}

	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool anyKeyDown { get { return down.Count > 0; } }

		public static bool GetKeyDown(KeyCode key){
			return down.Contains(key);
		}
		/// <summary>
		/// "Horizontal": D gives 1, A gives -1.
		/// </summary>
		public static float GetAxis(string axisName){
			return (held.Contains(KeyCode.D) ? 1 : 0) - (held.Contains(KeyCode.A) ? 1 : 0);
		}
		/// <summary>
		/// Holds the keys of these letters from the next frame on; they go down in that frame.
		/// </summary>
		public static void Hold(string letters){
			held = new HashSet<KeyCode>(letters.Where(char.IsAsciiLetter).Select(k => Enum.Parse<KeyCode>(k.ToString(), true)));
			down = new HashSet<KeyCode>(held);
		}
		internal static void EndFrame(){
			down.Clear();
		}
	}

	public static class Time {
		public static float time;
		public static readonly float deltaTime = 0.02f;
	}

	public static class Random {
		static System.Random source = new System.Random();

		public static int Range(int min, int max){
			return source.Next(min, max);
		}
	}

	/// <summary>
	/// Keeps its values in PlayerPrefs.txt in the working folder, a key and its value a line.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read(){
			return File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
		public static int GetInt(string key){
			Read().TryGetValue(key, out int value);
			return value;
		}
		public static void SetInt(string key, int value){
			Dictionary<string, int> values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header){
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The frame loop. A frame is 0.02 s: Start for the scripts new to the scene, FixedUpdate, the
	/// bodies move, contacts, Update, then the coroutines, Invoke calls and Destroy calls that are
	/// due, and last a scene load.
	/// </summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		internal static string next;
		static List<(float due, MonoBehaviour owner, Action act)> timers = new List<(float, MonoBehaviour, Action)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static void Load(string name){
			Console.WriteLine("scene " + name);
			objects.Clear();
			timers.Clear();
			touching.Clear();
			scene = name;
			scenes[name]();
		}
		public static void Run(int frames){
			for(int i = 0; i < frames; i++){
				Step();
			}
		}
		public static void Step(){
			List<MonoBehaviour> scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach(MonoBehaviour script in scripts.Where(s => !s.started)){
				script.started = true;
				Call(script, "Start");
			}
			scripts.ForEach(s => Call(s, "FixedUpdate"));
			foreach(Rigidbody2D body in Active<Rigidbody2D>()){
				Vector2 v = body.velocity;
				Vector3 p = body.transform.position;
				body.transform.position = new Vector3(p.x + v.x * Time.deltaTime, p.y + v.y * Time.deltaTime, p.z);
			}
			Contacts();
			scripts.ForEach(s => Call(s, "Update"));
			while(timers.Count > 0 && timers[0].due <= Time.time + 0.001f){
				var timer = timers[0];
				timers.RemoveAt(0);
				if(timer.owner == null || Alive(timer.owner)){
					timer.act();
				}
			}
			if(next != null){
				string name = next;
				next = null;
				Load(name);
			}
			Input.EndFrame();
			Time.time += Time.deltaTime;
		}
		static void Contacts(){
			List<Collider2D> colliders = Active<Collider2D>().ToList();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < colliders.Count; i++){
				for(int j = i + 1; j < colliders.Count; j++){
					Collider2D a = colliders[i], b = colliders[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if(Math.Abs(pa.x - pb.x) * 2 < a.size.x + b.size.x && Math.Abs(pa.y - pb.y) * 2 < a.size.y + b.size.y){
						now.Add((a, b));
						if(!touching.Contains((a, b))){
							Touch(a, b);
							Touch(b, a);
						}
					}
				}
			}
			touching = now;
		}
		/// <summary>
		/// The component of this type on each object that is switched on.
		/// </summary>
		static IEnumerable<T> Active<T>() where T : Component {
			return objects.Where(o => o.activeSelf).Select(o => o.GetComponent<T>()).Where(c => c != null);
		}
		static void Touch(Collider2D self, Collider2D other){
			bool trigger = self.isTrigger || other.isTrigger;
			foreach(MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList()){
				if(trigger){
					Call(script, "OnTriggerEnter2D", other);
				}else{
					Call(script, "OnCollisionEnter2D", new Collision2D { collider = other });
				}
			}
		}
		static bool Alive(MonoBehaviour script){
			return script.gameObject.activeSelf && objects.Contains(script.gameObject);
		}
		/// <summary>
		/// Calls a script's method by name, private as it may be, if it has one and its object is
		/// switched on and in the scene.
		/// </summary>
		internal static void Call(MonoBehaviour script, string method, params object[] args){
			MethodInfo info = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(info != null && Alive(script)){
				info.Invoke(script, args);
			}
		}
		internal static void Later(float t, MonoBehaviour owner, Action act){
			float due = Time.time + t;
			timers.Insert(timers.FindLastIndex(x => x.due <= due) + 1, (due, owner, act));
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadScene(string sceneName){
			Engine.next = sceneName;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
