/*
 * Lists the map variants; Default, as the first member, is the enum's zero value.
 */
namespace Misania.Core.Models
{
	public enum MapType
	{
		Default,
		Zwolle,
		Meppel
	}
}
