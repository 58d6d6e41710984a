using UnityEngine;

/// <summary>
/// Last driving state: after the drop-off it shows the closing message; on the button it saves
/// JUGO_TUTORIAL, which the main menu reads, notifies the tutorial achievement and loads the
/// level-select tutorial.
/// </summary>
public class Estado_BajandoEnfermo:Estado_Base,Estados_Tutorial
{
    private Estado_BajandoEnfermo(){}
	public static readonly Estado_BajandoEnfermo Instancia = new Estado_BajandoEnfermo();

	private const string claveTutorial = "JUGO_TUTORIAL";

	public void Ejecutar(ManagerTutorial manager)
	{
        switch (etapa)
        {
            case ETAPA.MOSTRANDO_MENSAJE_INICIAL:
                if (!mostrarMSJ && manager.mensajes.FinalizoAnimacion())
                {
                    mostrarMSJ = true;
                    manager.mensajes.MostrarPanel();
                    manager.mensajes.EnviarMensaje(CadenaMensajes.mensajeTutorial_Final);
                }
                else if (mostrarMSJ && manager.mensajes.FinalizoAnimacion() && manager.mensajes.PresionoBoton())
                {
                    etapa = ETAPA.MOSTRANDO_MENSAJE_FINAL;
                    PlayerPrefs.SetInt(claveTutorial, 1);
                    Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_TUTORIAL_COMPLETED);
                    PlayerPrefs.Save();
                    manager.mensajes.QuitarPanel();
                    manager.CargarNivel("Escena_Tutorial_Seleccion_Nivel");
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
