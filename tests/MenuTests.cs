/*
 * Drives the main menu, level select and music manager. Play leads to the tutorial until
 * JUGO_TUTORIAL is set. Volume is saved only on leaving the options. Fades move the global
 * AudioListener volume. Level select guards unlocks with notices.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static Host;

public class MenuTests
{
	[Fact]
	public void PlayLoadsTheTutorialUntilItWasPlayedAndLeavingTheOptionsSavesTheVolume()
	{
		// No JUGO_TUTORIAL pref is set here, so play leads to the driving tutorial and not to
		// level select.
		Open(Escenas.MenuPrincipal);
		Get<ManagerMenuPrincipal>("Menu").MostrarSeleccionDeNivel();
		Wait(2);
		Assert.Equal(Escenas.TutorialManejo, Application.loadedLevelName);
		// Play was pressed during the menu's fade-in: the tutorial's music still comes up to full.
		Wait(4);
		Assert.Equal(1f, AudioListener.volume);

		Open(Escenas.MenuPrincipal, ("JUGO_TUTORIAL", 1));
		var menu = Get<ManagerMenuPrincipal>("Menu");
		menu.MostrarMenuOpciones();
		Get<UIProgressBar>("SliderVolumen").value = 0.4f;
		menu.CambiarVolumen();
		// Moving the slider alone must not persist anything; SalirDePausa is what writes VOLUMEN.
		Assert.False(PlayerPrefs.HasKey("VOLUMEN"));
		menu.SalirDePausa();
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("VOLUMEN"));
		// A first Escape opens the exit panel and a second one closes it.
		Engine.Key(KeyCode.Escape);
		Assert.True(Go("ExitPanel").activeSelf);
		Engine.Key(KeyCode.Escape);
		Assert.False(Go("ExitPanel").activeSelf);
		menu.MostrarSeleccionDeNivel();
		Wait(2);
		Assert.Equal(Escenas.SeleccionDeNivel, Application.loadedLevelName);
	}

	[Fact]
	public void MusicFadesInToTheSavedVolumeAndTheGameQuits()
	{
		// Uses a prefs file holding VOLUMEN as 0.5, not Open, so the menu starts from a saved
		// volume.
		var file = Path.GetTempFileName();
		File.WriteAllText(file, "VOLUMEN\tf\t0.5\n");
		Engine.Reset();
		PlayerPrefs.UseFile(file);
		Escenas.Preparar();
		Application.LoadLevel(Escenas.MenuPrincipal);
		Engine.Frame();
		// Just after loading, the fade-in has barely begun; three seconds later it rests at the
		// saved 0.5.
		Assert.True(AudioListener.volume < 0.1f);
		Wait(3);
		Assert.Equal(0.5f, AudioListener.volume);
		Get<ManagerMenuPrincipal>("Menu").OnGameCloseMessage();
		Assert.True(Engine.QuitRequested);
		File.Delete(file);
	}

	[Fact]
	public void FadesMoveTheGlobalVolumeAndTheClipIsSwappedBetweenThem()
	{
		Open(Escenas.MenuPrincipal);
		Wait(5);
		var music = Get<MusicManager>("Musica");
		AudioListener.volume = 0.8f;
		music.PlayMusicaConFadeOutGlobal(1f, false);
		Wait(0.5f);
		// Fading 0.8 out over one second puts the volume near 0.4 halfway, with slack for frame
		// steps.
		Assert.InRange(AudioListener.volume, 0.25f, 0.45f);
		Wait(0.6f);
		Assert.True(AudioListener.pause);
		// Once the fade-out ends, the listener is paused and the volume is restored to 0.8 for the
		// next fade-in.
		Assert.Equal(0.8f, AudioListener.volume);

		music.PlayMusicaConFadeInGlobal(1f, false);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(AudioListener.pause);
		Wait(1.1f);
		Assert.Equal(0.8f, AudioListener.volume);

		var clip = new AudioClip("otra");
		music.CambiarAudioClip(clip);
		Wait(0.3f);
		// The swap sits between a fade out and a fade in, so the old clip remains at 0.3 s and the
		// new one plays by 0.7 s.
		Assert.NotSame(clip, Get<AudioSource>("Musica").clip);
		Wait(0.4f);
		Assert.Same(clip, Get<AudioSource>("Musica").clip);
		Assert.True(Get<AudioSource>("Musica").isPlaying);
		music.GuardarVolumen();
		Assert.Equal(AudioListener.volume, PlayerPrefs.GetFloat("VOLUMEN"));
	}

	[Fact]
	public void ALevelButtonLoadsItsLevelAfterTheAdAndEscapeGoesBackToTheMenu()
	{
		Open(Escenas.SeleccionDeNivel);
		Get<ManagerSeleccionNivel>("Seleccion").CargarNivel("Nivel_4");
		Wait(3);
		Assert.Equal("Nivel_4", Application.loadedLevelName);
		Assert.Equal(4, Application.loadedLevel);

		Open(Escenas.SeleccionDeNivel);
		Engine.Key(KeyCode.Escape);
		Wait(2);
		Assert.Equal(Escenas.MenuPrincipal, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, 500, false, 0, 1, "¡Desbloqueaste el nivel 2!", true)]
	[InlineData(2, 500, true, 0, 1, "Ya desbloqueaste un nivel.", false)]
	[InlineData(1, 500, false, 0, 1, "El nivel 1 siempre está desbloqueado.", false)]
	[InlineData(3, 500, false, 1, 1, "Primero debes desbloquear el nivel anterior.", false)]
	[InlineData(2, 500, false, 0, 0, "Primero debes superar el nivel anterior.", false)]
	[InlineData(2, 50, false, 0, 1, "No tienes suficiente oro para desbloquear este nivel.", false)]
	public void UnlockRules(int nro, int money, bool alreadyUnlockedOne, int level2Locked, int level1Passed, string notice, bool unlocks)
	{
		// Each case trips one rule; level 2 is always marked passed, and the price is 100, so 50
		// gold is too little.
		Open(Escenas.SeleccionDeNivel, ("ESTA_BLOQUEADO2", level2Locked), ("_NIVEL_SUPERADO1", level1Passed), ("_NIVEL_SUPERADO2", 1));
		var niveles = Get<ManagerNiveles>("Niveles");
		niveles.PuedeDesbloquearOtroNivel(alreadyUnlockedOne);
		Assert.Equal(unlocks, niveles.PuedeDesbloquearNivel(nro, 100, money));
		Assert.Equal(notice, Text("Avisos"));
	}
}
