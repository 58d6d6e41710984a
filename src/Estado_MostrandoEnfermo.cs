/*
 * Single-stage state that points out the patient. It shows the MostrarEnfermo message with the
 * "simbolo_X_radar" tablet sprite and then plays the radar animation. On a press with every
 * animation finished, it moves to Estado_Por_Dejar_Libre.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_MostrandoEnfermo:Estado_Base,Estados_Tutorial
{
    private Estado_MostrandoEnfermo(){}
	public static readonly Estado_MostrandoEnfermo Instancia = new Estado_MostrandoEnfermo();

	public void Ejecutar(ManagerTutorial manager)
	{
        switch(etapa)
        {
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:

                   // The message is sent only once; the animation then starts only after the
                   // message animation has finished.
                   if (!mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                    {

                        mostrarMSJ = true;
                        manager.mensajes.MostrarPanel();
                        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_MostrarEnfermo);
                        manager.mensajes.ActivarTabletSprite(true,"simbolo_X_radar",false);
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
                        manager.CambiarEstado(Estado_Por_Dejar_Libre.Instancia);

                    }
                break;
        }
	    
	}
    /// <summary>
    /// Hides the inherited Salir. Because this class declares it, the Estados_Tutorial.Salir call
    /// maps here, so the sprite is hidden whenever the state is left rather than inside Ejecutar.
    /// </summary>
    public new void Salir(ManagerTutorial manager)
    {
        base.Salir(manager);
        manager.mensajes.ActivarTabletSprite(false,"simbolo_X_radar",false);
    }
	void Estados_Tutorial.Start (ManagerTutorial manager)
	{
        Start(manager);
	}
}
