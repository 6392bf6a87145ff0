// A plain stand-in for the Unity engine, holding only what this project calls:
// vectors, rects, scene objects, components, transforms and the camera.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public enum Space { World, Self }

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 center => new Vector2(x + width / 2, y + height / 2);
		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		public override string ToString() => $"(x:{x:0.00}, y:{y:0.00}, width:{width:0.00}, height:{height:0.00})";
	}

	public class GameObject {
		public string name;
		public string tag = "Untagged";
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform => (Transform)components[0];

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		internal Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => (AudioSource)gameObject.GetComponent(typeof(AudioSource));

		// Calls the named method of this component, private ones included, as the engine calls
		// Awake, Start, Update, OnGUI and the collision messages.
		public void SendMessage(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?? throw new MissingMethodException(GetType().Name, methodName);
			method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public class MonoBehaviour : Component { }

	public class Collider2D : Component { }

	public class Collision2D { }

	public class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		public Vector3 eulerAngles;

		// Setting the parent keeps the world position, as the engine does.
		public Transform parent {
			get => parentTransform;
			set { Vector3 world = position; parentTransform = value; position = world; }
		}

		// World space: a child moves with its parent.
		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		// Space.Self turns the motion by the z angle, the only rotation of this 2D game.
		public void Translate(float x, float y, float z, Space relativeTo = Space.Self) {
			if (relativeTo == Space.Self) {
				double angle = eulerAngles.z * Math.PI / 180;
				(x, y) = ((float)(x * Math.Cos(angle) - y * Math.Sin(angle)), (float)(x * Math.Sin(angle) + y * Math.Cos(angle)));
			}
			position += new Vector3(x, y, z);
		}
	}

	public class Camera : Component {
		public static Camera main;
		public float orthographicSize = 5;
		public float aspect => (float)Screen.width / Screen.height;

		// Orthographic: the camera's centre at the screen's centre, orthographicSize world units
		// to half the screen's height, y up, z the distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 point) {
			Vector3 offset = point - transform.position;
			float pixelsPerUnit = Screen.height / 2f / orthographicSize;
			return new Vector3(Screen.width / 2f + offset.x * pixelsPerUnit, Screen.height / 2f + offset.y * pixelsPerUnit, offset.z);
		}
	}
}
