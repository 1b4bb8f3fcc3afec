/*
 * Plays the game through the host and checks both the state line each command returns and what the
 * scene printed to the console. Each test begins with Launch, which routes the console into one
 * buffer and resets the statics an earlier test may have changed, because the scene, timers, prefs
 * and scores outlive a test. Printed hands over and empties that buffer, so a test calls it just
 * before the step whose output it checks. Playing starts a round with every branch moved to x 0,
 * and Branch then places single branches by row.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// the engine stand-in is global state
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new StringWriter();

	// a new run: the statics it starts with, and no best score yet
	string Launch()
	{
		Console.SetOut(output);
		// This sets a private static by name; if the field is renamed, GetField gives null and
		// SetValue throws.
		typeof(PlayerController).GetField("gameoverCheck", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		PlayerController.Score = 0;
		PlayerPrefs.SetInt("Score", 0);
		return Host.Launch();
	}

	string Printed()
	{
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	// playing from the title, the player on the left, no branch on the trunk
	void Playing()
	{
		Launch();
		Host.Do("play");
		foreach(GameObject b in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			Branch((int)b.transform.localPosition.y, 0);
		}
	}

	static void Branch(int row, float x)
	{
		// First throws unless some branch's y equals the row exactly, which holds while branches
		// move only by whole units.
		GameObject.FindGameObjectsWithTag("Enemy").First(b => b.transform.localPosition.y == row).transform.localPosition = new Vector3(x, row, 0);
	}

	static AudioSource Music()
	{
		return GameObject.Find("music").GetComponent<AudioSource>();
	}

	[Fact]
	public void LaunchFreezesTimeAtTheTitleWithMusic()
	{
		Assert.Contains("| shown Title, Play, Review, Score, Tweet |", Launch());
		Assert.Equal(0, Time.timeScale);
		Assert.True(Music().isPlaying);
		Assert.True(PlayerPrefs.HasKey("sound"));
	}

	[Fact]
	public void PlayShowsTheButtonsAndRunsTime()
	{
		Launch();
		Assert.Contains("| shown Left, Right, Tap |", Host.Do("play"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void TapMovesToTheOtherSideOrCutsItsOwn()
	{
		Playing();
		// Moving to the empty right side does not score, and six frames at 0.2 a second drain
		// about 0.02 of health.
		Assert.StartsWith("score 0 | health 0.98 | player right, axe 3 |", Host.Do("right"));
		Assert.Equal(1.5f, Host.Player.transform.localPosition.x);
		Assert.True(Host.Bar.GetComponent<HealthBar>().enabled);
		Assert.Null(GameObject.Find("Tap"));

		// This left branch on row 2 slides to row 1 at the cut, so the trunk prints ".L...".
		Branch(2, -1.5f);
		Printed();
		Host.Player.SendMessage("Moveright");
		string[] sprites = Enumerable.Range(0, 6).Select(i =>
		{
			Application.RunFrame();
			return Host.Player.GetComponent<SpriteRenderer>().sprite.name;
		}).ToArray();
		Assert.Equal(new[] { "axe 3", "axe 4", "axe 4", "axe 5", "axe 5", "axe 3" }, sprites);
		string state = Host.Do("wait 0");
		Assert.StartsWith("score 1 |", state);
		Assert.Contains("| branches .L...", state);
		Assert.Contains("[sound] hit plays", Printed());
		GameObject leaf = GameObject.FindGameObjectsWithTag("leaf").Single();
		Assert.True(leaf.rigidbody2D.velocity.x < 0 && leaf.transform.localPosition.x < 1.5f - 3.1f);
	}

	[Fact]
	public void HealthDrainsToTheEndAndACutGivesItBack()
	{
		Playing();
		// "left" while already on the left cuts, so the score reaches 1.
		Assert.StartsWith("score 1 | health 0.98 |", Host.Do("left"));
		Host.Do("wait 2");
		float before = Host.Bar.GetComponent<HealthBar>().health;
		Host.Do("left");
		// Two seconds at 0.2 a second drain 0.4, and the cut must give back more than 0.2.
		Assert.True(Host.Bar.GetComponent<HealthBar>().health > before + 0.2f);
		Assert.Contains("| shown Game Over,", Host.Do("wait 6"));
	}

	[Fact]
	public void BranchOnThePlayerEndsTheRound()
	{
		Playing();
		Host.Do("left");
		// After one cut this branch is on row 1, so the next cut slides it onto row 0 beside the
		// player.
		Branch(1, -1.5f);
		Printed();
		string state = Host.Do("left");
		Assert.Contains("| shown Game Over, Play, Review, Score, Tweet, Falling Leaves |", state);
		Assert.EndsWith("| best 2, last 2", state);
		Assert.False(Host.Player.GetComponent<SpriteRenderer>().enabled);
		Assert.False(Host.Bar.activeSelf);
		Assert.Empty(GameObject.FindGameObjectsWithTag("leaf"));
		Assert.Contains("[sound] game over plays", Printed());
		// The ad must not show within 1.4 seconds of waiting but must by 1.5.
		Host.Do("wait 1.4");
		Assert.DoesNotContain("[ad]", Printed());
		Host.Do("wait 0.1");
		Assert.Contains("[ad]", Printed());
	}

	[Fact]
	public void ReplayStartsAtOnceAndKeepsTheBest()
	{
		Playing();
		Host.Do("left");
		Branch(1, -1.5f);
		Host.Do("left");
		// The replay rebuilds level 0, so the branches are back in Build's layout and the round
		// runs at once.
		Assert.Contains("score 0 | health 1.00 | player left, axe 0 | branches .R.L.R | shown Left, Right, Tap |", Host.Do("play"));
		Assert.Equal(1, Time.timeScale);
		// Moving right meets this branch on the player's row and ends the round, with the earlier
		// best of 2 kept.
		Branch(0, 1.5f);
		Assert.EndsWith("| best 2, last 0", Host.Do("right"));
	}

	[Fact]
	public void EveryTwentyPointsIsALevel()
	{
		Playing();
		// 19 plus one cut gives 20, the second level, which adds 0.1 to the 0.2 drain rate. The
		// level text is still shown after 1.8 seconds and gone by 2.
		PlayerController.Score = 19;
		Assert.Contains("score 20 | Level 2 |", Host.Do("left"));
		Assert.Equal(0.3, HealthBar.HealthupdateVar, 3);
		Assert.Contains("score 20 | Level 2 |", Host.Do("wait 1.8"));
		Assert.DoesNotContain("Level", Host.Do("wait 0.2"));
		PlayerController.Score = 39;
		Assert.Contains("score 40 | Level 3 |", Host.Do("left"));
		Assert.Equal(0.4, HealthBar.HealthupdateVar, 3);
	}

	[Fact]
	public void SoundButtonMutesAndRestores()
	{
		Playing();
		Assert.EndsWith("| sprite sound off", Host.Do("sound"));
		Assert.False(Music().isPlaying);
		Printed();
		Host.Do("left");
		Assert.DoesNotContain("[sound] hit", Printed());
		Assert.EndsWith("| sprite sound", Host.Do("sound"));
		Assert.True(Music().isPlaying);
	}

	[Fact]
	public void ReviewTweetAndLeaderboardButtons()
	{
		Launch();
		Printed();
		Host.Do("review");
		Assert.StartsWith("[browser] https://", Printed());
		Host.Do("tweet");
		Assert.StartsWith("[tweet with screenshot] ", Printed());
		// This is restored before any assert, so a failing check cannot leave the plugin off for
		// later tests.
		TwitterPlugin.isAvailable = false;
		Host.Do("tweet");
		TwitterPlugin.isAvailable = true;
		Assert.StartsWith("[tweet] the follow page opens", Printed());

		PlayerPrefs.SetInt("Score", 4);
		Host.Do("score");
		string printed = Printed();
		Assert.Contains("Reporting score 4 on leaderboard " + Host.Board, printed);
		Assert.Contains("[leaderboard] " + Host.Board + ": 4", printed);
	}
}
