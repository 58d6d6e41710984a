/*
 * Runs after the patient is aboard. The first stage shows the Explicacion_Reloj message and the
 * clock animation, and a press closes both. The second stage opens the Explicacion_Choque message
 * once FinalizoAnimacion is true. In the last stage, a press gives back full control, resumes the
 * pedestrian time counter and turns on the siren, while BajoEnfermo, checked on each call,
 * switches to Estado_BajandoEnfermo.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_SubidoEnfermo:Estado_Base,Estados_Tutorial
{
    private Estado_SubidoEnfermo(){}
	public static readonly Estado_SubidoEnfermo Instancia = new Estado_SubidoEnfermo();

	

	public void Ejecutar(ManagerTutorial manager)
	{
        switch (etapa)
        {
           
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:

                if (!mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                {
                    mostrarMSJ = true;
                    manager.mensajes.MostrarPanel();
                    manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Explicacion_Reloj);
                   

                }
                if (!mostrarMask)
                {
                    if (mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                    {
                        manager.mensajes.Animar(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RELOJ);
                        mostrarMask = true;
                    }
                }
                else if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
                {
                    manager.mensajes.QuitarAnimacion(MensajesTutorial.NRO_ANIMACION.MOSTRANDO_RELOJ);
                    manager.mensajes.QuitarPanel();
                    etapa = ETAPA.ESPERANDO_INTERACCION_JUGADOR;
                    
                }
                break;
          
            case ETAPA.ESPERANDO_INTERACCION_JUGADOR:
                    
                    // No press is needed; the second message follows as soon as FinalizoAnimacion
                    // is true.
                    if (manager.mensajes.FinalizoAnimacion())
                    {
                        
                        manager.mensajes.MostrarPanel();
                        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Explicacion_Choque);
                        etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
                    }

                break;
             case ETAPA.MOSTRANDO_MENSAJE_FINAL:


                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    // No flag records that this block has run, so it repeats whenever the
                    // animation is finished and the button is pressed during this stage.
                    manager.ControlarAmbulancia(true);
                    manager.ActivarCameraFollow(true);
                    manager.ActivarBotonNro(true, 0);
                    manager.ActivarBotonNro(true, 1);
                    manager.ActivarBotonNro(true, 2);
                    manager.ActivarBotonNro(true, 3);
                    manager.managerPeatones.QuitarPausaContadorTiempo();
                    manager.managerPeatones.ContarTiempoVidaPeaton(false);
                    manager.mensajes.QuitarPanel();
                    manager.managerAmbulancia.ActivarSirena(true);
                       
                }
                // This check is not gated on the press: BajoEnfermo can switch state on any call
                // of this stage, including the call that gave control back.
                if(manager.BajoEnfermo())
                {
                    manager.ActivarPuntaje(false);
                    manager.ActivarCameraFollow(false);
                    manager.CambiarEstado(Estado_BajandoEnfermo.Instancia);
                }
                    
                break;
      
        }

	}

	/// <summary>
	/// Because it is declared here, Estados_Tutorial.Salir maps to it, so leaving this state runs
	/// nothing. The base Salir is hidden, and the panel is not removed.
	/// </summary>
	public new void Salir (ManagerTutorial manager)
	{
       
	}

	void Estados_Tutorial.Start (ManagerTutorial manager)
	{
        Start(manager);
	}
}
