using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the game: builds the scene in code, as the game's Unity scene holds it,
/// and plays it frame by frame with the player's taps.
/// dotnet run --project example -- Character [seconds:tap|miss|mute|pause|resume ...]
/// </summary>
public static class Juego
{
	/// <summary>Each role: the key its skin is saved under, its characters and what they carry.</summary>
	static readonly (string Clave, string[] Nombres, Action<GameObject> Script)[] Roles =
	{
		("SeleccionadoVolador", new[] { "Pollo", "HiipoPan", "Goomba", "Vampiro", "Pidgey" }, personaje => personaje.AddComponent<CR_Pollo>()),
		("SeleccionadoTP", new[] { "Enderman", "EnderAlbino", "Boo", "DamaBlanca", "Squirtle" }, Enderman),
		("SeleccionadoSalto", new[] { "Slime", "MagmaCube", "Chomp", "HombreLobo", "Ratatta" }, personaje => personaje.AddComponent<CR_Slime>()),
		("SeleccionadoSusto", new[] { "Ocelote", "GatoGordo", "Yoshi", "Momia", "Pikachu" }, personaje => { }),
	};
	static readonly Vector3 Boton = new Vector3(7, 3, -5);
	static readonly Vector3 Cielo = new Vector3(0, 4, 0);
	static float SiguienteLinea;
	public static GameObject Personaje;

	/// <summary>Builds the scene with that character in play; false for a name that is none.</summary>
	public static bool Construir(string nombre)
	{
		var rol = Roles.FirstOrDefault(r => r.Nombres.Contains(nombre));
		if (rol.Nombres == null)
		{
			return false;
		}
		Motor.Reiniciar();
		Time.deltaTime = 0.02f;
		SiguienteLinea = 0;
		new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Caja("Suelo", new Vector3(0, -3, 0), new Vector3(60, 1, 50));
		Caja("UsarHabilidad", Boton, new Vector3(2, 1, 1));
		foreach (var r in Roles)
		{
			foreach (string n in r.Nombres)
			{
				// Only the character in play stands at z 0; the others wait hidden at z 20.
				r.Script(Cuerpo(n, new Vector3(-4, -2, n == nombre ? 0 : 20)));
			}
		}
		Personaje = GameObject.Find(nombre);
		PlayerPrefs.SetString(rol.Clave, nombre + "LastSelected");
		if (rol.Clave == "SeleccionadoSusto")
		{
			new GameObject("Miau").transform.position = Personaje.transform.position;
		}
		CR_Creeper creeper = Cuerpo("Creeper", new Vector3(14, -2, 0)).AddComponent<CR_Creeper>();
		creeper.Gotas = Efecto("Gotas", new Vector3(0, 0, 0));
		Motor.Quitar(creeper.Gotas);
		new GameObject("Obstaculo").AddComponent<CR_MovObs>().transform.position = new Vector3(10, 2, 0);
		Efecto("Splat", new Vector3(-3, -2, 0));
		Mute mute = new GameObject("Mute").AddComponent<Mute>();
		mute.BotonMute = mute.gameObject.AddComponent<Button>();
		mute.SpriteMute = new Sprite { name = "SpriteMute" };
		mute.SpriteSonido = new Sprite { name = "SpriteSonido" };
		mute.BotonMute.image.sprite = mute.SpriteSonido;
		return true;
	}

	/// <summary>Plays frames until that time, doing each action in the first frame at or after its time.</summary>
	public static void Jugar(float hasta, params (float Segundos, string Accion)[] acciones)
	{
		var pendientes = new Queue<(float Segundos, string Accion)>(acciones.OrderBy(a => a.Segundos));
		Mute mute = GameObject.Find("Mute").GetComponent<Mute>();
		while (Time.time < hasta - 0.001f)
		{
			if (Time.time >= SiguienteLinea - 0.001f)
			{
				Imprimir();
				SiguienteLinea += 0.25f;
			}
			string accion = pendientes.Count > 0 && pendientes.Peek().Segundos <= Time.time + 0.001f ? pendientes.Dequeue().Accion : null;
			// A tap presses on "UsarHabilidad" for one frame, a miss on empty sky.
			Input.pulsado = accion == "tap" || accion == "miss";
			Input.mousePosition = accion == "miss" ? Cielo : Boton;
			if (accion == "mute")
			{
				mute.FuncionMutear();
			}
			if (accion == "pause")
			{
				mute.PararMusica();
			}
			if (accion == "resume")
			{
				mute.ContinuarMusica();
			}
			Motor.Fotograma();
		}
	}

