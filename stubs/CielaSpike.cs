// Stand-in for Thread Ninja (CielaSpike): the jump markers are plain yield values; the frame loop treats them as null.
namespace CielaSpike
{
	public static class Ninja
	{
		public static readonly object JumpToUnity = new object();
		public static readonly object JumpBack = new object();
	}
}
