// Does the Unity player's part: builds the two scenes in code, runs the frames and feeds them the commands typed on stdin.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// A scene's index in this array is its level number, and Frame maps a requested scene name
	/// back to that index.
	/// </summary>
	public static string[] scenes = { "menu", "mountain" };
	/// <summary>
	/// Holds the loaded scene's only object. Load replaces it, and Frame sends messages to its
	/// components.
	/// </summary>
	public static GameObject root;

	public static void Main (string[] args){
		// The first argument is "widthxheight", for example "1920x1200", split at the 'x'.
		var size = (args.Length > 0 ? args[0] : "1280x800").Split('x');
		Screen.width = int.Parse(size[0]);
		Screen.height = int.Parse(size[1]);
		Load(0);
		Run(Console.In);
	}

	public static void Run (TextReader input){
		string line;
		// Reading stops at the end of input, or once a frame has set Application.quit.
		while(!Application.quit && (line = input.ReadLine()) != null){
			var word = line.Split(' ');
			if(word[0] == "wait"){
				// Turns seconds into frames: with deltaTime 0.02, "wait 89.9" runs 4495 frames. A
				// wait feeds no input and skips the single frame below.
				for(var i = 0; i < Math.Round(float.Parse(word[1]) / Time.deltaTime); i++) Frame();
				continue;
			}
			// Each of these commands sets its input for one frame only, and an unknown command
			// still runs a plain frame.
			if(word[0] == "show") GUI.show = true;
			if(word[0] == "key") Input.key = word[1];
			if(word[0] == "click") Input.click = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
			if(word[0] == "touch") Input.touches = new[]{ new Touch { position = new Vector2(float.Parse(word[1]), float.Parse(word[2])), phase = TouchPhase.Began } };
			Frame();
		}
	}

	public static void Frame (){
		// Every script receives one message before the next message is sent to any script.
		foreach(var message in new[]{ "FixedUpdate", "Update", "LateUpdate", "OnGUI" }){
			// Iterates a copy, so a script added during a call does not break the loop.
			foreach(var script in root.components.ToArray()){
				// Resets GUI state for each script, so one script's scale or tint never carries
				// into the next.
				GUI.matrix = Matrix4x4.identity;
				GUI.color = Color.white;
				if(script.enabled) Call(script, message);
			}
		}
		// Clears the input after the frame, so a command acts on exactly one frame.
		Input.touches = new Touch[0];
		Input.click = null;
		Input.key = null;
		GUI.show = false;
		// A pending scene is either an int index or a name looked up in scenes.
		if(Application.quit) Console.WriteLine("quit");
		else if(Application.next != null) Load(Application.next as int? ?? Array.IndexOf(scenes, Application.next));
	}

	public static void Load (int level){
		// Clears the request first, so a load asked for during Awake or Start runs at the end of
		// the next frame.
		Application.next = null;
		Application.loadedLevel = level;
		Console.WriteLine("scene " + scenes[level]);
		root = new GameObject(scenes[level]);
		if(level == 0){
			var menu = root.AddComponent<main_menu>();
			menu.gui_skin = Skin();
			menu.bg = Blank(640, 240);
			menu.start_btn = Blank(300, 100);
			menu.white = Blank(1, 1);
			root.AddComponent<adscontroller>().ads = new[]{ Inactive("ad panel 0"), Inactive("ad panel 1"), Inactive("ad panel 2") };
		}
		else{
			root.AddComponent<Main_flow>().game_over = Inactive("game_over");
			var hud = root.AddComponent<GameOverHud>();
			hud.gui_skin = Skin();
			hud.bg = Blank(1, 1);
			hud.score_bg = Blank(320, 80);
			hud.gameover_bg = Blank(800, 600);
			hud.go_text = Blank(400, 100);
			hud.restart_btn = hud.main_btn = Blank(200, 100);
			var controls = root.AddComponent<FireSnipeHud>();
			controls.guiSkin = Skin();
			controls.fire = Inactive("fire");
			controls.snipe = Inactive("snipe");
		}
		// Every component gets Awake before any gets Start, and these two calls ignore the enabled
		// flag.
		foreach(var script in root.components) Call(script, "Awake");
		foreach(var script in root.components) Call(script, "Start");
	}

	// A script that throws has its exception printed, and the frames go on.
	static void Call (MonoBehaviour script, string message){
		try{
			// Only public methods are found, and a script without the method is skipped.
			script.GetType().GetMethod(message)?.Invoke(script, null);
		}
		catch(TargetInvocationException e){
			Console.WriteLine(e.InnerException);
		}
	}

	static GameObject Inactive (string name){ return new GameObject(name){ activeSelf = false }; }
	static Texture Blank (int width, int height){ return new Texture { width = width, height = height }; }
	static GUISkin Skin (){
		var skin = new GUISkin { customStyles = new GUIStyle[7] };
		for(var i = 0; i < 7; i++) skin.customStyles[i] = new GUIStyle();
		return skin;
	}
}
