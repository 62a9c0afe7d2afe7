// The unit class of ScreenCursorStackUnit: its unit-level routines, as 016's callers name them (the stack is
// TScreenCursorStack).
using Elrevia.Vcl;

namespace ScreenCursorStackUnit.Units
{
	public static partial class ScreenCursorStackUnit
	{
		public static void PushScreenCursor(TCursor ACursor) { TScreenCursorStack.PushScreenCursor(ACursor); }
		public static void PopScreenCursor() { TScreenCursorStack.PopScreenCursor(); }
	}
}
