// Stand-in for the Unity engine, which can't be had here: objects, components and the transform
// hierarchy, with only the members that the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = GameObject.Copy(original as GameObject ?? ((Component)original).gameObject, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.GetComponent(original.GetType());
		}

		public static void Destroy(Object obj)
		{
			Scene.destroying.Add(obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = gameObject.components.FindAll(type.IsInstanceOfType);
			foreach (Transform child in transform.children)
				found.AddRange(child.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public bool CompareTag(string tag)
		{
			return gameObject.tag == tag;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Scene.Step(new Scene.Routine { owner = this, body = routine });
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		/// <summary>
		/// A new object is in the scene at once; the host keeps a prefab out of it with Scene.Prefab.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Scene.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		internal Component Add(Component component)
		{
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that no object carries gives null, as in Unity; an undefined tag also gives
			// null in this stub, unlike Unity, which throws.
			return Scene.objects.Find(o => o.tag == tag);
		}

		/// <summary>
		/// Copies an object, its components' fields and its children into the scene, as Instantiate does.
		/// </summary>
		internal static GameObject Copy(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				Component clone = copy.Add((Component)Activator.CreateInstance(component.GetType()));
				// Fields are copied as they are, so a field pointing at another object of the
				// copied hierarchy still points at the original, unlike Unity's Instantiate, which
				// redirects such references to the copy.
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(clone, field.GetValue(component));
			}
			foreach (Transform child in source.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class Transform : Component
	{
		Vector3 local;
		Transform parentTransform;
		internal Quaternion localRotation = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();

		/// <summary>
		/// Setting the parent keeps the local position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			// Unity's parent setter instead keeps the world position and rotation.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		public Vector3 position
		{
			get { return parent == null ? local : parent.position + parent.rotation * local; }
			set { local = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>
		/// Turns in local space: z first, then x, then y.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Translate(Vector3 translation)
		{
			position += rotation * translation;
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}
	}
}
