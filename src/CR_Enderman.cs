/*
 * Drives a character's teleport ability in Unity. Each frame it charges a cooldown timer and draws
 * it as a bar (Carga) inside a frame (MarcoCarga), and it reads mouse clicks through a raycast
 * from the main camera. Clicking the collider named UsarHabilidad when the charge is full plays a
 * sound and spawns a short-lived dust effect. It also fades the sprite, moves the object to layer
 * 10 and schedules Transparencia 0.6 s later to restore layer 8 and full opacity. Tints, alpha
 * values and clips are picked by comparing gameObject.name. Input, bar layout and the ability run
 * only while the object sits at z 0, and at z 20 the sprite and bar are hidden.
 */
using System;
using UnityEngine;

[Serializable]
public class CR_Enderman : MonoBehaviour
{
	public GameObject Suelo;
	/// <summary>
	/// Seconds charged since the last use; the ability is ready once this reaches SegundosRecarga.
	/// </summary>
	public float Recarga;
	public GameObject Carga;
	public GameObject MarcoCarga;
	public float SegundosRecarga;
	public Animator anim;
	public AudioClip clip;
	public AudioSource Sonidos;
	public Ray Rayo;
	public RaycastHit Hit;
	/// <summary>
	/// Holds the name of the collider under the mouse on a frame with a left-button press, and is
	/// empty otherwise; it is reset every frame while at z 0.
	/// </summary>
	public string ClickEnPantalla = string.Empty;
	public GameObject EnderDust;
	public virtual void Start()
	{
		// Both values start equal, so the ability is ready at once.
		Recarga = 3.7f;
		SegundosRecarga = 3.7f;
		anim = (Animator)GetComponent("Animator");
		Sonidos = (AudioSource)GetComponent(typeof(AudioSource));
		MarcoCarga.GetComponent<Renderer>().material.color = Color.black;
	}

