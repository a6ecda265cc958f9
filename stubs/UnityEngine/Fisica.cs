// A plain stand-in for the Unity engine: bodies, boxes, rays, the camera and the mouse.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity = new Vector3(velocity.x + force.x, velocity.y + force.y, velocity.z + force.z);
		}
	}

	/// <summary>A box of its transform's localScale around its position.</summary>
	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	/// <summary>Rays look along +z.</summary>
	public struct Ray
	{
		public Vector3 origin;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		internal static HashSet<(GameObject cuerpo, GameObject otro)> contactos = new HashSet<(GameObject, GameObject)>();

		/// <summary>Hits the nearest collider whose box the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float cerca = float.MaxValue;
			foreach (Collider caja in Motor.escena.Select(objeto => objeto.GetComponent<Collider>()).Where(caja => caja != null))
			{
				Vector3 centro = caja.transform.position;
				Vector3 medida = caja.transform.localScale;
				float entrada = Math.Max(centro.z - medida.z / 2, ray.origin.z);
				if (Math.Abs(ray.origin.x - centro.x) <= medida.x / 2 && Math.Abs(ray.origin.y - centro.y) <= medida.y / 2 && centro.z + medida.z / 2 >= ray.origin.z && entrada < cerca)
				{
					cerca = entrada;
					hitInfo.collider = caja;
				}
			}
			return hitInfo.collider != null;
		}

		/// <summary>
		/// Bodies that are not kinematic fall and move; one whose box overlaps the box of a collider
		/// without a body is set on top of it and stops falling, and both hear of the contact.
		/// </summary>
		internal static void Mover()
		{
			var nuevos = new HashSet<(GameObject cuerpo, GameObject otro)>();
			foreach (GameObject objeto in Motor.escena)
			{
				Rigidbody cuerpo = objeto.GetComponent<Rigidbody>();
				if (cuerpo == null || cuerpo.isKinematic)
				{
					continue;
				}
				cuerpo.velocity.y -= 9.81f * Time.deltaTime;
				Transform t = objeto.transform;
				t.position = new Vector3(t.position.x + cuerpo.velocity.x * Time.deltaTime, t.position.y + cuerpo.velocity.y * Time.deltaTime, t.position.z + cuerpo.velocity.z * Time.deltaTime);
				if (objeto.GetComponent<Collider>() == null)
				{
					continue;
				}
				foreach (GameObject otro in Motor.escena.Where(otro => otro.GetComponent<Collider>() != null && otro.GetComponent<Rigidbody>() == null && Solapan(t, otro.transform)))
				{
					Vector3 encima = t.position;
					encima.y = otro.transform.position.y + (otro.transform.localScale.y + t.localScale.y) / 2;
					t.position = encima;
					cuerpo.velocity.y = 0;
					nuevos.Add((objeto, otro));
				}
			}
			foreach (var contacto in nuevos)
			{
				if (!contactos.Contains(contacto))
				{
					Avisar(contacto, "OnCollisionEnter");
				}
				Avisar(contacto, "OnCollisionStay");
			}
			foreach (var contacto in contactos.Where(contacto => !nuevos.Contains(contacto)))
			{
				Avisar(contacto, "OnCollisionExit");
			}
			contactos = nuevos;
		}

		static bool Solapan(Transform a, Transform b)
		{
			return Math.Abs(a.position.x - b.position.x) <= (a.localScale.x + b.localScale.x) / 2
				&& Math.Abs(a.position.y - b.position.y) <= (a.localScale.y + b.localScale.y) / 2
				&& Math.Abs(a.position.z - b.position.z) <= (a.localScale.z + b.localScale.z) / 2;
		}

		static void Avisar((GameObject cuerpo, GameObject otro) contacto, string mensaje)
		{
			contacto.cuerpo.componentes.OfType<MonoBehaviour>().ToList().ForEach(comportamiento => Motor.Enviar(comportamiento, mensaje, new Collision { gameObject = contacto.otro }));
			contacto.otro.componentes.OfType<MonoBehaviour>().ToList().ForEach(comportamiento => Motor.Enviar(comportamiento, mensaje, new Collision { gameObject = contacto.cuerpo }));
		}
	}

	public class Camera : Component
	{
		/// <summary>The scene's camera.</summary>
		public static Camera main => Motor.escena.Select(objeto => objeto.GetComponent<Camera>()).FirstOrDefault(camara => camara != null);

		/// <summary>Maps the screen point one to one onto world x and y.</summary>
		public Ray ScreenPointToRay(Vector3 pos) => new Ray { origin = new Vector3(pos.x, pos.y, transform.position.z) };
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>Not Unity's API: whether the driver holds button 0 down in this frame.</summary>
		public static bool pulsado;
		internal static bool pulsadoAntes;

		public static bool GetMouseButton(int button) => button == 0 && pulsado;

		public static bool GetMouseButtonDown(int button) => button == 0 && pulsado && !pulsadoAntes;
	}
}
