// Stand-in of Unity's Object, GameObject, Component, Transform and MonoBehaviour: the scene's objects,
// their components and the messages the engine sends them (Awake, OnEnable, Start, Update, OnDisable).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool alive { get { return !destroyed; } }

		public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && obj.alive; }

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return other is Object && this == (Object)other; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Unity clones every component and child; this copy keeps only name, position, rotation,
		/// scale and active state, and an original that is not a GameObject fails.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			copy.transform.localScale = source.transform.localScale;
			copy.SetActive(source.activeSelf);
			return copy as T;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Instantiate(original as GameObject);
			copy.transform.position = position;
			return copy;
		}

		/// <summary>
		/// Unity destroys after the current frame's updates and calls OnDestroy; here the object
		/// and its children go at once, with OnDisable but no OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component component = obj as Component;
				if (component == null)
				{
					obj.destroyed = true;
					return;
				}
				if (component is MonoBehaviour) ((MonoBehaviour)component).Deactivate();
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			if (go.activeInHierarchy) Engine.Activate(go, false);
			go.destroyed = true;
			go.transform.parent = null;
			Engine.objects.Remove(go);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.kept = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return Engine.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).FirstOrDefault(c => c != null);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public readonly Transform transform;

		public GameObject(string name = "New Game Object") : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (inScene) Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Engine.Activate(this, !was);
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy) behaviour.Activate();
			return component;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
		}

		/// <summary>
		/// Unity logs an error when no component has the method; here nothing happens.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) behaviour.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		/// <summary>
		/// Engine.Frame never reads this, so false stops no Start or Update, unlike Unity.
		/// </summary>
		public bool enabled = true;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool alive { get { return !destroyed && gameObject; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position
		{
			// Only the parent's position is added; parent rotation and scale are ignored, unlike
			// Unity.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform Find(string childName) { return children.FirstOrDefault(child => child.name == childName); }
	}

	public class MonoBehaviour : Component
	{
		bool awake, onEnabled;
		internal bool started;

		internal void Activate()
		{
			if (!awake)
			{
				awake = true;
				Call("Awake");
			}
			if (!onEnabled && this && gameObject.activeInHierarchy)
			{
				onEnabled = true;
				Call("OnEnable");
			}
		}

		internal void Deactivate()
		{
			if (!onEnabled) return;
			onEnabled = false;
			Call("OnDisable");
		}

		internal bool Call(string methodName, object value = null)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == methodName);
				if (method == null) continue;
				try
				{
					method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
				return true;
			}
			return false;
		}

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, body = routine });
		}

		public void StartCoroutine(string methodName)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
			else StartCoroutine((IEnumerator)method.Invoke(this, null));
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
