// Drives the game as the example host does: lays a scene out through example/'s layouts, runs
// frames and delivers a player's actions.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	/// <summary>A fresh world, the given PlayerPrefs, and the scene loaded with its Starts run.</summary>
	public static void Open(string scene, params (string key, int value)[] prefs)
	{
		Engine.Reset();
		GoogleGamesBinding.Offline = false;
		GoogleGamesBinding.Calls.Clear();
		foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
		Escenas.Preparar();
		Application.LoadLevel(scene);
		Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		for (int i = (int)System.Math.Round(seconds / Engine.Step); i > 0; i--) Engine.Frame();
	}

	public static GameObject Go(string name) => Engine.Find(name);
	public static T Get<T>(string name) => Go(name).GetComponent<T>();
	public static string Sprite(string name) => Get<UISprite>(name).spriteName;
	public static string Text(string name) => Get<UILabel>(name).text;
	public static List<string> Calls => GoogleGamesBinding.Calls;

	/// <summary>Opens a level as reached from level select, plays its intro and starts play.</summary>
	public static ManagerJuego Level(int nro, params (string key, int value)[] prefs)
	{
		var all = new List<(string, int)>(prefs) { ("CANT_NIVELES", 10) };
		Open("Nivel_" + nro, all.ToArray());
		var juego = Get<ManagerJuego>("Juego");
		juego.ActivarPanelAvisoInicial();
		juego.PausarPaneles();
		juego.ActivarPanelesJuego();
		juego.IniciarJuego();
		return juego;
	}

	/// <summary>Clicks the tutorial message panel's button, then lets the panel slide.</summary>
	public static void Answer(float seconds = 2f)
	{
		Get<UIButton>("BotonMensaje").OnClick();
		Wait(seconds);
	}

	public static void Hold(string button, float seconds)
	{
		Get<UIButton>(button).OnPress(true);
		Wait(seconds);
		Get<UIButton>(button).OnPress(false);
	}
}
