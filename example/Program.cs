// The example host: it plays the engine's part. It builds the scene as level 0, turns each typed
// command into a button's message or into frames, and prints a line of the objects' state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const string Board = "best-scores";		//the leaderboard the scene names
	public static GameObject Player, Bar, Panel, Trunk;
	/// <summary>
	/// Each command names the message a press sends. Do also capitalises the command's first letter
	/// to find the button object that must be active, so "left" needs "Left" and "sound" needs
	/// "Sound".
	/// </summary>
	static readonly Dictionary<string, string> messages = new Dictionary<string, string>
	{
		{ "left", "Moveleft" }, { "right", "Moveright" }, { "play", "OnPlay" }, { "review", "OnReview" },
		{ "score", "OnScore" }, { "tweet", "PostTweet" }, { "sound", "Sound" },
	};
	/// <summary>
	/// Find only sees active objects, so the state line lists just the visible names, in this
	/// order.
	/// </summary>
	static readonly string[] shown = { "Title", "Game Over", "Play", "Review", "Score", "Tweet", "Left", "Right", "Tap", "Falling Leaves" };

	public static void Main()
	{
		Console.WriteLine(Launch());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Do(line.Trim()));
		}
	}

	public static string Launch()
	{
		// The builder is registered before loading because LoadLevel clears the scene and then
		// calls that level's builder. The one frame afterwards lets each behaviour run Start
		// before the first state line.
		Application.levels[0] = Build;
		Application.LoadLevel(0);
		return Frames(1);
	}

	// a button press (only while its object is shown) and one axe swing of frames, or "wait S"
	public static string Do(string line)
	{
		string[] words = line.Split(' ');
		string method;
		if(words[0] == "wait" && words.Length == 2)
		{
			// Frames run at 60 a second, so "wait 1.4" rounds to 84 frames. A word that is not a
			// number makes float.Parse throw.
			return Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60));
		}
		// The lookup uses the whole line, so "left 2", or a "wait" with a missing or extra word,
		// gets the help text.
		if(!messages.TryGetValue(line, out method))
		{
			return "commands: left, right, play, review, score, tweet, sound, wait S";
		}
		if(GameObject.Find(char.ToUpper(line[0]) + line.Substring(1)) == null)
		{
			return "the " + line + " button isn't shown";
		}
		// Only the sound button goes to the audio manager; every other command is a message to the
		// player.
		GameObject.Find(line == "sound" ? "Audiomanager" : "Player").SendMessage(method);
		return Frames(6);
	}

	static string Frames(int count)
	{
		for(int i = 0; i < count; i++)
		{
			Application.RunFrame();
		}
		PlayerController pc = Player.GetComponent<PlayerController>();
		// There is one character per trunk row, from the player's row up, with '.' where the
		// branch sits at x 0. Build's layout 0, 1.5, 0, -1.5, 0, 1.5 prints ".R.L.R". The index
		// needs every branch's y to be a whole row from 0 to 5.
		char[] rows = "......".ToCharArray();
		foreach(GameObject b in Trunk.GetComponent<MoveBackground>().Branches)
		{
			Vector3 p = b.transform.localPosition;
			if(p.x != 0)
			{
				rows[(int)p.y] = p.x < 0 ? 'L' : 'R';
			}
		}
		// The level text appears only while its label is enabled. Health prints to two decimals
		// with a dot, so 0.9833 shows as "0.98".
		string state = "score " + pc.Scorelabel.text + (pc.Levellabel.enabled ? " | " + pc.Levellabel.text : "")
			+ " | health " + Bar.GetComponent<HealthBar>().health.ToString("0.00", CultureInfo.InvariantCulture)
			+ " | player " + (Player.transform.localPosition.x < 0 ? "left, " : "right, ") + Player.GetComponent<SpriteRenderer>().sprite.name
			+ " | branches " + new string(rows)
			+ " | shown " + string.Join(", ", shown.Where(n => GameObject.Find(n) != null))
			+ " | sprite " + GameObject.Find("Sound").GetComponent<UISprite>().spriteName;
		UILabel[] labels = Panel.GetComponent<gameOver>().ScoreLabels;
		return Panel.activeSelf ? state + " | best " + labels[0].text + ", last " + labels[1].text : state;
	}

	static GameObject Make(string name, float x = 0, float y = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static UILabel Label(string name)
	{
		return Make(name).AddComponent<UILabel>();
	}

	// inactive, out of Find's sight: Instantiate makes active copies
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject g = Make(name);
		g.tag = tag;
		g.SetActive(false);
		return g;
	}

	// level 0: the names are the ones the scripts look up; sprites are blank placeholders
	static void Build()
	{
		Player = Make("Player", -1.5f);
		Player.AddComponent<Collider2D>();
		PlayerController pc = Player.AddComponent<PlayerController>();
		pc.AnimationSprites = Enumerable.Range(0, 6).Select(i => new Sprite { name = "axe " + i }).ToArray();
		Player.AddComponent<SpriteRenderer>().sprite = pc.AnimationSprites[0];
		Panel = Prefab("Game Over");
		gameOver over = Panel.AddComponent<gameOver>();
		over.ScoreLabels = new[] { Label("Best"), Label("Last") };
		over.AdsController = Make("Ads");
		over.AdsController.AddComponent<AdsController>();
		pc.GameOverWindow = new[] { Panel, Make("Title"), Make("Play"), Make("Review"), Make("Score"), Make("Tweet") };
		pc.LeftrightButtons = new[] { Make("Left"), Make("Right") };
		pc.tapTap = new[] { Make("Tap") };
		pc.Scorelabel = Label("Score Label");
		pc.Levellabel = Label("Level Label");
		pc.Leaf = Prefab("Leaf", "leaf");
		pc.Leaf.AddComponent<Rigidbody2D>();
		pc.Deastoyparticle = Prefab("Destroy Particle");
		pc.HitParticle = Prefab("Hit Particle");
		pc.FallingLeaves = Prefab("Falling Leaves");
		pc.LeaderboardID = Board;

		Soundmanager sm = Make("Audiomanager").AddComponent<Soundmanager>();
		sm.Audios = new[] { "hit", "game over", "music" }.Select(n => Make(n).AddComponent<AudioSource>()).ToArray();
		sm.SoundSprite = Make("Sound").AddComponent<UISprite>();
		sm.SoundSprite.spriteName = "sound";

		Bar = Make("Progress Bar");
		// The bar starts disabled, so health does not drain until something enables it. Its slider
		// sits on the same object.
		Bar.AddComponent<HealthBar>().enabled = false;
		Bar.GetComponent<HealthBar>().healthslider = Bar.AddComponent<UISlider>();

		Trunk = Make("Trunk");
		float[] sides = { 0, 1.5f, 0, -1.5f, 0, 1.5f };		//row 0, the player's, has none
		// Select's index puts each branch at y equal to its row, one unit apart, with x taken from
		// the matching entry of sides.
		Trunk.AddComponent<MoveBackground>().Branches = sides.Select((x, row) => Make("Branch", x, row)).ToArray();
		foreach(GameObject b in Trunk.GetComponent<MoveBackground>().Branches)
		{
			// With the tag and a 1 by 1 collider, a branch that slides to (-1.5, 0) touches the
			// player at (-1.5, 0), since both gaps are under 1.
			b.tag = "Enemy";
			b.AddComponent<Collider2D>();
		}
	}
}
