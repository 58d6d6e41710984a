/*
 * Drives the driving and level-select tutorial scenes through the Host helpers, and checks the
 * message label, tablet sprite, panels, sounds and saved preferences at each stage. The private
 * helpers chain together: ToTheTurns starts with ToTheControls, and Turn simulates one steered
 * drive. Each test begins with Open of a scene, so which helper it calls sets the state it starts
 * from.
 */
using UnityEngine;
using Xunit;
using static Host;

public class TutorialTests
{
	/// <summary>Welcome, then the controls message, until the player may drive.</summary>
	static void ToTheControls()
	{
		Open(Escenas.TutorialManejo);
		Answer();
		Wait(2);
		Answer(1);
	}

	/// <summary>
	/// Accelerates before braking, the order that BrakingCountsOnlyAfterAccelerating shows is
	/// needed to reach the first congratulation, and then answers through to the turning stage.
	/// </summary>
	static void ToTheTurns()
	{
		ToTheControls();
		Hold("BotonAcelerar", 2);
		Hold("BotonFrenar", 1);
		Answer();
		Answer(1);
	}

	/// <summary>
	/// Only the x component of the tilt steers; the sign picks the side, as
	/// ATurnCountsOnlyForTheSideTheSteeringPushes shows with 0.5 and -0.5.
	/// </summary>
	static void Turn(float tilt)
	{
		Get<UIButton>("BotonAcelerar").OnPress(true);
		Input.acceleration = new Vector3(tilt, 0, 0);
		Wait(1);
		// Resets the tilt and releases accelerate so that no steering carries into the next step.
		Input.acceleration = Vector3.zero;
		Get<UIButton>("BotonAcelerar").OnPress(false);
		Wait(0.5f);
	}

	[Fact]
	public void TheTutorialRunsItsStatesToTheEndAndSavesThatItWasPlayed()
	{
		ToTheTurns();
		Turn(-0.5f);
		Turn(0.5f);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Felicitacion_02, Text("LabelMensaje"));
		Answer(3);
		Answer(1);
		Get<UIButton>("BotonReiniciar").OnClick();
		Wait(1);
		// Restarting puts the ambulance back at the origin.
		Assert.Equal(Vector3.zero, Go("Ambulancia").transform.position);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Reiniciar_Aclaracion, Text("LabelMensaje"));
		Answer(3);
		Assert.Equal("simbolo_O_radar", Sprite("SpriteTablet"));
		Answer(3);
		Answer(2);
		Answer(2);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Llamada_Recibida, Text("LabelMensaje"));
		Answer(3);
		Engine.Touch(Go("Ambulancia"), Go("Enfermo1"));
		Wait(1);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Enfermo_Salvado, Text("LabelMensaje"));
		Answer(3);
		Answer(2);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Explicacion_Choque, Text("LabelMensaje"));
		Answer(1);
		Assert.True(Get<AudioSource>("SonidoSirena").isPlaying);
		Engine.Touch(Go("Ambulancia"), Go("Hospital"));
		Wait(2);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Final, Text("LabelMensaje"));
		// The key is checked before the final answer, so the test shows the tutorial is saved as
		// played only once that message is answered.
		Assert.False(PlayerPrefs.HasKey("JUGO_TUTORIAL"));
		Answer(3);
		Assert.Equal(1, PlayerPrefs.GetInt("JUGO_TUTORIAL"));
		Assert.Contains("unlock ACHIEVEMENT_ID_TUTORIAL", Calls);
		Assert.Equal(1, PlayerPrefs.GetInt(AchivmentList.LEVEL_TUTORIAL_COMPLETED));
		Assert.Equal(Escenas.TutorialSeleccion, Application.loadedLevelName);
	}

	[Fact]
	public void BrakingCountsOnlyAfterAccelerating()
	{
		ToTheControls();
		Hold("BotonFrenar", 1);
		Assert.Equal(CadenaMensajes.mensajeTutorial_AcelerarFrenar, Text("LabelMensaje"));
		Hold("BotonAcelerar", 2);
		Assert.Equal(CadenaMensajes.mensajeTutorial_AcelerarFrenar, Text("LabelMensaje"));
		Hold("BotonFrenar", 1);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Felicitacion_01, Text("LabelMensaje"));
	}

	[Fact]
	public void ATurnCountsOnlyForTheSideTheSteeringPushes()
	{
		ToTheTurns();
		Assert.True(Go("PanelGirarIzq").activeSelf);
		Turn(0.5f);
		Assert.False(Go("PanelGirarDer").activeSelf);
		Assert.True(Go("PanelGirarIzq").activeSelf);
		// A second push to the same side still leaves the turning instruction showing.
		Turn(0.5f);
		Assert.Equal(CadenaMensajes.mensajeTutorial_DoblarAmbulancia, Text("LabelMensaje"));
		Turn(-0.5f);
		// The left turn panel closes only after a negative tilt.
		Assert.False(Go("PanelGirarIzq").activeSelf);
		Assert.Equal(CadenaMensajes.mensajeTutorial_Felicitacion_02, Text("LabelMensaje"));
	}

	[Fact]
	public void TheLevelSelectTutorialShowsItsFourStepsEachTimeItIsPlayed()
	{
		// Runs the scene twice to show the steps appear again on a second play.
		for (int vez = 0; vez < 2; vez++)
		{
			Open(Escenas.TutorialSeleccion);
			Wait(1);
			Assert.Equal(CadenaMensajes.mensajeTutorialSeleccion_Bienvenida, Text("LabelMensaje"));
			Answer(2);
			Assert.Equal(CadenaMensajes.mensajeTutorial_Nivel_Bloqueado, Text("LabelMensaje"));
			Assert.Equal("NivelActivado", Sprite("SpriteTablet"));
			Answer(2);
			Assert.Equal(CadenaMensajes.mensajeTutorial_Nivel_Desbloqueado, Text("LabelMensaje"));
			Assert.Equal("NivelDesactivado", Sprite("SpriteTablet"));
			Answer(2);
			Assert.False(Go("SpriteTablet").activeSelf);
			Assert.Equal(CadenaMensajes.mensajeTutorial_Desbloquear_Nivel, Text("LabelMensaje"));
			Answer(2);
			Assert.Equal(CadenaMensajes.mensajeTutorial_Obtener_Estrellas, Text("LabelMensaje"));
			Answer(2);
			Assert.Equal(CadenaMensajes.mensajeTutorialSeleccion_Completado, Text("LabelMensaje"));
			Answer(2);
			Assert.Equal(Escenas.SeleccionDeNivel, Application.loadedLevelName);
		}
	}
}
