// Tests play the scenes that example/ builds, with the host's play commands.
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The engine, the host's buttons, input and saved values are all static and shared by every test,
/// which is why tests run one at a time. Each test starts with Host.Begin, which rebuilds the
/// scene, resets the clock and clears saved values.
/// </summary>
public class Play {

	public Play () {
		// The host's messages, such as an unknown button, go to standard error as well.
		Console.SetError (TextWriter.Null);	// the scripts' Debug.Log
	}

	protected static void Run (params string[] lines) {
		// Host.Run runs one more frame whenever the last frame loaded a scene, so a new scene has
		// had its first frame by the time this returns.
		foreach (var line in lines) Host.Run (line);
	}

	/// <summary>
	/// Returns null for an object that is hidden, whose parent is hidden, or that is no longer in
	/// the scene.
	/// </summary>
	protected static GameObject Shown (string name) => GameObject.Find (name);

	protected static string Text (string name) => Shown (name).GetComponent<Text> ().text;

	/// <summary>
	/// Reads 0 when nothing is saved, since Host.Begin clears the saved values.
	/// </summary>
	protected static float Saved => PlayerPrefs.GetFloat ("score");

	protected static bool Straight (GameObject picture) {
		float angle = Vector3.Angle (picture.transform.forward, Vector3.up);
		// An angle of 175 to 185 degrees from up means forward lies within 5 degrees of straight
		// down, which is how the Pictures scene builds a straight picture.
		return angle <= 185 && angle >= 175;
	}
}

public class Start : Play {

	[Fact]
	public void IntroBusDrivesOffAndIntroScene2Follows () {
		Host.Begin ("Intro");
		float x = Shown ("Bus").transform.position.x;
		Run ("wait 1");
		Assert.True (Shown ("Bus").transform.position.x > x);
		// After ten seconds in all, IntroScene2 has been built and its Play button exists.
		Run ("wait 9");
		Assert.Equal ("IntroScene2", Engine.scene);
		Assert.NotNull (Shown ("Play"));
	}

	[Fact]
	public void SceneButtonReplacesTheScene () {
		Host.Begin ("IntroScene2");
		Run ("button Play");
		Assert.Equal ("Mirror", Engine.scene);
		Assert.Null (Shown ("Play"));
		Assert.NotNull (Shown ("Cloth"));
	}

	[Fact]
	public void ExitEndsTheProgram () {
		// Exit leads to Application.Quit, which ends the whole process with Environment.Exit, so
		// the game runs as its own dotnet process rather than inside the test runner.
		var start = new ProcessStartInfo ("dotnet", typeof (Host).Assembly.Location + " Ending") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
		using var game = Process.Start (start);
		game.StandardInput.Write ("show\nbutton Exit\nshow\n");
		game.StandardInput.Close ();
		string screen = game.StandardOutput.ReadToEnd ();
		game.WaitForExit ();
		Assert.Equal (0, game.ExitCode);
		// Main prints a screen for each show and another at the end of input. The exit cuts off
		// the second show and the last screen, leaving exactly one, which with no saved score
		// shows the bad message.
		Assert.Single (screen.Split ("Ending, saved score").Skip (1));
		Assert.Contains ("The house is still a mess", screen);
	}

	[Theory]
	[InlineData (13, "Good", "Bad")]
	[InlineData (12, "Bad", "Good")]
	public void EndingJudgesTheSavedScore (float score, string shown, string hidden) {
		Host.Begin ("Pairs");
		// The score is set after Begin, which clears saved values, and before Continue loads
		// Ending. Since 13 shows the good message and 12 the bad, the line between them lies
		// there.
		PlayerPrefs.SetFloat ("score", score);
		Run ("button Continue");
		Assert.Equal ("Ending", Engine.scene);
		Assert.NotNull (Shown (shown));
		Assert.Null (Shown (hidden));
	}
}

public class MirrorGame : Play {

	// rub a second, move off, come back
	static void Wipe (int x) {
		// Pixels 220, 400 and 580 are world x -3, 0 and 3, row 420 is world y 2, and row 150 is y
		// -2.5. The three drags take 72, 30 and 30 frames.
		Run ($"drag {x} 420 {x + 10} 420 1.2", $"drag {x + 10} 420 {x} 150 0.5", $"drag {x} 150 {x} 420 0.5");
	}

	[Fact]
	public void WipingEverySmudgeEndsTheGame () {
		Host.Begin ("Mirror");
		foreach (int x in new [] { 220, 400, 580 }) Wipe (x);
		Assert.DoesNotContain (Engine.objects, o => o.name.StartsWith ("Smudge"));
		Assert.Null (Shown ("Cloth"));
		Assert.NotNull (Shown ("Continue"));
		// Wiping that starts at once earns one point per smudge.
		Assert.Equal (3, Saved);
	}

