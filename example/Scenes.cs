/*
 * Builds the host's scenes from code. Register puts one builder per build index into
 * Engine.Scenes, and Engine.LoadScene runs the builder for the index it loads. Every object a
 * builder makes enters the scene. Templates are then taken out with Engine.Prefab, which also
 * removes their children, so they get no messages and serve only as sources for copies. LoadScene
 * sends Awake only after the builder returns, and only to scripts still in the scene. Positions
 * are world units in the x y plane at z 0, with the camera at z -10.
 */
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's scenes: scene 0 the menu, scenes 1-50 the levels (one shared layout), built from the
/// game's scripts with the names, tags, children and fields a designer would set in the editor.
/// Art is blank placeholders: named, empty sprites and textures.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Cleared first so that a second call does not append entries and shift the build indices.
		Engine.Scenes.Clear();
		Engine.Scenes.Add(Menu);
		// Build indices 1 to 50 all run the same Level builder, so every level has the same
		// layout.
		for(int i = 1; i <= 50; i++)
			Engine.Scenes.Add(Level);
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
	{
		GameObject o = new GameObject(name) { tag = tag };
		if(parent != null)
			o.transform.parent = parent.transform;
		// Set after parenting, so x and y are relative to the parent: slot Level1 of the grid at x
		// 26 lands at world x 20.
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	// An object that shows a sprite of its own name and can be touched.
	static GameObject Sprite(string name, float x, float y, float width, float height, string tag = "Untagged", GameObject parent = null)
	{
		GameObject o = Make(name, x, y, tag, parent);
		o.AddComponent<SpriteRenderer>().sprite = Art(name);
		// The box is width by height by 1 and centred on the position, which is what the mouse
		// raycast and OverlapSphere test against.
		o.AddComponent<BoxCollider>().size = new Vector3(width, height, 1);
		return o;
	}

	static Sprite Art(string name)
	{
		return new Sprite { name = name };
	}

	static void MainCamera(float size)
	{
		GameObject camera = Make("Main Camera", 0, 0);
		// Camera.main returns the first active object with a Camera, so each scene makes exactly
		// one.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = size;
	}

	// Screens side by side: settings at x -26, main at 0, levels at 26, winter levels at 53.8.
	static void Menu()
	{
		// The screen then shows 14.625 world units from top to bottom.
		MainCamera(7.3125f);
		Make("Game", 0, 0).AddComponent<InitializeGame>();
		Sprite("Play", 0, -1, 4, 2).AddComponent<PlayScript>().time = 1;
		GameObject start = Sprite("Start", 0, 3, 4, 2);
		start.AddComponent<GUITexture>();
		start.AddComponent<MenuScript>();
		Sprite("Settings", -9, -5, 2, 2).AddComponent<SettingsScript>().time = 1;
		Sprite("Map", 9, -5, 2, 2).AddComponent<RotateToMap>();

		MuteAudio mute = Sprite("Mute", -26, 1, 2, 2).AddComponent<MuteAudio>();
		mute.mutedButton = Art("muted");
		mute.unMutedButton = Art("unMuted");
		Sprite("Twitter", -28, -3, 2, 2).AddComponent<twitterScript>();
		Sprite("Eltabex", -24, -3, 2, 2).AddComponent<eltabexScript>();
		Sprite("Back", -17, -5, 2, 2).AddComponent<BackScript>().time = 1;

		// One template is shared by both grids, and LevelButton has already taken it and its
		// children out of the scene.
		GameObject levelButton = LevelButton();
		// The first grid is given startIndx 1 and endIndx 40; the winter grid at x 53.8 is given
		// 41 to 50.
		Grid("LevelGrid", 26, false, 1, 40, levelButton);
		NewLevelsButton newLevels = Sprite("NewLevels", 35, -5, 2, 2).AddComponent<NewLevelsButton>();
		// The end position is the winter screen's centre at the camera's depth of z -10.
		newLevels.endPos = new Vector3(53.8f, 0, -10);
		newLevels.time = 1;
		Sprite("Back", 17, -5, 2, 2).AddComponent<BackScript>().time = 1;

		Grid("WinterGrid", 53.8f, true, 41, 50, levelButton);
		Sprite("Back", 44.8f, -5, 2, 2).AddComponent<BackScript>().time = 1;
	}

	// Slots Level1..Level12 in rows of four, and the page buttons.
	static void Grid(string name, float x, bool winter, int start, int end, GameObject levelButton)
	{
		GameObject grid = Make(name, x, 0);
		LevelSelectGrid select = grid.AddComponent<LevelSelectGrid>();
		select.winterLevels = winter;
		select.startIndx = start;
		select.endIndx = end;
		select.levelButton = levelButton;
		for(int i = 0; i < 12; i++)
			Make("Level" + (i + 1), -6 + 4 * (i % 4), 4 - 3 * (i / 4), "Grid", grid);
		Sprite("Next", 10, 0, 2, 2, "NextPage", grid).AddComponent<ChangePage>();
		Sprite("Previous", -10, 0, 2, 2, "PreviousPage", grid).AddComponent<ChangePage>();
	}

	static GameObject LevelButton()
	{
		GameObject button = Sprite("LevelButton", 0, 0, 3, 2, "LevelBtn");
		StartGame start = button.AddComponent<StartGame>();
		start.bronzeBarrel = Art("bronzeBarrel");
		start.silverBarrel = Art("silverBarrel");
		start.goldBarrel = Art("goldBarrel");
		button.AddComponent<AScriptToCompile>();
		button.AddComponent<TextMesh>();
		Make("Lock", 0, 0, "Lock", button).AddComponent<SpriteRenderer>().sprite = Art("lock");
		Make("Barrel", 1, -0.5f, "LevelBarrel", button).AddComponent<SpriteRenderer>().sprite = Art("noBarrel");
		// Prefab takes the button together with its Lock and Barrel children out of the scene,
		// leaving it only as the grids' template.
		return Engine.Prefab(button);
	}

	// The screen shows x -64..64, y -36..36; bombs wait on the left, the targets stand on the right,
	// above y -14, below which a drag ends.
	static void Level()
	{
		MainCamera(36);
		GameObject pause = Make("Pause", 58, 31, "pauseButton");
		PauseGame pauseGame = pause.AddComponent<PauseGame>();
		// Every public Texture field gets a texture named after that field, so the GUI items this
		// script draws carry the field names, which the press command can use.
		foreach(FieldInfo f in typeof(PauseGame).GetFields())
			if(f.FieldType == typeof(Texture))
				f.SetValue(pauseGame, new Texture { name = f.Name });
		pause.AddComponent<AScriptToCompile>();
		pause.AddComponent<BoxCollider>().size = new Vector3(6, 6, 1);

		// A single explosion and a single puff template are shared by every script below that
		// points at them.
		Transform explosion = Effect("Explosion");
		Transform puff = Effect("Puff");
		GameObject dyny = Bomb("Dyny", explosion);
		dyny.AddComponent<BoxCollider>().size = new Vector3(2, 5, 1);
		GameObject ceeman = Bomb("CEEMAN", explosion);
		ceeman.AddComponent<BoxCollider>().size = new Vector3(5, 3, 1);
		Make("Fuse", 0, 1, "Untagged", ceeman).AddComponent<Animator>();
		GameObject bomb = Bomb("Bomb", explosion);
		bomb.AddComponent<SphereCollider>().radius = 2;
		foreach(GameObject b in new[] { dyny, ceeman, bomb })
		{
			// Either side of a contact being a trigger is enough, so contacts with a bomb raise
			// trigger messages rather than collision messages.
			b.GetComponent<Collider>().isTrigger = true;
			Engine.Prefab(b);
		}
		// A spawner's position is a viewport point.
		Spawner("SpawnDyny", "SpwnDyny", 0.125f, 1, dyny);
		Spawner("SpawnCM", "SpwnCM", 0.25f, 2, ceeman);
		Spawner("SpawnBomb", "SpwnBomb", 0.375f, 3, bomb);
		GameObject dropZone = Make("DropZone", -32, -6, "DropZone");
		// Moved back to z 1 because the raycast hits the lowest z first, so an object at z 0 over
		// the zone gets the press instead of the zone.
		dropZone.transform.position += new Vector3(0, 0, 1);
		BoxCollider zone = dropZone.AddComponent<BoxCollider>();
		// At 64 wide and 1 high around x -32, the zone spans x -64 to 0 at y -6.
		zone.size = new Vector3(64, 1, 1);
		zone.isTrigger = true;
		// A strip 200 units wide lying along the screen's bottom edge at y -36.
		Sprite("Border", 0, -36, 200, 2, "Border").AddComponent<BorderScript>();

		for(int i = 1; i <= 3; i++)
		{
			// Three barrels at x 20, 30 and 40, all at y 8, each with barrelValue 250.
			GameObject barrel = Make("Barrel" + i, 10 + 10 * i, 8, "Coin");
			barrel.AddComponent<SpriteRenderer>().sprite = Art("barrel");
			barrel.AddComponent<Rigidbody>();
			SphereCollider round = barrel.AddComponent<SphereCollider>();
			round.radius = 2;
			round.isTrigger = true;
			barrel.AddComponent<CoinScript>().barrelValue = 250;
		}
		Box("Box", 10, puff).health = 2;
		Box("SolidBox", 4, puff).solid = true;
		GameObject exBox = Sprite("ExBox", 20, -10, 4, 4, "ExBox");
		exBox.AddComponent<Rigidbody>();
		exBox.AddComponent<ExplodingBoxScript>();
		for(int i = 1; i <= 2; i++)
			Sprite("Part" + i, 3 * i - 4.5f, 3, 2, 2, "Untagged", exBox).AddComponent<FixedJoint>();
		DynyBoxScript dynyBox = Sprite("DynyBox", 28, -10, 3, 3).AddComponent<DynyBoxScript>();
		dynyBox.radius = 10;
		dynyBox.power = 300;
		dynyBox.explo = explosion;
		GameObject icicle = Sprite("Icicle", 16, 0, 1, 4, "Jaapuikko");
		Rigidbody hanging = icicle.AddComponent<Rigidbody>();
		// Kinematic, so AddForce and explosion forces leave the icicle still until a script
		// changes this.
		hanging.isKinematic = true;
		hanging.useGravity = false;
		icicle.AddComponent<jaapuikkoScript>().puf = puff;

		// A solid trampoline, and the spring on it that bounces what enters.
		GameObject trampoline = Sprite("Trampoline", -5, -30, 8, 1, "Trampoliini");
		// At local (0, 1) the spring lies at world (-5, -29), just above the solid trampoline at y
		// -30.
		GameObject spring = Sprite("Spring", 0, 1, 8, 1, "Trampoliini", trampoline);
		spring.GetComponent<Collider>().isTrigger = true;
		TrampolineScript bounce = spring.AddComponent<TrampolineScript>();
		bounce.bounceForce = 30;
		bounce.rockBounce = 50;
		// The rock starts at y -26, directly over the spring.
		Sprite("Rock", -5, -26, 3, 3, "Rock").AddComponent<Rigidbody>();
		Sprite("Raft", 14, -2, 8, 1, "Lautta").AddComponent<Rigidbody>();
		GameObject portal = Sprite("Portal", 0, 20, 3, 3);
		portal.GetComponent<Collider>().isTrigger = true;
		portal.AddComponent<PortalScript>();
		// OrangePortal has no collider, so neither the mouse raycast nor OverlapSphere can reach
		// it.
		Make("OrangePortal", 45, 25, "OrangePortal");
		Sprite("Wheel", 35, 0, 6, 1, "Wheel").AddComponent<RotatingWheel>().rotationSpeed = 90;
		Make("Gear", 45, 0).AddComponent<hammasratas>().rotationSpeed = 45;
		Sprite("Conveyor", 0, -33, 20, 1).AddComponent<LiukuhihnaScript>().directionAndSpeed = 5;

		GameObject piece = Make("Piece", 0, 0);
		piece.AddComponent<SpriteRenderer>().sprite = Art("piece");
		piece.AddComponent<pykalaScript>();
		GameObject belt = Make("Belt", -20, 28);
		TestiHihna hihna = belt.AddComponent<TestiHihna>();
		hihna.nopeus = 4;
		// The belt's two ends lie at world x -30 and -10, at y 28.
		hihna.vasenSpwn = Make("LeftEnd", -10, 0, "Untagged", belt).transform;
		hihna.oikeaSpwn = Make("RightEnd", 10, 0, "Untagged", belt).transform;
		// The piece made above leaves the scene here and serves only as the belt's template.
		hihna.hihna = Engine.Prefab(piece).transform;

		GameObject hatch = Sprite("Hatch", 50, -24, 6, 1);
		hatch.AddComponent<LuukkuScripti>();
		hatch.AddComponent<FixedJoint>();
		hatch.AddComponent<FixedJoint>();
		Sprite("Button", 50, -30, 3, 1).AddComponent<OpenButton>().luukku = hatch;
	}

	// An effect that removes itself.
	static Transform Effect(string name)
	{
		GameObject effect = Make(name, 0, 0);
		effect.AddComponent<SpriteRenderer>().sprite = Art(name);
		effect.AddComponent<ExplosionAnimation>();
		// The template is handed out as its Transform, the type of the explo and puf fields it is
		// assigned to.
		return Engine.Prefab(effect).transform;
	}

	// A bomb waits on its pad kinematic, its collider a trigger, until it is grabbed.
	static GameObject Bomb(string name, Transform explosion)
	{
		GameObject bomb = Make(name, 0, 0, "Bomb");
		bomb.AddComponent<SpriteRenderer>().sprite = Art(name);
		// Kinematic, so forces leave the bomb still while it waits on its pad.
		bomb.AddComponent<Rigidbody>().isKinematic = true;
		bomb.AddComponent<DragBomb>();
		// Only CEEMAN gets a TimeBomb, with time 2; Dyny and Bomb get a BasicBomb that holds its
		// own name.
		if(name == "CEEMAN")
		{
			TimeBomb timeBomb = bomb.AddComponent<TimeBomb>();
			timeBomb.explo = explosion;
			timeBomb.time = 2;
		} else
		{
			BasicBomb basicBomb = bomb.AddComponent<BasicBomb>();
			basicBomb.objectName = name;
			basicBomb.explo = explosion;
		}
		return bomb;
	}

	static void Spawner(string name, string tag, float x, int number, GameObject bomb)
	{
		// As a viewport point, a y of 0.375 corresponds to world y (0.375 - 0.5) × 72 = -9 under
		// this scene's camera.
		newBomb spawner = Make(name, x, 0.375f, tag).AddComponent<newBomb>();
		spawner.bombNmbr = number;
		spawner.Bomb = bomb.transform;
	}

	static ObjectHit Box(string name, float x, Transform puff)
	{
		// Every box stands at y -10, 4 by 4, with a Rigidbody so that forces can move it.
		GameObject box = Sprite(name, x, -10, 4, 4);
		box.AddComponent<Rigidbody>();
		ObjectHit hit = box.AddComponent<ObjectHit>();
		hit.puf = puff;
		return hit;
	}
}
