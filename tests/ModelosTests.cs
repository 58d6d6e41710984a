/*
 * Checks path building and following, the walker and nurse models, the ad listener, screen
 * orientation and the swarm's spin, each from a freshly reset world.
 */
using System.IO;
using UnityEngine;
using UnitySteer;
using Xunit;
using static Host;

public class ModelosTests
{
	[Fact]
	public void NodesAreAddedOnTheLastOneAndTheVehicleFollowsThePathAtItsSpeed()
	{
		Open("Nivel_1");
		var path = Get<PathManager>("Path");
		IPathway pathway = path.GetPathway();
		// Distance 40 lands on (140,0,0) and 80 on (140,0,40), so the path turns there towards +z.
		Assert.Equal(new Vector3(140, 0, 0), pathway.MapPathDistanceToPoint(40));
		Assert.Equal(new Vector3(140, 0, 40), pathway.MapPathDistanceToPoint(80));
		Assert.Equal(0.8f, Get<Animator>("ModeloVehiculo").speed);
		var parado = Go("Vehiculo").transform.position;
		Wait(1);
		// Before IniciarJuego the vehicle stays put, though its model's animator speed is already
		// 0.8.
		Assert.Equal(parado, Go("Vehiculo").transform.position);
		Get<ManagerJuego>("Juego").IniciarJuego();
		Wait(1);
		// One second of play covers about 8 units, and the velocity derived from the last step
		// agrees, both to one decimal.
		Assert.Equal(8f, Vector3.Distance(parado, Go("Vehiculo").transform.position), 1);
		Assert.Equal(8f, Get<AutonomousVehicle>("Vehiculo").Velocity.magnitude, 1);

		// A node is added at the last node's position, here (100,0,40) as _Nodo5; after
		// ReiniciarPath numbering restarts at _Nodo1.
		var nodo = path.AgregarNodo();
		Assert.Equal("_Nodo5", nodo.name);
		Assert.Equal(new Vector3(100, 0, 40), nodo.transform.position);
		path.ReiniciarPath();
		Assert.Empty(path.GetComponentsInChildren<NodoTrafico>());
		Assert.Equal("_Nodo1", path.AgregarNodo().name);
	}

	[Fact]
	public void WalkerAndNurseModelsFollowTheirRoots()
	{
		Level(1);
		Wait(1);
		var caminante = Go("Caminante").transform.position;
		// The walker's model sits one unit below its root and walks with Speed 0.5.
		Assert.Equal(caminante - Vector3.up, Go("ModeloCaminante").transform.position);
		Assert.Equal(0.5f, Get<Animator>("ModeloCaminante").floats["Speed"]);

		var enfermero = Get<ControlEnfermero>("Enfermero");
		Assert.Equal(Go("RaizEnfermero").transform.position, Go("Enfermero").transform.position);
		enfermero.PlayReverse();
		Wait(0.1f);
		Assert.Equal("WalkBack", Get<Animator>("Enfermero").state);
		Assert.Equal(-0.5f, Get<Animator>("Enfermero").floats["Speed"]);
	}

	[Fact]
	public void OneAdListenerSurvivesAndShowsABannerWhenTheInterstitialFails()
	{
		// Clears the listener's static _instanceFound so a listener left by an earlier test cannot
		// decide which one survives the two loads.
		typeof(AdmobAdListener).GetField("_instanceFound", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
		Open(Escenas.MenuPrincipal);
		Application.LoadLevel(Escenas.SeleccionDeNivel);
		Engine.Frame();
		Engine.Frame();
		var output = new StringWriter();
		var console = System.Console.Out;
		// Banner shows are counted from console output captured around one failing interstitial
		// load.
		System.Console.SetOut(output);
		AdmobAd.Instance().LoadInterstitialAd();
		System.Console.SetOut(console);
		Assert.Single(Engine.Objects, o => o.GetComponent<AdmobAdListener>() != null);
		Assert.Equal(1, output.ToString().Split("[ads] show banner").Length - 1);
	}

	[Fact]
	public void APortraitStartTurnsToLandscapeThenOnlyLandscapeAutorotates()
	{
		Engine.Reset();
		var orientacion = new GameObject("Orientacion").AddComponent<DeviceOrientation>();
		// Creating the script turns the screen to LandscapeLeft; after the first frame it
		// autorotates between landscape sides only.
		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Engine.Frame();
		Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
		Assert.True(Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight);
		Assert.False(Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown);
	}

	[Fact]
	public void TheSwarmTurnsItsSpeedInDegreesASecond()
	{
		Engine.Reset();
		new GameObject("Enjambre").AddComponent<SwarmCenter>().speed = 45f;
		Engine.Frame();
		var antes = Go("Enjambre").transform.forward;
		Wait(1);
		// Speed 45 turns the forward vector 45 degrees in one second, checked to one decimal.
		Assert.Equal(45f, Vector3.Angle(antes, Go("Enjambre").transform.forward), 1);
	}
}
