/*
 * Moves an enemy sprite leftward and reacts to an object named "Miau" and to clicks on a collider
 * named "UsarHabilidad". Start caches the Animator, the AudioSource and five character objects
 * found by name. Each frame Update clamps or destroys the object by its position and uses z as a
 * state: 20 hides the sprite, and 0 shows it and runs the rest. Within 10 units of Miau it can
 * spawn a drop named "Uff", placed by whichever character sits at z 0. Releasing the click while a
 * drop exists sets SigueCorriendo, and SeguirCorriendo clears that flag and destroys the drop half
 * a second later.
 */
using System;
using UnityEngine;

[Serializable]
public class CR_Creeper : MonoBehaviour
{
	public Ray Rayo;

	public RaycastHit Hit;

	/// <summary>
	/// Name of the collider under the mouse while button 0 is held; it is reset to empty every
	/// frame at z 0, so it reads "UsarHabilidad" only while the press lasts.
	/// </summary>
	public string ClickEnPantalla;

	public GameObject Miau;

	/// <summary>
	/// This x minus Miau's x, refreshed only while Miau exists, so the last value is kept after
	/// Miau is gone.
	/// </summary>
	public float DistanciaMiau;

	public Animator anim;

	public GameObject Gotas;

	/// <summary>
	/// While true, Update keeps the near-Miau branch even with no Miau present.
	/// </summary>
	public bool SigueCorriendo;

	public AudioClip clip;

	public AudioSource Sonidos;

	public GameObject PersonajeOcelote;

	public GameObject PersonajeGatoGordo;

	public GameObject PersonajeYoshi;

	public GameObject PersonajeMomia;

	public GameObject PersonajePikachu;

	public CR_Creeper()
	{
		this.ClickEnPantalla = string.Empty;
	}

	public virtual void Start()
	{
		this.anim = (Animator)this.GetComponent("Animator");
		this.Sonidos = (AudioSource)this.GetComponent(typeof(AudioSource));
		// Update reads these five transforms, comparing each z with 0 to choose where the drop
		// goes.
		this.PersonajeOcelote = GameObject.Find("Ocelote");
		this.PersonajeGatoGordo = GameObject.Find("GatoGordo");
		this.PersonajeYoshi = GameObject.Find("Yoshi");
		this.PersonajeMomia = GameObject.Find("Momia");
		this.PersonajePikachu = GameObject.Find("Pikachu");
	}

