// Stand-in for the tweet plugin: no network here, so each call prints what it would do.
using System;

public static class TwitterPlugin
{
	public static bool isAvailable = true;

	public static void ComposeTweetWithScreenshot(string text)
	{
		Console.WriteLine("[tweet with screenshot] " + text);
	}

	public static void TwitterFollow()
	{
		Console.WriteLine("[tweet] the follow page opens");
	}
}
