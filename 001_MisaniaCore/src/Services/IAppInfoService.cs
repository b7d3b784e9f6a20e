/*
 * Contract that exposes the application's version as a read-only string.
 */
namespace Misania.Core.Services
{
	public interface IAppInfoService
	{
		string AppVersion { get; }
	}
}
