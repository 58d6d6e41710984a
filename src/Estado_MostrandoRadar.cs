/*
 * Single-stage state that introduces the radar. It shows the Radar message with the
 * "simbolo_O_radar" sprite and then the radar animation. On a press with both animations finished,
 * it removes the animation, switches to Estado_MostrandoEnfermo and hides the sprite.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_MostrandoRadar:Estado_Base,Estados_Tutorial
{
    private Estado_MostrandoRadar(){}
	public static readonly Estado_MostrandoRadar Instancia = new Estado_MostrandoRadar();


	

	public void Ejecutar(ManagerTutorial manager)
	{
        switch(etapa)
        {
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:

                   // Both blocks run on every call of this stage: the first sends the message
                   // once, and the second starts the animation once the message animation has
                   // finished.
                   if (!mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                    {

                        mostrarMSJ = true;
                        manager.mensajes.MostrarPanel();
                        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Radar);
                        manager.mensajes.ActivarTabletSprite(true,"simbolo_O_radar",false);


                    }
                    if (!mostrarMask)
                    {
                        if (mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                        {
                            manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RADAR);
                            mostrarMask = true;
                        }
                    }
                    else if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
                    {
                        manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RADAR);
                        manager.CambiarEstado(Estado_MostrandoEnfermo.Instancia);
                        // The sprite is hidden after CambiarEstado, within the same call;
                        // Estado_MostrandoEnfermo then shows its own sprite.
                        manager.mensajes.ActivarTabletSprite(false,"simbolo_O_radar",false);
                    }
                break;
        }
	}

	void Estados_Tutorial.Start (ManagerTutorial manager)
	{
        Start(manager);
	}

	void Estados_Tutorial.Salir (ManagerTutorial manager)
	{
        Salir(manager);
	}
}