	[Fact]
	public void ASmudgeOnlyTouchedStays () {
		Host.Begin ("Mirror");
		// These are the same moves as Wipe, but with 0.3 seconds on the spot and no motion.
		Run ("drag 220 420 220 420 0.3", "drag 220 420 220 150 0.5", "drag 220 150 220 420 0.5");
		Assert.NotNull (Shown ("Smudge1"));
	}

	[Theory]
	[InlineData (10, 2)]
	[InlineData (15, 1)]
	[InlineData (20, 0)]
	public void LaterWipingScoresLess (int wait, float points) {
		Host.Begin ("Mirror");
		Run ($"wait {wait}");
		foreach (int x in new [] { 220, 400, 580 }) Wipe (x);
		Assert.Equal (points, Saved);
	}
}

public class PicturesGame : Play {
	/// <summary>
	/// This is the index the test believes is selected. It starts at 0 and follows each RightArrow,
	/// wrapping at 4, so it stays right only while no other command moves the selection.
	/// </summary>
	int selected;

	static List<GameObject> Pictures => Camera.main.GetComponent<SelectionPictureManager> ().listOfSelectables;

	/// <summary>
	/// The selected picture is the one coloured red.
	/// </summary>
	static Color Colour (int i) => Pictures [i].GetComponent<Renderer> ().material.color;

	// select it, take it, turn it until it is straight, give it back
	void Straighten (int i) {
		// Each key command is one frame, and turning stops after 100 presses even if the picture
		// is not yet straight.
		for (; selected != i; selected = (selected + 1) % 4) Run ("key RightArrow");
		Run ("key Space");
		for (int n = 0; n < 100 && !Straight (Pictures [i]); n++) Run ("key RightArrow");
		Run ("key Space");
	}

	[Fact]
	public void StraighteningAllFourIsMarvelous () {
		Host.Begin ("Pictures");
		// Up to five passes are made, because a straightened picture can be knocked crooked again,
		// as the poltergeist test shows.
		for (int round = 0; round < 5 && !Pictures.All (Straight); round++)
			for (int i = 0; i < 4; i++) Straighten (i);
		Assert.Equal ("Remaining = 0", Text ("Remaining"));
		Assert.NotNull (Shown ("Winner"));
		Run ("button Finish");
		Assert.Equal ("Marvelous!!", Text ("Rating"));
		Assert.Equal (3, Saved);
	}

	[Fact]
	public void SelectionWrapsRoundAtBothEnds () {
		Host.Begin ("Pictures");
		// From the first picture, LeftArrow wraps to the last, and RightArrow then wraps back to
		// the first.
		Run ("key LeftArrow");
		Assert.Equal (Color.red, Colour (3));
		Assert.NotEqual (Color.red, Colour (0));
		Run ("key RightArrow");
		Assert.Equal (Color.red, Colour (0));
		Assert.NotEqual (Color.red, Colour (3));
	}

	[Fact]
	public void FewerStraightPicturesAreRatedLowerWithNoPoints () {
		Host.Begin ("Pictures");
		// The hold turns the taken picture for 30 frames with the key held, and reports it as
		// pressed only on the first frame.
		Run ("key Space", "hold LeftArrow 0.5", "key Space");
		Run ("button Finish");
		string[] ratings = { "Meh....", "Not Bad, Not Bad", "Oh Thant´s quite all right", "Love it!!" };
		// The rating is indexed by how many pictures are straight, 0 to 3, and fewer than four
		// earns no points.
		Assert.Equal (ratings [Pictures.Count (Straight)], Text ("Rating"));
		Assert.Equal (0, Saved);
	}

	[Fact]
	public void ThePoltergeistKnocksAStraightPictureCrooked () {
		Host.Begin ("Pictures");
		Straighten (2);
		Assert.True (Straight (Pictures [2]));
		// This allows up to 600 one-second waits for Picture3, the one with the poltergeist, to be
		// turned.
		for (int n = 0; n < 600 && Straight (Pictures [2]); n++) Run ("wait 1");
		Assert.False (Straight (Pictures [2]));
	}
}

public class MacaroniGame : Play {

	static int Score => int.Parse (Text ("Score"));

