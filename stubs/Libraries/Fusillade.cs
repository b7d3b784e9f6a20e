// Stand-in for Fusillade: the request priorities Misania's services pass on.
namespace Fusillade
{
	public enum Priority
	{
		Speculative = 10,
		Background = 20,
		UserInitiated = 100,
		Explicit = 1000
	}
}
