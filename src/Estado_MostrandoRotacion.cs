/*
 * Teaches steering in both directions. Start stores the ambulance's forward vector as the
 * reference heading and clears the flags. The first stage shows the message and the "Tablet"
 * sprite, and a press gives full control, the follow camera and the turn panel. The second stage
 * records a left turn and a right turn, each a heading change of at least 5 degrees from the
 * reference while steering that way, and resets the reference after each one. With both turns done
 * it locks control and congratulates the player, and a press moves to Estado_MostrandoReiniciar.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_MostrandoRotacion:Estado_Base,Estados_Tutorial
{
    /// <summary>
    /// inicio marks that the message has been sent; this state uses it instead of mostrarMSJ.
    /// </summary>
    bool inicio;
    bool dobloIzq;
    bool dobloDer;
    /// <summary>
    /// Reference heading stored as a forward vector rather than an angle; turns are measured
    /// against it.
    /// </summary>
    Vector3 anguloOriginal;
    private Estado_MostrandoRotacion(){}
	public static readonly Estado_MostrandoRotacion Instancia = new Estado_MostrandoRotacion();



	public void Start(ManagerTutorial manager)
	{
        base.Start(manager);
        inicio = false; 
        dobloIzq = dobloDer = false;
        anguloOriginal = manager.ambulanciaJugador.transform.forward;
	}

	public void Ejecutar(ManagerTutorial manager)
	{


        switch (etapa)
        {
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:              
                    if (!inicio)
                    {
                        if (manager.mensajes.FinalizoAnimacion())
                        {
                            inicio = true;
                            manager.mensajes.MostrarPanel();
                            manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_DoblarAmbulancia);
                            manager.mensajes.ActivarSpriteRectangular(true, "Tablet", true);
                        }
                    }
                    else if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                    {
                        etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;

                        manager.mensajes.QuitarPanel();
                        manager.ActivarBotonNro(true, 0);
                        manager.ActivarBotonNro(true, 1);
                        manager.ActivarBotonNro(true, 2);
                        manager.ActivarBotonNro(true, 3);
                        manager.ControlarAmbulancia(true);
                        manager.ActivarCameraFollow(true);
                        manager.MostrarPanelGirar(true, true);
                    }

                
                break;
            case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
                       

                
                    // Vector3.Angle is unsigned, so the sign of the steering decides the side. For
                    // example, a 7 degree change with steerInput -0.3 marks the left turn, while
                    // the same change with steerInput 0.05 marks nothing.
                    if(!dobloIzq && Vector3.Angle(this.anguloOriginal,manager.ambulanciaJugador.transform.forward) >= 5.0f 
                                 && manager.carControlAmbulancia.steerInput <= -0.1f)
                    {
                        dobloIzq = true;
                        anguloOriginal  = manager.ambulanciaJugador.transform.forward;
                        // Passes true for each side still pending, right first and then left.
                        manager.MostrarPanelGirar(!dobloDer,!dobloIzq);
                    }

                    if(!dobloDer && Vector3.Angle(this.anguloOriginal,manager.ambulanciaJugador.transform.forward) >= 5.0f && 
                        manager.carControlAmbulancia.steerInput >= 0.1f)
                    {
                        dobloDer = true;
                        anguloOriginal  = manager.ambulanciaJugador.transform.forward;
                        manager.MostrarPanelGirar(!dobloDer,!dobloIzq);
                    }
                    // At full lock in a finished direction, the reference keeps following the
                    // heading. The opposite turn is then measured from where that steering left
                    // the ambulance, not from an older heading that is already 5 degrees away.
                    if(dobloDer && manager.carControlAmbulancia.steerInput >= 1f)
                    {
                        anguloOriginal =  manager.ambulanciaJugador.transform.forward;
                    }
                    if(dobloIzq && manager.carControlAmbulancia.steerInput <= -1f)
                    {
                        anguloOriginal =  manager.ambulanciaJugador.transform.forward;
                    }
                    // Can fire on the same call that records the second turn.
                    if(dobloDer && dobloIzq)
                   {
                        etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
        
                        MostrarFelicitacion(manager, CadenaMensajes.mensajeTutorial_Felicitacion_02);


                        manager.ActivarBotones(false);
                        manager.ControlarAmbulancia(false);
                        manager.mensajes.ActivarSpriteRectangular(false,"Tablet",false);
                        manager.ActivarCameraFollow(false);
                   }
               

                


                break;
            case ETAPA.MOSTRANDO_MENSAJE_FINAL:
                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    manager.CambiarEstado(Estado_MostrandoReiniciar.Instancia);
                }
                break;
        }

	}

	void Estados_Tutorial.Salir (ManagerTutorial manager)
	{
        Salir(manager);
	}
}