	public virtual void Update()
	{
		GameObject polvo;
		// Catches a fall below y -3 and puts the object back at y -1.
		if ((gameObject.transform.position.y < -3))
		{
			Vector3 posicion = this.gameObject.transform.position;
			posicion.y = -1;
			this.gameObject.transform.position = posicion;
		}

		if (!(Recarga >= SegundosRecarga))
		{
			// Charging only advances while the sprite is fully opaque, so it pauses while a
			// teleport fade has lowered alpha.
			if (((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color.a >= 1)
			{
				Recarga += Time.deltaTime;
				Vector3 posicionCarga = Carga.transform.position;
				// The offset is 0.75 * (1 - Recarga/SegundosRecarga). At Recarga 0 and 3.7 s this
				// gives y = 1.945; when full it gives y = 2.695.
				posicionCarga.y = (2.695f - ((SegundosRecarga - Recarga) / (SegundosRecarga * 4f / 3f)));
				Carga.transform.position = posicionCarga;
			}
		}

		// Visibility is only toggled when the state changes. z 20 hides sprite, frame and bar, and
		// reaching z 0 shows them again.
		if ((this.transform.position.z == 20) && ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled)
		{
			((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled = false;
			MarcoCarga.GetComponent<Renderer>().enabled = false;
			Carga.GetComponent<Renderer>().enabled = false;
		}

		if ((this.transform.position.z == 0))
		{
			// The per-character tint is applied only when the bar becomes visible again, not every
			// frame.
			if (!MarcoCarga.GetComponent<Renderer>().enabled)
			{
				MarcoCarga.GetComponent<Renderer>().enabled = true;
				Carga.GetComponent<Renderer>().enabled = true;
				if ((gameObject.name == "Enderman"))
				{
					Carga.GetComponent<Renderer>().material.color = new Color(0.65f, 0.5f, 0.9f, 1);
				}

				if ((gameObject.name == "EnderAlbino"))
				{
					Carga.GetComponent<Renderer>().material.color = new Color(1.1f, 1.1f, 1.6f, 1);
				}

				if ((gameObject.name == "Boo"))
				{
					Carga.GetComponent<Renderer>().material.color = new Color(1f, 1.2f, 1.7f, 1);
				}

				if ((gameObject.name == "DamaBlanca"))
				{
					Carga.GetComponent<Renderer>().material.color = new Color(1f, 1.2f, 1.7f, 1);
				}

				if ((gameObject.name == "Squirtle"))
				{
					Carga.GetComponent<Renderer>().material.color = new Color(0.1f, 0.9f, 1.9f, 1);
				}
			}

			Vector3 escala = Carga.transform.localScale;
			// Height grows linearly with charge: Recarga 1.85 of 3.7 gives scale 0.8, and full
			// charge gives 1.6.
			escala.y = (1.6f / SegundosRecarga) * Recarga;
			Carga.transform.localScale = escala;
			// Adds a downward velocity change of 10 units per second each second, on top of the
			// Rigidbody's own physics.
			GetComponent<Rigidbody>().AddForce(new Vector3(0, -10 * Time.deltaTime, 0), ForceMode.VelocityChange);
			if (((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled == false)
			{
				((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).enabled = true;
			}

			ClickEnPantalla = string.Empty;
			Rayo = Camera.main.ScreenPointToRay(Input.mousePosition);
			// The ray must hit a collider and the left button must go down on this very frame.
			if (Physics.Raycast(Rayo, out Hit) && Input.GetMouseButtonDown(0))
			{
				ClickEnPantalla = Hit.collider.name;
			}

			if ((this.transform.position.z == 0))
			{
				// Frame and bar sit at different depths, the bar at -6 and the frame at -5.5.
				Vector3 posicionMarco = MarcoCarga.transform.position;
				posicionMarco.z = -5.5f;
				MarcoCarga.transform.position = posicionMarco;
				Vector3 posicionBarra = Carga.transform.position;
				posicionBarra.z = -6;
				Carga.transform.position = posicionBarra;
			}
			else
			{
				Vector3 posicionMarco = MarcoCarga.transform.position;
				posicionMarco.z = 30;
				MarcoCarga.transform.position = posicionMarco;
				Vector3 posicionBarra = Carga.transform.position;
				posicionBarra.z = 30;
				Carga.transform.position = posicionBarra;
			}

			// A click while still charging only plays a refusal sound. This happens only on layer
			// 8 and only when nothing is already playing, so repeated clicks don't stack sounds.
			if ((ClickEnPantalla == "UsarHabilidad") && !(Recarga >= SegundosRecarga))
			{
				if ((this.transform.position.z == 0) && (this.gameObject.layer == 8) && !Sonidos.isPlaying)
				{
					if ((gameObject.name == "Enderman") || (gameObject.name == "EnderAlbino"))
					{
						clip = (AudioClip)Resources.Load("SFX/EnderTPmaloSFX");
					}

					if ((gameObject.name == "Boo"))
					{
						clip = (AudioClip)Resources.Load("SFX/BooTPmaloSFX");
					}

					if ((gameObject.name == "DamaBlanca"))
					{
						clip = (AudioClip)Resources.Load("SFX/DamaApareceSFX");
					}

					if ((gameObject.name == "Squirtle"))
					{
						clip = (AudioClip)Resources.Load("SFX/SquirtleSFX");
					}

					Sonidos.PlayOneShot(clip, 3);
				}
			}

			// Charge is full. Play the departure sound, count the use, restart the cooldown and
			// leave a dust effect that is destroyed after 1.5 s.
			if ((ClickEnPantalla == "UsarHabilidad") && !(Recarga < SegundosRecarga))
			{
				if ((this.transform.position.z == 0))
				{
					PlaySonido1();
					Escenario.UsosEnderman++;
					Recarga = 0;
					polvo = UnityEngine.Object.Instantiate(EnderDust, this.gameObject.transform.position, EnderDust.transform.rotation);
					polvo.name = "Polvillos";
					Vector3 posicionPolvo = polvo.transform.position;
					posicionPolvo.x = this.transform.position.x - 0.4f;
					posicionPolvo.y = this.transform.position.y - 0.2f;
					posicionPolvo.z = 1;
					polvo.transform.position = posicionPolvo;
					Destroy(polvo.gameObject, 1.5f);
					// The IsInvoking guard stops a pending Transparencia from being scheduled
					// twice. Squirtle gets no alpha change here.
					if (!IsInvoking("Transparencia"))
					{
						if ((gameObject.name == "Enderman"))
						{
							Color colorSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
							colorSprite.a = 0.05f;
							((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = colorSprite;
						}

						if ((gameObject.name == "EnderAlbino"))
						{
							Color colorSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
							colorSprite.a = 0.15f;
							((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = colorSprite;
						}

						if ((gameObject.name == "Boo"))
						{
							Color colorSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
							colorSprite.a = 0.2f;
							((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = colorSprite;
						}

						if ((gameObject.name == "DamaBlanca"))
						{
							Color colorSprite = ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color;
							colorSprite.a = 0.2f;
							((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = colorSprite;
						}

						anim.SetBool("EnderTP", true);
						this.gameObject.layer = 10;
						Invoke("Transparencia", 0.6f);
					}
				}
			}
		}
	}

	/// <summary>
	/// Undoes the teleport state set in Update: animator flag off, layer back to 8 and an opaque
	/// white sprite, which also lets charging resume.
	/// </summary>
	public virtual void Transparencia()
	{
		anim.SetBool("EnderTP", false);
		this.gameObject.layer = 8;
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = new Color(1, 1, 1, 1);
		PlaySonido2();
	}

	/// <summary>
	/// Plays the departure clip and volume for the object's name; other names play nothing.
	/// </summary>
	public virtual void PlaySonido1()
	{
		if ((gameObject.name == "Enderman") || (gameObject.name == "EnderAlbino"))
		{
			clip = (AudioClip)Resources.Load("SFX/EnderTP1SFX");
			Sonidos.PlayOneShot(clip, (float)1.2f);
		}

		if ((gameObject.name == "Boo"))
		{
			clip = (AudioClip)Resources.Load("SFX/BooSFX");
			Sonidos.PlayOneShot(clip, (float)2.5f);
		}

		if ((gameObject.name == "DamaBlanca"))
		{
			clip = (AudioClip)Resources.Load("SFX/DamaTPSFX");
			Sonidos.PlayOneShot(clip, (float)2);
		}

		if ((gameObject.name == "Squirtle"))
		{
			clip = (AudioClip)Resources.Load("SFX/SquirtleTP1SFX");
			Sonidos.PlayOneShot(clip, (float)2);
		}
	}

	/// <summary>
	/// Plays the arrival clip; Boo and unlisted names have no branch, so nothing plays for them.
	/// </summary>
	public virtual void PlaySonido2()
	{
		if ((gameObject.name == "Enderman") || (gameObject.name == "EnderAlbino"))
		{
			clip = (AudioClip)Resources.Load("SFX/EnderTP2SFX");
			Sonidos.PlayOneShot(clip, (float)1.2f);
		}

		if ((gameObject.name == "DamaBlanca"))
		{
			clip = (AudioClip)Resources.Load("SFX/DamaApareceSFX");
			Sonidos.PlayOneShot(clip, (float)2.5f);
		}

		if ((gameObject.name == "Squirtle"))
		{
			clip = (AudioClip)Resources.Load("SFX/SquirtleTP2SFX");
			Sonidos.PlayOneShot(clip, (float)4);
		}
	}

	public virtual void Main()
	{
	}
}
