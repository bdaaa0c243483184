// Stand-in for the game engine (UnityEngine and UnityEngine.UI): a plain scene of GameObjects and
// their components, with only the members that the scripts and the start call. It renders nothing;
// the host program (example/) runs the frames and sets the touches.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using StbImageSharp;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; } = "";

		// The engine destroys at the end of the frame; here the object leaves the scene at once.
		public static void DestroyObject(Object obj)
		{
			GameObject.scene.Remove(obj as GameObject);
		}

		// Active objects only, as the engine's: the GameObjects themselves and their components.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return GameObject.scene.Where(g => g.active).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		// A name with '/' is a path of parent names, matched from the object upwards.
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return scene.FirstOrDefault(g => g.active && g.name == path[path.Length - 1] && HasParents(g.transform.parent, path, path.Length - 2));
		}

		static bool HasParents(Transform parent, string[] path, int i)
		{
			return i < 0 || parent != null && parent.name == path[i] && HasParents(parent.parent, path, i - 1);
		}

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		// Calls the method on every MonoBehaviour of the object, enabled or not.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName);
				if (method != null)
				{
					object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// Decodes PNG or JPEG and takes the image's size; on bytes it can't decode it returns false
		// and the texture stays as it was.
		public bool LoadImage(byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			try
			{
				ImageResult image = ImageResult.FromMemory(data);
				width = image.Width;
				height = image.Height;
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude => (float)Math.Sqrt(x * x + y * y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

		public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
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

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public static class Mathf
	{
		public static float Max(float a, float b) => Math.Max(a, b);

		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
	}

	public enum TouchPhase { Began, Moved, Stationary }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// The host sets the touches of each frame.
	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount => touches.Length;

		public static Touch GetTouch(int index) => touches[index];
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);

		public static void LogError(object message) => Console.WriteLine(message);
	}

	public enum RuntimePlatform { Android }

	// The stand-in plays an Android device.
	public static class Application
	{
		public static RuntimePlatform platform => RuntimePlatform.Android;
	}

	// The bridge to Java: finds the native side's stand-in (NativeSide.cs) by its class path and
	// calls its static method by name.
	public class AndroidJavaClass
	{
		readonly Type type;

		public AndroidJavaClass(string className)
		{
			type = Type.GetType(className, true);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			type.GetMethod(methodName).Invoke(null, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
	}

	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}
}
