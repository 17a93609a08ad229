using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SplashTests
{
	[Fact]
	public void StartingTheGameShowsTheSplashAndLogsItsDesignEvent()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".json"));
		var output = new StringWriter();

		int code = Host.Run(new StringReader("show\nquit\n"), output);

		string text = output.ToString();
		Assert.Equal(0, code);
		Assert.Contains("GA design: Splash", text);
		Assert.Contains("Scene: Splash", text);
		Assert.True(text.IndexOf("GA design: Splash") < text.IndexOf("Scene: Splash"));
	}
}
