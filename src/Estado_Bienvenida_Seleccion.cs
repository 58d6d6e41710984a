/*
 * First state of the level-selection tutorial, a three-stage machine advanced by Ejecutar. Start
 * shows the welcome panel, and a press after its animation closes it. The next call on which
 * FinalizoAnimacion is true opens the second message with the "NivelActivado" tablet sprite. A
 * final press hides the sprite and hands over to Estado_NivelBloqueado_Seleccion.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_Bienvenida_Seleccion:Estado_Base_Seleccion,Estados_Seleccion_Nivel_Tutorial
{
    private Estado_Bienvenida_Seleccion(){}
	public static readonly Estado_Bienvenida_Seleccion Instancia = new Estado_Bienvenida_Seleccion();

	public void Start(ManagerSeleccionNivel_Tutorial manager)
	{
        base.Start(manager);
        manager.mensajes.MostrarPanel();
        manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorialSeleccion_Bienvenida);
	}

    

	public void Ejecutar(ManagerSeleccionNivel_Tutorial manager)
	{
        switch (etapa)
        {
            case ETAPA_SELECCION.MOSTRANDO_MENSAJE_INICIAL:
                // Both conditions are needed, so a press made while the panel is still animating
                // is ignored.
                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                   manager.mensajes.QuitarPanel();
                   etapa = ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR;
                    
                }
                break;
            case ETAPA_SELECCION.ESPERANDO_INTERACCION_JUGADOR:
                // Waits until FinalizoAnimacion reports true again after QuitarPanel before
                // opening the next panel.
                if (manager.mensajes.FinalizoAnimacion())
                {
                    manager.mensajes.MostrarPanel();
                    manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Nivel_Bloqueado);
                    manager.mensajes.ActivarTabletSprite(true,"NivelActivado",false);
                    etapa = ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL;
                }
                break;
                
            case ETAPA_SELECCION.MOSTRANDO_MENSAJE_FINAL:
                if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    // Hides the sprite shown in the previous stage before switching.
                    manager.mensajes.ActivarTabletSprite(false,"NivelActivado",false);
                    manager.CambiarEstado(Estado_NivelBloqueado_Seleccion.Instancia);
                }
                break;
        }
	}

	void Estados_Seleccion_Nivel_Tutorial.Salir (ManagerSeleccionNivel_Tutorial manager)
	{
        Salir(manager);
	}
}
