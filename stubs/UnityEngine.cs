// Stand-in for the Unity engine (UnityEngine), which is not on these machines: only the members the
// scripts call, plus what the example and the tests need to play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public static readonly Vector2 zero = new Vector2(0, 0);
        public static readonly Vector2 one = new Vector2(1, 1);
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 one = new Vector3(1, 1, 1);
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        /// <summary>Rotation by angle degrees about axis.</summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360;
            double len = Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            double s = Math.Sin(half) / len;
            return new Quaternion { x = (float)(axis.x * s), y = (float)(axis.y * s), z = (float)(axis.z * s), w = (float)Math.Cos(half) };
        }

        /// <summary>Rotates v: v + 2w(u × v) + 2u × (u × v), with u the vector part.</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty,
                               v.y + q.w * ty + q.z * tx - q.x * tz,
                               v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Screen
    {
        /// <summary>Settable here so that a run can play a device with a notch; zero inset by default.</summary>
        public static Rect safeArea;
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>Nothing is loaded here, so nothing is unloaded.</summary>
        public static void UnloadUnusedAssets() { }
    }

    public class Object
    {
        /// <summary>A destroyed GameObject leaves its parent at once.</summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.SetParent(null);
            }
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool activeSelf = true;
        public Transform transform;
        List<Component> components = new List<Component>();

        /// <summary>Every object here carries a RectTransform, as UI objects do.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new RectTransform());
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>Runs the component's Awake, as the engine does.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            Send(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>Calls the method of that name on every component, public or not; a method
        /// with no parameter is called without the value.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                Send(c, methodName, value);
            }
        }

        static void Send(Component c, string methodName, object value)
        {
            MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        List<Transform> children = new List<Transform>();

        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        /// <summary>Finds a descendant by a path of child names such as "progress/Tips".</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string name in path.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == name);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, sizeDelta, offsetMin, offsetMax;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the coroutine through to its end at once.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }
    }

    public class LineRenderer : Component
    {
    }
}