	// waits frame by frame for a falling macaroni in the detection zone
	static GameObject InZone () {
		var zone = Shown ("Zone").GetComponent<Renderer> ().bounds;
		for (int n = 0; n < 600; n++) {
			// Copies carry "(Clone)" in their name, which the hidden templates lack. A wait of
			// 0.0167 is one frame, since 0.0167 × 60 rounds to 1, so 600 tries cover ten seconds.
			var macaroni = Engine.objects.FirstOrDefault (o => o.activeInHierarchy && o.name.EndsWith ("(Clone)") && o.GetComponent<Renderer> ().bounds.Intersects (zone));
			if (macaroni != null) return macaroni;
			Run ("wait 0.0167");
		}
		return null;
	}

	[Fact]
	public void HitsAndMissesMoveTheScoreUntilTheTimeIsUp () {
		Host.Begin ("Macaroni");
		// The score is set before the game starts; the final check expects this 5 to be unchanged
		// when the round ends with a final under 20.
		PlayerPrefs.SetFloat ("score", 5);
		Run ("button Start");
		Assert.Null (Shown ("Start"));
		var macaroni = InZone ();
		int score = Score;
		// Pink takes RightArrow, Red DownArrow and Yellow LeftArrow; a clone's name without
		// "(Clone)" is its template's colour.
		Run ("key " + new Dictionary<string, string> { ["Pink"] = "RightArrow", ["Red"] = "DownArrow", ["Yellow"] = "LeftArrow" } [macaroni.name.Replace ("(Clone)", "")]);
		Assert.Equal (score + 1, Score);	// 2 for the hit, less 1 for the press
		Assert.DoesNotContain (macaroni, Engine.objects);
		macaroni = InZone ();
		score = Score;
		while (Engine.objects.Contains (macaroni)) Run ("wait 0.0167");
		Assert.Equal (score - 1, Score);
		// It waits at most 40 seconds for the game-over panel.
		for (int n = 0; n < 40 && Shown ("GameOver") == null; n++) Run ("wait 1");
		Assert.Equal ("0", Text ("Time"));
		Assert.True (int.Parse (Text ("FinalScore")) < 20);
		Assert.Equal (5, Saved);
	}

	[Fact]
	public void AWrongArrowInTheZoneCostsAndLeavesIt () {
		Host.Begin ("Macaroni");
		Run ("button Start");
		var macaroni = InZone ();
		int score = Score;
		// The key is always wrong for the macaroni: LeftArrow for pink, RightArrow for red and
		// yellow.
		Run (macaroni.name.StartsWith ("Pink") ? "key LeftArrow" : "key RightArrow");
		Assert.Equal (score - 1, Score);
		Assert.Contains (macaroni, Engine.objects);
	}

	// without Start no macaroni falls, and the clock runs from the game's start
	[Theory]
	[InlineData ("35", 3)]
	[InlineData ("31", 2)]
	[InlineData ("21", 1)]
	[InlineData ("20", 0)]
	public void TheFinalScoreGivesThePoints (string final, float points) {
		Host.Begin ("Macaroni");
		// Without Start nothing else changes this label, so after 31 seconds the final text is
		// exactly this value. Points step up between 20 and 21, 21 and 31, and 31 and 35.
		Shown ("Score").GetComponent<Text> ().text = final;
		Run ("wait 31");
		Assert.Equal (final, Text ("FinalScore"));
		Assert.Equal (points, Saved);
	}
}

public class ChickenGame : Play {

	// each chicken: let it come, cut the leg at x, send it away
	static void Cut (params int[] xs) {
		// Pixel row 300 is world y 0, eight units below the template's y 8. Pixel x 520 is world x
		// 2, the template leg's x, while 470 and 570 are about 1.17 and 2.83.
		foreach (int x in xs) Run ("wait 2.1", $"click {x} 300", "button Launch");
		Run ("wait 1.1");
	}

	[Fact]
	public void ThreeCutsAtOnePlaceScoreThree () {
		Host.Begin ("Chicken");
		Cut (520, 520);
		// After two chickens through Cut, a third cut removes the skin and changes the caption.
		Run ("wait 1", "click 520 300");
		Assert.Null (Shown ("Skin"));
		Assert.Equal ("Finish!", Text ("Caption"));
		Run ("button Launch", "wait 1.1");
		Assert.Equal ("0", Text ("Spread"));
		Assert.Equal (3, Saved);
	}

	[Fact]
	public void CutsFarApartScoreLess () {
		Host.Begin ("Chicken");
		Cut (470, 520, 570);
		// Cuts 50 pixels either side of 520 give a spread of 10/3 and one point.
		Assert.Equal (10 / 3f, float.Parse (Text ("Spread")), 0.01);
		Assert.Equal (1, Saved);
	}

