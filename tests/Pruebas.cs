/*
 * xUnit tests that build the example's scene with Juego.Construir for one character, play it with
 * Juego.Jugar and timed actions, then check positions, layers, colours, counters, saved prefs and
 * printed sound lines. The constructor clears the static state the scene shares between tests and
 * sends the console to a per-test writer. Construir sets the clock back to zero, and Jugar's bound
 * is an absolute time, so later Jugar calls in a test carry on from where the last one stopped and
 * must pass a larger bound for any frame to run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene and the scripts' flags are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds the example's scene and plays it as the start does.</summary>
public class Pruebas
{
	/// <summary>
	/// Holds everything printed during the test: Juego's status lines every 0.25 s and one line per
	/// PlayOneShot with the object's name, the clip's name and the volume scale.
	/// </summary>
	readonly StringWriter Consola = new StringWriter();

	public Pruebas()
	{
		// Motor.Reiniciar, called by Construir, does not touch PlayerPrefs, so a skin key or Muted
		// value saved by an earlier test would otherwise carry over.
		PlayerPrefs.DeleteAll();
		Escenario.GameOver = false;
		Escenario.UsosPollo = Escenario.UsosSlime = Escenario.UsosEnderman = 0;
		Mute.Muted = false;
		// Console redirection is process-wide, which is one more reason the tests must not run in
		// parallel.
		Console.SetOut(Consola);
	}

	[Fact]
	public void PolloSaltaDesdeElSuelo()
	{
		Juego.Construir("Pollo");
		// The body starts resting on Suelo: each frame gravity moves it down, the overlap sets it
		// back to -3 + (1 + 1) / 2 = -2 and zeroes its vertical speed.
		Juego.Jugar(0.5f);
		Assert.Equal(-2, Juego.Personaje.transform.position.y, 0.01);
		// The tap presses on UsarHabilidad for the frame at 0.5 only, so the button-down test is
		// true in exactly one frame.
		Juego.Jugar(0.6f, (0.5f, "tap"));
		Assert.True(Juego.Personaje.transform.position.y > -1.8f);
		Assert.Equal(1, Escenario.UsosPollo);
		// The trailing 2 is the volume scale that PlayOneShot prints.
		Assert.Contains("Pollo SFX/PolloAleteoSFX 2", Consola.ToString());
	}

	[Fact]
	public void SlimeSaltaYSuenaAlAterrizar()
	{
		Juego.Construir("Slime");
		Juego.Jugar(0.3f, (0.1f, "tap"));
		Assert.True(Juego.Personaje.transform.position.y > -1.5f);
		Assert.Contains("Slime SFX/SlimeSaltoSFX", Consola.ToString());
		// Still in the air at 0.3 s, so the landing sound has not played yet.
		Assert.DoesNotContain("SlimeAterrizaSFX", Consola.ToString());
		Juego.Jugar(1.5f);
		Assert.Equal(-2, Juego.Personaje.transform.position.y, 0.01);
		Assert.Contains("Slime SFX/SlimeAterrizaSFX", Consola.ToString());
	}

	[Fact]
	public void EndermanSeTeletransportaYVuelve06SegundosDespues()
	{
		Juego.Construir("Enderman");
		SpriteRenderer sprite = Juego.Personaje.GetComponent<SpriteRenderer>();
		Juego.Jugar(0.12f, (0.1f, "tap"));
		Assert.Equal(10, Juego.Personaje.layer);
		Assert.Equal(0.05f, sprite.color.a);
		Assert.True(Juego.Personaje.GetComponent<Animator>().GetBool("EnderTP"));
		Assert.NotNull(GameObject.Find("Polvillos"));
		Assert.Contains("Enderman SFX/EnderTP1SFX", Consola.ToString());
		Assert.Equal(1, Escenario.UsosEnderman);
		// The return is due 0.6 s after the tap at 0.1, so it has not happened by 0.66 but has by
		// 0.74.
		Juego.Jugar(0.66f);
		Assert.Equal(10, Juego.Personaje.layer);
		Juego.Jugar(0.74f);
		// Layer 8 is the one Juego.Enderman gives the character at build time.
		Assert.Equal(8, Juego.Personaje.layer);
		Assert.Equal(1, sprite.color.a);
		Assert.False(Juego.Personaje.GetComponent<Animator>().GetBool("EnderTP"));
		Assert.Contains("Enderman SFX/EnderTP2SFX", Consola.ToString());
	}

	[Fact]
	public void CreeperSeAcercaSudaConUnToqueYSeQuitaLaGotaTrasCorrer()
	{
		// Ocelote is in the SeleccionadoSusto role, so Construir places "Miau" at the character's
		// position.
		Juego.Construir("Ocelote");
		Juego.Jugar(2);
		// It stops 10 units from "Miau", which stands at the character's x, -4.
		Assert.InRange(GameObject.Find("Creeper").transform.position.x, 5.9f, 6.1f);
		Assert.Null(GameObject.Find("Uff"));
		Juego.Jugar(2.1f, (2, "tap"));
		Assert.NotNull(GameObject.Find("Uff"));
		Assert.Contains("Creeper SFX/CreeperRunSFX", Consola.ToString());
		Juego.Jugar(2.6f);
		Assert.Null(GameObject.Find("Uff"));
	}

	[Fact]
	public void ObstaculoAvanzaYSeQuitaFueraDePantalla()
	{
		Juego.Construir("Pollo");
		Juego.Jugar(1);
		// The obstacle starts at x 10, so it has covered about 6 units in the first second.
		Assert.Equal(4, GameObject.Find("Obstaculo").transform.position.x, 0.05);
		Juego.Jugar(5.1f);
		Assert.Null(GameObject.Find("Obstaculo"));
		// With no scaring character to stop it, the enemy walks off screen and is removed too.
		Assert.Null(GameObject.Find("Creeper"));
	}

	[Fact]
	public void MuteSilenciaYDevuelveElSonido()
	{
		Juego.Construir("Pollo");
		Mute mute = GameObject.Find("Mute").GetComponent<Mute>();
		Juego.Jugar(0.1f, (0, "mute"));
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Mute.Muted);
		Assert.Same(mute.SpriteMute, mute.BotonMute.image.sprite);
		Juego.Jugar(0.2f, (0.1f, "mute"));
		// Unmuting brings the volume back to 0.1, not to 1.
		Assert.Equal(0.1f, AudioListener.volume);
		Assert.False(Mute.Muted);
		Assert.Same(mute.SpriteSonido, mute.BotonMute.image.sprite);
	}

	[Fact]
	public void MuteGuardaUnoSilenciadoYCeroConSonido()
	{
		Juego.Construir("Pollo");
		Juego.Jugar(0.1f, (0, "mute"));
		Assert.Equal(1, PlayerPrefs.GetInt("Muted"));
		Juego.Jugar(0.2f, (0.1f, "mute"));
		Assert.Equal(0, PlayerPrefs.GetInt("Muted"));
	}

	[Fact]
	public void PolvillosTomanElColorDelSkinTPYSeEmpujanALaIzquierda()
	{
		Juego.Construir("Boo");
		// Boo shares the TP role, so it gets the same CR_Enderman setup, bar and EnderDust prefab
		// as Enderman.
		Juego.Jugar(0.14f, (0.1f, "tap"));
		Transform polvillos = GameObject.Find("Polvillos").transform;
		for (int i = 0; i < 3; i++)
		{
			Color color = polvillos.GetChild(i).GetComponent<Renderer>().material.color;
			Assert.Equal((1f, 1.2f, 1.7f), (color.r, color.g, color.b));
			Assert.InRange(polvillos.GetChild(i).GetComponent<Rigidbody>().velocity.x, -5, -1);
		}
	}

	[Fact]
	public void ToqueFueraDelBotonNoHaceNada()
	{
		Juego.Construir("Pollo");
		// A miss sends the ray from (0, 4); it crosses no collider's box, so no ability runs and
		// nothing prints an SFX line.
		Juego.Jugar(0.5f, (0.3f, "miss"));
		Assert.Equal(-2, Juego.Personaje.transform.position.y, 0.01);
		Assert.Equal(0, Escenario.UsosPollo);
		Assert.DoesNotContain("SFX", Consola.ToString());
	}

	[Fact]
	public void PolloEnElAireFrenaLaCaidaYElVampiroHacePufUnaVezPorDespegue()
	{
		Juego.Construir("Vampiro");
		Rigidbody cuerpo = Juego.Personaje.GetComponent<Rigidbody>();
		// By 0.5 the lift from the first tap has worn off and gravity has turned the speed
		// negative.
		Juego.Jugar(0.5f, (0.1f, "tap"));
		Assert.True(cuerpo.velocity.y < 0);
		Juego.Jugar(0.52f, (0.5f, "tap"));
		// The tap sets 0.2; the frame's gravity then takes 9.81 * 0.02 off it.
		Assert.Equal(0.2f - 9.81f * 0.02f, cuerpo.velocity.y, 0.001);
		// Flapping keeps it up past the end of the puff, so the next flap is a bat's.
		Juego.Jugar(1.3f, Enumerable.Range(1, 20).Select(i => (0.5f + 0.04f * i, "tap")).ToArray());
		Assert.True(Juego.Personaje.transform.position.y > -1.99f);
		Assert.Contains("Vampiro SFX/BatFlapSFX", Consola.ToString());
		// Landing makes the next takeoff a puff again.
		Juego.Jugar(2.5f, (2.3f, "tap"));
		// Splitting on the name yields one more piece than there are matches, so 3 means exactly
		// two puffs.
		Assert.Equal(3, Consola.ToString().Split("VampiroPufSFX").Length);
	}

	[Fact]
	public void SlimeNoSaltaEnElAire()
	{
		Juego.Construir("Slime");
		Juego.Jugar(0.4f, (0.1f, "tap"), (0.3f, "tap"));
		Assert.Equal(1, Escenario.UsosSlime);
		// Two pieces means the tap at 0.3, made in the air, played no second jump sound.
		Assert.Equal(2, Consola.ToString().Split("SlimeSaltoSFX").Length);
	}

	[Fact]
	public void EndermanSinCargaSoloSuenaYLaBarraLlenaMide16()
	{
		Juego.Construir("Enderman");
		Transform carga = Juego.Personaje.GetComponent<CR_Enderman>().Carga.transform;
		// The first tap teleports and counts as a use; the one at 1.9 finds the bar not yet
		// refilled and only plays EnderTPmaloSFX.
		Juego.Jugar(2, (0.1f, "tap"), (1.9f, "tap"));
		Assert.Contains("Enderman SFX/EnderTPmaloSFX", Consola.ToString());
		Assert.Equal(1, Escenario.UsosEnderman);
		Assert.Equal(8, Juego.Personaje.layer);
		Assert.True(carga.localScale.y < 1);
		Juego.Jugar(4.6f);
		Assert.Equal(1.6f, carga.localScale.y, 0.01);
	}

	[Fact]
	public void ConGameOverNadaAvanzaYLosCincoObstaculosFijosNoSeMueven()
	{
		Juego.Construir("Pollo");
		Juego.Jugar(0.5f);
		Transform creeper = GameObject.Find("Creeper").transform;
		Transform obstaculo = GameObject.Find("Obstaculo").transform;
		float xCreeper = creeper.position.x;
		float xObstaculo = obstaculo.position.x;
		Escenario.GameOver = true;
		Juego.Jugar(1);
		Assert.Equal(xCreeper, creeper.position.x);
		Assert.Equal(xObstaculo, obstaculo.position.x);
		Escenario.GameOver = false;
		foreach (string nombre in new[] { "ObsPollo", "ObsEnderman", "ObsSlime", "HumoLava", "HumoExplo" })
		{
			obstaculo.gameObject.name = nombre;
			// Since the bound is absolute, it is taken from the current clock to play about five
			// more frames.
			Juego.Jugar(Time.time + 0.1f);
			Assert.Equal(xObstaculo, obstaculo.position.x);
		}
	}

	[Fact]
	public void PausaYVueltaBajanYSubenElSonidoSalvoSilenciado()
	{
		Juego.Construir("Pollo");
		Juego.Jugar(0.1f, (0, "pause"));
		Assert.Equal(0.1f, AudioListener.volume);
		Juego.Jugar(0.2f, (0.1f, "resume"));
		Assert.Equal(1, AudioListener.volume);
		// Muting first makes the later pause and resume leave the volume at 0.
		Juego.Jugar(0.4f, (0.2f, "mute"), (0.3f, "pause"));
		Assert.Equal(0, AudioListener.volume);
		Juego.Jugar(0.5f, (0.4f, "resume"));
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void OtrosEfectosTomanElColorSoloDelSkinGuardadoEnJuegoYSeDesvanecen()
	{
		Juego.Construir("HiipoPan");
		// HiipoPan is a SeleccionadoVolador skin, which Construir saves under that key.
		Juego.Jugar(1.02f);
		Color color = GameObject.Find("Splat").transform.GetChild(0).GetComponent<Renderer>().material.color;
		Assert.Equal((0f, 0.35f, 0.68f), (color.r, color.g, color.b));
		// From 0.5, less 0.45 a second over the 51 frames played.
		Assert.Equal(0.5f - 0.45f * 1.02f, color.a, 0.001);
		Juego.Construir("HiipoPan");
		// The key is overwritten after Construir but before any frame runs, so Splat's colour
		// follows Pollo's value, plain white.
		PlayerPrefs.SetString("SeleccionadoVolador", "PolloLastSelected");
		Juego.Jugar(0.1f);
		color = GameObject.Find("Splat").transform.GetChild(0).GetComponent<Renderer>().material.color;
		Assert.Equal((1f, 1f, 1f), (color.r, color.g, color.b));
	}
}
