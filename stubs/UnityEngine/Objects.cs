// Stand-in for Unity's engine (UnityEngine): objects, game objects, components and behaviours, with
// only the members the game's scripts call. Host.cs runs their lifecycle.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a game object (or the object of a component) with its children, components and field
		/// values; the copy keeps the original's active state and world position.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject;
			if (source == null)
			{
				source = ((Component)original).gameObject;
			}
			GameObject clone = Host.Clone(source);
			if (original is GameObject)
			{
				return clone;
			}
			return clone.GetComponent(original.GetType());
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Host.objects)
			{
				Component found = go.activeInHierarchy ? go.GetComponent(type) : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// Public List and array fields start empty, as Unity's serializer leaves them. On an active
		/// object outside scene loading the component wakes at once.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type, true);
			component.go = this;
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = field.FieldType;
				if (field.GetValue(component) != null)
				{
					continue;
				}
				if (t.IsArray)
				{
					field.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				{
					field.SetValue(component, Activator.CreateInstance(t));
				}
			}
			components.Add(component);
			if (activeInHierarchy && !Host.loading)
			{
				Host.Wake(component);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		/// <summary>
		/// Objects that become active wake and get OnEnable; objects that become inactive lose their
		/// coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			List<GameObject> tree = transform.Tree();
			List<bool> before = tree.ConvertAll(go => go.activeInHierarchy);
			activeSelf = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (before[i] != tree[i].activeInHierarchy)
				{
					Host.ActiveChanged(tree[i]);
				}
			}
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Host.Send(this, methodName, value, options, false);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			Host.Send(this, methodName, null, options, true);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject go;

		public GameObject gameObject
		{
			get { return go; }
		}

		public Transform transform
		{
			get { return go.transform; }
		}

		public override string name
		{
			get { return go.name; }
			set { go.name = value; }
		}

		public Renderer renderer
		{
			get { return go.renderer; }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return go.rigidbody2D; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return go.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return go.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				bool wasEnabled = isEnabled;
				isEnabled = value;
				// Setting enabled to false calls nothing here, and going from false to true calls
				// only OnEnable, once the behaviour is awake. Unity also calls OnDisable when an
				// active, enabled behaviour is disabled.
				if (value && !wasEnabled && go.activeInHierarchy && ((MonoBehaviour)this).awoken)
				{
					Host.Call(this, "OnEnable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			Host.StopCoroutines(this, methodName);
		}

		public void StopAllCoroutines()
		{
			Host.StopCoroutines(this, null);
		}

		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation(this, methodName, Time.time + time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invocation(this, methodName, Time.time + time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			Host.invokes.RemoveAll(invocation => invocation.owner == this && invocation.method == methodName);
		}
	}
}
