/*
 * Teaches accelerating and braking. Start adds the GUI panels to the base reset and clears acelero
 * and freno; these live on the shared singleton and would otherwise keep the last run's values.
 * The first stage waits for EstaMostrandoPaneles, shows the message and then plays the
 * accelerator/brake animation, and a press opens all four buttons, highlights button 0 and gives
 * control. The second stage needs an acceleration and then a stop, in that order, before the
 * congratulation and the move to Estado_MostrandoRotacion.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_MostrandoControles:Estado_Base,Estados_Tutorial
{
    /// <summary>
    /// Progress through the driving stage; freno can only become true after acelero.
    /// </summary>
    bool acelero;
    bool freno;
    private Estado_MostrandoControles(){acelero = freno = false;}
	public static readonly Estado_MostrandoControles Instancia = new Estado_MostrandoControles();

	public void Start(ManagerTutorial manager)
	{
        base.Start(manager);
        manager.MostrarPanelesGUI();
        acelero = freno = false;
	}

	public void Ejecutar(ManagerTutorial manager)
	{
        // esperando interaccion del jugador

        switch (etapa)
        {
                case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
                    
                    // Nothing is shown until EstaMostrandoPaneles reports true, and mostrarMSJ
                    // keeps the message from being sent twice.
                    if(!mostrarMSJ && manager.EstaMostrandoPaneles()) 
                    {
                        mostrarMSJ = true;

                        manager.mensajes.MostrarPanel();

                        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_AcelerarFrenar);
                   
                    }
                    if(!mostrarMask)
                    {
                        if(mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                        {
                            manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_ACELERADOR_FRENO);
                            mostrarMask = true;
                        }
                    }
                    else if(manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
                    {
                        manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_ACELERADOR_FRENO);
                        etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;
                        manager.mensajes.QuitarPanel();
                        manager.ActivarBotonNro(true, 0);
                        manager.ActivarBotonNro(true, 1);
                        manager.ActivarBotonNro(true, 2);
                        manager.ActivarBotonNro(true, 3);
                        // Only button 0 is highlighted at first; an acceleration moves the
                        // highlight to button 1.
                        manager.AnimarBotonNro(true, 0);
                        manager.ControlarAmbulancia(true);
                        manager.managerAmbulancia.PlaySoundArranque();
                        
                    }
                   break;
                case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
                if( !acelero && !freno)
                {
                    // Counts as accelerating when gearInput is at least 0.5 and the linear speed
                    // reaches 6. For example, gearInput 0.8 at speed 5 does not count yet.
                    if (!acelero && manager.carControlAmbulancia.gearInput >= 0.5f  && manager.managerAmbulancia.ModuloVelocidadLineal() >= 6f)
                    {
                        acelero = true;

                        manager.AnimarBotonNro(false, 0);
                        manager.AnimarBotonNro(true, 1);
                    }

                  
                }
                else if(!freno)
                {
                  
                    // Braking counts only with brakeInput at least 0.5 and the speed at 1 or less,
                    // so the ambulance must nearly stop. For example, brakeInput 0.6 at speed 2 is
                    // not enough.
                    if (manager.carControlAmbulancia.brakeInput >= 0.5f && manager.managerAmbulancia.ModuloVelocidadLineal() <= 1f)
                    {
                        freno = true;
                        
                        manager.AnimarBotonNro(false, 1);
                        
                    }
                   
                }
                else if (acelero && freno)
                {
                    // Reached on the call after freno is set, because the branches above exclude
                    // each other.
                    etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
                    MostrarFelicitacion(manager, CadenaMensajes.mensajeTutorial_Felicitacion_01);

                    manager.ActivarBotones(false);
                    manager.ControlarAmbulancia(false);
                    manager.ActivarCameraFollow(false);
                }
                break;


                case ETAPA.MOSTRANDO_MENSAJE_FINAL:
                if(manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    manager.CambiarEstado(Estado_MostrandoRotacion.Instancia);
                }
                break;
        }
	}

	void Estados_Tutorial.Salir (ManagerTutorial manager)
	{
        Salir(manager);
	}
}
