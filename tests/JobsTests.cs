/*
 * Runs the game's scripts inside the stub engine, much as Program does, one behaviour per test.
 * Each test builds a fresh scene with Escena, sets axes and keys through Input, steps
 * Engine.Frame, then reads positions, parents, rotations, GUI labels, text or captured console
 * output. Within a frame, new objects get Awake and Start, then come physics, Update and OnGUI;
 * only after that does time advance, the pressed-key set clear and a requested load run. Input
 * axes, held keys, Time.time and BuildSettings survive from one test to the next, and Load resets
 * only the scene and the level time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and the input are the engine's own, shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobsTests {

	// A new scene, built as the host builds one.
	static void Escena (Action build) {
		// Load clears the old objects and touching pairs and zeroes timeSinceLevelLoad before
		// build runs, so the objects that build makes are in the scene but not yet started.
		Engine.BuildSettings[9] = build;
		Engine.Load(9);
	}

	static void Frames (int n, float horizontal = 0, float vertical = 0) {
		// Both axes are set on every call, so a call that omits them puts them back to 0 and no
		// movement carries over, even from another test.
		Input.SetAxis("Horizontal", horizontal);
		Input.SetAxis("Vertical", vertical);
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	/// <summary>
	/// SetKey only records a press for a key not already held, so without the release the next
	/// Space would give no GetKeyDown; the axes are 0 during this frame.
	/// </summary>
	static void Space () {
		Input.SetKey(KeyCode.Space, true);
		Frames(1);
		Input.SetKey(KeyCode.Space, false);
	}

	static GameObject Caja (string name, string tag, Vector3 position, bool trigger = false) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = position;
		o.AddComponent<BoxCollider>().isTrigger = trigger;
		return o;
	}

	static GameObject Jugador () {
		GameObject jugador = new GameObject("Jugador");
		jugador.AddComponent<Controller>();
		jugador.AddComponent<Animator>();
		return jugador;
	}

	static GameObject Pieza (Vector3 position, int layer) {
		GameObject pieza = Caja("Pieza", "Tile", position);
		pieza.layer = layer;
		TilesSnap snap = pieza.AddComponent<TilesSnap>();
		snap.tileClip = new AudioClip();
		snap.tileClip.name = "clip";
		snap.desface = new Vector3(0, 0.5f, 0);
		pieza.AddComponent<Animator>();
		pieza.AddComponent<AudioSource>();
		return pieza;
	}

	static GameObject Mundo () {
		GameObject mundo = new GameObject("mundo");
		mundo.tag = "mundo";
		mundo.AddComponent<Population>().poblacion = new int[] {1, 2, 3, 4};
		return mundo;
	}

	/// <summary>
	/// GUI.labels is cleared before each frame's OnGUI, so this is the first label drawn in the
	/// last frame.
	/// </summary>
	static string Etiqueta () { return GUI.labels[0].Item2; }

	/// <summary>
	/// Sum of absolute differences under 0.01, looser than Vector3 ==, which needs a distance under
	/// about 1e-5.
	/// </summary>
	static void Cerca (Vector3 expected, Vector3 actual) {
		Vector3 d = expected - actual;
		Assert.True(Math.Abs(d.x) + Math.Abs(d.y) + Math.Abs(d.z) < 0.01f, expected + " != " + actual);
	}

	static GameObject Camara () {
		GameObject camara = new GameObject("Main Camera");
		camara.tag = "MainCamera";
		camara.transform.rotation = Quaternion.Euler(45, 0, 0);
		camara.AddComponent<Camera>();
		return camara;
	}

	[Fact]
	public void Job1_MenuButtonLoadsTheCityAndAnUnknownIndexLeavesTheMenu () {
		Program.Registrar();
		Engine.Load(0);
		GameObject.Find("Boton").GetComponent<cambiarescena>().CambiarDeEscena(7);
		// Index 7 is never put in BuildSettings, so the menu is expected to stay; the frame is
		// needed because a requested load only runs at the end of Engine.Frame.
		Frames(1);
		Assert.Equal(0, Engine.loadedLevel);
		GameObject.Find("Boton").GetComponent<cambiarescena>().CambiarDeEscena(1);
		Frames(1);
		Assert.Equal(1, Engine.loadedLevel);
		Assert.NotNull(GameObject.Find("Jugador"));
		Assert.Null(GameObject.Find("Boton"));
	}

	[Fact]
	public void Job2_PlayerMovesAlongTheAxesAndKeepsItsFacing () {
		GameObject jugador = null;
		Escena(() => jugador = Jugador());
		// 60 frames of 1/60 is one second, in which the player is expected to cover 4.5 units on
		// each axis.
		Frames(60, 1, 1);
		Cerca(new Vector3(4.5f, 0, 4.5f), jugador.transform.position);
		Assert.False(jugador.GetComponent<Animator>().GetBool("mirror"));
		Frames(1, -1);
		Frames(2);
		Assert.True(jugador.GetComponent<Animator>().GetBool("mirror"));
	}

	[Fact]
	public void Job3_SpacePicksUpThePieceAndSpaceAgainLetsItGo () {
		GameObject jugador = null, pieza = null;
		Escena(() => { jugador = Jugador(); pieza = Pieza(new Vector3(5, 0, 0), 0); });
		// Awake and Start run at the top of this same frame, before Update reads the key.
		Space();
		Assert.Same(jugador.transform, pieza.transform.parent);
		Frames(60, 0, 1);
		// The piece follows the player because setting a Transform's position moves its children
		// by the same amount.
		Cerca(new Vector3(5, 0, 4.5f), pieza.transform.position);
		Space();
		Assert.Null(pieza.transform.parent);
		Frames(60, 0, 1);
		Cerca(new Vector3(5, 0, 4.5f), pieza.transform.position);
	}

	/// <summary>
	/// A tile 16 units off is out of reach, an untagged box is not picked, a wall at x 2 is hit
	/// first because Raycast keeps the nearest box, and a tile behind is picked once the player
	/// faces it.
	/// </summary>
	[Theory]
	[InlineData(16, "Tile", false, false)]
	[InlineData(5, "Untagged", false, false)]
	[InlineData(5, "Tile", true, false)]
	[InlineData(-5, "Tile", false, true)]
	public void PickUpOnlyTheFirstTileHitWithin15UnitsTheWayThePlayerFaces (float x, string tag, bool blocked, bool picked) {
		GameObject jugador = null, pieza = null;
		Escena(() => {
			jugador = Jugador();
			pieza = Caja("Pieza", tag, new Vector3(x, 0, 0));
			if (blocked) Caja("Muro", "Untagged", new Vector3(2, 0, 0));
		});
		// The left frame also moves the player, so its position is put back at the origin.
		if (x < 0) Frames(1, -1);
		jugador.transform.position = new Vector3(0, 0, 0);
		Space();
		Assert.Equal(picked, pieza.transform.parent == jugador.transform);
	}

	[Fact]
	public void Job4_ALetGoPieceSnapsOntoTheFrameAndCountsOnce () {
		GameObject pieza = null;
		Escena(() => {
			Mundo();
			// Below the ray, so that the player reaches the piece over it.
			Caja("Marco", "Marco", new Vector3(3, -0.6f, 3), true).transform.rotation = Quaternion.Euler(0, 90, 0);
			// The frame's trigger spans y from -1.1 to -0.1 and the piece's box from -0.5 to 0.5,
			// so they overlap from the start; stub boxes stay square to the axes whatever the
			// rotation.
			pieza = Pieza(new Vector3(3.4f, 0, 2.8f), 11);
			Jugador().transform.position = new Vector3(0, 0, 2.8f);
		});
		TextWriter consola = Console.Out;
		StringWriter salida = new StringWriter();
		Console.SetOut(salida);
		// Pick up, wait, let go, then five frames still inside the trigger: one sound and a cap of
		// 1000 mean the snap counted once.
		Space();
		Frames(1);
		Space();
		Frames(5);
		Console.SetOut(consola);
		// -0.1 is the frame's y of -0.6 plus the desface of 0.5.
		Cerca(new Vector3(3, -0.1f, 3), pieza.transform.position);
		Assert.Equal(Quaternion.Euler(0, 90, 0), pieza.transform.rotation);
		Assert.Null(pieza.GetComponent<Animator>());
		// Two empty strings result only when that line was written exactly once and nothing else
		// was.
		Assert.Equal(new[] {"", ""}, salida.ToString().Trim().Split("Sound: clip"));
		Assert.Equal("Poblacion: 0/1000", Etiqueta());
	}

	[Fact]
	public void APieceSnapsOnlyWhenLetGoAndNothingElseTouchedItFirst () {
		GameObject pieza = null, otra = null;
		Escena(() => {
			Mundo();
			Caja("Marco", "Marco", new Vector3(0, 0, 0), true);
			Caja("Zona", "Untagged", new Vector3(10, 0, 0), true);
			pieza = Pieza(new Vector3(0.5f, 0, 0), 9);
			otra = Pieza(new Vector3(10, 0, 0), 9);
		});
		Frames(3);
		Cerca(new Vector3(0.5f, 0, 0), pieza.transform.position);
		// SendMessage reaches private methods too; this piece still overlaps Zona, an untagged
		// trigger, a frame before it is moved onto the frame.
		otra.SendMessage("cambiarbool");
		Frames(1);
		otra.transform.position = new Vector3(0.5f, 0, 0);
		Frames(3);
		Cerca(new Vector3(0.5f, 0, 0), otra.transform.position);
		Assert.Equal("Poblacion: 0/0", Etiqueta());
	}

	[Fact]
	public void Job5_EachPieceGrowsThePopulationEvery101FramesAndShowsItInTheRect () {
		GameObject mundo = null;
		Escena(() => mundo = Mundo());
		// These messages arrive before Population's Awake and Start, which run in the first frame.
		mundo.SendMessage("agregarArena");
		mundo.SendMessage("agregarBosque");
		mundo.SendMessage("agregarPasto");
		Frames(100);
		Assert.Equal("Poblacion: 0/4000", Etiqueta());
		Frames(1);
		Assert.Equal("Poblacion: 27/4000", Etiqueta());
		Assert.Equal(new Rect(1, 2, 3, 4), GUI.labels[0].Item1);
	}

	[Fact]
	public void WaterMultipliesRateAndCapAndGrowthStopsAtTheCap () {
		GameObject mundo = null;
		Escena(() => mundo = Mundo());
		mundo.SendMessage("agregarPasto");
		mundo.SendMessage("agregarAgua");
		mundo.SendMessage("agregarAgua");
		Frames(101);
		Assert.Equal("Poblacion: 45/3000", Etiqueta());
		// 7071 more frames make 7172, 71 periods of 101 plus one; the count is expected to stop at
		// the cap.
		Frames(101 * 70 + 1);
		Assert.Equal("Poblacion: 3000/3000", Etiqueta());
	}

	[Fact]
	public void Job6_FramesAreLaidOneEveryOtherFrameInRowsOfTilesHorizontalesPlusOne () {
		Escena(() => {
			GameObject marco = Engine.Template("Marco");
			CreaTiles crea = new GameObject("CreaTiles").AddComponent<CreaTiles>();
			crea.transform.position = new Vector3(0, 2, 0);
			crea.tile = marco;
			crea.MaxTiles = 5;
			crea.tilesHorizontales = 1;
			crea.tilesVerticales = 2;
			crea.sumatoria = 4;
		});
		Frames(4);
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "Marco(Clone)"));
		Frames(20);
		// Rows of two, tilesHorizontales plus one, are spaced by sumatoria on x and z from the
		// spawner; MaxTiles stops them at five. The list keeps creation order.
		Vector3[] esperadas = {new Vector3(0, 2, 0), new Vector3(4, 2, 0), new Vector3(0, 2, 4), new Vector3(4, 2, 4), new Vector3(0, 2, 8)};
		Assert.Equal(esperadas, Engine.Objects.Where(o => o.name == "Marco(Clone)").Select(o => o.transform.position));
	}

	[Fact]
	public void Job7_EachTypeSpawnsItsCountWithinItsBoundsAndNothingAfterTheFifth () {
		Escena(() => {
			SpawnTiles spawn = new GameObject("SpawnTiles").AddComponent<SpawnTiles>();
			spawn.TipoTiles = new GameObject[5];
			spawn.MaxNumTiles = new int[] {1, 2, 1, 1, 1};
			spawn.MinMaxX = new float[] {0, 1, 10, 11, 20, 21, 30, 31, 40, 41};
			spawn.MinMaxZ = new float[] {0, 1, 5, 6, 0, 1, 5, 6, 0, 1};
			for (int n = 0; n < 5; n++) {
				spawn.TipoTiles[n] = Engine.Template("T" + n);
				spawn.TipoTiles[n].transform.position = new Vector3(0, n, 0);
			}
		});
		Frames(100);
		GameObject[] piezas = Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).ToArray();
		Assert.Equal(new[] {"T0", "T1", "T1", "T2", "T3", "T4"}, piezas.Select(o => o.name.Replace("(Clone)", "")));
		foreach (GameObject pieza in piezas) {
			// The type's digit comes from the name; y keeps the template's height n.
			int n = pieza.name[1] - '0';
			Vector3 p = pieza.transform.position;
			Assert.InRange(p.x, 10 * n, 10 * n + 1);
			Assert.InRange(p.z, 5 * (n % 2), 5 * (n % 2) + 1);
			Assert.Equal(n, p.y);
		}
	}

	static GameObject Calle (out GameObject plano) {
		plano = new GameObject("Plano");
		plano.transform.position = new Vector3(20, 0, 20);
		GameObject calle = Caja("Calle", "Tile", new Vector3(0, 0, 0));
		calle.transform.parent = plano.transform;
		Tile tile = calle.AddComponent<Tile>();
		tile.minX = 0;
		tile.maxX = 5;
		tile.minZ = 0;
		tile.maxZ = 5;
		return calle;
	}

	static void DentroDeLosLimites (Vector3 p) {
		Assert.InRange(p.x, 0, 5);
		Assert.InRange(p.z, 0, 5);
		Assert.Equal(0, p.y);
	}

	[Fact]
	public void Job8_AStreetStartsWithinItsBoundsAtHeight0AndGoesToItsParentWhenHit () {
		GameObject calle = null, plano = null;
		Escena(() => calle = Calle(out plano));
		Frames(1);
		DentroDeLosLimites(calle.transform.position);
		// Being no trigger and untagged, this box gives the street an OnCollisionEnter.
		Caja("Bloque", "Untagged", plano.transform.position).GetComponent<BoxCollider>().size = new Vector3(60, 1, 60);
		Frames(1);
		Cerca(new Vector3(20, 0, 20), calle.transform.position);
	}

	[Fact]
	public void AStreetHitByAnotherTileMovesToANewSpot () {
		GameObject calle = null, plano = null;
		Escena(() => calle = Calle(out plano));
		Frames(1);
		Vector3 antes = calle.transform.position;
		// The stub sends OnCollisionEnter only for a pair not already touching, so each new box
		// gives one hit.
		Caja("Pieza", "Tile", antes);
		Frames(1);
		Assert.NotEqual(antes, calle.transform.position);
		DentroDeLosLimites(calle.transform.position);
		// A street that the player let go has no parent, and moves all the same.
		calle.transform.parent = null;
		antes = calle.transform.position;
		Caja("Pieza", "Tile", antes);
		Frames(1);
		Assert.NotEqual(antes, calle.transform.position);
	}

	[Fact]
	public void Job9_CameraFollowsTheTargetAndShowsTheGlobalViewWhileTabIsHeld () {
		MyCamera camara = null;
		Escena(() => {
			camara = Camara().AddComponent<MyCamera>();
			camara.NaveTarget = new GameObject("Nave").transform;
			camara.NaveTarget.position = new Vector3(2, 5, 3);
			camara.VistaGlobal = new GameObject("Vista").transform;
			camara.VistaGlobal.position = new Vector3(0, 50, 0);
			camara.CorreccionX = 1;
			camara.Correccionz = -5;
		});
		Frames(1);
		// x is the target's 2 plus CorreccionX, z its 3 plus Correccionz.
		Cerca(new Vector3(3, 13.2f, -2), camara.transform.position);
		Input.SetKey(KeyCode.Tab, true);
		Frames(2);
		Input.SetKey(KeyCode.Tab, false);
		Cerca(new Vector3(0, 50, 0), camara.transform.position);
		Frames(2);
		Cerca(new Vector3(3, 13.2f, -2), camara.transform.position);
	}

	[Fact]
	public void Job10_TheBackgroundTakesTheMainCameraRotation () {
		GameObject camara = null, fondo = null;
		Escena(() => { camara = Camara(); fondo = new GameObject("Fondo"); fondo.AddComponent<Fondo>(); });
		Frames(1);
		// The stub's Quaternion has no Equals of its own, so the four fields are compared exactly.
		Assert.Equal(camara.transform.rotation, fondo.transform.rotation);
	}

	[Fact]
	public void Job11_TheIndicatorMovesAlongItsOwnAxesAtVelocidadMov () {
		GameObject indicador = null;
		Escena(() => { Camara(); indicador = new GameObject("Indicador"); indicador.AddComponent<Jugador>().velocidadMov = 6; });
		Frames(60, 1);
		Cerca(new Vector3(6, 0, 0), indicador.transform.position);
		Frames(60, 0, 1);
		// 4.243 is 6 times sin 45°: forward turned 45° about x, as the Camara is.
		Cerca(new Vector3(6, -4.243f, 4.243f), indicador.transform.position);
	}

	[Fact]
	public void Job12_TheTimerCountsFromTheLoadAndLoadsScene0AtThreeMinutes () {
		Action ronda = () => { new GameObject("TextTime").AddComponent<Text>(); new GameObject("Timer").AddComponent<TimerEscena>(); };
		// Registering ronda at 0 too makes the timer's load of scene 0 rebuild this scene instead
		// of the menu.
		Engine.BuildSettings[0] = ronda;
		Escena(ronda);
		Frames(90 * 60);
		Assert.Equal("TIMER: 1:29", GameObject.Find("TextTime").GetComponent<Text>().text);
		// 10801 frames in all, a little over three minutes; the load resets level time and Find
		// returns the new scene's text.
		Frames(90 * 60 + 1);
		Assert.Equal(0, Engine.loadedLevel);
		Frames(60);
		Assert.Equal("TIMER: 0:0", GameObject.Find("TextTime").GetComponent<Text>().text);
	}
}
