// The scenes, laid out in code as the Unity editor would have saved them: the objects, their
// components and inspector values that the game's scripts need. Missing art is left out: objects
// are blank placeholders that hold positions and widget values.
using UnityEngine;
using DorteVel;

public static class Escenas
{
	/// <summary>
	/// Cargar switches on these four names, so a scene loaded by any other name falls through to
	/// the level layout; Estado_BajandoEnfermo loads the level-select tutorial by the same literal
	/// text as TutorialSeleccion.
	/// </summary>
	public const string MenuPrincipal = "Escena_Menu_Principal";
	public const string SeleccionDeNivel = "Escena_Seleccion_De_Nivel";
	public const string TutorialManejo = "Escena_Tutorial_build";
	public const string TutorialSeleccion = "Escena_Tutorial_Seleccion_Nivel";

	/// <summary>Index 0 the main menu, 1 to 10 the levels (ManagerJuego keys its progress by it), then the rest.</summary>
	public static readonly string[] Build =
	{
		MenuPrincipal, "Nivel_1", "Nivel_2", "Nivel_3", "Nivel_4", "Nivel_5", "Nivel_6", "Nivel_7", "Nivel_8", "Nivel_9", "Nivel_10",
		SeleccionDeNivel, TutorialManejo, TutorialSeleccion
	};

	/// <summary>
	/// Must run before the first Application.LoadLevel, as Program.Main does: it hands Engine the
	/// build order and Cargar as the callback that lays a scene out.
	/// </summary>
	public static void Preparar()
	{
		Engine.BuildList = Build;
		Engine.LayOut = Cargar;
	}

	/// <summary>
	/// Only the four named scenes have their own layout; every other name, Nivel_1 to Nivel_10,
	/// reaches Nivel with Application.loadedLevel, so the level number comes from the scene's index
	/// in Build, e.g. 3 for Nivel_3, not from its name.
	/// </summary>
	static void Cargar(string escena)
	{
		switch (escena)
		{
			case MenuPrincipal: Menu(); break;
			case SeleccionDeNivel: Seleccion(); break;
			case TutorialManejo: Tutorial(); break;
			case TutorialSeleccion: TutorialDeSeleccion(); break;
			default: Nivel(Application.loadedLevel); break;
		}
	}

	/// <summary>
	/// Every object in these scenes comes from here: it is placed in world space, tagged only when
	/// a tag is given so the default stays otherwise, and deactivated last, so an inactive object
	/// is still fully named and positioned.
	/// </summary>
	static GameObject Obj(string nombre, float x = 0, float y = 0, float z = 0, string tag = null, bool activo = true)
	{
		var go = new GameObject(nombre);
		go.transform.position = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		go.SetActive(activo);
		return go;
	}

	static GameObject Hijo(GameObject padre, string nombre, bool activo = true)
	{
		var go = Obj(nombre, activo: activo);
		go.transform.parent = padre.transform;
		return go;
	}

	static Transform Pos(string nombre, float x, float y) => Obj(nombre, x, y).transform;
	static UIPanel Panel(string nombre, float x = 0, float y = 0, bool activo = true) => Obj(nombre, x, y, activo: activo).AddComponent<UIPanel>();
	static UILabel Label(string nombre) => Obj(nombre).AddComponent<UILabel>();
	static UICamera CamaraNGUI() => Obj("CamaraNGUI").AddComponent<UICamera>();

	/// <summary>
	/// Each scene that has music builds its own: the MusicManager shares its object with an
	/// AudioSource holding the clip and a fade_volumen_global.
	/// </summary>
	static MusicManager Musica()
	{
		var go = Obj("Musica");
		go.AddComponent<AudioSource>().clip = new AudioClip("musica");
		go.AddComponent<fade_volumen_global>();
		return go.AddComponent<MusicManager>();
	}

