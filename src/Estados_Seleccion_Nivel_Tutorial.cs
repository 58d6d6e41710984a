/// <summary>
/// A state of the level-select tutorial; ManagerSeleccionNivel_Tutorial runs the current one.
/// </summary>
public interface Estados_Seleccion_Nivel_Tutorial
{
	void Start(ManagerSeleccionNivel_Tutorial manager);
	void Ejecutar(ManagerSeleccionNivel_Tutorial manager);
	void Salir(ManagerSeleccionNivel_Tutorial manager);
}
