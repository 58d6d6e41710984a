/*
 * Holds each level's lock, completion and star data read from PlayerPrefs, and decides whether the
 * player may unlock a level, showing a notice through avisos either way. CargarDatos fills the
 * array only once, the first time PuedeDesbloquearNivel calls it. PuedeDesbloquearOtroNivel sets a
 * flag that, when true, makes every unlock request fail.
 */
using UnityEngine;
using UnitySteer;

public class ManagerNiveles : MonoBehaviour {
	private struct nivel {
		public bool bloqueado;
		public string nombreNivel;
		public int nroNivel;
		/// <summary>
		/// Stored as an int; only the value 1 counts as completed.
		/// </summary>
		public int fueSuperado;
		public int cantEstrellas;
	};
	private nivel[] niveles;
	private bool cargoDatos = false;
	private bool yaDesbloqueoUnNivel = false;

	private string claveNivelBloqueado = "ESTA_BLOQUEADO";
	private string claveNivelSuperado = "_NIVEL_SUPERADO";
	private string claveCantEstrellas = "_CANT_ESTRELLAS";
	private string claveCantNiveles = "CANT_NIVELES";

	public ManagerAvisosJuego avisos;
	public int cantNiveles = 10;

	// Use this for initialization
	void Start () {
		cargoDatos = yaDesbloqueoUnNivel = false;
		PlayerPrefs.SetInt(claveCantNiveles, cantNiveles);
		PlayerPrefs.Save();
	}
	
	public void PuedeDesbloquearOtroNivel(bool puede)
	{
		yaDesbloqueoUnNivel = puede;
	}

	public void CargarDatos()
	{
		if(!cargoDatos)
		{
			niveles = new nivel[cantNiveles];
			for(int i=0;i<cantNiveles;i++)
			{
				// Keys are a prefix plus the 1-based level number: index 2 reads
				// "ESTA_BLOQUEADO3". A missing key gives 0, so a level counts as unlocked unless 1
				// is stored.
				int bloqueado = PlayerPrefs.GetInt(claveNivelBloqueado + (i + 1).ToString());
				if(bloqueado == 1)
				{
					niveles[i].bloqueado = true;
				}
				else
				{
					niveles[i].bloqueado = false;
				}
				
				niveles[i].nombreNivel = claveNivelBloqueado + (i+1).ToString();
				niveles[i].nroNivel = i+1;
				niveles[i].fueSuperado = PlayerPrefs.GetInt(claveNivelSuperado + (i+1).ToString());
				niveles[i].cantEstrellas = PlayerPrefs.GetInt(claveCantEstrellas + (i+1).ToString());
			}
			
			cargoDatos = true;
			// Level 1 is always unlocked, whatever is stored. With cantNiveles at 0 the array is
			// empty and this index throws.
			niveles[0].bloqueado = false;
		}
	}
	
	public bool PuedeDesbloquearNivel(int nroNivel, decimal dineroNecesario, decimal dineroDisponible)
	{
		// nroMSJ counts the checks passed before one fails, and that count picks the message.
		// Example: level 3 requested, level 2 unlocked but not completed, so it stops at 3 and
		// shows the "complete previous level" notice.
		int nroMSJ = 0;
		CargarDatos();
		if(!yaDesbloqueoUnNivel)
		{
			nroMSJ++;
			// Only can unlock the next level
			if(nroNivel > 1)
			{
				nroMSJ++;
				// Si el nivel anterior ya fue desbloqueado
				if(!niveles[nroNivel-2].bloqueado)
				{
					nroMSJ++;
					// Si el nivel anterior fue superado
					if(niveles[nroNivel-2].fueSuperado == 1)
					{
						nroMSJ++;
						// Si el dinero disponible es mayor al necesario para desbloquear el nivel
						if(dineroDisponible >= dineroNecesario)
						{
							// On success the method only shows the notice; nothing is written to
							// PlayerPrefs or to the flags here.
							avisos.PlayAnimation(CadenaMensajes.desbloqueoInicio + nroNivel.ToString() + CadenaMensajes.desbloqueoFinal);							
							return true;
						}
					}
				}
			}
		}
		string msj = string.Empty;
		
		switch(nroMSJ)
		{
		case 0:
			msj = CadenaMensajes.managerNiveles_Ya_Desbloqueo;
			break;
		case 1:msj = CadenaMensajes.managerNiveles_Esta_Desbloqueado;
			break;
		case 2:msj = CadenaMensajes.managerNiveles_Esta_Bloqueado_Anterior;
			break;
		case 3:msj = CadenaMensajes.managerNiveles_Falta_Superar_Anterior;
			break;
		case 4:msj = CadenaMensajes.managerNiveles_Falta_Dinero;
			break;
		}			
		
		avisos.PlayAnimation(msj);
		return false;
	}
}
