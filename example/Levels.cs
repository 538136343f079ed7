// The level set-ups that Unity's scenes would hold: each builds only the objects that the
// scripts find, bind or add to, with the components they get, at the places the scripts' own
// numbers give (elsewhere at plain places that let the job run), in the order of DESIGN.md.
using System.Linq;
using UnityEngine;

public static class Levels
{
	/// <summary>One collection of blank sprites with the names the scripts ask for.</summary>
	static readonly tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData
	{
		spriteNames = new[] { "blue boat", "yellow boat", "purple boat", "green boat" }
			.Concat(Enumerable.Range(1, 7).Select(i => "i (" + i + ")"))
			.Concat(Enumerable.Range(1, 6).SelectMany(i => new[] { i + "", i + " 1", i + " 2" }))
			.Concat(Enumerable.Range(1, 3).Select(i => "WoodPiece " + i)).ToList()
	};

	/// <summary>
	/// Each index is the one that Engine.Load and Application.LoadLevel take. A set-up runs only
	/// when its level is loaded, after the old objects have been cleared.
	/// </summary>
	public static void Register()
	{
		Engine.Register(0, Menu);
		Engine.Register(1, Cutting);
		Engine.Register(2, Catching);
		Engine.Register(3, Building);
		Engine.Register(4, Painting);
		Engine.Register(5, Decorating);
		Engine.Register(6, Final);
	}

	static GameObject Place(string name, float x, float y, GameObject parent = null)
	{
		var placed = new GameObject(name);
		// The bool conversion treats a null parent and a destroyed one alike, leaving the object
		// at the root. The parent is set before localPosition, so x and y are in the parent's
		// space.
		if (parent)
			placed.transform.parent = parent.transform;
		placed.transform.localPosition = new Vector3(x, y, 0);
		return placed;
	}

