/*
 * One asynchronous operation posts a TipTop item and reports success as a bool, at UserInitiated
 * priority by default.
 */
using System.Threading.Tasks;
using Fusillade;
using Misania.Core.Models;

namespace Misania.Core.Api.Services
{
	public interface ITipTopService
	{
		Task<bool> PostTipTopAsync(TipTop item, Priority priority = Priority.UserInitiated);
	}
}
