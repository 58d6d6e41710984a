/*
 * Free-driving part of the tutorial, where the player must pick up a patient. Ejecutar first shows
 * the Llamada_Recibida message, then hands over full control: the ambulance, the follow camera,
 * all four buttons and managerPeatones enabled. This lasts until SubioEnfermo reports true; then
 * everything is locked again, the time counter is paused and the Enfermo_Salvado message is shown.
 * A press then moves to Estado_SubidoEnfermo.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_Libre:Estado_Base,Estados_Tutorial
{
    private Estado_Libre(){}
	public static readonly Estado_Libre Instancia = new Estado_Libre();


	

	public void Ejecutar(ManagerTutorial manager)
	{
        switch(etapa)
        {
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:

                    // mostrarMSJ splits this stage in two: the first pass sends the message, and
                    // later passes wait for the press.
                    if (!mostrarMSJ )
                    {
                        if (manager.mensajes.FinalizoAnimacion())
                        {

                            mostrarMSJ = true;
                            manager.mensajes.MostrarPanel();
                            manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Llamada_Recibida);
                            manager.managerPeatones.enabled = true;
                        }
                    }
                    else if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
                    {
                        
                        // Requires the panel animation, the press and FinalizoAnimacionTextura all
                        // at once; if any one is missing, the stage keeps waiting.
                        manager.mensajes.QuitarPanel();
                        etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;

                        manager.ControlarAmbulancia(true);
                        manager.ActivarCameraFollow(true);
                        manager.ActivarBotonNro(true, 0);
                        manager.ActivarBotonNro(true, 1);
                        manager.ActivarBotonNro(true, 2);
                        manager.ActivarBotonNro(true, 3);
                        manager.managerPeatones.enabled = true;
                    }
                break;
            case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
                    
                    // Only this condition ends free driving; nothing else is checked in this
                    // stage.
                    if(manager.SubioEnfermo())
                    {
                        etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
                    
                        // Reverses each enable made when the previous stage handed over control.
                        manager.ControlarAmbulancia(false);
                        manager.ActivarCameraFollow(false);
                        manager.ActivarBotonNro(false, 0);
                        manager.ActivarBotonNro(false, 1);
                        manager.ActivarBotonNro(false, 2);
                        manager.ActivarBotonNro(false, 3);
                        // Estado_SubidoEnfermo resumes this counter later with
                        // QuitarPausaContadorTiempo.
                        manager.managerPeatones.PausarContadorTiempo();
                        manager.mensajes.MostrarPanel();
                        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Enfermo_Salvado);
                    }
                  
                break;
             case ETAPA.MOSTRANDO_MENSAJE_FINAL:
                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    manager.CambiarEstado(Estado_SubidoEnfermo.Instancia);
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
