// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => default;
    }

    public record struct Color(float r, float g, float b, float a = 1);

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    public static class Debug
    {
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public class MonoBehaviour { }

    public class GameObject
    {
        public Transform transform = new();
        List<object> components = new();

        public T AddComponent<T>() where T : new()
        {
            T component = new T();
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => (T)components.Find(component => component is T);

        /// <summary>
        /// Unlike Unity, which calls Start and Update itself and by default logs an error when no
        /// component has the method, this stub runs them only when sent and skips missing methods
        /// silently.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (object component in components)
                component.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(component, null);
        }
    }

    public class Transform
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Mesh { public Vector3[] vertices; }
    public class MeshFilter { public Mesh mesh; }
    public class Renderer { public Material material; }

    public class Material
    {
        Dictionary<string, object> values = new();

        public void SetFloat(string name, float value) => values[name] = value;
        public void SetColor(string name, Color color) => values[name] = color;
        public float GetFloat(string name) => values.GetValueOrDefault(name) is float value ? value : 0;
        public Color GetColor(string name) => values.GetValueOrDefault(name) is Color color ? color : default;
    }
}