	/// <summary>
	/// Each callback is added only when given, so BotonSirena in the tutorial gets none; presion
	/// and suelta feed onPress and onRelease, which is how a held button works, e.g. pressing sets
	/// ManagerAmbulancia's acelerando and releasing clears it.
	/// </summary>
	static UIButton Boton(string nombre, EventDelegate.Callback click = null, EventDelegate.Callback presion = null, EventDelegate.Callback suelta = null)
	{
		var boton = Obj(nombre).AddComponent<UIButton>();
		if (click != null) EventDelegate.Add(boton.onClick, click);
		if (presion != null) EventDelegate.Add(boton.onPress, presion);
		if (suelta != null) EventDelegate.Add(boton.onRelease, suelta);
		return boton;
	}

	static ManagerAvisosJuego Avisos()
	{
		// The object starts at (0, 30), the out position, and carries the label itself, so when
		// PlayAnimation tweens this object to PosicionInAvisos at (0, 10) the text slides with it.
		var go = Obj("Avisos", 0, 30);
		var avisos = go.AddComponent<ManagerAvisosJuego>();
		avisos.labelAviso = go.AddComponent<UILabel>();
		avisos.posicionIn = Pos("PosicionInAvisos", 0, 10);
		avisos.posicionOut = Pos("PosicionOutAvisos", 0, 30);
		return avisos;
	}

	/// <summary>
	/// The menu starts with the initial and background panels at PosicionIn (0, 0), the options
	/// panel at x 20 as at PosicionOut, and the exit panel hidden.
	/// </summary>
	static void Menu()
	{
		Obj("Logros").AddComponent<AchievmentManager>();
		Obj("Anuncios").AddComponent<AdmobAdListener>();
		Obj("Orientacion").AddComponent<DeviceOrientation>();
		var menu = Obj("Menu").AddComponent<ManagerMenuPrincipal>();
		menu.camaraNGUI = CamaraNGUI();
		menu.musicManager = Musica();
		menu.posicionIn = Pos("PosicionIn", 0, 0);
		menu.posicionOut = Pos("PosicionOut", 20, 0);
		menu.posicionOutPanelPrincipal = Pos("PosicionOutPanelPrincipal", -20, 0);
		menu.panelFondo = Panel("PanelFondo");
		menu.panelOpciones = Panel("PanelOpciones", 20);
		menu.panelInicial = Panel("PanelInicial");
		menu.sliderVolumen = Obj("SliderVolumen").AddComponent<UIProgressBar>();
		menu.exitPanel = Obj("ExitPanel", activo: false);
	}

	static void Seleccion()
	{
		Obj("Anuncios").AddComponent<AdmobAdListener>();
		var seleccion = Obj("Seleccion").AddComponent<ManagerSeleccionNivel>();
		seleccion.camaraNGUI = CamaraNGUI();
		seleccion.musicManager = Musica();
		seleccion.panelFondo = Panel("PanelFondo");
		seleccion.panelSeleccionNivel = Panel("PanelSeleccionNivel");
		seleccion.posicionIn = Pos("PosicionIn", 0, 0);
		seleccion.posicionOut = Pos("PosicionOut", 20, 0);
		seleccion.posicionOutPanelPrincipal = Pos("PosicionOutPanelPrincipal", -20, 0);
		Obj("Niveles").AddComponent<ManagerNiveles>().avisos = Avisos();
	}

	/// <summary>The ambulance (tag Jugador) with its car physics, sounds and a collider.</summary>
	static ManagerAmbulancia Ambulancia(Manager_Peatones peatones)
	{
		// The Hospital object's tag equals ManagerAmbulancia.tagHospital's default, so touching it
		// calls BajarEnfermo while any other trigger goes to SubirEnfermo; the hospital sits at z
		// -40, the patients at z 30.
		var go = Obj("Ambulancia", tag: "Jugador");
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>();
		go.AddComponent<CarControl>();
		// ManagerAmbulancia comes after CarControl because its Awake fetches CarControl and
		// records the start pose; the object is still at the origin then, so Reiniciar returns the
		// ambulance to (0, 0, 0).
		var ambulancia = go.AddComponent<ManagerAmbulancia>();
		ambulancia.managerPeatones = peatones;
		ambulancia.sonidoArranque = Hijo(go, "SonidoArranque").AddComponent<AudioSource>();
		ambulancia.sonidoSirena = Hijo(go, "SonidoSirena").AddComponent<AudioSource>();
		Obj("Hospital", 0, 0, -40, "Hospital").AddComponent<Collider>();
		return ambulancia;
	}

