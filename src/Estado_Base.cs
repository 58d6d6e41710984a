/*
 * Shared base for the tutorial states. Start locks the scene by turning off the buttons and
 * ambulance control, then rewinds the stage to MOSTRANDO_MENSAJE_INICIAL with both flags cleared.
 * Salir hides the message panel, and MostrarFelicitacion shows one.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public abstract class Estado_Base 
{

   protected enum ETAPA
   {
       MOSTRANDO_MENSAJE_INICIAL,
           ESPERANDO_INTERACCION_JUGADOR,
           MOSTRANDO_MENSAJE_FINAL
   }

   /// <summary>
   /// Per-stage flags: one records that the message was sent, the other that the animation was
   /// started.
   /// </summary>
   protected bool mostrarMSJ;
   protected bool mostrarMask;
   protected  ETAPA etapa;
    
    public void Start(ManagerTutorial manager)
    {
       
        manager.ActivarBotones(false);
        etapa = ETAPA.MOSTRANDO_MENSAJE_INICIAL;
        mostrarMSJ = false;
        mostrarMask = false;
        manager.ControlarAmbulancia(false);

    }

    public void Salir(ManagerTutorial manager)
    {
        manager.mensajes.QuitarPanel();
    }

    protected void MostrarFelicitacion(ManagerTutorial manager,string mensaje)
    {
        manager.mensajes.MostrarPanel();
        manager.mensajes.EnviarMensaje(mensaje);
    }
}
