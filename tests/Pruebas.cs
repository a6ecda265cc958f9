using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene and the scripts' flags are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds the example's scene and plays it as the start does.</summary>
public class Pruebas
{
	readonly StringWriter Consola = new StringWriter();

	public Pruebas()
	{
		PlayerPrefs.DeleteAll();
		Escenario.GameOver = false;
		Escenario.UsosPollo = Escenario.UsosSlime = Escenario.UsosEnderman = 0;
		Mute.Muted = false;
		Console.SetOut(Consola);
	}

	[Fact]
	public void PolloSaltaDesdeElSuelo()
	{
		Juego.Construir("Pollo");
		Juego.Jugar(0.5f);
		Assert.Equal(-2, Juego.Personaje.transform.position.y, 0.01);
		Juego.Jugar(0.6f, (0.5f, "tap"));
		Assert.True(Juego.Personaje.transform.position.y > -1.8f);
		Assert.Equal(1, Escenario.UsosPollo);
		Assert.Contains("Pollo SFX/PolloAleteoSFX 2", Consola.ToString());
	}
}