	static Manager_Peatones Peatones(int cantidad, float tiempoVida)
	{
		// The patient array is exactly cantidad long; patients start inactive and 10 apart along x
		// at z 30, so with three they are at x 0, 10 and 20.
		var peatones = Obj("Peatones").AddComponent<Manager_Peatones>();
		peatones.cant_enfermos_en_nivel = cantidad;
		peatones.tiempoVidaEnfermo = tiempoVida;
		peatones.enfermos = new GameObject[cantidad];
		for (int i = 0; i < cantidad; i++)
		{
			peatones.enfermos[i] = Obj("Enfermo" + (i + 1), 10 * i, 0, 30, activo: false);
			peatones.enfermos[i].AddComponent<Collider>();
		}
		return peatones;
	}

	/// <summary>A level: build index 1 to 10; all share this layout, with three patients.</summary>
	static void Nivel(int nro)
	{
		// ManagerJuego is created first and the patients and ambulance next, because each later
		// piece is handed the earlier one: Peatones gets the game, Ambulancia the patients.
		var juego = Obj("Juego").AddComponent<ManagerJuego>();
		var peatones = Peatones(3, 20f);
		peatones.managerJuego = juego;
		var ambulancia = Ambulancia(peatones);
		juego.ambulanciaJugador = ambulancia.gameObject;
		// Integer division groups the levels by four: levels 1 to 4 need 1 star, 5 to 8 need 2,
		// and 9 and 10 need 3, e.g. level 9 gives 1 + 8 / 4 = 3.
		juego.nroDeEstrellasParaGanarNivel = 1 + (nro - 1) / 4;
		Boton("BotonAcelerar", presion: ambulancia.PresionarAcelerador, suelta: ambulancia.SoltarAcelerador);
		Boton("BotonFrenar", presion: ambulancia.PresionarFreno, suelta: ambulancia.SoltarFreno);
		Boton("BotonReiniciar", ambulancia.Reiniciar);

		juego.camaraPrincipal = Obj("CamaraPrincipal", 0, 5, -10, "MainCamera").AddComponent<Camera>();
		juego.camaraSecundaria = Obj("CamaraSecundaria", tag: "CamaraSecundaria", activo: false).AddComponent<Camera>();
		juego.managerMusica = Musica();
		juego.camaraNGUI = CamaraNGUI();
		juego.managerPeatones = peatones;
		juego.panelPresentacionInicial = Obj("PanelPresentacion");
		var reloj = Obj("Reloj");
		juego.managerReloj = reloj.AddComponent<ManagerRelojJuego>();
		juego.managerReloj.labelReloj = reloj.AddComponent<UILabel>();
		var puntaje = Obj("Puntaje");
		juego.puntaje = puntaje.AddComponent<Puntaje>();
		juego.puntaje.labelPuntaje = puntaje.AddComponent<UILabel>();
		juego.avisos = Avisos();

		// The pause and summary panels wait above the screen, at posicionInPausa.
		juego.posicionInPausa = Pos("PosicionInPausa", 0, 20);
		juego.posicionOutPausa = Pos("PosicionOutPausa", 0, 0);
		juego.posicionOutGUI = Pos("PosicionOutGUI", 0, -20);
		juego.panelPausa = Panel("PanelPausa", 0, 20);
		// The side panels start at PosicionOutGUI (0, -20), and their intro tweens carry them to
		// PosicionOutPausa (0, 0).
		juego.panelIzq = PanelLateral("PanelIzq", juego.posicionOutGUI, juego.posicionOutPausa);
		juego.panelDer = PanelLateral("PanelDer", juego.posicionOutGUI, juego.posicionOutPausa);
		juego.panelResumen = Panel("PanelResumen", 0, 20, false);
		juego.panelResumenSecundario = Panel("PanelResumenSecundario", activo: false);
		juego.sliderResumen = Obj("SliderResumen").AddComponent<UIProgressBar>();
		juego.estrellasNGUI = new[] { Obj("Estrella1", activo: false), Obj("Estrella2", activo: false), Obj("Estrella3", activo: false) };
		juego.sistemaParticulasSliderResumen = Obj("Particulas");
		juego.sistemaParticulasSliderResumen.AddComponent<ParticleSystem>();
		juego.botonAvanzar = Boton("BotonAvanzar", juego.AvanzarDeEscena);
		juego.botonAvanzar.gameObject.AddComponent<UISprite>();
		juego.botonAvanzar.gameObject.SetActive(false);
		juego.labelEstrellasNecesarias = Label("LabelEstrellasNecesarias");

		// Ten icons in each table, the most a level has: the intro shows one per patient needed,
		// the HUD one per patient.
		juego.panelAvisoInicial = Obj("PanelAvisoInicial", 0, 20, activo: false);
		var tablaAviso = Hijo(juego.panelAvisoInicial, "TablaAvisoInicial");
		tablaAviso.AddComponent<UITable>();
		var tablaEnfermos = Obj("TablaEnfermos");
		juego.tableEnfermosGUI = tablaEnfermos.AddComponent<UITable>();
		// Only the HUD icons get a UISprite; the intro icons are bare children of a table under
		// the inactive panelAvisoInicial, so they stay hidden with it.
		for (int i = 1; i <= 10; i++)
		{
			Hijo(tablaAviso, "IconoAviso" + i);
			Hijo(tablaEnfermos, "IconoEnfermo" + i).AddComponent<UISprite>();
		}

		Trafico();
		Coleccionables();
		var enfermero = Obj("Enfermero");
		var control = enfermero.AddComponent<ControlEnfermero>();
		control.animator = enfermero.AddComponent<Animator>();
		control.objetoRoot = Pos("RaizEnfermero", 5, 0);
		Obj("Enjambre", 0, 30).AddComponent<SwarmCenter>().speed = 45f;
	}

