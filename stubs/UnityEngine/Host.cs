// Stand-in for Unity's engine (UnityEngine): the host's side. It holds the scene, runs frames
// (Awake, OnEnable, Start, Update, Invoke, coroutines, OnGUI, end of frame), passes messages, copies
// objects, and records what was drawn and logged. Host is the stand-in's own; Unity has no such class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float time;
			public float rate;

			public Invocation(MonoBehaviour owner, string method, float time, float rate)
			{
				this.owner = owner;
				this.method = method;
				this.time = time;
				this.rate = rate;
			}
		}

		/// <summary>
		/// One thing drawn by GUI or GUILayout this frame: its kind ("Label", "Button", "Box",
		/// "Texture", "Window"), screen rect (y from the top), text or texture name, and GUI.color.
		/// </summary>
		public class Drawn
		{
			public string kind;
			public Rect rect;
			public string text;
			public Color color;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>
		/// While a scene loads, added components wait for the first frame to wake, so the host can wire
		/// their fields first, as a scene file would.
		/// </summary>
		internal static bool loading = true;
		internal static int frame;

		public static readonly List<Drawn> drawn = new List<Drawn>();
		public static readonly List<string> log = new List<string>();

		/// <summary>
		/// Ends the current scene (OnDestroy on its behaviours) and starts an empty one at time 0.
		/// </summary>
		public static void NewScene()
		{
			foreach (MonoBehaviour behaviour in Behaviours(false))
			{
				if (behaviour.awoken)
				{
					Call(behaviour, "OnDestroy");
				}
			}
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			drawn.Clear();
			log.Clear();
			Input.Reset();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.realtimeSinceStartup = 0;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.sleepTimeout = SleepTimeout.SystemSetting;
			loading = true;
		}

		/// <summary>
		/// Runs one frame of deltaTime seconds; the first frame of a scene wakes its objects first.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			if (loading)
			{
				loading = false;
				foreach (GameObject go in objects.ToArray())
				{
					if (go.activeInHierarchy)
					{
						WakeAll(go);
					}
				}
			}
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Time.realtimeSinceStartup += deltaTime;
			drawn.Clear();

			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				if (behaviour.started && Runs(behaviour))
				{
					Call(behaviour, "Update");
				}
			}
			foreach (Invocation invocation in invokes.ToArray())
			{
				if (invokes.Contains(invocation) && Time.time >= invocation.time)
				{
					if (invocation.rate < 0)
					{
						invokes.Remove(invocation);
					}
					else
					{
						invocation.time += invocation.rate;
					}
					Call(invocation.owner, invocation.method);
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!(coroutine.wait is WaitForEndOfFrame) && Due(coroutine))
				{
					Step(coroutine);
				}
			}
			GUI.color = Color.white;
			GUI.skin = null;
			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				if (behaviour.started && Runs(behaviour))
				{
					Call(behaviour, "OnGUI");
				}
			}
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.wait is WaitForEndOfFrame)
				{
					Step(coroutine);
				}
			}
			Input.EndFrame();
		}

		/// <summary>
		/// Runs frames of deltaTime until the given seconds have passed.
		/// </summary>
		public static void Run(float seconds, float deltaTime)
		{
			for (float passed = 0; passed < seconds - deltaTime / 2; passed += deltaTime)
			{
				Frame(deltaTime);
			}
		}

		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				Call(behaviour, "OnApplicationQuit");
			}
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				Call(behaviour, "OnApplicationPause", paused);
			}
		}

		/// <summary>
		/// Starts a new run of the program: PlayerPrefs are read again from the file at path.
		/// </summary>
		public static void LoadPlayerPrefs(string path)
		{
			PlayerPrefs.Load(path);
		}

		static List<MonoBehaviour> Behaviours(bool liveOnly)
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
			{
				foreach (Component component in go.components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && (!liveOnly || Runs(behaviour)))
					{
						behaviours.Add(behaviour);
					}
				}
			}
			return behaviours;
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.awoken && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static void Wake(Component component)
		{
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour == null || behaviour.awoken)
			{
				return;
			}
			behaviour.awoken = true;
			Call(behaviour, "Awake");
			if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
			{
				Call(behaviour, "OnEnable");
			}
		}

		static void WakeAll(GameObject go)
		{
			foreach (Component component in go.components.ToArray())
			{
				Wake(component);
			}
		}

		internal static void ActiveChanged(GameObject go)
		{
			if (!go.activeInHierarchy)
			{
				coroutines.RemoveAll(coroutine => coroutine.owner.gameObject == go && (coroutine.done = true));
				return;
			}
			if (loading)
			{
				return;
			}
			foreach (Component component in go.components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (behaviour != null && behaviour.awoken && behaviour.enabled)
				{
					Call(behaviour, "OnEnable");
				}
				else
				{
					Wake(component);
				}
			}
		}

		/// <summary>
		/// Finds an instance method by name, private ones and those of base classes included, that takes
		/// no argument or one.
		/// </summary>
		static MethodInfo Find(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if (method.Name == name && method.GetParameters().Length <= 1)
					{
						found = method;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Calls a method by name, passing the argument only where the method takes one; null when the
		/// method is absent.
		/// </summary>
		internal static object Call(Component target, string name, object argument = null)
		{
			MethodInfo method = Find(target.GetType(), name);
			if (method == null)
			{
				return null;
			}
			object[] arguments = method.GetParameters().Length == 1 ? new object[] { argument } : null;
			return method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		internal static void Send(GameObject go, string name, object value, SendMessageOptions options, bool broadcast)
		{
			bool received = false;
			foreach (GameObject target in broadcast ? go.transform.Tree() : new List<GameObject> { go })
			{
				if (!target.activeInHierarchy)
				{
					continue;
				}
				foreach (Component component in target.components.ToArray())
				{
					if (component is MonoBehaviour && Find(component.GetType(), name) != null)
					{
						received = true;
						Call(component, name, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.Log("SendMessage " + name + " has no receiver!");
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null || !owner.gameObject.activeInHierarchy)
			{
				Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine(owner, routine, name);
			coroutines.Add(coroutine);
			Step(coroutine);
			return coroutine;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			coroutines.RemoveAll(coroutine => coroutine.owner == owner && (name == null || coroutine.name == name) && (coroutine.done = true));
		}

		static bool Due(Coroutine coroutine)
		{
			WaitForSeconds seconds = coroutine.wait as WaitForSeconds;
			if (seconds != null)
			{
				return Time.time >= coroutine.resumeTime;
			}
			Coroutine child = coroutine.wait as Coroutine;
			return frame >= coroutine.resumeFrame && (child == null || child.done);
		}

		/// <summary>
		/// Runs the coroutine to its next yield; one that ends resumes the coroutine waiting on it.
		/// </summary>
		static void Step(Coroutine coroutine)
		{
			if (coroutine.done)
			{
				return;
			}
			if (!coroutine.routine.MoveNext())
			{
				coroutine.done = true;
				coroutines.Remove(coroutine);
				if (coroutine.waiter != null)
				{
					Step(coroutine.waiter);
				}
				return;
			}
			coroutine.wait = coroutine.routine.Current;
			coroutine.resumeFrame = frame + 1;
			WaitForSeconds seconds = coroutine.wait as WaitForSeconds;
			if (seconds != null)
			{
				coroutine.resumeTime = Time.time + seconds.seconds;
			}
			Coroutine child = coroutine.wait as Coroutine;
			if (child != null)
			{
				child.waiter = coroutine;
			}
		}

		internal static GameObject Clone(GameObject source)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = CloneTree(source, copies);
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is Component)
				{
					CopyFields((Component)pair.Key, (Component)pair.Value, copies);
				}
			}
			clone.name = source.name + "(Clone)";
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			foreach (KeyValuePair<Object, Object> pair in copies)
			{
				if (pair.Key is GameObject)
				{
					((GameObject)pair.Value).activeSelf = ((GameObject)pair.Key).activeSelf;
				}
			}
			foreach (GameObject go in clone.transform.Tree())
			{
				if (go.activeInHierarchy && !loading)
				{
					WakeAll(go);
				}
			}
			return clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> copies)
		{
			GameObject clone = new GameObject(source.name);
			clone.activeSelf = false;
			copies[source] = clone;
			copies[source.transform] = clone.transform;
			foreach (Component component in source.components)
			{
				if (!(component is Transform))
				{
					copies[component] = clone.AddComponent(component.GetType());
				}
			}
			foreach (Transform child in source.transform)
			{
				CloneTree(child.gameObject, copies).transform.parent = clone.transform;
			}
			return clone;
		}

		/// <summary>
		/// Copies the fields that Unity would serialize (public ones, and the engine's own state but for
		/// [NonSerialized]); references inside the copied hierarchy point to the copies.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					if ((field.IsPublic || t.Assembly == typeof(Host).Assembly) && !field.IsDefined(typeof(NonSerializedAttribute), false))
					{
						field.SetValue(to, Remap(field.GetValue(from), copies));
					}
				}
			}
		}

		static object Remap(object value, Dictionary<Object, Object> copies)
		{
			Object reference = value as Object;
			if (reference != null)
			{
				return copies.ContainsKey(reference) ? copies[reference] : reference;
			}
			IList list = value as IList;
			if (list == null)
			{
				return value;
			}
			IList copy = value is Array ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType(), value);
			for (int i = 0; i < copy.Count; i++)
			{
				copy[i] = Remap(copy[i], copies);
			}
			return copy;
		}
	}
}
