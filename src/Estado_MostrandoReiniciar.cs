/*
 * Teaches the restart button, with Start also clearing desactivarCamara. The first stage shows the
 * Reiniciar message and animation, and a press opens buttons 2 and 3, turns on the follow camera
 * and highlights button 2. When YaPresionoReiniciar is true, control is locked and the
 * Reiniciar_Aclaracion message is shown. The last stage turns the follow camera off once the
 * ambulance nears the camera, then moves to Estado_MostrandoRadar on a press.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_MostrandoReiniciar:Estado_Base,Estados_Tutorial
{
    /// <summary>
    /// Set once the follow camera has been turned off in the last stage, so that
    /// ActivarCameraFollow(false) is not repeated on every call.
    /// </summary>
    bool desactivarCamara;
    private Estado_MostrandoReiniciar(){}
	public static readonly Estado_MostrandoReiniciar Instancia = new Estado_MostrandoReiniciar();



	public void Start(ManagerTutorial manager)
	{
        base.Start(manager);
        desactivarCamara = false;
	}

	public void Ejecutar(ManagerTutorial manager)
	{
        
        switch (etapa)
        {
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
                   if (!mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                    {
                        
                        mostrarMSJ = true;
                        manager.mensajes.MostrarPanel();
                        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Reiniciar);


                    }
                    if (!mostrarMask)
                    {
                        if (mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                        {
                            manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_REINICIAR);
                            mostrarMask = true;
                        }
                    }
                    else if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
                    {
                        manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_REINICIAR);
                        etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;

                        manager.mensajes.QuitarPanel();
                        // Only buttons 2 and 3 are enabled here, and ControlarAmbulancia is not
                        // turned back on in this state.
                        manager.ActivarBotonNro(true, 2);
                        manager.ActivarBotonNro(true, 3);
                        manager.ActivarCameraFollow(true);
                        manager.AnimarBotonNro(true, 2);

                    }
                break;
            case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
                if (manager.YaPresionoReiniciar())
                {
                    etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;

         
                    MostrarFelicitacion(manager, CadenaMensajes.mensajeTutorial_Reiniciar_Aclaracion);
                    manager.ActivarBotones(false);
                    manager.ControlarAmbulancia(false);
                    manager.AnimarBotonNro(false, 2);    


                }
                break;
                
            case ETAPA.MOSTRANDO_MENSAJE_FINAL:
                 
                 // Camera follow stays on during the message until the ambulance is within 12
                 // units of the camera. For example, at a distance of 15 it keeps following, and
                 // at 11 it stops.
                 if(!desactivarCamara && Vector3.Distance(manager.ambulanciaJugador.transform.position,manager.camaraPrincipal.transform.position) <= 12f)
                 {
                    manager.ActivarCameraFollow(false);
                    desactivarCamara = true;
                 }

                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {

                    manager.CambiarEstado(Estado_MostrandoRadar.Instancia);
                    // Turns the follow off for the case where the distance check never passed
                    // before the press.
                    manager.ActivarCameraFollow(false);
                    desactivarCamara = true;
                    
                }
                break;
        }

	}

	void Estados_Tutorial.Salir (ManagerTutorial manager)
	{
        Salir(manager);
	}
}
