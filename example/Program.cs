using System;
using UnityEngine;
using UnityEngine.UI;

// The start: it does the host's part of the engine. The build settings, with the two scenes set up
// in code as the editor would; keys from standard input; the scene shown as text after each line.
public static class Program {

	// Scene 0 the menu, scene 1 the city.
	public static void Registrar () {
		Engine.BuildSettings[0] = Menu;
		Engine.BuildSettings[1] = Ciudad;
	}

	static void Menu () {
		new GameObject("Boton").AddComponent<cambiarescena>();
	}

	static void Ciudad () {
		GameObject mundo = new GameObject("mundo");
		mundo.tag = "mundo";
		mundo.AddComponent<Population>().poblacion = new int[] {10, 10, 300, 20};

		GameObject jugador = new GameObject("Jugador");
		jugador.transform.position = new Vector3(0, 0.5f, -3);
		jugador.AddComponent<Controller>();
		jugador.AddComponent<Animator>();

		GameObject vista = new GameObject("VistaGlobal");
		vista.transform.position = new Vector3(3, 40, -12);
		GameObject camara = new GameObject("Main Camera");
		camara.tag = "MainCamera";
		camara.transform.rotation = Quaternion.Euler(45, 0, 0);
		camara.AddComponent<Camera>();
		MyCamera myCamera = camara.AddComponent<MyCamera>();
		myCamera.NaveTarget = jugador.transform;
		myCamera.VistaGlobal = vista.transform;
		myCamera.Correccionz = -12;

		new GameObject("Fondo").AddComponent<Fondo>();
		GameObject indicador = new GameObject("Indicador");
		indicador.AddComponent<Jugador>().velocidadMov = 4;

		GameObject texto = new GameObject("TextTime");
		texto.AddComponent<Text>();
		texto.AddComponent<TimerEscena>();

		// A grid of 3 by 2 frames, 3 units apart.
		GameObject marco = Engine.Template("Marco");
		marco.tag = "Marco";
		BoxCollider trigger = marco.AddComponent<BoxCollider>();
		trigger.size = new Vector3(2, 0.4f, 2);
		trigger.isTrigger = true;
		CreaTiles creaTiles = new GameObject("CreaTiles").AddComponent<CreaTiles>();
		creaTiles.tile = marco;
		creaTiles.MaxTiles = 6;
		creaTiles.tilesHorizontales = 2;
		creaTiles.tilesVerticales = 1;
		creaTiles.sumatoria = 3;

		// Pieces of water, sand, forest, grass and one plain house, each type on its own spot to the
		// left of the player, on the line it starts on.
		string[] nombres = {"Agua", "Arena", "Bosque", "Pasto", "Casa"};
		int[] capas = {8, 9, 10, 11, 0};
		float[] lugares = {-8, -6.5f, -5, -2.5f, -3.5f};
		SpawnTiles spawn = new GameObject("SpawnTiles").AddComponent<SpawnTiles>();
		spawn.TipoTiles = new GameObject[5];
		spawn.MaxNumTiles = new int[] {2, 2, 2, 2, 1};
		spawn.MinMaxX = new float[10];
		spawn.MinMaxZ = new float[10];
		for (int n = 0; n < 5; n++) {
			GameObject pieza = Engine.Template(nombres[n]);
			pieza.tag = "Tile";
			pieza.layer = capas[n];
			pieza.transform.position = new Vector3(0, 0.5f, 0);
			pieza.AddComponent<BoxCollider>();
			TilesSnap snap = pieza.AddComponent<TilesSnap>();
			snap.tileClip = new AudioClip();
			snap.tileClip.name = "snap" + nombres[n];
			snap.desface = new Vector3(0, 0.5f, 0);
			pieza.AddComponent<Animator>();
			pieza.AddComponent<AudioSource>();
			spawn.TipoTiles[n] = pieza;
			spawn.MinMaxX[2 * n] = lugares[n];
			spawn.MinMaxX[2 * n + 1] = lugares[n] + 0.5f;
			spawn.MinMaxZ[2 * n] = -3.2f;
			spawn.MinMaxZ[2 * n + 1] = -2.8f;
		}

		// The streets lie on the plane, below the pieces' height.
		GameObject plano = new GameObject("Plano");
		for (int n = 0; n < 3; n++) {
			GameObject calle = new GameObject("Calle");
			calle.tag = "Tile";
			calle.transform.parent = plano.transform;
			calle.AddComponent<BoxCollider>().size = new Vector3(1, 0.4f, 1);
			Tile tile = calle.AddComponent<Tile>();
			tile.minX = -8;
			tile.maxX = 8;
			tile.minZ = -8;
			tile.maxZ = -5;
		}
	}

	// Each line runs frames: left, right, up, down and tab are held, space is pressed on the first
	// frame, click N clicks the menu's button, and a number says how many frames.
	static void Main () {
		Registrar();
		Engine.Load(0);
		string linea;
		while ((linea = Console.ReadLine()) != null) {
			string[] palabras = linea.Split(new char[] {' '}, StringSplitOptions.RemoveEmptyEntries);
			int frames = 1;
			float horizontal = 0, vertical = 0;
			bool espacio = false, tab = false;
			for (int i = 0; i < palabras.Length; i++) {
				switch (palabras[i]) {
				case "left": horizontal = -1; break;
				case "right": horizontal = 1; break;
				case "up": vertical = 1; break;
				case "down": vertical = -1; break;
				case "space": espacio = true; break;
				case "tab": tab = true; break;
				case "click":
					GameObject boton = GameObject.Find("Boton");
					int escena = int.Parse(palabras[++i]);
					if (boton != null) boton.GetComponent<cambiarescena>().CambiarDeEscena(escena);
					break;
				default: frames = int.Parse(palabras[i]); break;
				}
			}
			Input.SetAxis("Horizontal", horizontal);
			Input.SetAxis("Vertical", vertical);
			Input.SetKey(KeyCode.Tab, tab);
			for (int f = 0; f < frames; f++) {
				Input.SetKey(KeyCode.Space, espacio && f == 0);
				Engine.Frame();
			}
			Mostrar();
		}
	}

	static void Mostrar () {
		Console.WriteLine("scene " + Engine.loadedLevel);
		foreach (GameObject o in Engine.Objects) {
			Transform padre = o.transform.parent;
			Console.WriteLine("  " + o.name + " " + o.transform.position + (padre == null ? "" : " parent " + padre.gameObject.name));
		}
		GameObject jugador = GameObject.Find("Jugador");
		if (jugador != null) Console.WriteLine("  mirror " + jugador.GetComponent<Animator>().GetBool("mirror"));
		foreach (Tuple<Rect, string> label in GUI.labels) Console.WriteLine("  " + label.Item2);
		GameObject texto = GameObject.Find("TextTime");
		if (texto != null) Console.WriteLine("  " + texto.GetComponent<Text>().text);
	}
}
