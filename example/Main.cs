// Does the Unity player's part: scenes, frames and the player's moves.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// Index 0 must be the splash scene, since Main loads level 0; LoadLevel only stores the
		// name, and the first Frame builds the scene at its end, so the splash objects get Start
		// on the next frame.
		Player.scenes = new[] { "splash", "Mainscene", "playarea scene" };
		Player.build = Build;
		Player.quit = false;
		Application.LoadLevel(0);
		Player.Frame();
		string line;
		// Reading stops when Application.Quit has set the flag, when input runs out, or on a quit
		// line, and the built scene stays in Player afterwards.
		while (!Player.quit && (line = Console.ReadLine()) != null && line != "quit")
		{
			Move(line.Split(' '));
		}
	}

	// All moves but wait run one frame.
	public static void Move(params string[] move)
	{
		if (move[0] == "mouse")
		{
			// Only x is set; with the 480 by 800 screen and the camera at x 0, ScreenToWorldPoint
			// turns 240 into world x 0 and 312 into (624 - 480) * 5 / 800 = 0.9.
			Input.mousePosition.x = float.Parse(move[1]);
		}
		if (move[0] == "escape")
		{
			// Frame clears this at its end, so the key counts as pressed for one frame only.
			Input.pressed = KeyCode.Escape;
		}
		if (move[0] == "click")
		{
			// Every behaviour on an active object gets the call, and one without a method of that
			// name ignores it; any further words must parse as ints or int.Parse throws.
			Array.ForEach(Player.All<MonoBehaviour>(), b => b.Send(move[1], move.Skip(2).Select(n => (object)int.Parse(n)).ToArray()));
		}
		if (move[0] == "show")
		{
			foreach (var g in Player.Active())
			{
				// TrimEnd drops the trailing space left when the object has no Text.
				Console.WriteLine($"{g.name} {g.transform.position.x:0.0},{g.transform.position.y:0.0} {g.GetComponent<Text>()?.text}".TrimEnd());
			}
		}
		// A wait takes seconds at 50 frames each, so wait 0.2 runs 10 frames, while every other
		// move runs 1.
		for (int i = move[0] == "wait" ? (int)Math.Round(double.Parse(move[1]) * 50) : 1; i > 0; i--)
		{
			Player.Frame();
		}
	}

	static void Build(string scene)
	{
		Make("Main Camera").AddComponent<Camera>();
		Make("ads", "ads").AddComponent<GoogleMobileAdsDemoScript>();
		if (scene == "splash")
		{
			Make("splash").AddComponent<spleshscript>();
		}
		if (scene == "Mainscene")
		{
			var menu = Make("menu").AddComponent<playareamanager>();
			menu.Maincanvas = Make("Maincanvas");
			menu.Shopcanvas = Make("Shopcanvas", active: false);
			menu.check = new[] { Make("check0"), Make("check1") };
			menu.Soundonimg = Make("Soundonimg");
			menu.Soundoffimg = Make("Soundoffimg");
		}
		if (scene == "playarea scene")
		{
			var game = Make("GameControll").AddComponent<Gamecontroll>();
			game.transform.position.y = 6;
			// These prototypes start inactive, so they neither fall nor collide until Instantiate
			// copies and activates them.
			game.ball = new[] { Body("ball", "Ball", 0.3f, 0.3f, false), Body("bomb", "Boom", 0.3f, 0.3f, false) };
			game.Scoretext = Make("score").AddComponent<Text>();
			game.Hsocetext = Make("best").AddComponent<Text>();
			game.Bukets = new[] { Basket("buket0", 0.6f, game), Basket("buket1", 1, game) };
		}
	}

	static GameObject Make(string name, string tag = "Untagged", bool active = true) => new GameObject(name) { tag = tag, activeSelf = active };

	static GameObject Body(string name, string tag, float halfWidth, float gravityScale, bool active)
	{
		var g = Make(name, tag, active);
		g.AddComponent<Renderer>().bounds.extents = new Vector3(halfWidth, 0.3f, 0);
		g.AddComponent<Collider2D>();
		g.AddComponent<Rigidbody2D>().gravityScale = gravityScale;
		return g;
	}

	static GameObject Basket(string name, float halfWidth, Gamecontroll game)
	{
		// Gravity scale 0 keeps a basket's speed at 0, so it never falls; its half width, 0.6 or
		// 1, sets how far Overlap reaches.
		var d = Body(name, "Buket", halfWidth, 0, true).AddComponent<Destoryoncontact>();
		d.gameObject.AddComponent<BasketHanderl>();
		(d.Scoretext, d.HscoreText) = (game.Scoretext, game.Hsocetext);
		(d.Gameover, d.Partical) = (Make("Gameover", active: false), Make("Partical", active: false));
		(d.BoomSound, d.ballsound) = (Make("BoomSound").AddComponent<AudioSource>(), Make("ballsound").AddComponent<AudioSource>());
		return d.gameObject;
	}
}
