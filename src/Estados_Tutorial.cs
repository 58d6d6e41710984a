/// <summary>
/// A state of the driving tutorial; ManagerTutorial runs the current one.
/// </summary>
public interface Estados_Tutorial
{
	void Start(ManagerTutorial manager);
	void Ejecutar(ManagerTutorial manager);
	void Salir(ManagerTutorial manager);
}
