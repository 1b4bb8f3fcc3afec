// Stand-in for the game engine, which no registry serves: only the members the scripts and the
// example host call. A plain list is the scene, and the host runs each frame with Application.RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// an active copy of a GameObject, each component copied and owned by the copy
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unlike Unity, the copy is active even when the source is inactive. Only a GameObject
			// can be copied, and its components are copied member by member.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.components = source.components.Select(c => c.CopyTo(copy)).ToList();
			copy.transform.localPosition = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// The object is removed at once, while Unity destroys it at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject.scene.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		/// <summary>
		/// Waking calls OnEnable on every component that has one, enabled or not, and deactivating
		/// calls nothing. Unity calls OnEnable only on enabled behaviours and calls OnDisable on
		/// deactivation.
		/// </summary>
		public void SetActive(bool value)
		{
			bool waking = value && !activeSelf;
			activeSelf = value;
			if(waking)
			{
				SendMessage("OnEnable");
			}
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// calls the method, private too, on each component that has it
		public void SendMessage(string methodName, object value = null)
		{
			// A missing receiver is skipped silently, where Unity's default logs an error.
			foreach(Component c in components.ToArray())
			{
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if(m != null)
				{
					m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
				}
			}
		}

		public static GameObject Find(string name)
		{
			return scene.FirstOrDefault(g => g.activeSelf && g.name == name);
		}

		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}

		internal object Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(this, null);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// a pending Invoke (no routine) or a waiting coroutine, due in scaled time
		internal class Timer
		{
			public MonoBehaviour owner;
			public string name;
			public float due;
			public IEnumerator routine;
		}
		internal static List<Timer> timers = new List<Timer>();

		public void Invoke(string methodName, float time)
		{
			timers.Add(new Timer { owner = this, name = methodName, due = Time.time + time });
		}

		public void StartCoroutine(string methodName)
		{
			Timer t = new Timer { owner = this, name = methodName, routine = (IEnumerator)Call(methodName) };
			timers.Add(t);
			Step(t);
		}

		public void StopCoroutine(string methodName)
		{
			timers.RemoveAll(t => t.owner == this && t.name == methodName && t.routine != null);
		}

		internal static void Step(Timer t)
		{
			if(t.routine == null || !t.routine.MoveNext())
			{
				timers.Remove(t);
				if(t.routine == null)
				{
					t.owner.Call(t.name);
				}
				return;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = Time.time + (wait == null ? 0 : wait.seconds);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	// one vector: there are no parents
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 position { get { return localPosition; } set { localPosition = value; } }

		public Vector3 TransformDirection(Vector3 direction)
		{
			return direction;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	// a blank placeholder with a name
	public class Sprite : Object
	{
	}

	// a box, 1 by 1, around its object's position
	public class Collider2D : Component
	{
		internal bool Touches(Collider2D other)
		{
			Vector3 a = transform.localPosition, b = other.transform.localPosition;
			return Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector3 velocity;

		/// <summary>
		/// There is no mass or gravity: the force is only scaled into velocity, where Unity divides
		/// it by mass and pulls bodies down.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity = new Vector3(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f, velocity.z + force.z * 0.02f);
		}
	}

	// no sound device: a line names the source
	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[sound] " + gameObject.name + " plays");
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("[sound] " + gameObject.name + " stops");
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public static Vector3 operator *(Vector3 v, float f)
		{
			return new Vector3(v.x * f, v.y * f, v.z * f);
		}
	}

	// nothing draws, so a rotation holds no angles
	public struct Quaternion
	{
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion();
		}
	}

	public struct Color
	{
		public static readonly Color white = new Color();
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		// there is no renderer
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		internal static float time;
		/// <summary>
		/// The step is fixed at a sixtieth of a second times timeScale, not the measured frame time
		/// as in Unity.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept only in memory, while Unity saves them between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	// no account service: the local user always signs in, and each board keeps its best score
	public static class Social
	{
		static Dictionary<string, long> boards = new Dictionary<string, long>();
		public static readonly LocalUser localUser = new LocalUser();

		public class LocalUser
		{
			public void Authenticate(Action<bool> callback)
			{
				Console.WriteLine("[social] local user signed in");
				callback(true);
			}
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if(!boards.TryGetValue(board, out best) || score > best)
			{
				boards[board] = score;
			}
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			foreach(KeyValuePair<string, long> board in boards)
			{
				Console.WriteLine("[leaderboard] " + board.Key + ": " + board.Value);
			}
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static readonly Dictionary<int, Action> levels = new Dictionary<int, Action>();	// the host's builder for each level
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// every object leaves the scene and the level's builder builds it again
		public static void LoadLevel(int level)
		{
			GameObject.scene.Clear();
			MonoBehaviour.timers.Clear();
			loadedLevel = level;
			levels[level]();
		}

		// no browser here
		public static void OpenURL(string url)
		{
			Console.WriteLine("[browser] " + url);
		}

		static T[] Live<T>() where T : Component
		{
			return GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		static bool Alive(Component c)
		{
			return c.gameObject.activeSelf && GameObject.scene.Contains(c.gameObject) && (!(c is Behaviour) || ((Behaviour)c).enabled);
		}

		static void Each(string method)
		{
			foreach(MonoBehaviour b in Live<MonoBehaviour>().Where(Alive))
			{
				if(!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
				b.Call(method);
			}
		}

		// one frame: Start, Update, LateUpdate, triggers, bodies, then due Invokes and coroutines
		public static void RunFrame()
		{
			// Unity steps physics before Update and resumes waiting coroutines before LateUpdate;
			// here both follow LateUpdate.
			Time.time += Time.deltaTime;
			Each("Update");
			Each("LateUpdate");
			Collider2D[] colliders = Live<Collider2D>();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for(int i = 0; i < colliders.Length; i++)
			{
				for(int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Any two touching colliders trigger here, while Unity needs a trigger
					// collider and a Rigidbody2D.
					if(a.Touches(b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
				}
			}
			touching = now;
			foreach(Rigidbody2D body in Live<Rigidbody2D>())
			{
				Vector3 p = body.transform.localPosition;
				body.transform.localPosition = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
			}
			foreach(MonoBehaviour.Timer t in MonoBehaviour.timers.ToArray())
			{
				if(Alive(t.owner) && Time.time >= t.due)
				{
					MonoBehaviour.Step(t);
				}
			}
		}
	}
}
