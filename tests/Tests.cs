/*
 * Runs the game through Program.Main with the console redirected, then checks what it printed or
 * the objects left behind. Play sets three PlayerPrefs keys to 0 and feeds the moves as input
 * lines. For a drop, after Main returns, it clones a ball or bomb onto a basket and plays the
 * remaining moves through Program.Move. Prints checks that the expected texts appear in order, and
 * Spawns keeps playing the scene that Play leaves in Player.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game through Program.Main; one class, as the engine is static.
public class Tests
{
	// From unset settings; "drop KIND SCORE": a ball or bomb into the basket at that score.
	static string Play(string moves)
	{
		foreach (var key in new[] { "sound", "Buketselect", "Score" })
		{
			PlayerPrefs.SetInt(key, 0);
		}
		var parts = moves.Split(", drop ");
		var output = new StringWriter();
		System.Console.SetOut(output);
		// Each move becomes a line, so Main returns when they run out and the built scene stays
		// for the drop.
		System.Console.SetIn(new StringReader(parts[0].Replace(", ", "\n")));
		Program.Main();
		if (parts.Length > 1)
		{
			var after = parts[1].Split(", ");
			var drop = after[0].Split(' ');
			var basket = GameObject.FindWithTag("Buket");
			basket.GetComponent<Destoryoncontact>().score = int.Parse(drop[1]);
			Object.Instantiate(GameObject.Find("GameControll").GetComponent<Gamecontroll>().ball.First(b => b.name == drop[0]), basket.transform.position, Quaternion.identity);
			// The drop's own words come first; Move matches none of its cases, so they just run
			// one frame, in which the clone already overlaps the basket.
			foreach (var move in after)
			{
				Program.Move(move.Split(' '));
			}
		}
		return output.ToString();
	}

	// Moves, then what they print in order.
	[Theory]
	[InlineData("wait 6.9, show, wait 0.2", "splash 0.0,0.0", "scene Mainscene")]
	[InlineData("wait 7.1, click soundon, show, click soundoff, show", "check0 0.0,0.0\nSoundoffimg", "Soundonimg")]
	[InlineData("wait 7.1, click soundon, click play, mouse 240, drop bomb 0", "ad: full banner requested\nGameOver")]
	[InlineData("wait 7.1, click shop, click selectbuket 1, show, click backshop, show, click play, wait 0.1, show", "menu 0.0,0.0\nShopcanvas 0.0,0.0\ncheck1", "menu 0.0,0.0\nMaincanvas 0.0,0.0\ncheck1", "buket1 0.0,-3.7")]
	[InlineData("wait 7.1, click rateus, click play", "ad: full banner shown\nopen https://play.google.com/", "scene playarea")]
	[InlineData("wait 7.1, click backbtn", "quit")]
	[InlineData("wait 7.1, escape", "quit")]
	[InlineData("wait 7.1, click play, escape", "ad: reward video requested\nad: full banner requested\nscene Mainscene")]
	[InlineData("wait 7.1, click play, mouse 312, show, mouse 0, show, mouse 480, show", "buket0 0.9,-3.7", "buket0 -2.4,-3.7", "buket0 2.4,-3.7")]
	[InlineData("wait 7.1, click play, mouse 240, drop ball 0, show, click restart, wait 0.1, show", "ballsound plays", "score 0.0,0.0 1\nbest 0.0,0.0 1", "score 0.0,0.0 0\nbest 0.0,0.0 1")]
	[InlineData("wait 7.1, click play, mouse 240, drop bomb 29, wait 1.9, show, wait 0.2, show, click Home", "BoomSound plays", "buket0 0.0,-3.7\nPartical", "ad: reward video shown", "buket0 0.0,-3.7\nGameover", "scene Mainscene")]
	[InlineData("wait 7.1, click play, mouse 240, drop bomb 30, wait 2.1", "GameOver", "ad: full banner shown")]
	public void Prints(string moves, params string[] printed)
	{
		var output = Play(moves);
		var at = 0;
		foreach (var text in printed)
		{
			// Each text is searched from just past the previous match, so the texts must appear in
			// order; a miss gives -1, which makes at 0 and fails with that text.
			at = output.IndexOf(text, at) + 1;
			Assert.True(at > 0, text);
		}
	}

	// Spawns on screen less one unit; after a bomb's stop, the delay past 20, 30 and 40.
	[Fact]
	public void Spawns()
	{
		Play("wait 7.1, click play, wait 3.4");
		var falling = GameObject.FindGameObjectsWithTag("Ball").Concat(GameObject.FindGameObjectsWithTag("Boom"));
		Assert.NotEmpty(falling);
		// The screen's right edge is at world x (960 - 480) * 5 / 800 = 3, so one unit in is 2.
		Assert.All(falling, g => Assert.InRange(g.transform.position.x, -2f, 2f));
		var game = GameObject.Find("GameControll").GetComponent<Gamecontroll>();
		game.stopinstate();
		System.Array.ForEach(GameObject.FindGameObjectsWithTag("Boom"), Object.Destroy);
		foreach (var (score, least) in new[] { (20, 0.7f), (21, 0.6f), (31, 0.5f), (41, 0.4f) })
		{
			GameObject.FindWithTag("Buket").GetComponent<Destoryoncontact>().score = score;
			Program.Move("wait", "1");
			// For score 21, count must lie between 0.599 and 0.701.
			Assert.InRange(game.count - least, -0.001f, 0.101f);
		}
		Assert.Empty(GameObject.FindGameObjectsWithTag("Ball"));
	}
}