	public virtual void Update()
	{
		GameObject gota;
		// Below y -3 the object is put back at y -1, with x and z kept; for example y -3.5 becomes
		// -1.
		if (!(this.gameObject.transform.position.y >= -3f))
		{
			Vector3 position = this.gameObject.transform.position;
			position.y = -1f;
			this.gameObject.transform.position = position;
		}
		if (this.transform.position.x < -15f || !(this.transform.position.y >= -10f))
		{
			UnityEngine.Object.Destroy(this.gameObject, 0f);
		}
		if (this.transform.position.z == 20f && ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).enabled)
		{
			((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).enabled = false;
		}
		if (this.transform.position.z == 0f && !Escenario.GameOver)
		{
			if (!((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).enabled)
			{
				((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).enabled = true;
			}
			this.GetComponent<Rigidbody>().AddForce(new Vector3(0f, -10f * Time.deltaTime, 0f), ForceMode.VelocityChange);
			this.ClickEnPantalla = string.Empty;
			this.Rayo = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(this.Rayo, out this.Hit) && Input.GetMouseButton(0))
			{
				this.ClickEnPantalla = this.Hit.collider.name;
			}
			// With no Miau present, the object walks left at 6 units per second, plays the idle
			// animation and stops its sound.
			if (GameObject.Find("Miau") == null && !this.SigueCorriendo)
			{
				Vector3 position2 = this.transform.position;
				position2.x = this.transform.position.x - 6f * Time.deltaTime;
				this.transform.position = position2;
				this.anim.SetBool("CreeperIdle", true);
				this.Sonidos.Stop();
			}
			if (GameObject.Find("Miau") != null)
			{
				this.Miau = GameObject.Find("Miau");
				this.DistanciaMiau = this.gameObject.transform.position.x - this.Miau.transform.position.x;
			}
			// Miau is more than 10 units behind, so the object keeps walking; for example x 18
			// against Miau at 5 gives 13.
			if (GameObject.Find("Miau") != null && !(this.DistanciaMiau <= 10f) && !this.SigueCorriendo)
			{
				Vector3 position3 = this.transform.position;
				position3.x = this.transform.position.x - 6f * Time.deltaTime;
				this.transform.position = position3;
				this.anim.SetBool("CreeperIdle", true);
			}
			// && binds tighter than ||, so this branch runs either when Miau is within 10 units or
			// while still running; the object then creeps at 0.01 units per second.
			if (GameObject.Find("Miau") != null && this.DistanciaMiau <= 10f || this.SigueCorriendo)
			{
				Vector3 position4 = this.transform.position;
				position4.x = this.transform.position.x + 0.01f * Time.deltaTime;
				this.transform.position = position4;
				this.anim.SetBool("CreeperIdle", false);
				// A drop is spawned only when no object named Uff exists, so at most one is
				// created per frame.
				if (this.ClickEnPantalla == "UsarHabilidad" && GameObject.Find("Uff") == null || (this.SigueCorriendo && GameObject.Find("Uff") == null))
				{
					if (this.PersonajeOcelote.transform.position.z == 0f || this.PersonajeGatoGordo.transform.position.z == 0f || this.PersonajeYoshi.transform.position.z == 0f || this.PersonajeMomia.transform.position.z == 0f || this.PersonajePikachu.transform.position.z == 0f)
					{
						gota = UnityEngine.Object.Instantiate(this.Gotas, this.gameObject.transform.position, this.transform.rotation);
						gota.name = "Uff";
						// When several characters are at z 0, each later block overwrites the
						// offsets, so Pikachu's offset wins over the others.
						if (this.PersonajeOcelote.transform.position.z == 0f || (this.PersonajeGatoGordo.transform.position.z == 0f))
						{
							Vector3 vector5 = gota.transform.position;
							vector5.x = this.gameObject.transform.position.x - 1.2f;
							gota.transform.position = vector5;
							vector5 = gota.transform.position;
							vector5.y = this.gameObject.transform.position.y + 2f;
							gota.transform.position = vector5;
						}
						if (this.PersonajeYoshi.transform.position.z == 0f)
						{
							Vector3 vector6 = gota.transform.position;
							vector6.x = this.gameObject.transform.position.x - 1.8f;
							gota.transform.position = vector6;
							vector6 = gota.transform.position;
							vector6.y = this.gameObject.transform.position.y + 1.4f;
							gota.transform.position = vector6;
						}
						if (this.PersonajeMomia.transform.position.z == 0f)
						{
							Vector3 vector7 = gota.transform.position;
							vector7.x = this.gameObject.transform.position.x - 0.9f;
							gota.transform.position = vector7;
							vector7 = gota.transform.position;
							vector7.y = this.gameObject.transform.position.y + 2f;
							gota.transform.position = vector7;
						}
						if (this.PersonajePikachu.transform.position.z == 0f)
						{
							Vector3 vector8 = gota.transform.position;
							vector8.x = this.gameObject.transform.position.x - 0.8f;
							gota.transform.position = vector8;
							vector8 = gota.transform.position;
							vector8.y = this.gameObject.transform.position.y + 2.9f;
							gota.transform.position = vector8;
						}
						Vector3 position5 = gota.transform.position;
						position5.z = -1;
						gota.transform.position = position5;
					}
				}
				// Releasing the skill while a drop exists starts the running state; the IsInvoking
				// check keeps a single pending call, so the 0.5 s delay is not restarted every
				// frame.
				if (this.ClickEnPantalla != "UsarHabilidad" && GameObject.Find("Uff") != null)
				{
					this.SigueCorriendo = true;
					if (!this.IsInvoking("SeguirCorriendo"))
					{
						this.Invoke("SeguirCorriendo", 0.5f);
					}
				}
				// While the skill stays held with a drop present, the run sound plays, but it is
				// not restarted while already playing.
				if (this.ClickEnPantalla == "UsarHabilidad" && GameObject.Find("Uff") != null && !this.Sonidos.isPlaying)
				{
					this.PlaySonido();
				}
			}
		}
	}

	public virtual void SeguirCorriendo()
	{
		this.SigueCorriendo = false;
		GameObject gota = GameObject.Find("Uff");
		UnityEngine.Object.Destroy(gota.gameObject, 0f);
	}

	public virtual void PlaySonido()
	{
		// Only these object names get a sound; each call loads the clip from Resources again.
		if (this.gameObject.name == "Creeper" || this.gameObject.name == "CreeperElect")
		{
			this.clip = (AudioClip)Resources.Load("SFX/CreeperRunSFX");
			this.Sonidos.PlayOneShot(this.clip, 1f);
		}
		if (this.gameObject.name == "ShyGuy")
		{
			this.clip = (AudioClip)Resources.Load("SFX/ShyGuyRunSFX");
			this.Sonidos.PlayOneShot(this.clip, 1f);
		}
	}

	public virtual void Main()
	{
	}
}
