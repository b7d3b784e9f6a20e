/*
 * Contract for sharing a piece of text; the call returns nothing.
 */
namespace Misania.Core.Services
{
	public interface IShareService
	{
		void Share(string shareText);
	}
}
