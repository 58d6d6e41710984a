using UnityEngine;

/// <summary>
/// The level's patients: while enabled and active they call one at a time, cant_enfermos_en_nivel of
/// them. The calling patient's life time counts down, aboard too, while the manager is active, not
/// paused and counting; at zero the patient is lost. In a level each call, pickup, drop-off and loss
/// is reported to ManagerJuego, and the summary opens once every patient is saved or lost; the
/// driving tutorial has no ManagerJuego.
/// </summary>
public class Manager_Peatones : MonoBehaviour
{
	public int cant_enfermos_en_nivel = 3;

	// The patients in calling order, inactive until they call.
	public GameObject[] enfermos;

	public float tiempoVidaEnfermo = 30f;

	public float tiempoEntreLlamadas = 2f;

	public int recompensaPorEnfermo = 100;

	public ManagerJuego managerJuego;

	// Index of the patient calling or aboard; -1 while nobody is.
	private int enfermoActual = -1;

	private bool enfermoSubido;

	private int enfermosSalvados, enfermosPerdidos;

	private float tiempoVidaRestante, esperaLlamada;

	private bool activo = true, pausado, contarTiempo = true, resumenMostrado;

	void Start()
	{
		esperaLlamada = tiempoEntreLlamadas;
	}

	void Update()
	{
		if (!activo)
		{
			return;
		}
		if (enfermoActual < 0)
		{
			if (enfermosSalvados + enfermosPerdidos >= cant_enfermos_en_nivel)
			{
				if (managerJuego != null && !resumenMostrado)
				{
					resumenMostrado = true;
					managerJuego.MostrarResumenNivel();
				}
			}
			else
			{
				esperaLlamada -= Time.deltaTime;
				if (esperaLlamada <= 0f)
				{
					LlamarEnfermo();
				}
			}
		}
		else if (!pausado && contarTiempo)
		{
			tiempoVidaRestante -= Time.deltaTime;
			if (tiempoVidaRestante <= 0f)
			{
				PerderEnfermo();
			}
		}
	}

	private void LlamarEnfermo()
	{
		enfermoActual = enfermosSalvados + enfermosPerdidos;
		enfermos[enfermoActual].SetActive(true);
		tiempoVidaRestante = tiempoVidaEnfermo;
		if (managerJuego != null)
		{
			managerJuego.GUILlamoEnfermo();
		}
	}

	private void PerderEnfermo()
	{
		enfermos[enfermoActual].SetActive(false);
		enfermoActual = -1;
		enfermoSubido = false;
		enfermosPerdidos++;
		esperaLlamada = tiempoEntreLlamadas;
		if (managerJuego != null)
		{
			managerJuego.GUIPerdioEnfermo();
		}
	}

	/// <summary>
	/// The ambulance touched someone: the calling patient gets aboard. In a level the pickup
	/// cutscene plays and the manager waits, inactive, until the level resumes it.
	/// </summary>
	public void SubirEnfermo(GameObject tocado)
	{
		if (!activo || enfermoActual < 0 || enfermoSubido || tocado != enfermos[enfermoActual])
		{
			return;
		}
		enfermoSubido = true;
		tocado.SetActive(false);
		if (managerJuego != null)
		{
			activo = false;
			managerJuego.PlayCutsceneSubiendoEnfermo();
		}
	}

	/// <summary>
	/// The ambulance reached the hospital: a patient aboard is left there, saved, and rewarded.
	/// </summary>
	public void BajarEnfermo()
	{
		if (!activo || !enfermoSubido)
		{
			return;
		}
		enfermoSubido = false;
		enfermoActual = -1;
		enfermosSalvados++;
		esperaLlamada = tiempoEntreLlamadas;
		if (managerJuego != null)
		{
			activo = false;
			managerJuego.PlayCutsceneBajandoEnfermo();
			managerJuego.GUISalvoEnfermo();
			managerJuego.ActualizarPuntaje(recompensaPorEnfermo);
		}
	}

	public bool EnfermoSubido()
	{
		return enfermoSubido;
	}

	public int CuantosEnfermosSalvo()
	{
		return enfermosSalvados;
	}

	public void Activar(bool activar)
	{
		activo = activar;
	}

	public void PausarContadorTiempo()
	{
		pausado = true;
	}

	public void QuitarPausaContadorTiempo()
	{
		pausado = false;
	}

	public void ContarTiempoVidaPeaton(bool contar)
	{
		contarTiempo = contar;
	}
}