	/// <summary>A side panel whose two children slide it in during the intro (their tweens).</summary>
	static UIPanel PanelLateral(string nombre, Transform fuera, Transform dentro)
	{
		// Placed at (0, -20), where Nivel's posicionOutGUI is; each of the two child tweens runs
		// from fuera to dentro over one second.
		var panel = Panel(nombre, 0, -20);
		for (int i = 1; i <= 2; i++)
		{
			var tween = Hijo(panel.gameObject, nombre + "Entrada" + i).AddComponent<TweenTransform>();
			tween.from = fuera;
			tween.to = dentro;
			tween.duration = 1f;
		}
		return panel;
	}

	/// <summary>A square traffic path with one vehicle and one walker, and the walker's model.</summary>
	static void Trafico()
	{
		var path = Obj("Path", 100, 0, 0).AddComponent<PathManager>();
		// NodoTrafico goes on the node prefab before any AgregarNodo call below.
		path.modeloNodo = Engine.Prefab(Obj("ModeloNodo"));
		path.modeloNodo.AddComponent<NodoTrafico>();
		// The nodes are added in order, tracing a 40-unit square from (100, 0, 0) to (140, 0, 0),
		// (140, 0, 40) and (100, 0, 40); the path object, the vehicle and the walker all start at
		// the first corner.
		var esquinas = new[] { new Vector3(100, 0, 0), new Vector3(140, 0, 0), new Vector3(140, 0, 40), new Vector3(100, 0, 40) };
		foreach (var esquina in esquinas) path.AgregarNodo().transform.position = esquina;

		var vehiculo = Obj("Vehiculo", 100, 0, 0, "Vehiculo");
		vehiculo.AddComponent<SteerForPathSimplified>();
		vehiculo.AddComponent<AutonomousVehicle>().MaxSpeed = 8f;
		vehiculo.AddComponent<ControlDeVehiculo>().path = path;
		Hijo(vehiculo, "ModeloVehiculo").AddComponent<Animator>();

		var caminante = Obj("Caminante", 100, 0, 0, "Caminante");
		caminante.AddComponent<SteerForPathSimplified>();
		var biped = caminante.AddComponent<Biped>();
		biped.MaxSpeed = 2f;
		caminante.AddComponent<ControlDeVehiculo>().path = path;
		// The walker's model is a separate top-level object, not a child: ControlAnimacionPeaton
		// reaches the walker through biped and objetoRoot.
		var modelo = Obj("ModeloCaminante");
		var animacion = modelo.AddComponent<ControlAnimacionPeaton>();
		animacion.biped = biped;
		animacion.animator = modelo.AddComponent<Animator>();
		animacion.objetoRoot = caminante.transform;
	}

