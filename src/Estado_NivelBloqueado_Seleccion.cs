/*
 * Two-stage state of the selection tutorial. After FinalizoAnimacion is true it shows the
 * Nivel_Desbloqueado message with the "NivelDesactivado" tablet sprite. On a press after that
 * animation, it closes the panel, hides the sprite and moves to Estado_Desbloqueo_Seleccion.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_NivelBloqueado_Seleccion:Estado_Base_Seleccion,Estados_Seleccion_Nivel_Tutorial
{
    private Estado_NivelBloqueado_Seleccion(){}
	public static readonly Estado_NivelBloqueado_Seleccion Instancia = new Estado_NivelBloqueado_Seleccion();

	public void Ejecutar(ManagerSeleccionNivel_Tutorial manager)
	{
        switch (etapa)
        {
            case ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL:
                // No press is needed here; the message opens as soon as FinalizoAnimacion is true.
                if (manager.mensajes.FinalizoAnimacion())
                {
                    manager.mensajes.MostrarPanel();
                    manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Nivel_Desbloqueado);
                    manager.mensajes.ActivarTabletSprite(true, "NivelDesactivado", false);
                    etapa = ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR;
                }
                break;
            case ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR:
                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    // The panel and sprite are cleared before the switch; the next state opens its
                    // own panel once FinalizoAnimacion is true.
                    manager.mensajes.QuitarPanel();
                    manager.mensajes.ActivarTabletSprite(false, "NivelDesactivado", false);
                    manager.CambiarEstado(Estado_Desbloqueo_Seleccion.Instancia);
                }
                break;
                
              
        }
		
	}

    void Estados_Seleccion_Nivel_Tutorial.Start(ManagerSeleccionNivel_Tutorial manager)
    {
        Start(manager);
    }

	void Estados_Seleccion_Nivel_Tutorial.Salir (ManagerSeleccionNivel_Tutorial manager)
	{
        Salir(manager);
	}
}
