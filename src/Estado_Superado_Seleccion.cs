/*
 * Last state of the selection tutorial. It shows the Obtener_Estrellas message and closes it on a
 * press, then shows the Completado message. On the final press it closes the panel, loads
 * "Escena_Seleccion_De_Nivel" and fades out the music.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_Superado_Seleccion:Estado_Base_Seleccion,Estados_Seleccion_Nivel_Tutorial
{

    bool ejecutar = true;
    private Estado_Superado_Seleccion(){}
	public static readonly Estado_Superado_Seleccion Instancia = new Estado_Superado_Seleccion();

	public void Ejecutar(ManagerSeleccionNivel_Tutorial manager)
	{

        


        if (ejecutar)
        {
            switch (etapa)
            {
                case ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL:
                    // Opens the first message without waiting for a press.
                    if (manager.mensajes.FinalizoAnimacion())
                    {
                        manager.mensajes.MostrarPanel();
                        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Obtener_Estrellas);
                        etapa = ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR;
                    }
                    break;
                case ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR:
                    // Requiring both conditions keeps a press made during the panel animation from
                    // skipping the message.
                    if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                    {
                        manager.mensajes.QuitarPanel();
                        etapa = ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL;
                        // In this state, mostrarMSJ set to true means the completion message is
                        // still pending.
                        mostrarMSJ = true;
                    }
                    break;
                 case ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL:
                    // The final stage has two steps: first it waits for FinalizoAnimacion, opens
                    // the completion message and clears mostrarMSJ; then it waits for a press.
                    if (mostrarMSJ)
                    {
                       if (manager.mensajes.FinalizoAnimacion())
                       {
                          manager.mensajes.MostrarPanel();
                          manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorialSeleccion_Completado);
                          mostrarMSJ = false;
                       }
                    }
                    else if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                    {
                        manager.mensajes.QuitarPanel();
                        // No CambiarEstado follows, so afterwards etapa stays at
                        // MOSTRANDO_MENSAJE_FINAL with mostrarMSJ false.
                        manager.CargarNivel("Escena_Seleccion_De_Nivel");
                        manager.PlayMusicFadeOut();

                    }
                    break;
            }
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
