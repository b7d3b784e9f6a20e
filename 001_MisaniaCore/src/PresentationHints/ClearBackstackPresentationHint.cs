/*
 * Carries no data, so a presenter that receives it can tell it apart only by its type.
 */
using MvvmCross.Core.ViewModels;

namespace Misania.Core.PresentationHints
{
	public class ClearBackstackPresentationHint : MvxPresentationHint
	{
		public ClearBackstackPresentationHint() : base()
		{
		}
	}
}
