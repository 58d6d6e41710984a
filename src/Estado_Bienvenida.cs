/*
 * Opening state of the tutorial. Start runs the base reset and then opens the panel with the
 * welcome text; Ejecutar moves to Estado_MostrandoControles on the first button press.
 */
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class Estado_Bienvenida:Estado_Base,Estados_Tutorial
{
    private Estado_Bienvenida(){}
	public static readonly Estado_Bienvenida Instancia = new Estado_Bienvenida();

	public void Start(ManagerTutorial manager)
	{
        base.Start(manager);
		manager.mensajes.MostrarPanel();
		manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Bienvenida);
        
	}

    

	public void Ejecutar(ManagerTutorial manager)
	{
        // esperando interaccion del jugador con el mensaje
		if (manager.mensajes.PresionoBoton())
        {
            // Unlike the later states, there is no FinalizoAnimacion check here, and etapa is not
            // used.
            manager.CambiarEstado(Estado_MostrandoControles.Instancia);
        }
	}

	void Estados_Tutorial.Salir (ManagerTutorial manager)
	{
        Salir(manager);
	}
}
