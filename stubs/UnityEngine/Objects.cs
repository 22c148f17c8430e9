// Stand-in for the Unity engine (UnityEngine), not Unity itself: the objects, components and
// behaviours that the game's scripts use, plain, with no rendering, physics or rotation maths.
// Engine.cs runs the scenes and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Unity overloads == and != so that a destroyed object compares equal to null; this stub does
	/// not, so a destroyed object here stays non-null.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString()
		{
			return name;
		}

		public static void Destroy(Object obj)
		{
			// Unity destroys at the end of the current frame; here a game object leaves the scene
			// at once, and a component leaves its object at once.
			GameObject go = obj as GameObject;
			if (go != null)
			{
				go.destroyed = true;
				Engine.Remove(go);
			}
			else
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}

		/// <summary>
		/// A copy of the object (or of a component's object) with copies of its components, put in
		/// the running scene; for a component, the copy's component of the same type.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.active = false;
			copy.components.Clear();
			// Only this object's components are copied; Unity's Instantiate also clones the child
			// objects under the transform, which this stub does not.
			foreach (Component c in source.components)
			{
				copy.Attach(c.Copy());
			}
			copy.active = source.active;
			Engine.AwakeActive();
			if (component == null)
			{
				return copy;
			}
			return copy.components[source.components.IndexOf(component)];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool destroyed;

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			Engine.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
			if (value)
			{
				Engine.AwakeActive();
			}
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Engine.AwakeActive();
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}
	}

	public class Component : Object
	{
		internal bool awoken;

		public GameObject gameObject { get; internal set; }

		/// <summary>The object's name.</summary>
		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public override string ToString()
		{
			return gameObject.name + " (" + GetType().Name + ")";
		}

		internal virtual Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awoken = false;
			return copy;
		}
	}

	/// <summary>Position, rotation (kept as Euler angles) and scale; a parent's scale and position
	/// apply to the world position.</summary>
	public sealed class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles.x, localEulerAngles.y, localEulerAngles.z); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 scale = parent.lossyScale;
				Vector3 offset = value - parent.position;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		/// <summary>Moves by the translation in world units.</summary>
		public void Translate(Vector3 translation)
		{
			// Unity's Translate(Vector3) moves in the object's own space by default, turned by its
			// rotation; this stub adds the vector in world units.
			position = position + translation;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Unity calls OnEnable and OnDisable when this changes; here it is a plain field that the
		/// engine only reads.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();
		internal List<Invocation> invokes = new List<Invocation>();

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Runs the routine up to its first yield now; the engine resumes it later.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(routine);
			coroutines.Add(coroutine);
			Resume(coroutine);
			return coroutine;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			coroutines.RemoveAll(c => c.routine == routine);
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new Invocation(methodName, Engine.time + time, -1));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invocation(methodName, Engine.time + time, repeatRate));
		}

		public void CancelInvoke(string methodName)
		{
			invokes.RemoveAll(i => i.methodName == methodName);
		}

		internal void Resume(Coroutine coroutine)
		{
			if (!Engine.Call(() => coroutine.routine.MoveNext()))
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = Engine.frame + 1;
			coroutine.time = wait == null ? 0 : Engine.time + wait.seconds;
		}

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			copy.coroutines = new List<Coroutine>();
			copy.invokes = new List<Invocation>();
			return copy;
		}
	}

	public sealed class Coroutine
	{
		internal readonly IEnumerator routine;
		internal long frame;
		internal double time;

		internal Coroutine(IEnumerator routine)
		{
			this.routine = routine;
		}
	}

	internal sealed class Invocation
	{
		internal readonly string methodName;
		internal double time;
		internal readonly float repeatRate;

		internal Invocation(string methodName, double time, float repeatRate)
		{
			this.methodName = methodName;
			this.time = time;
			this.repeatRate = repeatRate;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		/// <summary>Nothing to play: there is no sound device.</summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class BoxCollider : Behaviour
	{
	}

	public class Animator : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: Unity adds the required component when the script is added, but
		/// this stub adds nothing.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}
}
