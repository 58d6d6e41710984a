/*
 * Plays levels through Host. Patients picked up and left at the hospital earn gold. A called
 * patient not reached in time is lost. The summary bar awards stars and saves per-level progress.
 * Pause freezes play, and gold achievements fire once.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

public class NivelTests
{
	[Fact]
	public void APatientPickedUpAndLeftAtTheHospitalPassesTheLevelWithOneStarAndTheLastLevelLeadsToTheMenu()
	{
		var juego = Level(1);
		decimal gold = Unibiller.GetCurrencyBalance("gold");
		Wait(1);
		Assert.NotEqual(Vector3.zero, Get<AutonomousVehicle>("Vehiculo").Velocity);
		Wait(1.1f);
		// About two seconds into play the first patient turns to called.
		Assert.Equal("EnfermoLlamado", Sprite("IconoEnfermo1"));

		// The pickup switches to the secondary camera, tagged MainCamera; TerminoDeSubirEnfermo
		// must follow before the hospital drop-off counts.
		Engine.Touch(Go("Ambulancia"), Go("Enfermo1"));
		Assert.True(Go("CamaraSecundaria").activeSelf);
		Assert.Equal("MainCamera", Go("CamaraSecundaria").tag);
		juego.TerminoDeSubirEnfermo();
		Engine.Touch(Go("Ambulancia"), Go("Hospital"));
		Assert.Equal("EnfermoSalvado", Sprite("IconoEnfermo1"));
		// A delivered patient pays 100 gold, and the score label shows the balance with no
		// decimals.
		Assert.Equal(gold + 100, Unibiller.GetCurrencyBalance("gold"));
		Assert.Equal((gold + 100).ToString("0"), Text("Puntaje"));
		juego.TerminoDeBajarEnfermo();

		// Fifty seconds lets both other patients call and be lost, which ends the level and opens
		// both summary panels.
		Wait(50);
		Assert.Equal("EnfermoPerdido", Sprite("IconoEnfermo2"));
		Assert.Equal("EnfermoPerdido", Sprite("IconoEnfermo3"));
		Assert.True(Go("PanelResumen").activeSelf);
		Assert.True(Go("PanelResumenSecundario").activeSelf);
		juego.ComenzarProcesadoResumen();
		Wait(3);
		// One of three saved fills the bar to about a third, enough for only the first star.
		Assert.InRange(Get<UIProgressBar>("SliderResumen").value, 0.33f, 0.35f);
		Assert.True(Go("Estrella1").activeSelf);
		Assert.False(Go("Estrella2").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("_NIVEL_SUPERADO1"));
		Assert.Equal(1, PlayerPrefs.GetInt("_CANT_ESTRELLAS1"));
		Assert.Equal("BotonPlay", Sprite("BotonAvanzar"));
		Assert.Equal("¡Nivel superado!", Text("Avisos"));

		Get<UIButton>("BotonAvanzar").OnClick();
		Assert.Contains("unlock ACHIEVEMENT_ID_LEVEL_1", Calls);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_level_1_completed"));
		Wait(2);
		Assert.Equal(Escenas.SeleccionDeNivel, Application.loadedLevelName);

		// CANT_NIVELES is 10, so advancing from level 10 also unlocks all levels and leads to the
		// main menu.
		var ultimo = Level(10);
		SaveEach(ultimo, 3);
		ultimo.ComenzarProcesadoResumen();
		Wait(10);
		Assert.True(Go("Estrella3").activeSelf);
		Get<UIButton>("BotonAvanzar").OnClick();
		Assert.Contains("unlock ACHIEVEMENT_ID_LEVEL_10", Calls);
		Assert.Contains("unlock ACHIEVEMENT_ID_ALL_LEVELS", Calls);
		Assert.Equal(1, PlayerPrefs.GetInt(AchivmentList.ALL_LEVELS_DONE));
		Wait(2);
		Assert.Equal(Escenas.MenuPrincipal, Application.loadedLevelName);
	}

	/// <summary>Each patient in turn is picked up as they call and left at the hospital.</summary>
	static void SaveEach(ManagerJuego juego, int count)
	{
		for (int i = 1; i <= count; i++)
		{
			// Each patient is touched 2.05 s after the previous drop-off, just past the two
			// seconds the first call takes.
			Wait(2.05f);
			Engine.Touch(Go("Ambulancia"), Go("Enfermo" + i));
			juego.TerminoDeSubirEnfermo();
			Engine.Touch(Go("Ambulancia"), Go("Hospital"));
			juego.TerminoDeBajarEnfermo();
		}
	}

	[Fact]
	public void PauseFreezesTrafficControlClockAndThePatientsTimer()
	{
		var juego = Level(1);
		Wait(2.5f);
		// After Escape pauses, holding accelerate for thirty seconds must leave the traffic, the
		// ambulance's gear, the clock and the patient's timer unchanged.
		Engine.Key(KeyCode.Escape);
		var vehiculo = Go("Vehiculo").transform.position;
		Get<UIButton>("BotonAcelerar").OnPress(true);
		string reloj = Text("Reloj");
		Wait(30);
		Assert.Equal(vehiculo, Go("Vehiculo").transform.position);
		Assert.False(Get<Biped>("Caminante").enabled);
		Assert.Equal(0f, Get<CarControl>("Ambulancia").gearInput);
		Assert.Equal(reloj, Text("Reloj"));
		Assert.Equal("EnfermoLlamado", Sprite("IconoEnfermo1"));
		Assert.Equal(Go("PosicionOutPausa").transform.position, Go("PanelPausa").transform.position);

		juego.SacarPausa();
		Get<UIButton>("BotonAcelerar").OnPress(true);
		Wait(1);
		Assert.NotEqual(vehiculo, Go("Vehiculo").transform.position);
		Assert.True(Get<Rigidbody>("Ambulancia").velocity.magnitude > 1f);
		Assert.NotEqual(reloj, Text("Reloj"));
		Assert.Equal(Go("PosicionInPausa").transform.position, Go("PanelPausa").transform.position);
		// The side panels are back where the next pause slides them from.
		Assert.Equal(Go("PosicionInPausa").transform.position, Go("PanelDer").transform.position);
		// The patient is lost only after twenty more unpaused seconds, so the paused thirty never
		// counted toward its timer.
		Wait(20);
		Assert.Equal("EnfermoPerdido", Sprite("IconoEnfermo1"));

		juego.ReiniciarNivel();
		Wait(2);
		Assert.NotSame(juego, Get<ManagerJuego>("Juego"));
		Assert.Equal("Nivel_1", Application.loadedLevelName);
		Get<ManagerJuego>("Juego").VolverAlMenuPrincipal();
		Wait(2);
		Assert.Equal(Escenas.MenuPrincipal, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(5, 2)]
	[InlineData(9, 3)]
	public void ThePatientsNeededFollowTheStarsToPass(int level, int needed)
	{
		Level(level);
		// Skip(1) drops the table's own transform, leaving the active icons: 2 for level 5 and 3
		// for level 9.
		var icons = Go("TablaAvisoInicial").GetComponentsInChildren<Transform>().Skip(1).Count(t => t.gameObject.activeSelf);
		Assert.Equal(needed, icons);
		Assert.Equal(needed, Go("TablaEnfermos").GetComponentsInChildren<UISprite>().Count(s => s.spriteName == "EnfermoNecesarioSalvar"));
	}

	[Fact]
	public void ACallingPatientNotReachedInTimeIsLost()
	{
		Level(1);
		Wait(2.1f);
		Assert.True(Go("Enfermo1").activeSelf);
		// At 2.1 + 19.8 = 21.9 s the patient is still called; by 22.1 s it is lost and hidden.
		Wait(19.8f);
		Assert.Equal("EnfermoLlamado", Sprite("IconoEnfermo1"));
		Wait(0.2f);
		Assert.Equal("EnfermoPerdido", Sprite("IconoEnfermo1"));
		Assert.False(Go("Enfermo1").activeSelf);
	}

	/// <summary>Three of ten saved is exactly 30 %: the star crossed on the bar's last frame counts.</summary>
	[Fact]
	public void SavingExactlyThirtyPercentGivesTheStarAndPlay()
	{
		// The level is built by hand with ten patients, the first three real and seven inactive
		// extras, each with a one-second life.
		Open("Nivel_1", ("CANT_NIVELES", 10));
		var peatones = Get<Manager_Peatones>("Peatones");
		peatones.cant_enfermos_en_nivel = 10;
		peatones.tiempoVidaEnfermo = 1f;
		peatones.enfermos = Enumerable.Range(1, 10).Select(i => i <= 3 ? Go("Enfermo" + i) : Extra(i)).ToArray();
		var juego = Get<ManagerJuego>("Juego");
		juego.ActivarPanelAvisoInicial();
		juego.ActivarPanelesJuego();
		juego.IniciarJuego();
		SaveEach(juego, 3);
		Wait(30);
		juego.ComenzarProcesadoResumen();
		Wait(3);
		Assert.True(Go("Estrella1").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("_CANT_ESTRELLAS1"));
		Assert.Equal("BotonPlay", Sprite("BotonAvanzar"));
	}

	static GameObject Extra(int i)
	{
		var go = new GameObject("Enfermo" + i);
		go.AddComponent<Collider>();
		go.SetActive(false);
		return go;
	}

	[Fact]
	public void GoldAchievementsAreNotifiedOnceWhenTheBalanceReachesTheirAmount()
	{
		Level(1);
		// The balance is set to exactly 450; +40 gives 490, +10 reaches 500 and fires once, and a
		// further +10 to 510 does not fire again.
		Unibiller.CreditBalance("gold", 450 - Unibiller.GetCurrencyBalance("gold"));
		var puntaje = Get<DorteVel.Puntaje>("Puntaje");
		puntaje.ActualizarPuntaje(40);
		Assert.DoesNotContain("unlock ACHIEVEMENT_ID_GOLD_500", Calls);
		puntaje.ActualizarPuntaje(10);
		puntaje.ActualizarPuntaje(10);
		Assert.Single(Calls, "unlock ACHIEVEMENT_ID_GOLD_500");
		Assert.Equal("510", Text("Puntaje"));
	}
}
