using UnityEngine;

/// <summary>
/// The player's ambulance: the accelerate and brake buttons (held) and the device's tilt reach
/// CarControl only while control is allowed; the restart button puts it back at its start. Touching
/// the calling patient takes them aboard, touching the hospital leaves them there.
/// </summary>
public class ManagerAmbulancia : MonoBehaviour
{
	public Manager_Peatones managerPeatones;

	public AudioSource sonidoArranque, sonidoSirena;

	public string tagHospital = "Hospital";

	private CarControl carControl;

	private bool sePuedeControlar, sinMovimiento, acelerando, frenando;

	private Vector3 posicionInicial;

	private Quaternion rotacionInicial;

	void Awake()
	{
		carControl = GetComponent<CarControl>();
		posicionInicial = transform.position;
		rotacionInicial = transform.rotation;
	}

	void Update()
	{
		if (!sePuedeControlar)
		{
			return;
		}
		carControl.gearInput = (acelerando && !sinMovimiento) ? 1f : 0f;
		carControl.brakeInput = (frenando || sinMovimiento) ? 1f : 0f;
		carControl.steerInput = Mathf.Clamp(Input.acceleration.x, -1f, 1f);
	}

	/// <summary>Without control the inputs are dropped and the ambulance brakes.</summary>
	public void SePuedeControlar(bool sePuede)
	{
		sePuedeControlar = sePuede;
		sinMovimiento = false;
		if (!sePuede)
		{
			acelerando = frenando = false;
			carControl.gearInput = 0f;
			carControl.steerInput = 0f;
			carControl.brakeInput = 1f;
		}
	}

	/// <summary>Control is allowed while the ambulance is held still.</summary>
	public void SePuedeControlarSinMovimiento(bool sePuede)
	{
		SePuedeControlar(sePuede);
		sinMovimiento = sePuede;
	}

	public void PresionarAcelerador()
	{
		acelerando = true;
	}

	public void SoltarAcelerador()
	{
		acelerando = false;
	}

	public void PresionarFreno()
	{
		frenando = true;
	}

	public void SoltarFreno()
	{
		frenando = false;
	}

	public void Reiniciar()
	{
		transform.position = posicionInicial;
		transform.rotation = rotacionInicial;
		rigidbody.velocity = Vector3.zero;
	}

	public float ModuloVelocidadLineal()
	{
		return rigidbody.velocity.magnitude;
	}

	public void PlaySoundArranque()
	{
		sonidoArranque.Play();
	}

	public void ActivarSirena(bool activar)
	{
		if (activar)
		{
			sonidoSirena.Play();
		}
		else
		{
			sonidoSirena.Stop();
		}
	}

	void OnTriggerEnter(Collider otro)
	{
		if (otro.tag == tagHospital)
		{
			managerPeatones.BajarEnfermo();
		}
		else
		{
			managerPeatones.SubirEnfermo(otro.gameObject);
		}
	}
}