	[Fact]
	public void AClickBeforeTheChickenArrivesCutsNothing () {
		Host.Begin ("Chicken");
		Run ("wait 0.5");
		// This finds where the leg is half a second in, through the camera's world-to-pixel
		// conversion.
		var leg = Camera.main.WorldToScreenPoint (Shown ("Leg").transform.position);
		Run ($"click {leg.x} {leg.y}");
		Assert.NotNull (Shown ("Skin"));
		Assert.Null (Shown ("Launch"));
	}
}

public class KnifeGame : Play {

	// Left and Right in turn, a press every gap seconds, for at most that long or until the stop button shows
	static void Spin (float gap, float seconds) {
		// every is the gap in frames: 0.15 seconds gives 9. That puts LeftArrow at n = 0, 18, 36…,
		// RightArrow at 9, 27…, and a one-frame wait otherwise. Each command is one frame, so n
		// counts frames.
		int every = (int)(gap * 60);
		for (int n = 0; n < seconds * 60 && Shown ("Stop") == null; n++)
			Run (n % (2 * every) == 0 ? "key LeftArrow" : n % every == 0 ? "key RightArrow" : "wait 0.0167");
	}

	[Fact]
	public void GrindingThenAQuickUpScoresThree () {
		Host.Begin ("Knife");
		// DownArrow is held for 90 frames; the theory below replaces this with a wait, which
		// leaves the knife off the wheel.
		Run ("hold DownArrow 1.5");
		Spin (0.15f, 10);
		Assert.NotNull (Shown ("Stop"));
		// Pressing up right after Stop shows saves 3.
		Run ("key UpArrow");
		Assert.Equal (3, Saved);
		Assert.NotEqual ("", Text ("GrindTime"));
		Assert.NotNull (Shown ("Continue"));
		Run ("key UpArrow");	// the round is saved once
		Assert.Equal (3, Saved);
	}

	[Fact]
	public void ALateUpScoresLess () {
		Host.Begin ("Knife");
		Run ("hold DownArrow 1.5");
		Spin (0.15f, 10);
		// Pressing half a second later saves only 1.
		Run ("wait 0.5", "key UpArrow");
		Assert.Equal (1, Saved);
	}

	[Theory]
	[InlineData ("hold DownArrow 1.5", 1)]	// a slow wheel
	[InlineData ("wait 1.5", 0.15f)]	// the knife off the wheel
	public void NoStopButtonWithoutGrinding (string knife, float gap) {
		Host.Begin ("Knife");
		Run (knife);
		// A gap of one second gives one press a second; spinning lasts at most 8 seconds.
		Spin (gap, 8);
		Assert.Null (Shown ("Stop"));
	}
}

public class PairsGame : Play {

	// clue i onto panel p
	static string Drag (int i, int p) => $"drag {280 + 90 * ((i - 1) % 4)} {60 + 90 * ((i - 1) / 4)} {70 + 90 * (p - 1)} 510 0.5";

	[Fact]
	public void MatchingAllEightPairsGivesTheFinalScore () {
		Host.Begin ("Pairs");
		// Clues 2k-1 and 2k both go onto panel k: 1 and 2 onto panel 1, up to 15 and 16 onto panel
		// 8.
		for (int i = 1; i <= 16; i++) Run (Drag (i, (i + 1) / 2));
		Run ("wait 0.1");
		Assert.Equal ("Score:8", Text ("Score"));
		Assert.Equal ("", Text ("FinalScore"));
		// The final text is still empty 0.1 seconds in and is set within the next 2 seconds.
		Run ("wait 2");
		Assert.Equal ("Your final Score is8", Text ("FinalScore"));
	}

	[Fact]
	public void ADroppedClueTakesThePanelsLetterAndAPairApartDoesNotScore () {
		Host.Begin ("Pairs");
		Run (Drag (1, 1), Drag (2, 2), "wait 0.1");
		Assert.Equal ("a", Shown ("ImageClue1").tag);
		Assert.Equal (Shown ("Panel1").transform.position, Shown ("ImageClue1").transform.position);
		Assert.Equal ("Score:0", Text ("Score"));
		// Pixel (460, 60) is ImageClue3's place, and (640, 300) is world (4, 0).
		Run ("drag 460 60 640 300 0.5");	// let go off the panels, a clue stays under the pointer
		var at = Shown ("ImageClue3").transform.position;
		// The values are rounded because the pixel-to-world conversion is done in float.
		Assert.Equal ((4f, 0f, 0f), (MathF.Round (at.x, 3), MathF.Round (at.y, 3), at.z));
	}
}
