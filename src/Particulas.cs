/*
 * Drives one particle that tints itself, is launched and then fades out. Start reads four saved
 * character selections and finds the active character as the first of twenty named scene objects
 * lying at z 0. It then picks a tint from the selections, that character and the parent object's
 * name. Next it gives the particle a random velocity chosen by the same parent name and sets the
 * starting opacity. Update then lowers the alpha every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Particulas : MonoBehaviour
{
    /// <summary>
    /// Alpha written each frame by Update. It starts at 0.5 and reaches 0 after about 1.11 seconds
    /// (0.5 / 0.45), then keeps falling because nothing clamps it.
    /// </summary>
    public float Opacidad;
    public string SeleccionadoVolador = string.Empty;
    public string SeleccionadoTP = string.Empty;
    public string SeleccionadoSalto = string.Empty;
    public string SeleccionadoSusto = string.Empty;
    /// <summary>
    /// Holds 1 to 20 in the order of the Start chain, or 0 when no listed object sits at z 0.
    /// </summary>
    public int PersonajeEnJuego;
	public int PersonajeTP;
    
    public virtual void Start()
    {
		// Each selection falls back to a default name when its key is missing. For example, with
		// no "SeleccionadoTP" key the Enderman value is used, and it tints Polvillos particles
		// purple below.
		if (PlayerPrefs.HasKey ("SeleccionadoVolador")) {	SeleccionadoVolador = PlayerPrefs.GetString("SeleccionadoVolador");
		} else { SeleccionadoVolador = "PolloLastSelected";	}

		if (PlayerPrefs.HasKey ("SeleccionadoTP")) {	SeleccionadoTP = PlayerPrefs.GetString("SeleccionadoTP");
		} else { SeleccionadoTP = "EndermanLastSelected"; }

		if (PlayerPrefs.HasKey ("SeleccionadoSalto")) { SeleccionadoSalto = PlayerPrefs.GetString("SeleccionadoSalto");
		} else { SeleccionadoSalto = "SlimeLastSelected"; }

		if (PlayerPrefs.HasKey ("SeleccionadoSusto")) {	SeleccionadoSusto = PlayerPrefs.GetString("SeleccionadoSusto");
		} else { SeleccionadoSusto = "OceloteLastSelected"; }

        // The chain stops at the first match, so if two objects sit at z 0 the lower number wins.
        // Each name reached must exist in the scene, because Find's result is dereferenced
        // directly. The test needs z to be exactly 0.
        if (GameObject.Find("Pollo").transform.position.z == 0)
        {
            PersonajeEnJuego = 1;
        }
		else if (GameObject.Find("Enderman").transform.position.z == 0)
        {
            	PersonajeEnJuego = 2;
        }
        else if (GameObject.Find("Slime").transform.position.z == 0)
        {
            	PersonajeEnJuego = 3;
        }
        else if (GameObject.Find("Ocelote").transform.position.z == 0)
        {
            	PersonajeEnJuego = 4;
        }
        else if (GameObject.Find("HiipoPan").transform.position.z == 0)
        {
            	PersonajeEnJuego = 5;
        }
        else if (GameObject.Find("EnderAlbino").transform.position.z == 0)
        {
           		PersonajeEnJuego = 6;
        }
        else if (GameObject.Find("MagmaCube").transform.position.z == 0)
        {
           		PersonajeEnJuego = 7;
        }
        else if (GameObject.Find("GatoGordo").transform.position.z == 0)
        {
            	PersonajeEnJuego = 8;
        }
        else if (GameObject.Find("Goomba").transform.position.z == 0)
        {
            	PersonajeEnJuego = 9;
        }
        else if (GameObject.Find("Boo").transform.position.z == 0)
        {
            	PersonajeEnJuego = 10;
        }
        else if (GameObject.Find("Chomp").transform.position.z == 0)
        {
            	PersonajeEnJuego = 11;
        }
		else if (GameObject.Find("Yoshi").transform.position.z == 0)
        {
            	PersonajeEnJuego = 12;
        }
        else if (GameObject.Find("Vampiro").transform.position.z == 0)
        {
            	PersonajeEnJuego = 13;
        }
        else if (GameObject.Find("DamaBlanca").transform.position.z == 0)
        {
            	PersonajeEnJuego = 14;
        }
        else if (GameObject.Find("HombreLobo").transform.position.z == 0)
        {
            	PersonajeEnJuego = 15;
        }
        else if (GameObject.Find("Momia").transform.position.z == 0)
        {
            	PersonajeEnJuego = 16;
        }
        else if (GameObject.Find("Pidgey").transform.position.z == 0)
        {
           		PersonajeEnJuego = 17;
        }
        else if (GameObject.Find("Squirtle").transform.position.z == 0)
        {
            	PersonajeEnJuego = 18;
        }
        else if (GameObject.Find("Ratatta").transform.position.z == 0)
        {
            	PersonajeEnJuego = 19;
        }
        else if (GameObject.Find("Pikachu").transform.position.z == 0)
        {
            	PersonajeEnJuego = 20;
        }
        // Polvillos particles are tinted from the teleport selection alone, whatever character is
        // active. The five tests compare against distinct names, so at most one applies.
        // Components above 1, such as 1.6f, are passed to Color as written.
        if (SeleccionadoTP == "EndermanLastSelected" && transform.parent.gameObject.name == "Polvillos")
        {
            GetComponent<Renderer>().material.color = new Color(0.65f, 0.5f, 0.9f, 1f);
        }
        if (SeleccionadoTP == "EnderAlbinoLastSelected" && transform.parent.gameObject.name == "Polvillos")
        {
			GetComponent<Renderer>().material.color = new Color(1.1f, 1.1f, 1.6f, 1f);
        }
        if (SeleccionadoTP == "BooLastSelected" && transform.parent.gameObject.name == "Polvillos")
        {
            GetComponent<Renderer>().material.color = new Color(1, 1.2f, 1.7f, 1);
        }
        if (SeleccionadoTP == "DamaBlancaLastSelected" && transform.parent.gameObject.name == "Polvillos")
        {
            GetComponent<Renderer>().material.color = new Color(1, 1.2f, 1.7f, 1);
        }
        if (SeleccionadoTP == "SquirtleLastSelected" && transform.parent.gameObject.name == "Polvillos")
        {
            GetComponent<Renderer>().material.color = new Color(0.1f, 0.9f, 1.9f, 1);
        }
        // For other parents, a tint needs both a category's saved selection and the active
        // character to match. For example, Slime saved with PersonajeEnJuego 3 gives green (0.46,
        // 0.8, 0.2). Each of the twenty tests checks a different PersonajeEnJuego value, so at
        // most one fires. When none fires, the material keeps its existing color.
        if (transform.parent.gameObject.name != "Polvillos")
        {
            if (SeleccionadoVolador == "PolloLastSelected" && PersonajeEnJuego == 1)
            {
                GetComponent<Renderer>().material.color = new Color(0.85f, 0.85f, 0.85f, 1);
            }
            if (SeleccionadoVolador == "HiipoPanLastSelected" && PersonajeEnJuego == 5)
            {
                GetComponent<Renderer>().material.color = new Color(0f, 0.35f, 0.68f, 1);
            }
            if (SeleccionadoVolador == "GoombaLastSelected" && PersonajeEnJuego == 9)
            {
                GetComponent<Renderer>().material.color = new Color(0.73f, 0.52f, 0.36f, 1);
            }
            if (SeleccionadoVolador == "VampiroLastSelected" && PersonajeEnJuego == 13)
            {
                GetComponent<Renderer>().material.color = new Color(0.24f, 0.23f, 0.23f, 1);
            }
            if (SeleccionadoVolador == "PidgeyLastSelected" && PersonajeEnJuego == 17)
            {
                GetComponent<Renderer>().material.color = new Color(0.73f, 0.52f, 0.36f, 1);
            }
            if (SeleccionadoTP == "EndermanLastSelected" && PersonajeEnJuego == 2)
            {
                GetComponent<Renderer>().material.color = new Color(0.24f, 0.23f, 0.23f, 1);
            }
            if (SeleccionadoTP == "EnderAlbinoLastSelected" && PersonajeEnJuego == 6)
            {
				GetComponent<Renderer>().material.color = new Color(0.85f, 0.85f, 0.85f, 1);
            }
            if (SeleccionadoTP == "BooLastSelected" && PersonajeEnJuego == 10)
            {
                GetComponent<Renderer>().material.color = new Color(1, 1.2f, 1.7f, 1);
            }
            if (SeleccionadoTP == "DamaBlancaLastSelected" && PersonajeEnJuego == 14)
            {
                GetComponent<Renderer>().material.color = new Color(1, 1.2f, 1.7f, 1);
            }
            if (SeleccionadoTP == "SquirtleLastSelected" && PersonajeEnJuego == 18)
            {
                GetComponent<Renderer>().material.color = new Color(0.1f, 0.9f, 1.9f, 1);
            }
            if (SeleccionadoSalto == "SlimeLastSelected" && PersonajeEnJuego == 3)
            {
                GetComponent<Renderer>().material.color = new Color(0.46f, 0.8f, 0.2f, 1);
            }
            if (SeleccionadoSalto == "MagmaCubeLastSelected" && PersonajeEnJuego == 7)
            {
                GetComponent<Renderer>().material.color = new Color(0.96f, 0.32f, 0f, 1);
            }
            if (SeleccionadoSalto == "ChompLastSelected" && PersonajeEnJuego == 11)
            {
                GetComponent<Renderer>().material.color = new Color(0.24f, 0.23f, 0.23f, 1);
            }
            if (SeleccionadoSalto == "HombreLoboLastSelected" && PersonajeEnJuego == 15)
            {
                GetComponent<Renderer>().material.color = new Color(0.73f, 0.52f, 0.36f, 1);
            }
            if (SeleccionadoSalto == "RatattaLastSelected" && PersonajeEnJuego == 19)
            {
                GetComponent<Renderer>().material.color = new Color(0.65f, 0.5f, 0.9f, 1);
            }
            if (SeleccionadoSusto == "OceloteLastSelected" && PersonajeEnJuego == 4)
            {
                GetComponent<Renderer>().material.color = new Color(0.84f, 0.84f, 0f, 1);
            }
            if (SeleccionadoSusto == "GatoGordoLastSelected" && PersonajeEnJuego == 8)
            {
                GetComponent<Renderer>().material.color = new Color(0.3f, 0.3f, 0.3f, 1);
            }
            if (SeleccionadoSusto == "YoshiLastSelected" && PersonajeEnJuego == 12)
            {
                GetComponent<Renderer>().material.color = new Color(0.46f, 0.72f, 0.2f, 1);
            }
            if (SeleccionadoSusto == "MomiaLastSelected" && PersonajeEnJuego == 16)
            {
				GetComponent<Renderer>().material.color = new Color(0.85f, 0.85f, 0.85f, 1);
            }
			if (SeleccionadoSusto == "PikachuLastSelected" && PersonajeEnJuego == 20)
			{
				GetComponent<Renderer>().material.color = new Color(0.84f, 0.84f, 0f, 1);
			}
        }
        // The parent name picks the launch. Turning off isKinematic first lets physics move the
        // body, and VelocityChange sets an instant velocity regardless of mass. A parent with any
        // other name gets no force.
        if (transform.parent.gameObject.name == "Splat")
        {
            GetComponent<Rigidbody>().isKinematic = false;
            // Random.Range with int arguments excludes the maximum, so x is 2 to 5.
            GetComponent<Rigidbody>().AddForce(new Vector3(UnityEngine.Random.Range(2, 6), 0, 0), ForceMode.VelocityChange);
        }
        else if (transform.parent.gameObject.name == "Splat2")
        {
            GetComponent<Rigidbody>().isKinematic = false;
            // x is 0 to 3, and y is always 1 because Range(1, 2) on ints only returns 1.
            GetComponent<Rigidbody>().AddForce(new Vector3(UnityEngine.Random.Range(0, 4), UnityEngine.Random.Range(1, 2), 0), ForceMode.VelocityChange);
        }
        else if (transform.parent.gameObject.name == "Polvillos")
        {
            GetComponent<Rigidbody>().isKinematic = false;
            // x is -5 to -1, sending the dust the opposite way from the splats.
            GetComponent<Rigidbody>().AddForce(new Vector3(UnityEngine.Random.Range(-5, 0), 0, 0), ForceMode.VelocityChange);
        }
        // Set last, so every particle starts its fade at 0.5 whichever branch ran.
        Opacidad = 0.5f;
    }

    /// <summary>
    /// Each frame takes 0.45 times deltaTime off the alpha and keeps the RGB tint from Start; after
    /// 0.5 seconds the alpha is 0.275. Renderer.material gives this renderer its own material
    /// instance, so the fade touches only this particle.
    /// </summary>
    public virtual void Update()
    {
        Opacidad -= 0.45f * Time.deltaTime;
        Color color = GetComponent<Renderer>().material.color;
        color.a = Opacidad;
        GetComponent<Renderer>().material.color = color;
    }

    public virtual void Main()
    {
    }
}
