/*
 * Main takes the edition from the first argument and builds the scene through Start. It then reads
 * console lines until input ends or a frame asks to quit. Each non-blank line is echoed and handed
 * to Run, which turns it into the message, flag or setting the scripts react to, then runs frames
 * through Wait. After a command that worked, Show prints the screen, the game's numbers and each
 * visible texture and text.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does Unity's part for the scripts: it builds the scene, opens the home screen, runs
/// frames and takes one command a line, then prints what the screen shows.
/// </summary>
public static class Host
{
	/// <summary>Seconds run after each command, so that screens finish moving in and out.</summary>
	const float Settle = 0.5f;

	public static void Main(string[] args)
	{
		eEXTERNAL_Build_Type buildType;
		// With no argument the Free edition is used; an unknown name prints the valid ones and
		// exits with status 2.
		if(!Enum.TryParse(args.Length > 0 ? args[0] : "Free", out buildType))
		{
			Console.WriteLine("build types: " + string.Join(", ", Enum.GetNames(typeof(eEXTERNAL_Build_Type))));
			Environment.Exit(2);
		}
		Start(buildType);
		Show();
		string line;
		while(!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			if(line.Trim().Length == 0)
				continue;
			Console.WriteLine("> " + line.Trim());
			// A refused command has already printed its reason through Say, so the state is not
			// printed again.
			if(Run(line) && !Engine.quitRequested)
				Show();
		}
		if(Engine.quitRequested)
			Console.WriteLine("The game quit.");
	}

	public static void Start(eEXTERNAL_Build_Type buildType)
	{
		Scene.Build(buildType);
		GUIScreenManager.instance.LoadScreen("MyMainPage");
		Wait(Settle);
	}

	/// <summary>
	/// Runs one command; answers false, having said why, when it named nothing there or was not understood.
	/// </summary>
	public static bool Run(string line)
	{
		// At most two parts, so a name with spaces stays whole: "tap Play Button" gives "tap" and
		// "Play Button".
		string[] words = line.Trim().Split(new char[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float number;
		switch(words[0])
		{
		case "tap":
			GameObject item = GameObject.Find(argument);
			if(item == null || item.GetComponent<GUIItem>() == null)
				return Say("There is no button named '" + argument + "' on the screen.");
			item.SendMessage("OnMouseUpAsButton", null);
			break;
		case "back":
			Input.escapeReleased = true;
			break;
		case "hit":
			// Instantiate names a copy after its prefab with "(Clone)" added, and StatusOfGame
			// instantiates the Player prefab.
			GameObject player = GameObject.Find("Player(Clone)");
			GameObject target = GameObject.Find(argument);
			if(player == null)
				return Say("No player is running.");
			if(target == null || target.collider == null)
				return Say("There is nothing named '" + argument + "' to run into.");
			// PlayerHit forwards the collider's object to StatusOfGame.OnPlayerHit, which acts
			// only while the round is RUNNING.
			player.SendMessage("OnTriggerEnter", target.collider);
			break;
		case "wait":
			if(!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number) || number < 0)
				return Say("wait takes a number of seconds.");
			Wait(number);
			// No Settle follows here, so the wait runs exactly the frames asked for.
			return true;
		case "background":
		case "foreground":
			// Both go out as OnApplicationPause, true for background; ExternalInterfaceHandler
			// acts only on false, and only while its ads setting is Activate.
			Engine.Broadcast("OnApplicationPause", words[0] == "background");
			break;
		case "pointer":
			if(!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return Say("pointer takes a height in pixels.");
			Input.mousePosition = new Vector3(0, number, 0);
			break;
		case "screen":
			string[] size = argument.Split(' ');
			int width, height;
			if(size.Length != 2 || !int.TryParse(size[0], out width) || !int.TryParse(size[1], out height) || width <= 0 || height <= 0)
				return Say("screen takes a width and a height in pixels.");
			Screen.width = width;
			Screen.height = height;
			break;
		default:
			return Say("Commands: tap NAME, back, hit NAME, wait SECONDS, background, foreground, pointer Y, screen W H.");
		}
		Wait(Settle);
		return true;
	}

	static bool Say(string message)
	{
		Console.WriteLine(message);
		return false;
	}

	public static void Wait(float seconds)
	{
		// The frame count is recomputed each pass and rounded with Math.Round, which rounds halves
		// to even: if frameTime were 0.02, Settle's 0.5 s would run 25 frames.
		for(int frame = 0; frame < Math.Round(seconds / Engine.frameTime) && !Engine.quitRequested; frame++)
			Engine.Frame();
	}

	/// <summary>The name of the current screen's prefab.</summary>
	public static string ScreenName()
	{
		// Strips the suffix that Instantiate adds, so the name matches the one given to
		// LoadScreen.
		return GUIScreenManager.instance.currentScreen.name.Replace("(Clone)", "");
	}

	public static void Show()
	{
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0}] state {1}, lives {2}, time {3:0.0}, volume {4}, music {5}",
			ScreenName(), StatusOfGame.instance.stateOfGame, GameStats.instance.life, GameStats.instance.gameTime,
			AudioListener.volume, GameObject.Find("BackGroundSound").GetComponent<AudioSource>().volume));
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "  camera {0}, ambient light {1}, LifeBar cutoff {2:0.##}",
			GameObject.Find("Main Camera").camera.rect, RenderSettings.ambientLight, GameObject.Find("LifeBar").renderer.material.GetFloat("_Cutoff")));
		foreach(GameObject go in Engine.All())
		{
			if(!go.activeInHierarchy)
				continue;
			if(go.guiTexture != null && go.guiTexture.enabled)
				Console.WriteLine("  " + go.name + " [" + go.guiTexture.texture.name + "]" + (go.GetComponent<MyPingPongValue>() != null ? string.Format(CultureInfo.InvariantCulture, " alpha {0:0.##}", go.guiTexture.color.a) : ""));
			if(go.guiText != null && go.guiText.enabled)
				Console.WriteLine("  " + go.name + " \"" + go.guiText.text + "\"");
		}
	}
}
