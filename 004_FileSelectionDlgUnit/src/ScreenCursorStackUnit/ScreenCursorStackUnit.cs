// A stack of screen cursors (ScreenCursorStackUnit): a cursor pushed while work is done, the previous one
// restored when it is popped.
using System.Collections.Generic;
using Elrevia.Vcl;

namespace ScreenCursorStackUnit
{
	public partial class TScreenCursorStack
	{
		private static readonly Stack<TCursor> FCursors = new Stack<TCursor>();

		public static void PushScreenCursor(TCursor ACursor)
		{
			FCursors.Push(Elrevia.Vcl.Units.Forms.Screen.Cursor);
			Elrevia.Vcl.Units.Forms.Screen.Cursor = ACursor;
		}

		public static void PopScreenCursor()
		{
			if (FCursors.Count > 0)
				Elrevia.Vcl.Units.Forms.Screen.Cursor = FCursors.Pop();
		}
	}
}
