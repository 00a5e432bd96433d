// Stand-in for the Unity engine: a plain, in-memory engine with only the members the game's
// scripts call, plus EngineLoop, which plays the engine's frame loop for a host (the example and
// the tests). It renders nothing and has no physics: triggers and clicks are delivered by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name;

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            var gameObject = obj as GameObject;
            if ((object)gameObject != null)
            {
                GameObject.scene.Remove(gameObject);
                foreach (var part in gameObject.components) part.destroyed = true;
                foreach (Transform child in gameObject.transform) Destroy(child.gameObject);
            }
            var component = obj as Component;
            if ((object)component != null) component.gameObject.components.Remove(component);
        }

        /// <summary>The first component of type T on an active object of the scene.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aIsNull = (object)a == null || a.destroyed, bIsNull = (object)b == null || b.destroyed;
            return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object obj) { return obj != null; }

        public override string ToString() { return name; }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>Calls the method of that name on every script of an active object, as the
        /// engine delivers OnTriggerEnter and the clicks wired in a scene.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy) return;
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                script.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        public bool isActiveAndEnabled { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.invokes.Add(new EngineLoop.Invocation { target = this, method = methodName, time = Time.time + time, repeatRate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName);
        }

        /// <summary>Finds a method by name, private ones too, as the engine does.</summary>
        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length <= 1);
            if (method == null) return;
            try
            {
                method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    /// <summary>The engine's loop, played by the host one frame at a time.</summary>
    public static class EngineLoop
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float time;
            public float repeatRate;
        }

        internal static readonly List<Invocation> invokes = new List<Invocation>();

        /// <summary>One frame: time advances by deltaTime scaled by Time.timeScale; Start runs once on
        /// each active, enabled script before its first Update; Update on each; then due Invokes.</summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started))
            {
                if (!script.isActiveAndEnabled) continue;
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in Scripts().Where(s => s.started))
            {
                if (script.isActiveAndEnabled) script.Call("Update");
            }
            Invocation due;
            while ((due = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).FirstOrDefault()) != null)
            {
                if (due.repeatRate > 0 && due.target != null) due.time += due.repeatRate;
                else invokes.Remove(due);
                if (due.target != null) due.target.Call(due.method);
            }
        }

        /// <summary>Plays frames of deltaTime until the given seconds of unscaled time have passed.</summary>
        public static void Play(float seconds, float deltaTime = 0.02f)
        {
            for (float played = 0; played < seconds - deltaTime / 2; played += deltaTime) Step(deltaTime);
        }

        /// <summary>Starts the engine anew: no objects, prefs, invokes or loaded level.</summary>
        public static void Reset()
        {
            // Unloads the scene and its invokes, leaving no level loaded.
            Application.levels.Clear();
            Application.LoadLevel(-1);
            PlayerPrefs.DeleteAll();
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            QualitySettings.SetQualityLevel(0);
        }

        private static List<MonoBehaviour> Scripts()
        {
            return GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }
    }

    public class Transform : Component, System.Collections.IEnumerable
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        /// <summary>Only for which objects are active in the hierarchy; positions are world ones.</summary>
        public Transform parent;

        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            var pitch = -Math.Asin(direction.y / direction.magnitude) * 180 / Math.PI;
            var yaw = Math.Atan2(direction.x, direction.z) * 180 / Math.PI;
            rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
        }

        /// <summary>The children, as a foreach over a transform walks them.</summary>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return GameObject.scene.Select(g => g.transform).Where(t => ReferenceEquals(t.parent, this)).ToList().GetEnumerator();
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        /// <summary>Rotates by Euler angles in degrees, about the object's own axes.</summary>
        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public float sqrMagnitude { get { return x * x + y * y + z * z; } }
        public float magnitude { get { return (float)Math.Sqrt(sqrMagnitude); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var toTarget = target - current;
            var distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return current + toTarget * (maxDistanceDelta / distance);
        }

        public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Rotates z degrees about z, then x about x, then y about y, as the engine does.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z);
        }

        private static Quaternion Axis(float ax, float ay, float az, float degrees)
        {
            var half = degrees * Math.PI / 360;
            var sin = (float)Math.Sin(half);
            return new Quaternion(ax * sin, ay * sin, az * sin, (float)Math.Cos(half));
        }

        /// <summary>The angles, in degrees from 0 to 360, that Euler turns back into this rotation.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                var pitch = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
                var yaw = Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
                var roll = Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
                Func<double, float> degrees = radians => (float)((radians * 180 / Math.PI + 360) % 360);
                return new Vector3(degrees(pitch), degrees(yaw), degrees(roll));
            }
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }

        /// <summary>The shortest signed difference from one angle to another, in degrees.</summary>
        public static float DeltaAngle(float current, float target)
        {
            var delta = (target - current) % 360;
            if (delta > 180) delta -= 360;
            if (delta < -180) delta += 360;
            return delta;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) { object value; return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0; }
        public static float GetFloat(string key) { object value; return prefs.TryGetValue(key, out value) && value is float ? (float)value : 0; }
        public static string GetString(string key) { object value; return prefs.TryGetValue(key, out value) ? value as string ?? "" : ""; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static bool HasKey(string key) { return prefs.ContainsKey(key); }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { }
    }

    public static class Application
    {
        /// <summary>The scenes in the order they were first loaded, standing for the build's list.</summary>
        internal static readonly List<string> levels = new List<string>();
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get { return loadedLevel < 0 ? "" : levels[loadedLevel]; } }

        /// <summary>Destroys the current scene's objects and records the level; the host builds
        /// the objects of the scene that was loaded.</summary>
        public static void LoadLevel(string name)
        {
            if (!levels.Contains(name)) levels.Add(name);
            LoadLevel(levels.IndexOf(name));
        }

        public static void LoadLevel(int index)
        {
            foreach (var gameObject in GameObject.scene.ToList()) Object.Destroy(gameObject);
            EngineLoop.invokes.Clear();
            loadedLevel = index;
        }
    }

    public static class QualitySettings
    {
        private static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool ignoreListenerVolume;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
    }

    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Collider : Component
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (var call in listeners.ToList()) call(); }
        }
    }
}
