/// <summary>
/// The texts that the notices, the level summary and both tutorials show.
/// </summary>
public static class CadenaMensajes
{
	// Resumen del nivel
	public static readonly string estrellasNecesarias = "Enfermos necesarios: ";
	public static readonly string nivelSuperado = "¡Nivel superado!";
	public static readonly string nivelNoSuperado = "Nivel no superado. ¡Inténtalo de nuevo!";

	// Desbloqueo de niveles
	public static readonly string desbloqueoInicio = "¡Desbloqueaste el nivel ";
	/// <summary>
	/// desbloqueoInicio ends in a space and desbloqueoFinal holds only the closing mark, so text
	/// put between them, such as a level number, completes the sentence.
	/// </summary>
	public static readonly string desbloqueoFinal = "!";
	public static readonly string managerNiveles_Ya_Desbloqueo = "Ya desbloqueaste un nivel.";
	public static readonly string managerNiveles_Esta_Desbloqueado = "El nivel 1 siempre está desbloqueado.";
	public static readonly string managerNiveles_Esta_Bloqueado_Anterior = "Primero debes desbloquear el nivel anterior.";
	/// <summary>
	/// These two texts name the two conditions for unlocking, passing the previous level and having
	/// enough gold, the same pair mensajeTutorial_Desbloquear_Nivel explains.
	/// </summary>
	public static readonly string managerNiveles_Falta_Superar_Anterior = "Primero debes superar el nivel anterior.";
	public static readonly string managerNiveles_Falta_Dinero = "No tienes suficiente oro para desbloquear este nivel.";

	// Tutorial de manejo
	public static readonly string mensajeTutorial_Bienvenida = "¡Bienvenido! Eres el conductor de la ambulancia. Te enseñaremos a manejarla.";
	/// <summary>
	/// Matches ManagerAmbulancia: the accelerate and brake buttons act only while held, through
	/// their press and release events.
	/// </summary>
	public static readonly string mensajeTutorial_AcelerarFrenar = "Mantén presionado el acelerador hasta tomar velocidad y luego frena hasta detenerte.";
	public static readonly string mensajeTutorial_Felicitacion_01 = "¡Muy bien! Ya sabes acelerar y frenar.";
	/// <summary>
	/// Tilt steers because ManagerAmbulancia feeds Input.acceleration.x, clamped to -1 to 1, into
	/// the steering.
	/// </summary>
	public static readonly string mensajeTutorial_DoblarAmbulancia = "Inclina el dispositivo hacia cada lado para doblar mientras avanzas.";
	public static readonly string mensajeTutorial_Felicitacion_02 = "¡Excelente! Ya sabes doblar hacia ambos lados.";
	public static readonly string mensajeTutorial_Reiniciar = "Si quedas atascado o volcado, presiona el botón de reinicio.";
	/// <summary>
	/// Describes ManagerAmbulancia.Reiniciar, which restores the start position and rotation and
	/// zeroes the velocity.
	/// </summary>
	public static readonly string mensajeTutorial_Reiniciar_Aclaracion = "La ambulancia vuelve a su lugar de partida, detenida y derecha.";
	public static readonly string mensajeTutorial_Radar = "El radar te muestra dónde está el hospital.";
	public static readonly string mensajeTutorial_MostrarEnfermo = "En el radar también ves al enfermo que te está llamando.";
	public static readonly string mensajeTutorial_Comenzar = "Ahora conduce libremente por la ciudad.";
	public static readonly string mensajeTutorial_Llamada_Recibida = "¡Recibiste una llamada! Busca al enfermo con el radar y toca al enfermo con la ambulancia.";
	/// <summary>
	/// ManagerAmbulancia hands any trigger it touches that is not tagged Hospital to SubirEnfermo,
	/// the step behind this text.
	/// </summary>
	public static readonly string mensajeTutorial_Enfermo_Salvado = "¡Subiste al enfermo a la ambulancia!";
	public static readonly string mensajeTutorial_Explicacion_Reloj = "El reloj muestra el tiempo que le queda al enfermo. ¡Apúrate!";
	public static readonly string mensajeTutorial_Explicacion_Choque = "Evita chocar: lleva al enfermo al hospital sano y salvo.";
	/// <summary>
	/// Estado_BajandoEnfermo shows this one; its button then saves JUGO_TUTORIAL and loads the
	/// level-select tutorial.
	/// </summary>
	public static readonly string mensajeTutorial_Final = "¡Dejaste al enfermo en el hospital! Terminaste el tutorial de manejo.";

	// Tutorial de seleccion de nivel
	public static readonly string mensajeTutorialSeleccion_Bienvenida = "Aquí eliges el nivel que quieres jugar.";
	/// <summary>
	/// The mensajeTutorial_ prefix also covers these level-select texts, so the section headers,
	/// not the names, tell the two tutorials apart.
	/// </summary>
	public static readonly string mensajeTutorial_Nivel_Bloqueado = "Los niveles con este candado están bloqueados.";
	public static readonly string mensajeTutorial_Nivel_Desbloqueado = "Los niveles con este símbolo ya están desbloqueados y puedes jugarlos.";
	public static readonly string mensajeTutorial_Desbloquear_Nivel = "Para desbloquear un nivel debes superar el anterior y pagarlo con el oro que ganas salvando enfermos.";
	public static readonly string mensajeTutorial_Obtener_Estrellas = "Cuantos más enfermos salves, más estrellas obtienes en cada nivel.";
	public static readonly string mensajeTutorialSeleccion_Completado = "¡Listo! Elige un nivel y comienza a salvar vidas.";
}
