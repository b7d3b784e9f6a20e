/*
 * Draws a divider drawable under every visible row of a RecyclerView. For each child, the divider
 * spans the parent's width minus padding and starts just below the child's bottom margin. For
 * example, a child bottom of 200 with margin 8 and a divider height of 2 gives bounds 208 to 210.
 */
using Android.Content;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Support.V4.Content;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace Misania.Droid.Helpers
{
	public class DividerItemDecoration : RecyclerView.ItemDecoration
	{
		private readonly Drawable _divider;

		public DividerItemDecoration(Context context)
		{
			_divider = ContextCompat.GetDrawable(context, Resource.Drawable.divider);
		}

		/// <summary>
		/// OnDrawOver paints after the rows, so the dividers appear on top of the item content.
		/// </summary>
		public override void OnDrawOver(Canvas canvas, RecyclerView parent, RecyclerView.State state)
		{
			var left = parent.PaddingLeft;
			var right = parent.Width - parent.PaddingRight;

			var childCount = parent.ChildCount;

			for (var i = 0; i < childCount; i++)
			{
				var child = parent.GetChildAt(i);

				var layoutParams = (RecyclerView.LayoutParams)child.LayoutParameters;

				var top = child.Bottom + layoutParams.BottomMargin;
				var bottom = top + _divider.IntrinsicHeight;

				_divider.SetBounds(left, top, right, bottom);
				_divider.Draw(canvas);
			}
		}
	}
}