	/// <summary>Three candy slots and one ball slot, spawning copies of the item and label prefabs.</summary>
	static void Coleccionables()
	{
		// One label prefab is shared by all four slots; its UILabel and rise tween, from height 1
		// to 3, start disabled.
		var etiqueta = Engine.Prefab(Obj("EtiquetaLogro"));
		etiqueta.AddComponent<UILabel>().enabled = false;
		var subida = etiqueta.AddComponent<TweenPosition>();
		subida.from = new Vector3(0, 1, 0);
		subida.to = new Vector3(0, 3, 0);
		subida.enabled = false;

		var caramelos = Obj("Caramelos").AddComponent<CandyFrenezy>();
		caramelos.myfrenezy = new GameObject[3];
		// Candies sit at x 20, 25 and 30 on z 10, and each slot gets its own Caramelo prefab from
		// Item, not one shared copy.
		for (int i = 0; i < 3; i++)
		{
			caramelos.myfrenezy[i] = Obj("Caramelo" + (i + 1), 20 + 5 * i, 0, 10);
			var slot = caramelos.myfrenezy[i].AddComponent<EventCandyFrenezyElement>();
			slot.element = Item<Candy>("Caramelo");
			slot.achivementInfolabel = etiqueta;
		}
		var pelotas = Obj("Pelotas").AddComponent<BallFrenezy>();
		pelotas.myfrenezy = new[] { Obj("Pelota1", -20, 0, 10) };
		var slotPelota = pelotas.myfrenezy[0].AddComponent<EventBallFrenezyElement>();
		slotPelota.element = Item<Ball>("Pelota");
		slotPelota.achivementInfolabel = etiqueta;
	}

	static GameObject Item<T>(string nombre) where T : ItemEvent
	{
		// T is bound to ItemEvent, so the prefab's item component is a Candy or Ball here; its
		// collider is what lets that component's OnTriggerEnter pick it up.
		var item = Engine.Prefab(Obj(nombre));
		item.AddComponent<T>();
		item.AddComponent<Collider>();
		item.AddComponent<Renderer>();
		return item;
	}