	static GameObject Sprite(string name, float x, float y, GameObject parent = null)
	{
		var placed = Place(name, x, y, parent);
		// Every sprite shares the one collection, so a name that the scripts pass to
		// GetSpriteIdByName resolves on any sprite.
		placed.AddComponent<tk2dSprite>().Collection = collection;
		return placed;
	}

	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		var placed = Place(name, x, y, parent);
		placed.AddComponent<tk2dButton>();
		return placed;
	}

	static AudioSource Sound(string name) { return Place(name, 0, 0).AddComponent<AudioSource>(); }

	static void Particles(params string[] names)
	{
		foreach (var name in names)
		{
			var placed = Place(name, 0, 0);
			placed.AddComponent<ParticleSystem>();
			// Each particle object also gets a Renderer, whose sortingOrder the host's show
			// command prints.
			placed.AddComponent<Renderer>();
		}
	}

	static GameObject Camera(string name = "Main Camera")
	{
		var placed = Place(name, 0, 0);
		placed.AddComponent<Camera>();
		return placed;
	}

	static void Menu()
	{
		Camera();
		// Looping keeps isPlaying true until Stop is called, while a sound that does not loop
		// reads as playing for only one second after Play.
		Sound("BgSound").loop = true;
		Place("ham", -5, -2);
		Place("cloud", -3, 3);
		Place("title", -12, 2);
		Button("play", 0, -6);
		Button("rate", 2.5f, -6);
		Button("fun", 4.5f, -1.48f);
		Place("Main", 0, 0).AddComponent<s0_main>();
	}

	static void Cutting()
	{
		Camera();
		var main = Place("Main", 0, 0).AddComponent<s1_cut>();
		main.f1 = Place("f1", 8, 0);
		main.f2 = Place("f2", 0, 0);
		// f2 starts hidden, so GameObject.Find cannot see it; s1_cut reaches it through the field.
		main.f2.SetActive(false);
		Place("cutter", -8, -1.59f).AddComponent<Drag1>();
		var cutters = Sprite("Cutters", -3.547102f, 0.3f);
		// Order 10 is also the value that Pieces.cut gives back to Cutters before each new stage.
		cutters.GetComponent<tk2dSprite>().SortingOrder = 10;
		// Drag brings its BoxCollider through RequireComponent, and the host's drag command needs
		// a collider to send mouse events.
		cutters.AddComponent<Drag>();
		// Blade is a child of Cutters, so (0.4, -0.3) is local; in the world it sits at (-3.147,
		// 0).
		Sprite("Blade", 0.4f, -0.3f, cutters);
		Sprite("WoodPiece", -2.6f, -1.6f).AddComponent<Pieces>();
		// This is the same point that Pieces.downArrow moves the Arrow back to between stages.
		Sprite("Arrow", -3.547102f, 1.259103f);
		Sound("CutterSound");
		Button("next", 8, -3.5f);
		Button("back", -8, -3.5f);
	}

	static void Catching()
	{
		Camera();
		Particles("TaskP");
		Sound("TaskS");
		Place("bar2", 0, 4).AddComponent<tk2dClippedSprite>();
		Place("Items", 0, 0);
		var item = Sprite("i1", 0, 4.5f);
		// Kinematic, so the engine's Fall leaves it in place.
		item.AddComponent<Rigidbody2D>().isKinematic = true;
		// Against the basket's 2 by 0.6 box at y -3.5, a touch needs the centre within 1.3 across
		// when level, or within 0.6 vertically when centred. At (0, -3) the vertical gap is 0.5 −
		// 0.3 = 0.2, which is under the radius of 0.3, so it touches.
		item.AddComponent<CircleCollider2D>().radius = 0.3f;
		item.AddComponent<change_sprite>();
		var basket = Sprite("basket", 0, -3.5f);
		basket.tag = "basket";
		basket.AddComponent<Drag1>();
		// Nothing here adds a BoxCollider, so this line relies on Drag1 having brought one.
		basket.GetComponent<BoxCollider>().size = new Vector3(2, 0.6f, 1);
		Place("outer", 0, -3.5f);
		Button("next", 8, -3.5f);
		Button("restart", 8, -2.5f);
		Button("back", -8, -3.5f);
		Place("Main", 0, 0).AddComponent<s2_game>();
	}

	/// <summary>
	/// The board's parts arrive at x 0, y 0; later parts carry their nails. The hammer's head
	/// (pivot) sits where Drag1's place_hammer puts it: tool1 at (103, -166) in pivot's space.
	/// </summary>
	static void Building()
	{
		Camera();
		var main = Place("Main", 0, 0);
		var build = main.AddComponent<s3_build>();
		Particles("TaskParticle", "TaskP");
		foreach (var name in new[] { "TaskSound", "TaskS", "hammerS", "drillS" })
			Sound(name);
		build.hand = Place("hand", 0, 0);
		// hand1 to hand5 are children of hand at its origin, so they move with it; hand6 and hand7
		// stand alone.
		for (int i = 1; i < 6; i++)
			Sprite("hand" + i, 0, 0, build.hand);
		Sprite("hand6", -1.5f, 1.7f);
		Sprite("hand7", 0, 0.7f);
		// tool1 is a child of Main, which sits at the origin, so its world place is also (12,
		// 1.8).
		var tool1 = Place("tool1", 12, 1.8f, main);
		// tool1's origin lies at (1.03, -1.66) from the pivot in tool1's units, and dividing by
		// the pivot's 0.01 scale gives the (103, -166) named above.
		Place("pivot", -1.03f, 1.66f, tool1).transform.localScale = new Vector3(0.01f, 0.01f, 1);
		Button("b1", 0, -3);
		// These parts wait at y 8, as nail1 to nail5 do below.
		foreach (var i in new[] { 2, 3, 4, 5, 6, 8, 9 })
			Place("part" + i, 0, 8);
		// part7 is a sprite made fully transparent, with alpha 0.
		Sprite("part7", 0, 0).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
		for (int i = 1; i < 6; i++)
			Place("nail" + i, 0, 8);
		Place("glue", 12, 1.8f);
		var path = Place("glue_path1", 0, 0).AddComponent<iTweenPath>();
		path.pathName = "glue_path1";
		// The four nodes trace a 2 by 1 rectangle centred on the origin, starting at the top left
		// and going clockwise.
		path.nodes.AddRange(new[] { new Vector3(-1, 0.5f, 0), new Vector3(1, 0.5f, 0), new Vector3(1, -0.5f, 0), new Vector3(-1, -0.5f, 0) });
		Place("pivot91", -1.5f, 1);
		Place("pivot92", 1.5f, 1);
		var part10 = Place("part10", -12, 0);
		Place("nail101", -1, 0.3f, part10);
		Place("nail102", 1, 0.3f, part10);
		Place("part11", -12, 0);
		var part12 = Place("part12", -12, 0);
		for (int i = 1; i < 4; i++)
			Place("nail12" + i, i - 2, -0.3f, part12);
		var part14 = Place("part14", -12, 0);
		Place("nail161", -1, -1, part14);
		Place("nail162", 1, -1, part14);
		foreach (var name in new[] { "part17.5", "part17", "part18" })
			Place(name, -12, 0);
		Place("drill", 12, 1.8f);
		for (int i = 1; i < 6; i++)
			Place("d" + i, i * 0.4f - 1.2f, 0.3f);
		Button("next", 8, -3.5f);
		Button("back", -8, -3.5f);
	}

	static void Painting()
	{
		Camera();
		Place("cloud1", -3, 3);
		Place("cloud2", 3, 3.5f);
		Place("part1", 0, 3);
		Button("paint", 0, 2.15f);
		Sprite("Boat1", -2, -1);
		Sprite("Boat2", 2, -1);
		for (int i = 1; i < 5; i++)
		{
			// tap1 to tap4 sit at x -2.25, -0.75, 0.75 and 2.25, and each gets its own particle
			// object, p1 to p4.
			Button("tap" + i, i * 1.5f - 3.75f, 1);
			Particles("p" + i);
		}
		Particles("TaskP");
		Sound("TaskS");
		Button("next", 8, -3.5f);
		Button("back", -8, -3.5f);
		Place("Main", 0, 0).AddComponent<s5_paint>();
	}

	static void Decorating()
	{
		Camera();
		Particles("TaskP");
		Sound("TaskS");
		Place("cloud1", -3, 3);
		Place("cloud2", 3, 3.5f);
		Sprite("Boat1", 0, -1);
		var decor = Place("Main", 0, 0).AddComponent<s6_decor>();
		// t1 to t3 are handed to s6_decor through its fields.
		decor.t1 = Sprite("t1", -1, 0);
		decor.t2 = Sprite("t2", 0, 0.5f);
		decor.t3 = Sprite("t3", 1, -1);
		Button("balloon", -3, -3.5f);
		Button("star", 0, -3.5f);
		Button("sticker", 3, -3.5f);
		Button("next", 8, -3.5f);
		Button("back", -8, -3.5f);
	}

	/// <summary>The buttons ride with the camera that s8_final pans.</summary>
	static void Final()
	{
		var camera = Camera("tk2dCamera");
		// Local x is -8 under the camera. With the camera at the origin this is also world x -8,
		// and the button follows the camera when it moves.
		Button("replay", -8, 1, camera);
		Button("rate", -8, 0, camera);
		Button("home", -8, -1, camera);
		Particles("TaskP");
		Sound("TaskS");
		Sprite("Boat1", 0, -1);
		var final = Place("Main", 0, 0).AddComponent<s8_final>();
		final.t1 = Sprite("t1", -1, 0);
		final.t2 = Sprite("t2", 0, 0.5f);
		final.t3 = Sprite("t3", 1, -1);
	}
}
