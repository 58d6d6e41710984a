using UnityEngine;

/// <summary>
/// Base for tutorial selection states. Start clears both display flags, and Salir removes the
/// message panel.
/// </summary>
public abstract class Estado_Base_Seleccion {
	
	protected enum ETAPA_SELECCION{
		MOSTRANDO_MENSAJE_INICIAL,
		ESPERANDO_INTERACCION_JUGADOR,
		MOSTRANDO_MENSAJE_FINAL,
	}

	protected bool mostrarMSJ, mostrarMask;
	protected ETAPA_SELECCION etapa;
	
	public void Start(ManagerSeleccionNivel_Tutorial manager){
		
		mostrarMSJ = false;	
		mostrarMask = false;
	}
	
	public void Salir(ManagerSeleccionNivel_Tutorial manager){
		
		manager.mensajes.QuitarPanel();
	}
}
