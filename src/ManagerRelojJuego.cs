using UnityEngine;

namespace DorteVel
{
	/// <summary>
	/// The HUD clock: while enabled it counts the level's playing time on its label (minutes:seconds).
	/// </summary>
	public class ManagerRelojJuego : MonoBehaviour
	{
		public UILabel labelReloj;

		private float tiempoJugado;

		void Update()
		{
			tiempoJugado += Time.deltaTime;
			int segundos = (int)tiempoJugado;
			labelReloj.text = (segundos / 60).ToString() + ":" + (segundos % 60).ToString("00");
		}
	}
}
