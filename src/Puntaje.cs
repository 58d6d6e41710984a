using UnityEngine;

namespace DorteVel
{
	/// <summary>
	/// The gold score: credits what the player earns with the billing service, shows the balance and
	/// notifies each gold achievement when the balance reaches its amount.
	/// </summary>
	public class Puntaje : MonoBehaviour
	{
		public UILabel labelPuntaje;

		private const string moneda = "gold";

		public void ActualizarPuntaje(decimal puntajeAModificar)
		{
			decimal anterior = Unibiller.GetCurrencyBalance(moneda);
			Unibiller.CreditBalance(moneda, puntajeAModificar);
			decimal actual = Unibiller.GetCurrencyBalance(moneda);
			labelPuntaje.text = actual.ToString("0");

			NotificarSiAlcanzo(anterior, actual, AchivmentList.GOLDA_A_AMOUNT, AchivmentList.GOLD_A_COLLECTED);
			NotificarSiAlcanzo(anterior, actual, AchivmentList.GOLDA_B_AMOUNT, AchivmentList.GOLD_B_COLLECTED);
			NotificarSiAlcanzo(anterior, actual, AchivmentList.GOLDA_C_AMOUNT, AchivmentList.GOLD_C_COLLECTED);
			NotificarSiAlcanzo(anterior, actual, AchivmentList.GOLDA_D_AMOUNT, AchivmentList.GOLD_D_COLLECTED);
		}

		private void NotificarSiAlcanzo(decimal anterior, decimal actual, decimal cantidad, string logro)
		{
			if (anterior < cantidad && actual >= cantidad)
			{
				Singleton<Achivment>.Instance.doNotify(logro);
			}
		}
	}
}
