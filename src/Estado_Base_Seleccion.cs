using UnityEngine;

/// <summary>
/// Base for tutorial selection states. Each subclass is a single shared instance, so Start resets
/// the stage and both display flags; Salir removes the message panel.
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
		
		etapa = ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL;
		mostrarMSJ = false;	
		mostrarMask = false;
	}
	
	public void Salir(ManagerSeleccionNivel_Tutorial manager){
		
		manager.mensajes.QuitarPanel();
	}
}
