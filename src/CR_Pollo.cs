/*
 * Drives a gliding character in Unity. Each frame at depth z == 0 it pulls the body down, reads a
 * left click through a raycast from the main camera, and acts on a click on a collider named
 * "UsarHabilidad": a jump when grounded, or a slowed fall when airborne. The grounded flag is
 * static, so every instance shares it; floor collision callbacks set and clear it, and a jump
 * clears it. At z == 20 the sprite is hidden and at z == 0 it is shown again. The sound played is
 * chosen by the GameObject name.
 */
using System;
using UnityEngine;

[Serializable]
public class CR_Pollo : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every CR_Pollo; it is true only while a floor named
	/// "Suelo" or "SueloFalso" is touched at z == 0.
	/// </summary>
	[NonSerialized()]
	public static bool PolloAterrizo;
	public UnityEngine.Animator anim;
	public UnityEngine.Ray Rayo;
	public UnityEngine.RaycastHit Hit;
	public string ClickEnPantalla = string.Empty;
	public UnityEngine.AudioClip clip;
	public UnityEngine.AudioSource Sonidos;
	/// <summary>
	/// When true, the next sound for a "Vampiro" object is the puff clip rather than the flap; each
	/// grounded frame sets it back to true.
	/// </summary>
	public bool VampiroPuf = true;
	public void Start()
	{
		anim = (UnityEngine.Animator)GetComponent("Animator");
		PolloAterrizo = false;
		Sonidos = (UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource));
	}
	public void Update()
	{
		// Scroll para salir del fondo de pantalla
		// Anything below y = -3 is snapped to y = -1, keeping its x, z and velocity.
		if (!(gameObject.transform.position.y >= -3))
		{
			UnityEngine.Vector3 posicion = gameObject.transform.position;
			posicion.y = -1;
			gameObject.transform.position = posicion;
		}
		// Manipulacion del personaje
		if (transform.position.z == 20 && ((UnityEngine.SpriteRenderer)GetComponent(typeof(UnityEngine.SpriteRenderer))).enabled)
		{
			((UnityEngine.SpriteRenderer)GetComponent(typeof(UnityEngine.SpriteRenderer))).enabled = false;
		}
		if (transform.position.z == 0)
		{
			if (!((UnityEngine.SpriteRenderer)GetComponent(typeof(UnityEngine.SpriteRenderer))).enabled)
			{
				((UnityEngine.SpriteRenderer)GetComponent(typeof(UnityEngine.SpriteRenderer))).enabled = true;
			}
			// Reset every frame so a click counts only on the frame the button goes down, and only
			// if the ray hits a collider.
			ClickEnPantalla = string.Empty;
			Rayo = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (UnityEngine.Physics.Raycast(Rayo, out Hit) && UnityEngine.Input.GetMouseButtonDown(0))
			{
				ClickEnPantalla = Hit.collider.name;
			}
			if (!PolloAterrizo)
			{
				anim.SetBool("PolloGround", false);
			}
			if (PolloAterrizo)
			{
				anim.SetBool("PolloGround", true);
				VampiroPuf = true;
			}
			// VelocityChange ignores mass: each frame removes 10 * deltaTime from vertical speed,
			// about 0.167 at 60 fps, an extra 10 units/s² of fall.
			GetComponent<Rigidbody>().AddForce(new UnityEngine.Vector3(0, -10 * UnityEngine.Time.deltaTime, 0), UnityEngine.ForceMode.VelocityChange);
			if (!PolloAterrizo && ClickEnPantalla == "UsarHabilidad")
			{
				// In the air, a click while vertical speed is under 0.5 resets it to 0.2, so a
				// falling body hovers briefly; rising at 0.5 or more ignores the click.
				if (!(GetComponent<Rigidbody>().velocity.y >= 0.5))
				{
					UnityEngine.Vector3 velocidad = GetComponent<Rigidbody>().velocity;
					velocidad.y = 0.2f;
					GetComponent<Rigidbody>().velocity = velocidad;
					// Skipping when the source is busy keeps rapid clicks from stacking sounds.
					if (!Sonidos.isPlaying)
					{
						PlaySonido();
					}
				}
			}
			if (PolloAterrizo && ClickEnPantalla == "UsarHabilidad")
			{
				// Any upward speed below 5 allows the 5 unit jump.
				if (!(GetComponent<Rigidbody>().velocity.y >= 5))
				{
					// Adds 5 to the current vertical speed; clearing the flag right away keeps the
					// airborne rules in force until a collision callback sets it again.
					GetComponent<Rigidbody>().AddForce(new UnityEngine.Vector3(0, 5, 0), UnityEngine.ForceMode.VelocityChange);
					PolloAterrizo = false;
					// Counts uses of the ability in a shared static counter.
					Escenario.UsosPollo++;
					if (!Sonidos.isPlaying)
					{
						PlaySonido();
					}
				}
			}
		}
	}
	public virtual void PlaySonido()
	{
		// Sonidos del personaje
		// The clip and volume are picked by the GameObject name; a name not listed plays nothing.
		if (gameObject.name == "Pollo" || gameObject.name == "HiipoPan")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/PolloAleteoSFX");
			Sonidos.PlayOneShot(clip, 2);
		}
		if (gameObject.name == "Goomba")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/GoombaSFX");
			Sonidos.PlayOneShot(clip, 0.9f);
		}
		if (gameObject.name == "Vampiro")
		{
			if (VampiroPuf)
			{
				VampiroPuf = false;
				clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/VampiroPufSFX");
				Sonidos.PlayOneShot(clip, 1.2f);
			}
			else
			{
				clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/BatFlapSFX");
				Sonidos.PlayOneShot(clip, 3);
			}
		}
		if (gameObject.name == "Pidgey")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/PidgeySFX");
			Sonidos.PlayOneShot(clip, 2);
		}
	}
	/// <summary>
	/// Called every physics step during contact, so the flag is restored while the floor is still
	/// touched; the z check ignores bodies at other depths.
	/// </summary>
	public virtual void OnCollisionStay(UnityEngine.Collision collision)
	{
		// Deteccion de colision con suelos
		if (collision.gameObject.name == "Suelo" || collision.gameObject.name == "SueloFalso")
		{
			if (gameObject.transform.position.z == 0)
			{
				PolloAterrizo = true;
			}
		}
	}
	public virtual void OnCollisionExit(UnityEngine.Collision collisionExit)
	{
		// Deteccion de fin de colision con suelos
		if (collisionExit.gameObject.name == "Suelo" || collisionExit.gameObject.name == "SueloFalso")
		{
			if (gameObject.transform.position.z == 0)
			{
				PolloAterrizo = false;
			}
		}
	}
	public virtual void Main()
	{
	}
}
