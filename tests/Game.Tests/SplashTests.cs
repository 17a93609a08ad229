/*
 * Starting the game must log the Splash design event before entering the Splash scene; the
 * assembly attribute runs all tests serially.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests
{
	[Fact]
	public void StartingTheGameShowsTheSplashAndLogsItsDesignEvent()
	{
		string text = GameRun.Run("show\nquit\n");

		Assert.Contains("GA design: Splash", text);
		Assert.Contains("Scene: Splash", text);
		Assert.True(text.IndexOf("GA design: Splash") < text.IndexOf("Scene: Splash"));
	}
}
