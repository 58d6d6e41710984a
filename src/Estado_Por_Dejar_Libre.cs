/*
 * Short bridge state. Once FinalizoAnimacion is true it shows the Comenzar message, and on a press
 * with both the message and texture animations finished it moves to Estado_Libre.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_Por_Dejar_Libre:Estado_Base,Estados_Tutorial
{
    private Estado_Por_Dejar_Libre(){}
	public static readonly Estado_Por_Dejar_Libre Instancia = new Estado_Por_Dejar_Libre();

	

	public void Ejecutar(ManagerTutorial manager)
	{
        switch(etapa)
        {
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
                    // mostrarMSJ selects the step: false sends the message and true waits for the
                    // press. The else keeps both steps from running on one call.
                    if (!mostrarMSJ)
                    {
                          if (manager.mensajes.FinalizoAnimacion())
                          {
                             mostrarMSJ = true;
                             manager.mensajes.MostrarPanel();
                             manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Comenzar);
                          }
                    }
                    else if (manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton() && manager.mensajes.FinalizoAnimacionTextura())
                    {
                        manager.CambiarEstado(Estado_Libre.Instancia);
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
