// Stand-in for Unity's engine (UnityEngine): objects, components, behaviours and transforms.
// Only what the game's scripts, example/ and the tests use; see README.md.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(copies);
			foreach (Object o in copies.Values)
			{
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(o) is Object value && copies.ContainsKey(value))
						{
							f.SetValue(o, copies[value]);
						}
					}
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copies[original];
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj != null)
			{
				Engine.destroys.Add(new KeyValuePair<GameObject, float>(obj as GameObject ?? ((Component)obj).gameObject, Time.time + t));
			}
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			GameObject found = Engine.objects.Find(o => o.activeInHierarchy && o.GetComponent<T>() != null);
			return found == null ? null : found.GetComponent<T>();
		}

		public static void DestroyImmediate(GameObject go)
		{
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach (Transform child in go.transform.children)
			{
				DestroyImmediate(child.gameObject);
			}
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag, unlike Unity, which throws when the tag is not defined
		/// in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return GetComponent<Transform>(); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake runs during this call, unlike Unity, which runs Awake inside AddComponent
			// on an active object.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T found)
				{
					return found;
				}
			}
			return null;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Wake(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}

		internal GameObject Copy(Dictionary<Object, Object> copies)
		{
			GameObject copy = (GameObject)MemberwiseClone();
			copies[this] = copy;
			copy.components = new List<Component>();
			foreach (Component c in components)
			{
				Component part = (Component)c.MemberwiseCopy();
				copies[c] = part;
				copy.components.Add(part);
				if (part is MonoBehaviour behaviour)
				{
					behaviour.awoken = behaviour.started = false;
				}
			}
			Engine.objects.Add(copy);
			copy.transform.children = new List<Transform>();
			foreach (Transform child in transform.children)
			{
				copy.transform.children.Add(child.gameObject.Copy(copies).transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal object MemberwiseCopy()
		{
			return MemberwiseClone();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { behaviour = this, method = methodName, time = Time.time + time, repeatRate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			foreach (Engine.Invocation invocation in Engine.invokes)
			{
				if (invocation.behaviour == this && invocation.method == methodName)
				{
					invocation.cancelled = true;
				}
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			// Local position and rotation are kept, so the world position moves with the new
			// parent, unlike Unity, whose parent setter keeps the world position.
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Vector3 position
		{
			// There is no scale, so the world position is the parent's position plus the rotated
			// local offset, unlike Unity, which also applies the parents' scale.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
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

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public void Translate(Vector3 translation)
		{
			position += TransformDirection(translation);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}
	}
}
