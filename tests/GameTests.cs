/*
 * xUnit tests that play the game without a window. Open sets the screen size, clears any quit
 * request and loads a scene. Run pushes newline-separated commands through Player.Run. Script
 * looks a component up on the current root. The assertions read the scene index,
 * Main_flow.game_state, stored prefs and active flags, so each test first writes the prefs it
 * depends on.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share statics (game state, prefs, input), so every test stays in this one class.
public class GameTests
{
	static void Open (int level, int width = 1280, int height = 800){
		Screen.width = width;
		Screen.height = height;
		Application.quit = false;
		Player.Load(level);
	}

	static void Run (string commands){ Player.Run(new StringReader(commands)); }

	static T Script<T> () where T : MonoBehaviour { return Player.root.GetComponent<T>(); }

	[Fact]
	public void MenuStartButtonLoadsTheRoundAndEscapeQuits (){
		// At 1920x1200 a click at x 700 must miss the start button, and one at x 960 on the same
		// row must hit it.
		Open(0, 1920, 1200);
		Run("click 700 900\n");
		Assert.Equal(0, Application.loadedLevel);
		Run("click 960 900\n");
		Assert.Equal(1, Application.loadedLevel);
		// The round replaced the menu root, so the menu is loaded again before escape is tested.
		Open(0);
		Run("key escape\n");
		Assert.True(Application.quit);
	}

	[Fact]
	public void MenuShowsTheNextAdPanelEachLoad (){
		// Resets the stored counter so the four loads cycle through panels 0, 1, 2 and back to 0.
		PlayerPrefs.SetInt("ads", 0);
		foreach(var panel in new[]{ 0, 1, 2, 0 }){
			Open(0);
			var ads = Script<adscontroller>().ads;
			Assert.Equal(new[]{ panel == 0, panel == 1, panel == 2 }, Array.ConvertAll(ads, ad => ad.activeSelf));
		}
	}

	[Fact]
	public void RoundEndsAfterNinetySecondsAndKeepsTheBestScore (){
		// Each tuple is (score, best, expected): 7 beats 5 and becomes the best, while 3 leaves 7
		// in place.
		foreach(var (score, best, expected) in new[]{ (7, 5, 7), (3, 7, 7) }){
			Open(1);
			PlayerPrefs.SetInt("High_Score", best);
			PlayerPrefs.SetInt("Local_Score", score);
			// At 0.02 s a frame, 89.9 s is 4495 frames, and the extra 0.2 s is 10 frames that
			// carry the round past 90 s.
			Run("wait 89.9\n");
			Assert.Equal(1, Main_flow.game_state);
			Run("wait 0.2\n");
			Assert.Equal(10, Main_flow.game_state);
			Assert.True(Script<Main_flow>().game_over.activeSelf);
			Assert.False(Script<FireSnipeHud>().enabled);
			Assert.Equal(expected, PlayerPrefs.GetInt("High_Score"));
		}
	}

	[Fact]
	public void GameOverPanelRestartsOrGoesToTheMenu (){
		Open(1);
		// Sets game over directly so the panel's buttons answer clicks without playing out the
		// round.
		Main_flow.game_state = 10;
		Run("click 490 500\n");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(1, Main_flow.game_state);
		Main_flow.game_state = 10;
		Run("click 790 500\n");
		Assert.Equal(0, Application.loadedLevel);
		Open(1);
		Run("key escape\n");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TouchesThatBeginOnTheDrawnButtonsFireAndSnipe (){
		Open(1);
		// Stdout is swapped only for the one "show" frame, so its printed draw calls hold the
		// button positions.
		var stdout = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		Run("show\n");
		Console.SetOut(stdout);
		// The fire button is the first button drawn without text: "button x y width height ".
		var fire = Array.ConvertAll(Array.Find(output.ToString().Split('\n'), line => line.StartsWith("button ") && line.EndsWith(" ")).Split(' ')[1..5], float.Parse);
		var controls = Script<FireSnipeHud>();
		Input.touches = new[]{ new Touch { position = new Vector2(fire[0] + 1, 100), phase = TouchPhase.Stationary } };
		Player.Frame();
		// Touch y counts from the bottom, so Screen.height minus the GUI top gives the touch
		// coordinate. This touch lands one pixel below the button and must miss; the next one
		// lands one pixel inside its top edge.
		Run($"touch {fire[0] + 1} {Screen.height - fire[1] - fire[3] - 1}\n");
		Assert.False(controls.fire.activeSelf);
		Run($"touch {fire[0] + 1} {Screen.height - fire[1] - 1}\n");
		Assert.True(controls.fire.activeSelf);
		Assert.False(controls.snipe.activeSelf);
		Run("touch 1170 350\n");
		Assert.True(controls.snipe.activeSelf);
	}
}
