// The game's scenes as the Unity editor holds them, built in code: blank boxes for the art,
// the scripts' public fields set as the inspector would, the buttons wired.
// With the main camera of most scenes, one world unit is 60 pixels and (0, 0) the screen's centre.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder creates its objects straight into Engine.objects, because the GameObject
/// constructor adds itself there. Engine.Load clears that list before calling a builder, so a
/// builder only adds. Scripts are started and updated in the order their objects are made here.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Host.Begin calls this for every new game. Add assigns by key, so registering again replaces
	/// the builders rather than failing on duplicate names.
	/// </summary>
	public static void Register () {
		Add ("Intro", Intro);
		Add ("IntroScene2", IntroScene2);
		Add ("Mirror", MirrorScene);
		Add ("Pictures", Pictures);
		Add ("Macaroni", Macaroni);
		Add ("Chicken", Chicken);
		Add ("Knife", Knife);
		Add ("Pairs", Pairs);
		Add ("Ending", Ending);
	}

	/// <summary>
	/// Host.buttons is emptied before each build, so the clicks wired in the scene being left
	/// cannot be reached through objects that are no longer in it.
	/// </summary>
	static void Add (string name, Action build) {
		Engine.scenes [name] = () => {
			Host.buttons.Clear ();
			build ();
		};
	}

	static void Intro () {
		MainCamera ();
		// The bus starts at (-5, -2), which is pixel (100, 180). The Start test expects it to move
		// right and the scene to be IntroScene2 ten seconds in.
		Art<SpriteRenderer> ("Bus", -5, -2, 3, 1.5f).AddComponent<BusScript> ().velocity = new Vector3 (0.05f, 0, 0);
	}

	static void IntroScene2 () {
		MainCamera ();
		Goto ("Play", 0, 0, "Mirror");
	}

	static void MirrorScene () {
		// The scoring manager sits on the camera, the first object made, so it is started and
		// updated before the cloth and smudges.
		MainCamera ().AddComponent<ScoringMirrorManager> ();
		var cloth = Art<SpriteRenderer> ("Cloth", 0, -3, 1, 1);
		cloth.AddComponent<BoxCollider2D> ();
		cloth.AddComponent<Cloth_Behaviour> ();
		var mirror = Make ("Mirror", 0, 2);
		var smudges = mirror.AddComponent<SmudgeManager> ();
		mirror.AddComponent<Mirror> ();
		for (int i = 0; i < 3; i++) {
			// Smudges at x -3, 0 and 3 land at pixels 220, 400 and 580 on row 420, the points the
			// mirror tests drag through. As children of Mirror they keep these world places, since
			// SetParent keeps the world position.
			var smudge = Art<SpriteRenderer> ("Smudge" + (i + 1), -3 + 3 * i, 2, 1, 1, mirror);
			smudge.AddComponent<BoxCollider2D> ();
			smudge.AddComponent<Dirt_Behaviour> ().myClip = new AudioClip { length = 0.5f };
		}
		// The button is handed to the smudge manager and then hidden. GameObject.Find skips
		// inactive objects, so "button Continue" finds nothing until a script shows it.
		smudges.continueButton = Goto ("Continue", 5, -4, "Pictures");
		smudges.continueButton.SetActive (false);
	}

	static void Pictures () {
		var camera = MainCamera ();
		var selection = camera.AddComponent<SelectionPictureManager> ();
		selection.listOfSelectables = new List<GameObject> ();
		for (int i = 0; i < 4; i++) {
			var picture = Art<MeshRenderer> ("Picture" + (i + 1), -4.5f + 3 * i, 1, 2, 2);
			picture.transform.rotation = Quaternion.AngleAxis (90, new Vector3 (1, 0, 0));	// straight, it faces down
			picture.AddComponent<AlignManager> ().angleSpeed = 2;
			selection.listOfSelectables.Add (picture);
		}
		// Index 2 is Picture3, the third from the left, at x 1.5.
		selection.listOfSelectables [2].AddComponent<PoltergeistPicture> ();
		var remaining = camera.AddComponent<ScoreManager> ();
		remaining.scoreText = Label ("Remaining", -4, -3, "");
		// The Won label and a Continue button are children of this panel; hiding the panel hides
		// both, because activeInHierarchy follows the parent.
		remaining.winnerPanel = Make ("Winner", 0, -2);
		Label ("Won", 0, -2, "All straight!", remaining.winnerPanel);
		Goto ("Continue", 0, -3, "Macaroni", remaining.winnerPanel);
		remaining.winnerPanel.SetActive (false);
		var rating = camera.AddComponent<CalculateAlignScore> ();
		rating.scoreText = Label ("Rating", 0, 4, "");
		// Finish calls the rating directly and has no GotoScene, so clicking it leaves the scene
		// in place.
		Button ("Finish", 4, -3, rating.CalculateScore);
	}

	static void Macaroni () {
		var camera = MainCamera ();
		var game = camera.AddComponent<MacaroniGameManager> ();
		var generator = camera.AddComponent<MacaroniGenerator> ();
		// The zone is 13 units wide, nearly the screen's 13.3, and 0.5 units tall at y -3, pixel
		// row 120.
		var zone = Art<MeshRenderer> ("Zone", 0, -3, 13, 0.5f);
		game.score = Label ("Score", -5, 4, "0");
		game.timeText = Label ("Time", 5, 4, "");
		game.gameOverPanel = Make ("GameOver", 0, 0);
		game.finalScore = Label ("FinalScore", 0, 0, "", game.gameOverPanel);
		Goto ("Continue", 0, -1, "Chicken", game.gameOverPanel);
		game.gameOverPanel.SetActive (false);
		// There is one template per colour, at x -2, 0 and 2. Each gets the shared Score label and
		// the zone.
		generator.macaroniPink = Macaroni ("Pink", -2, new Color (1, 0.5f, 0.75f), game.score, zone);
		generator.macaroniRed = Macaroni ("Red", 0, Color.red, game.score, zone);
		generator.macaroniYellow = Macaroni ("Yellow", 2, new Color (1, 1, 0), game.score, zone);
		// The variable is declared first and assigned afterwards so the click lambda can hide its
		// own button. The lambda reads it only when clicked, by which time it is set.
		GameObject start = null;
		start = Button ("Start", 0, 1, () => {
			game.StartGame ();
			generator.StartGeneratingMacaronis ();
			start.SetActive (false);
		});
	}

	// a hidden template, above the zone, that the generator copies
	static GameObject Macaroni (string name, float x, Color color, Text score, GameObject zone) {
		// Placed at y 4, pixel row 540, near the top edge and well above the zone at -3.
		var macaroni = Art<SpriteRenderer> (name, x, 4, 0.5f, 0.5f);
		macaroni.GetComponent<Renderer> ().material.color = color;
		var movement = macaroni.AddComponent<MacaroniMovement> ();
		movement.macaroniName = name.ToLower ();
		movement.score = score;
		movement.detectionZone = zone;
		// Engine.Frame runs behaviours only on active objects, so the hidden template itself is
		// neither started nor updated.
		macaroni.SetActive (false);
		return macaroni;
	}

	static void Chicken () {
		var generator = MainCamera ().AddComponent<ChickenLegGenerator> ();
		// This hidden template sits at y 8, pixel row 780, above the 600-pixel screen. Its parts
		// are children, so a copy made with Object.Instantiate brings them along.
		var chicken = Make ("Chicken", 0, 8);
		Art<SpriteRenderer> ("Body", -0.5f, 8, 2, 2, chicken);
		var skin = Art<SpriteRenderer> ("Skin", 1.5f, 8, 1, 0.8f, chicken);
		var leg = Art<SpriteRenderer> ("Leg", 2, 8, 2, 0.6f, chicken);
		leg.AddComponent<BoxCollider2D> ();
		var chopping = leg.AddComponent<MouseChopping> ();
		// This field points inside the template. Object.Instantiate remaps such fields, so a
		// copy's chopping hides that copy's own Skin.
		chopping.objectToDisable = skin;
		// The engine sends mouse messages only to enabled behaviours, so clicks on the leg reach
		// nothing until a script enables this.
		chopping.enabled = false;
		chicken.SetActive (false);
		generator.originalChicken = chicken;
		generator.gameOverUI = Make ("GameOver", 0, 3);
		generator.scoreText = Label ("Spread", 0, 3, "", generator.gameOverUI);
		Goto ("Continue", 0, 2, "Knife", generator.gameOverUI);
		generator.gameOverUI.SetActive (false);
		// The lambda reads generator.launchChickenButton only when clicked, so it does not matter
		// that the field is assigned from this very call.
		generator.launchChickenButton = Button ("Launch", 4, -3, () => {
			generator.CutMade ();
			generator.launchChickenButton.SetActive (false);
		});
		// The caption is a child of Launch, so it shows and hides with it; the chicken test reads
		// its text.
		Label ("Caption", 4, -3.5f, "Next chicken", generator.launchChickenButton);
		generator.launchChickenButton.SetActive (false);
	}

	static void Knife () {
		MainCamera ();
		// The wheel's 3-unit box spans y -4.5 to -1.5. The bottom limit below spans -1.5 to -1.3,
		// so its lower edge is the wheel's top edge.
		var wheel = Art<SpriteRenderer> ("Wheel", 0, -3, 3, 3).AddComponent<WheelController> ();
		wheel.defaultVelocity = 4;
		wheel.gravity = 0.99f;
		var knife = Art<SpriteRenderer> ("Knife", 0, 1, 3, 0.4f).AddComponent<KnifeController> ();
		knife.wc = wheel;
		knife.movingSpeed = 2;
		knife.maxGrindTime = 3;
		knife.limitTop = Art<MeshRenderer> ("TopLimit", 0, 4, 4, 0.2f);
		knife.limitBotton = Art<MeshRenderer> ("BottomLimit", 0, -1.4f, 4, 0.2f);
		knife.grindTimeText = Label ("GrindTime", -4, 3, "");
		// Stop is a plain label that is not entered in Host.buttons, so the host's button command
		// cannot click it. The knife tests end the round with the up arrow once it shows.
		knife.stopButton = Label ("Stop", 4, 3, "Stop!").gameObject;
		knife.stopButton.SetActive (false);
		knife.nextDutyButton = Goto ("Continue", 4, -3, "Pairs");
		knife.nextDutyButton.SetActive (false);
	}

	static void Pairs () {
		var camera = MainCamera ();
		// Panel i+1 sits at x -5.5 + 1.5i, which is pixel 70 + 90i, on row 510.
		for (int i = 0; i < 8; i++) {
			var panel = Art<SpriteRenderer> ("Panel" + (i + 1), -5.5f + 1.5f * i, 3.5f, 1, 1);
			panel.tag = "varpan" + (i + 1);
			panel.AddComponent<BoxCollider2D> ();
			panel.AddComponent<ColliderScript> ();
			panel.AddComponent<PairVariableScript> ();
		}
		var clues = Make ("DragPanel1", 0, -2);
		clues.AddComponent<GridLayoutGroup> ();
		for (int i = 0; i < 16; i++) {
			// The clues form four columns by four rows. Clue i+1 sits at pixel (280 + 90(i % 4),
			// 60 + 90(i / 4)), so ImageClue6 is at (370, 150).
			var clue = Art<SpriteRenderer> ("ImageClue" + (i + 1), -2 + 1.5f * (i % 4), -4 + 1.5f * (i / 4), 0.6f, 0.6f, clues);
			clue.AddComponent<DragScript> ();
			clue.AddComponent<BoxCollider2D> ();
		}
		var score = camera.AddComponent<ScoreScript> ();
		score.scoretext = Label ("Score", -5, 2, "");
		score.finalscoretext = Label ("FinalScore", 0, 2, "");
		Goto ("Continue", 5, -4, "Ending");
	}

	static void Ending () {
		MainCamera ();
		var ending = Make ("Ending", 0, 0).AddComponent<EndingScript> ();
		ending.goodMessage = Label ("Good", 0, 1, "Well done, the house shines!").gameObject;
		ending.goodMessage.SetActive (false);
		ending.badMessage = Label ("Bad", 0, 1, "The house is still a mess...").gameObject;
		ending.badMessage.SetActive (false);
		ExitScript exit = null;
		// This follows the Goto pattern: exit is assigned from AddComponent after the lambda is
		// built, and read only on a click.
		exit = Button ("Exit", 0, -2, () => exit.ExitGame ()).AddComponent<ExitScript> ();
	}

	static GameObject MainCamera () {
		var camera = Make ("Main Camera", 0, 0);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3 (0, 0, -10);
		// Size 5 makes the 600-pixel screen 10 units tall. With the camera at the origin, world
		// (x, y) is pixel (400 + 60x, 300 + 60y).
		camera.AddComponent<Camera> ().orthographicSize = 5;
		return camera;
	}

	/// <summary>
	/// Scale doubles as size, because Renderer.bounds and Collider2D boxes both come from
	/// localScale. Position is set before SetParent, which keeps the world position, so x and y are
	/// world coordinates even for children.
	/// </summary>
	static GameObject Make (string name, float x, float y, float width = 1, float height = 1, GameObject parent = null) {
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0);
		o.transform.localScale = new Vector3 (width, height, 1);
		if (parent != null) o.transform.SetParent (parent.transform);
		return o;
	}

	// a blank placeholder for the art
	static GameObject Art<T> (string name, float x, float y, float width, float height, GameObject parent = null) where T : Renderer, new() {
		var o = Make (name, x, y, width, height, parent);
		o.AddComponent<T> ();
		return o;
	}

	static Text Label (string name, float x, float y, string text, GameObject parent = null) {
		var label = Make (name, x, y, 1, 1, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The label shows its own name. The host's button command looks it up with GameObject.Find,
	/// which returns the first active object of that name.
	/// </summary>
	static GameObject Button (string name, float x, float y, Action click, GameObject parent = null) {
		var button = Label (name, x, y, name, parent).gameObject;
		Host.buttons [button] = click;
		return button;
	}

	/// <summary>
	/// Button returns before go is assigned; the lambda reads go only on a click.
	/// </summary>
	static GameObject Goto (string name, float x, float y, string scene, GameObject parent = null) {
		GotoScene go = null;
		var button = Button (name, x, y, () => go.LoadScene (scene), parent);
		go = button.AddComponent<GotoScene> ();
		return button;
	}
}
