// A plain stand-in for the Unity engine: the scene, its objects and components, and the frame.
// Only what the game's scripts call, plus the entries that the start and the tests drive it with.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Puts a copy of the original, with copies of its components and children, into the scene.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			GameObject copia = Motor.Copiar(original, null);
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			return copia;
		}

		/// <summary>Takes the object and its children out of the scene at the end of the frame in which the time comes.</summary>
		public static void Destroy(GameObject obj, float t)
		{
			Motor.destrucciones.Add((obj, Time.time + t));
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public int layer;
		internal List<Component> componentes = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Motor.escena.Add(this);
		}

		public GameObject gameObject => this;

		public static GameObject Find(string name) => Motor.escena.Find(objeto => objeto.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T componente = new T { gameObject = this };
			componentes.Add(componente);
			return componente;
		}

		/// <summary>A component of that type or of a subclass.</summary>
		public Component GetComponent(Type type) => componentes.Find(type.IsInstanceOfType);

		public Component GetComponent(string type) => componentes.Find(componente => componente.GetType().Name == type);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public Component GetComponent(string type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal virtual Component Copiar() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Motor.invocaciones.Add((this, methodName, Time.time + time));
		}

		public bool IsInvoking(string methodName) => Motor.invocaciones.Exists(invocacion => invocacion.comportamiento == this && invocacion.metodo == methodName);
	}

	/// <summary>Position in the world; a child keeps its offset when its parent moves (no rotation or scale maths).</summary>
	public class Transform : Component
	{
		internal Vector3 local;
		Transform padre;
		internal List<Transform> hijos = new List<Transform>();
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => padre == null ? local : new Vector3(padre.position.x + local.x, padre.position.y + local.y, padre.position.z + local.z);
			set => local = padre == null ? value : new Vector3(value.x - padre.position.x, value.y - padre.position.y, value.z - padre.position.z);
		}

		/// <summary>Setting it keeps the world position.</summary>
		public Transform parent
		{
			get => padre;
			set
			{
				Vector3 mundo = position;
				padre?.hijos.Remove(this);
				padre = value;
				padre?.hijos.Add(this);
				position = mundo;
			}
		}

		public Transform GetChild(int index) => hijos[index];
	}

	public struct Quaternion
	{
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Random
	{
		static readonly System.Random azar = new System.Random();

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) => azar.Next(min, max);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> valores = new Dictionary<string, object>();

		public static bool HasKey(string key) => valores.ContainsKey(key);

		public static string GetString(string key) => valores.TryGetValue(key, out object valor) ? (string)valor : string.Empty;

		public static void SetString(string key, string value) => valores[key] = value;

		public static int GetInt(string key) => valores.TryGetValue(key, out object valor) ? (int)valor : 0;

		public static void SetInt(string key, int value) => valores[key] = value;

		public static void DeleteAll() => valores.Clear();
	}

	/// <summary>
	/// Not Unity's API: the stand-in's own entries, with which the start and the tests do the
	/// engine's part.
	/// </summary>
	public static class Motor
	{
		internal static List<GameObject> escena = new List<GameObject>();
		internal static List<(MonoBehaviour comportamiento, string metodo, float hora)> invocaciones = new List<(MonoBehaviour, string, float)>();
		internal static List<(GameObject objeto, float hora)> destrucciones = new List<(GameObject, float)>();
		static HashSet<MonoBehaviour> iniciados = new HashSet<MonoBehaviour>();

		/// <summary>Empties the scene and sets the clock, the mouse and the volume back, as a new scene loads.</summary>
		public static void Reiniciar()
		{
			escena.Clear();
			invocaciones.Clear();
			destrucciones.Clear();
			iniciados.Clear();
			Physics.contactos.Clear();
			Time.time = 0;
			Input.pulsado = Input.pulsadoAntes = false;
			AudioListener.volume = 1;
		}

		/// <summary>Takes the object and its children out of the scene: so a prefab is kept, to be copied by Instantiate.</summary>
		public static void Quitar(GameObject objeto)
		{
			escena.Remove(objeto);
			objeto.transform.hijos.ForEach(hijo => Quitar(hijo.gameObject));
		}

		/// <summary>
		/// One frame: Start on the behaviours new to the scene, Update, the Invokes that fall due, the
		/// bodies and their collisions, the due destroys; then the clock moves on.
		/// </summary>
		public static void Fotograma()
		{
			List<MonoBehaviour> comportamientos = escena.SelectMany(objeto => objeto.componentes.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour comportamiento in comportamientos.Where(iniciados.Add).ToList())
			{
				Enviar(comportamiento, "Start");
			}
			comportamientos.ForEach(comportamiento => Enviar(comportamiento, "Update"));
			foreach (var invocacion in invocaciones.Where(invocacion => invocacion.hora <= Time.time).ToList())
			{
				invocaciones.Remove(invocacion);
				Enviar(invocacion.comportamiento, invocacion.metodo);
			}
			Physics.Mover();
			foreach (var destruccion in destrucciones.Where(destruccion => destruccion.hora <= Time.time).ToList())
			{
				destrucciones.Remove(destruccion);
				Quitar(destruccion.objeto);
			}
			Input.pulsadoAntes = Input.pulsado;
			Time.time += Time.deltaTime;
		}

		/// <summary>Calls the method of that name on the behaviour, by name as Unity does, when it has one.</summary>
		internal static void Enviar(MonoBehaviour comportamiento, string metodo, params object[] argumentos)
		{
			comportamiento.GetType().GetMethod(metodo)?.Invoke(comportamiento, argumentos);
		}

		internal static GameObject Copiar(GameObject original, Transform padre)
		{
			GameObject copia = new GameObject(original.name) { layer = original.layer };
			copia.transform.parent = padre;
			copia.transform.local = original.transform.local;
			copia.transform.localScale = original.transform.localScale;
			foreach (Component componente in original.componentes)
			{
				Component nuevo = componente.Copiar();
				nuevo.gameObject = copia;
				copia.componentes.Add(nuevo);
			}
			original.transform.hijos.ForEach(hijo => Copiar(hijo.gameObject, copia.transform));
			return copia;
		}
	}
}
