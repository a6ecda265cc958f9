using System;
using UnityEngine;

/// <summary>
/// The game's scene: what the scripts read, and count each use of an ability into.
/// </summary>
[Serializable]
public class Escenario : MonoBehaviour
{
	[NonSerialized()]
	public static bool GameOver;
	[NonSerialized()]
	public static int UsosPollo;
	[NonSerialized()]
	public static int UsosSlime;
	[NonSerialized()]
	public static int UsosEnderman;
}
