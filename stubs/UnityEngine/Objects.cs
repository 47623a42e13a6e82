// Stand-in for the Unity engine, not the engine: the scene objects and components that src/ uses,
// with only the members it calls, plus AddComponent, SetParent and Animator.AddTransition to build scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		internal IEnumerable<T> GetComponents<T>()
		{
			return components.OfType<T>();
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(routine);
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Children in the order they were given this parent.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition;

		public void SetParent(Transform value)
		{
			parent?.children.Remove(this);
			parent = value;
			value?.children.Add(this);
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	/// <summary>
	/// Anchors sit at the parent's pivot, so the anchored position is the local position.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector3 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = value; }
		}
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	/// <summary>
	/// Holds what an Animator Controller asset would: the current state and, for a clip that ends by
	/// itself, the state that follows after how many seconds.
	/// </summary>
	public class Animator : Component
	{
		string state = string.Empty;
		float timeInState;
		readonly Dictionary<string, KeyValuePair<string, float>> transitions = new Dictionary<string, KeyValuePair<string, float>>();

		public void Play(string stateName)
		{
			state = stateName;
			timeInState = 0f;
		}

		public void AddTransition(string from, string to, float exitTime)
		{
			transitions[from] = new KeyValuePair<string, float>(to, exitTime);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}

		internal void Advance(float deltaTime)
		{
			timeInState += deltaTime;
			KeyValuePair<string, float> next;
			if (transitions.TryGetValue(state, out next) && timeInState >= next.Value)
			{
				Play(next.Key);
			}
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		public AnimatorStateInfo(string state)
		{
			this.state = state;
		}

		public bool IsName(string name)
		{
			return name == state;
		}
	}

	/// <summary>
	/// The speaker is a device: a played clip is a line on the console.
	/// </summary>
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("Sound: " + clip.name);
		}
	}

	/// <summary>
	/// A blank placeholder: a clip is an object with a name.
	/// </summary>
	public class AudioClip
	{
		public string name;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
	}
}
