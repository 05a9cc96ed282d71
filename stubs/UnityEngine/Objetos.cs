// Stand-in for the Unity engine (UnityEngine): objects, components and the assets that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// deep copy of the object with its children and components; references inside the copy point at the copy's own parts
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; any other Object throws InvalidCastException,
			// unlike Unity, which clones components and assets too.
			GameObject origen = (GameObject)original;
			var mapa = new Dictionary<object, object>();
			GameObject copia = origen.Copiar(null, mapa);
			foreach (object parte in mapa.Values) if (parte is Component c && !(c is Transform)) c.Reenlazar(mapa);
			copia.name = origen.name + "(Clone)";
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			Motor.Despertar(copia);
			return copia;
		}

		public override string ToString() => name;
	}

	public class Material : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true;
		internal bool destruido;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			componentes.Add(transform);
			Motor.Registrar(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		public bool activeSelf => activo;
		public bool activeInHierarchy => activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		public void SetActive(bool value)
		{
			activo = value;
			if (value) Motor.Despertar(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type tipo)
		{
			var componente = (Component)Activator.CreateInstance(tipo);
			componente.gameObject = this;
			componentes.Add(componente);
			Motor.Despertar(this);
			return componente;
		}

		public Component GetComponent(Type type) => componentes.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() => componentes.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => componentes.OfType<T>().ToArray();
		public Component GetComponent(string type) => componentes.FirstOrDefault(c => c.GetType().Name == type);

		public void SendMessage(string methodName, object value)
		{
			// Only public methods are called, and a missing method is silently skipped, unlike
			// Unity, which also reaches private methods and by default reports a message with no
			// receiver.
			foreach (MonoBehaviour b in componentes.OfType<MonoBehaviour>().ToList()) Motor.Invocar(b, methodName, value);
		}

		public static GameObject Find(string name) => Motor.objetos.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Motor.objetos.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

		internal GameObject Copiar(Transform padre, Dictionary<object, object> mapa)
		{
			var copia = new GameObject(name) { tag = tag, activo = activo };
			mapa[this] = copia;
			copia.transform.parent = padre;
			copia.transform.localPosition = transform.localPosition;
			copia.transform.rotation = transform.rotation;
			copia.transform.localScale = transform.localScale;
			mapa[transform] = copia.transform;
			foreach (Component c in componentes.Where(c => !(c is Transform)))
			{
				Component nuevo = c.Clonar();
				nuevo.gameObject = copia;
				copia.componentes.Add(nuevo);
				mapa[c] = nuevo;
			}
			foreach (Transform hijo in transform.hijos) hijo.gameObject.Copiar(copia.transform, mapa);
			return copia;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.GetComponent<Collider>();
		public Light light => gameObject.GetComponent<Light>();
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component Clonar() => (Component)MemberwiseClone();

		// fields that point at parts of the original point at the copy's parts
		internal void Reenlazar(Dictionary<object, object> mapa)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo campo in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object valor = campo.GetValue(this);
					if (valor != null && mapa.TryGetValue(valor, out object nuevo)) campo.SetValue(this, nuevo);
					else if (valor is System.Array lista && typeof(Object).IsAssignableFrom(campo.FieldType.GetElementType()))
					{
						var copia = (System.Array)lista.Clone();
						for (int i = 0; i < copia.Length; i++)
							if (copia.GetValue(i) is object e && mapa.TryGetValue(e, out object n)) copia.SetValue(n, i);
						campo.SetValue(this, copia);
					}
				}
		}
	}

	public class Transform : Component
	{
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get => padre;
			set { padre?.hijos.Remove(this); padre = value; value?.hijos.Add(this); }
		}

		public Vector3 position
		{
			// World position is the parent's position plus the local one, ignoring parent rotation
			// and scale, unlike Unity, which applies both.
			get => padre == null ? localPosition : padre.position + localPosition;
			set => localPosition = padre == null ? value : value - padre.position;
		}

		// "a/b": child a, then its child b
		public Transform Find(string name)
		{
			Transform t = this;
			foreach (string parte in name.Split('/'))
				if ((t = t.hijos.FirstOrDefault(h => h.gameObject.name == parte)) == null) return null;
			return t;
		}

		/// <summary>
		/// Only subtracts the position, ignoring rotation and scale, unlike Unity.
		/// </summary>
		public Vector3 InverseTransformPoint(Vector3 position) => position - this.position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado;

		public void StartCoroutine(IEnumerator routine) => Motor.IniciarCorrutina(this, routine);

		internal override Component Clonar()
		{
			var copia = (MonoBehaviour)base.Clonar();
			copia.despierto = copia.iniciado = false;
			return copia;
		}
	}

	// a plain pinhole camera at the camera's position looking along +z
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3(Screen.width / 2f + focal * d.x / d.z, Screen.height / 2f + focal * d.y / d.z, d.z);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public LightShadows shadows;
		public float shadowStrength = 1f;
		public float shadowBias;
	}

	// plays nothing audible
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f;
		public float volume = 1f;
		public bool playOnAwake = true;
		public bool mute;

		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public class Renderer : Component
	{
		Material[] lista = new Material[1];

		public Material[] materials
		{
			get => (Material[])lista.Clone();
			set => lista = (Material[])value.Clone();
		}

		public Material material
		{
			// Returns the shared slot itself, unlike Unity, where reading material gives the
			// renderer its own copy.
			get => lista[0];
			set => lista[0] = value;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collision
	{
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }

		public GameObject gameObject { get; }
	}
}
