// Stand-in for the Unity engine (the host, not rebuilt): its objects and components with only the members the scripts
// call, and the frame the player runs: each body moved by its velocity, OnCollisionEnter2D on both sides when two bodies
// start to overlap (circles as wide as localScale.x), Start of new behaviours, Update of all in creation order, OnGUI,
// then the destroyed objects removed and a requested level loaded. Messages are called by name, as the engine does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be passed here; Unity also clones a component, with its object, or
		/// an asset.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject(prefab.name + "(Clone)");
			clone.components.Clear();
			foreach (Component component in prefab.components)
			{
				clone.Attach(component.Copy());
			}
			return clone;
		}

		/// <summary>
		/// The rotation is ignored; Unity gives the clone that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = (GameObject)Instantiate(original);
			clone.transform.position = position;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(component => component is T);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		internal Component Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal Component Copy()
		{
			return (Component)MemberwiseClone();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	/// <summary>
	/// No gravity and no contact response: in this stub a body moves only by its velocity, while
	/// Unity's default gravity scale of 1 pulls it down and its solver pushes touching bodies
	/// apart.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		/// <summary>
		/// The force acts on a mass of 1 for one physics step of 0.02 s.
		/// </summary>
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	/// <summary>
	/// Orthographic: orthographicSize is half the visible height in world units.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The first object with a Camera, whatever its tag; Unity's Camera.main is the first
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main { get { return Engine.objects.Select(go => go.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// Ignores rotation and sets no direction; Unity puts an orthographic ray's origin on the
		/// near clip plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 eye = transform.position;
			return new Ray { origin = new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y + (position.y - Screen.height / 2f) * unit, eye.z) };
		}
	}

	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static HashSet<(Rigidbody2D, Rigidbody2D)> touching = new HashSet<(Rigidbody2D, Rigidbody2D)>();

		internal static void Load(string level)
		{
			objects.Clear();
			touching.Clear();
			scenes[level]();
		}

		internal static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			GameObject[] live = objects.ToArray();
			Move(live.Select(go => go.GetComponent<Rigidbody2D>()).Where(body => body != null).ToArray());
			MonoBehaviour[] behaviours = live.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => !behaviour.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Send(behaviour, "Update");
			}
			GUI.drawn.Clear();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				Send(behaviour, "OnGUI");
			}
			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			if (Application.level != null)
			{
				Load(Application.level);
				Application.level = null;
			}
		}

		static void Move(Rigidbody2D[] bodies)
		{
			foreach (Rigidbody2D body in bodies)
			{
				body.transform.position.x += body.velocity.x * Time.deltaTime;
				body.transform.position.y += body.velocity.y * Time.deltaTime;
			}
			for (int i = 0; i < bodies.Length; i++)
			{
				for (int j = i + 1; j < bodies.Length; j++)
				{
					Transform a = bodies[i].transform, b = bodies[j].transform;
					float dx = a.position.x - b.position.x, dy = a.position.y - b.position.y;
					float reach = (a.localScale.x + b.localScale.x) / 2;
					if (dx * dx + dy * dy >= reach * reach)
					{
						touching.Remove((bodies[i], bodies[j]));
					}
					else if (touching.Add((bodies[i], bodies[j])))
					{
						Collide(a.gameObject, b.gameObject);
						Collide(b.gameObject, a.gameObject);
					}
				}
			}
		}

		static void Collide(GameObject go, GameObject other)
		{
			foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>())
			{
				Send(behaviour, "OnCollisionEnter2D", new Collision2D { gameObject = other });
			}
		}

		static void Send(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(behaviour, args);
			}
		}
	}
}