	public static int Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (args.Length == 0 || !Construir(args[0]))
		{
			Console.WriteLine("Characters: " + string.Join(" ", Roles.SelectMany(r => r.Nombres)));
			return 1;
		}
		var acciones = args.Skip(1).Select(a => a.Split(':')).Select(a => (float.Parse(a[0]), a[1])).ToArray();
		Jugar(acciones.Select(a => a.Item1).DefaultIfEmpty(0).Max() + 3, acciones);
		Console.WriteLine($"UsosPollo={Escenario.UsosPollo} UsosSlime={Escenario.UsosSlime} UsosEnderman={Escenario.UsosEnderman} volume={AudioListener.volume} Muted={PlayerPrefs.GetInt("Muted")}");
		return 0;
	}

	/// <summary>The time, the character, the enemy, the obstacle and each effect with its first particle's colour.</summary>
	static void Imprimir()
	{
		string linea = $"t={Time.time:0.00} y={Personaje.transform.position.y:0.00} vy={Personaje.GetComponent<Rigidbody>().velocity.y:0.00} alpha={Personaje.GetComponent<SpriteRenderer>().color.a:0.00} layer={Personaje.layer}"
			+ $" enemy={GameObject.Find("Creeper")?.transform.position.x.ToString("0.00") ?? "gone"} obstacle={GameObject.Find("Obstaculo")?.transform.position.x.ToString("0.00") ?? "gone"}";
		foreach (GameObject efecto in new[] { "Uff", "Polvillos", "Splat" }.Select(GameObject.Find).Where(efecto => efecto != null))
		{
			Color c = efecto.transform.GetChild(0).GetComponent<Renderer>().material.color;
			linea += $" {efecto.name}=({c.r:0.00}, {c.g:0.00}, {c.b:0.00}, {c.a:0.00})";
		}
		Console.WriteLine(linea);
	}

	static GameObject Caja(string nombre, Vector3 posicion, Vector3 medida)
	{
		GameObject caja = new GameObject(nombre);
		caja.transform.position = posicion;
		caja.transform.localScale = medida;
		caja.AddComponent<Collider>();
		return caja;
	}

	static GameObject Cuerpo(string nombre, Vector3 posicion)
	{
		GameObject cuerpo = Caja(nombre, posicion, new Vector3(1, 1, 1));
		cuerpo.AddComponent<SpriteRenderer>();
		cuerpo.AddComponent<Animator>();
		cuerpo.AddComponent<AudioSource>();
		cuerpo.AddComponent<Rigidbody>();
		return cuerpo;
	}

	static void Enderman(GameObject personaje)
	{
		personaje.layer = 8;
		CR_Enderman enderman = personaje.AddComponent<CR_Enderman>();
		enderman.Carga = Barra("Carga");
		enderman.MarcoCarga = Barra("MarcoCarga");
		enderman.EnderDust = Efecto("EnderDust", new Vector3(0, 0, 0));
		Motor.Quitar(enderman.EnderDust);
	}

	static GameObject Barra(string nombre)
	{
		GameObject barra = new GameObject(nombre);
		barra.transform.position = new Vector3(-4, 2.695f, 0);
		barra.AddComponent<Renderer>();
		return barra;
	}

	/// <summary>An effect of three particles, each with Particulas, a Renderer and a kinematic Rigidbody.</summary>
	static GameObject Efecto(string nombre, Vector3 posicion)
	{
		GameObject efecto = new GameObject(nombre);
		efecto.transform.position = posicion;
		for (int i = 0; i < 3; i++)
		{
			GameObject particula = new GameObject("Particula");
			particula.transform.position = new Vector3(posicion.x, posicion.y + 0.2f * i, posicion.z);
			particula.transform.parent = efecto.transform;
			particula.AddComponent<Particulas>();
			particula.AddComponent<Renderer>();
			particula.AddComponent<Rigidbody>().isKinematic = true;
		}
		return efecto;
	}
}
