/*
 * Drives a jumping character in Unity that follows the same per-frame pattern: extra downward pull
 * at z == 0, left click read by a raycast, and sprite hidden at z == 20. A click on
 * "UsarHabilidad" while grounded sets the velocity to straight up 7, clears the static grounded
 * flag and plays a jump sound. RecienSaltado links the jump to the next floor contact, so the
 * landing sound plays once per jump. Floor collision callbacks keep the shared flag current.
 */
using System;
using UnityEngine;

[Serializable]
public class CR_Slime : MonoBehaviour
{
	/// <summary>
	/// Static, shared by every CR_Pollo-style slime instance of this class; set while a floor is
	/// touched at z == 0 and cleared by a jump or by leaving the floor.
	/// </summary>
	[NonSerialized()]
	public static bool SlimeAterrizo;
	public UnityEngine.Animator anim;
	public UnityEngine.Ray Rayo;
	public UnityEngine.RaycastHit Hit;
	public string ClickEnPantalla = string.Empty;
	/// <summary>
	/// Set by a jump and cleared on the next floor contact at z == 0, after it decides whether the
	/// landing sound plays.
	/// </summary>
	public bool RecienSaltado;
	public UnityEngine.AudioClip clip;
	public UnityEngine.AudioSource Sonidos;
	public void Start()
	{
		anim = (UnityEngine.Animator)GetComponent("Animator");
		Sonidos = (UnityEngine.AudioSource)GetComponent(typeof(UnityEngine.AudioSource));
	}
	public void Update()
	{
		// Scroll para salir del fondo de pantalla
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
			// Same pull as the glider: 10 * deltaTime is removed from vertical speed each frame,
			// regardless of mass.
			GetComponent<Rigidbody>().AddForce(new UnityEngine.Vector3(0, -10 * UnityEngine.Time.deltaTime, 0), UnityEngine.ForceMode.VelocityChange);
			ClickEnPantalla = string.Empty;
			Rayo = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (UnityEngine.Physics.Raycast(Rayo, out Hit) && UnityEngine.Input.GetMouseButtonDown(0))
			{
				ClickEnPantalla = Hit.collider.name;
			}
			if (ClickEnPantalla == "UsarHabilidad" && SlimeAterrizo)
			{
				// Replaces the whole velocity, so any horizontal motion stops on a jump.
				GetComponent<Rigidbody>().velocity = new UnityEngine.Vector3(0, 7, 0);
				SlimeAterrizo = false;
				RecienSaltado = true;
				// Counts jumps in a shared static counter.
				Escenario.UsosSlime++;
				PlaySonido1();
			}
			// Runs after the jump handling, so the jump frame already shows the airborne
			// animation.
			if (!SlimeAterrizo)
			{
				anim.SetBool("SlimeGround", false);
			}
			if (SlimeAterrizo)
			{
				anim.SetBool("SlimeGround", true);
			}
		}
	}
	public virtual void PlaySonido1()
	{
		// Sonidos del personaje
		if (gameObject.name == "Slime" || gameObject.name == "MagmaCube")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/SlimeSaltoSFX");
			Sonidos.PlayOneShot(clip, 1.5f);
		}
		if (gameObject.name == "Chomp")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/ChompSFX");
			Sonidos.PlayOneShot(clip, 1);
		}
		if (gameObject.name == "HombreLobo")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/HombreLoboSaltoSFX");
			Sonidos.PlayOneShot(clip, 3.3f);
		}
		if (gameObject.name == "Ratatta")
		{
			// The integer Range returns 0 to 3, so values 0 and 1 pick the first clip and 2 and 3
			// the second, each with even odds.
			if (UnityEngine.Random.Range(0, 4) < 2)
			{
				clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/Ratatta1SFX");
				UnityEngine.Debug.Log("Rat1");
			}
			else
			{
				clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/Ratatta2SFX");
				UnityEngine.Debug.Log("Rat2");
			}
			Sonidos.PlayOneShot(clip, 2);
		}
	}
	/// <summary>
	/// Landing sounds, called only from OnCollisionEnter after a jump; other names play nothing.
	/// </summary>
	public virtual void PlaySonido2()
	{
		if (gameObject.name == "Slime" || gameObject.name == "MagmaCube")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/SlimeAterrizaSFX");
			Sonidos.PlayOneShot(clip, 1.5f);
		}
		if (gameObject.name == "Chomp")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/ChompAterrizaSFX");
			Sonidos.PlayOneShot(clip, 0.7f);
		}
		if (gameObject.name == "HombreLobo")
		{
			clip = (UnityEngine.AudioClip)UnityEngine.Resources.Load("SFX/HombreLoboAterrizaSFX");
			Sonidos.PlayOneShot(clip, 2.2f);
		}
	}
	/// <summary>
	/// Runs once per contact start; a floor touch without a preceding jump plays nothing but still
	/// clears RecienSaltado.
	/// </summary>
	public virtual void OnCollisionEnter(UnityEngine.Collision collision)
	{
		// Deteccion de colision con suelos
		if (collision.gameObject.name == "Suelo" || collision.gameObject.name == "SueloFalso")
		{
			if (gameObject.transform.position.z == 0)
			{
				if (RecienSaltado)
				{
					PlaySonido2();
				}
				RecienSaltado = false;
			}
		}
	}
	/// <summary>
	/// Runs every physics step during contact, so the flag returns to true while the floor is
	/// touched even if a jump cleared it.
	/// </summary>
	public virtual void OnCollisionStay(UnityEngine.Collision collision)
	{
		// Deteccion de colision con suelos
		if (collision.gameObject.name == "Suelo" || collision.gameObject.name == "SueloFalso")
		{
			if (gameObject.transform.position.z == 0)
			{
				SlimeAterrizo = true;
			}
		}
	}
	/// <summary>
	/// Leaving a floor at z == 0 marks the body airborne, which blocks jumps until the next
	/// contact.
	/// </summary>
	public virtual void OnCollisionExit(UnityEngine.Collision collisionExit)
	{
		// Deteccion de fin de colision con suelos
		if (collisionExit.gameObject.name == "Suelo" || collisionExit.gameObject.name == "SueloFalso")
		{
			if (gameObject.transform.position.z == 0)
			{
				SlimeAterrizo = false;
			}
		}
	}
	public virtual void Main()
	{
	}
}
