/*
 * Two-stage state of the selection tutorial. Once FinalizoAnimacion is true it shows the unlock
 * message, and a button press after that message's animation moves to Estado_Superado_Seleccion.
 * Start and Salir are the inherited ones, reached through explicit interface forwarding.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_Desbloqueo_Seleccion:Estado_Base_Seleccion,Estados_Seleccion_Nivel_Tutorial
{
    private Estado_Desbloqueo_Seleccion(){}
	public static readonly Estado_Desbloqueo_Seleccion Instancia = new Estado_Desbloqueo_Seleccion();

	public void Ejecutar(ManagerSeleccionNivel_Tutorial manager)
	{

        switch (etapa)
        {
            case ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL:
                // No press is needed to enter this stage; the message opens as soon as
                // FinalizoAnimacion is true, which can be on the very first call.
                if(manager.mensajes.FinalizoAnimacion())
                {
                   manager.mensajes.MostrarPanel();
                   manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Desbloquear_Nivel);
                   etapa = ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR;
                }
                break;
            case ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR:
                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    manager.CambiarEstado(Estado_Superado_Seleccion.Instancia);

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
