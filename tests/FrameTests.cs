using Xunit;

public class FrameTests
{
	[Fact]
	public void HostStarts()
	{
		Assert.Equal(0, Program.Main(new string[0]));
	}
}