	static MensajesTutorial Mensajes()
	{
		var go = Obj("Mensajes");
		var mensajes = go.AddComponent<MensajesTutorial>();
		mensajes.panel = Obj("PanelMensaje", 0, -20);
		mensajes.labelMensaje = Label("LabelMensaje");
		mensajes.posicionIn = Pos("PosicionInMensaje", 0, 0);
		mensajes.posicionOut = Pos("PosicionOutMensaje", 0, -20);
		Boton("BotonMensaje", mensajes.ClickBoton);
		// The array has four slots and each NRO_ANIMACION value is cast to its index, so the
		// enum's values must stay between 0 and 3; each highlight starts inactive with its tween
		// disabled.
		mensajes.animaciones = new GameObject[4];
		foreach (MensajesTutorial.NRO_ANIMACION nro in System.Enum.GetValues(typeof(MensajesTutorial.NRO_ANIMACION)))
		{
			var resaltado = Obj("Resaltado_" + nro, activo: false);
			var tween = resaltado.AddComponent<TweenPosition>();
			tween.to = new Vector3(0, 0.5f, 0);
			tween.enabled = false;
			mensajes.animaciones[(int)nro] = resaltado;
		}
		mensajes.spriteTablet = Obj("SpriteTablet", activo: false).AddComponent<UISprite>();
		mensajes.spriteRectangular = Obj("SpriteRectangular", activo: false).AddComponent<UISprite>();
		return mensajes;
	}

	static void Tutorial()
	{
		var tutorial = Obj("Tutorial").AddComponent<ManagerTutorial>();
		tutorial.mensajes = Mensajes();
		tutorial.musicManager = Musica();
		// The tutorial has one patient with a life of 120, and its manager starts disabled; the
		// ambulance is built after it because it needs the patient manager.
		tutorial.managerPeatones = Peatones(1, 120f);
		tutorial.managerPeatones.enabled = false;
		tutorial.managerAmbulancia = Ambulancia(tutorial.managerPeatones);
		tutorial.ambulanciaJugador = tutorial.managerAmbulancia.gameObject;
		tutorial.carControlAmbulancia = tutorial.ambulanciaJugador.GetComponent<CarControl>();
		var camara = Obj("CamaraPrincipal", 0, 5, -10, "MainCamera");
		tutorial.camaraPrincipal = camara.AddComponent<Camera>();
		camara.AddComponent<SmoothFollow>().target = tutorial.ambulanciaJugador.transform;

		var ambulancia = tutorial.managerAmbulancia;
		tutorial.botones = new[]
		{
			Boton("BotonAcelerar", presion: ambulancia.PresionarAcelerador, suelta: ambulancia.SoltarAcelerador),
			Boton("BotonFrenar", presion: ambulancia.PresionarFreno, suelta: ambulancia.SoltarFreno),
			Boton("BotonReiniciar", ambulancia.Reiniciar),
			Boton("BotonSirena")
		};
		// The restart button's onClick already resets the ambulance; this adds PresionarReiniciar
		// after it, so one click does both, in that order.
		EventDelegate.Add(tutorial.botones[2].onClick, tutorial.PresionarReiniciar);
		foreach (var boton in tutorial.botones)
		{
			var pulso = boton.gameObject.AddComponent<TweenPosition>();
			pulso.to = new Vector3(0, 0.2f, 0);
			pulso.enabled = false;
		}
		tutorial.posicionIn = Pos("PosicionIn", 0, 0);
		tutorial.posicionOut = Pos("PosicionOut", 0, -20);
		tutorial.panelIzq = Panel("PanelIzq", 0, -20);
		tutorial.panelDer = Panel("PanelDer", 0, -20);
		tutorial.panelGirarIzq = Obj("PanelGirarIzq", activo: false);
		tutorial.panelGirarDer = Obj("PanelGirarDer", activo: false);
		var puntaje = Obj("Puntaje");
		tutorial.puntaje = puntaje.AddComponent<Puntaje>();
		tutorial.puntaje.labelPuntaje = puntaje.AddComponent<UILabel>();
	}

	static void TutorialDeSeleccion()
	{
		// Only the message panel and the music are laid out; the level-select tutorial's states
		// work through those two.
		var tutorial = Obj("TutorialSeleccion").AddComponent<ManagerSeleccionNivel_Tutorial>();
		tutorial.mensajes = Mensajes();
		tutorial.musicManager = Musica();
	}
}
