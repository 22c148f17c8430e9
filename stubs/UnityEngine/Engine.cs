// Stand-in for the Unity engine (UnityEngine), not Unity itself: the scene and frame loop in Unity's
// order, and the static services that the scripts call. The host (the example, the tests) builds
// scenes with Register, starts one with Load and runs frames with Run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: scenes, frames (FramesPerSecond a second of scene
	/// time), the back key and the application's pause.</summary>
	public static class Engine
	{
		public static int FramesPerSecond = 60;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();
		static List<GameObject> objects = new List<GameObject>();
		static bool loading;
		internal static string levelToLoad;
		internal static long frame;
		internal static double time;
		internal static KeyCode keyDown = KeyCode.None;

		/// <summary>The running scene's objects, in creation order.</summary>
		public static IEnumerable<GameObject> Objects
		{
			get { return objects; }
		}

		/// <summary>Registers the builder of a scene: it creates the scene's objects and sets their
		/// fields, as Unity loads a saved scene.</summary>
		public static void Register(string sceneName, Action build)
		{
			scenes[sceneName] = build;
		}

		/// <summary>Replaces the running scene with a new build of the registered one, then wakes
		/// its active objects in creation order.</summary>
		public static void Load(string sceneName)
		{
			objects = new List<GameObject>();
			loading = true;
			try
			{
				scenes[sceneName]();
			}
			finally
			{
				loading = false;
			}
			AwakeActive();
		}

		/// <summary>Takes an object out of the running scene, to be a template for Instantiate.</summary>
		public static GameObject Prefab(GameObject go)
		{
			Remove(go);
			return go;
		}

		/// <summary>The running scene's component of that type, or null.</summary>
		public static T Find<T>()
		{
			return objects.SelectMany(go => go.components).OfType<T>().FirstOrDefault();
		}

		public static void PressKey(KeyCode key)
		{
			keyDown = key;
		}

		public static void Pause(bool pauseStatus)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Send(behaviour, "OnApplicationPause", pauseStatus);
			}
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame();
			}
		}

		/// <summary>One frame: Start before a behaviour's first Update, Update of enabled
		/// behaviours, then due coroutines and invokes; a level asked for loads and starts at its
		/// end.</summary>
		static void Frame()
		{
			frame++;
			time = (double)frame / FramesPerSecond;
			List<MonoBehaviour> behaviours = Behaviours();
			StartNew(behaviours);
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (behaviour.started && Runs(behaviour))
				{
					Send(behaviour, "Update");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				foreach (Coroutine coroutine in behaviour.coroutines.ToList())
				{
					if (behaviour.gameObject.activeInHierarchy && coroutine.frame <= frame && Due(coroutine.time)
						&& behaviour.coroutines.Contains(coroutine))
					{
						behaviour.Resume(coroutine);
					}
				}
				foreach (Invocation invocation in behaviour.invokes.ToList())
				{
					if (Due(invocation.time) && behaviour.invokes.Contains(invocation))
					{
						if (invocation.repeatRate > 0)
						{
							invocation.time += invocation.repeatRate;
						}
						else
						{
							behaviour.invokes.Remove(invocation);
						}
						Send(behaviour, invocation.methodName);
					}
				}
			}
			keyDown = KeyCode.None;
			if (levelToLoad != null)
			{
				string sceneName = levelToLoad;
				levelToLoad = null;
				Load(sceneName);
				// The new scene starts before the host acts on it, as its first frame would.
				StartNew(Behaviours());
			}
		}

		static void StartNew(List<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started && Runs(behaviour))
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
		}

		internal static void Add(GameObject go)
		{
			objects.Add(go);
		}

		internal static void Remove(GameObject go)
		{
			objects.Remove(go);
		}

		/// <summary>Awake, once, for each component of an active object, in creation order.</summary>
		internal static void AwakeActive()
		{
			if (loading)
			{
				return;
			}
			foreach (GameObject go in objects.ToList())
			{
				foreach (Component component in go.components.ToList())
				{
					if (!component.awoken && go.activeInHierarchy)
					{
						component.awoken = true;
						if (component is MonoBehaviour)
						{
							Send((MonoBehaviour)component, "Awake");
						}
					}
				}
			}
		}

		/// <summary>Runs a script's code as Unity does: an exception is logged and the frame goes on.</summary>
		internal static bool Call(Func<bool> code)
		{
			try
			{
				return code();
			}
			catch (Exception e)
			{
				Exception cause = e is TargetInvocationException ? e.InnerException : e;
				Console.Error.WriteLine(cause);
				return false;
			}
		}

		/// <summary>Calls the named method of a behaviour, private or public, if it has one.</summary>
		static void Send(MonoBehaviour behaviour, string methodName, params object[] args)
		{
			MethodInfo method = Method(behaviour.GetType(), methodName, args.Length);
			if (method != null)
			{
				Call(() => { method.Invoke(behaviour, args); return true; });
			}
		}

		/// <summary>The method looked up once a type, as Unity does, since Update is sent every frame.</summary>
		static MethodInfo Method(Type behaviourType, string methodName, int argumentCount)
		{
			Tuple<Type, string, int> key = Tuple.Create(behaviourType, methodName, argumentCount);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type type = behaviourType; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == argumentCount);
				}
				methods[key] = method;
			}
			return method;
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static bool Due(double at)
		{
			return time >= at - 1e-6;
		}
	}

	public static class Application
	{
		static string dataPath;

		public static int targetFrameRate;

		/// <summary>A folder of the host's choice; by default one in the system's temporary folder.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = dataPath ?? Path.Combine(Path.GetTempPath(), "game-data");
				Directory.CreateDirectory(path);
				return path;
			}
			set { dataPath = value; }
		}

		/// <summary>The registered scene of that name replaces the running one at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}
	}

	public static class Time
	{
		public static float deltaTime
		{
			get { return 1f / Engine.FramesPerSecond; }
		}

		public static float time
		{
			get { return (float)Engine.time; }
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		/// <summary>True during the frame in which the host pressed the key.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keyDown == key;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>From min to max, max excluded.</summary>
		public static int Range(int min, int max)
		{
			return min >= max ? min : random.Next(min, max);
		}

		/// <summary>Between the two bounds, given in either order.</summary>
		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}
