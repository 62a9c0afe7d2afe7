// Replacement of the VCL's hidden utility windows (WinUtils.AllocateHWnd/DeallocateHWnd) and of Windows.PostMessage /
// DefWindowProc for them: a window is a method plus a WinForms synchronization context of the thread that made it;
// a posted message runs on that thread when it pumps messages (Application.ProcessMessages / DoEvents).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Elrevia.Vcl.Units
{
	public static partial class WinUtils
	{
		sealed class HiddenWindow
		{
			public TWndMethod Method;
			public SynchronizationContext Context;
		}

		static readonly Dictionary<IntPtr, HiddenWindow> Windows_ = new Dictionary<IntPtr, HiddenWindow>();
		static int LastHandle;

		public static IntPtr AllocateHWnd(TWndMethod Method)
		{
			HiddenWindow W = new HiddenWindow { Method = Method, Context = SynchronizationContext.Current as WindowsFormsSynchronizationContext };
			if (W.Context == null)
				W.Context = new WindowsFormsSynchronizationContext();
			IntPtr H = (IntPtr)Interlocked.Increment(ref LastHandle);
			lock (Windows_)
				Windows_[H] = W;
			return H;
		}

		public static void DeallocateHWnd(IntPtr Wnd)
		{
			lock (Windows_)
				Windows_.Remove(Wnd);
		}

		/// <summary>Queues the message to the window's thread; false when there is no such window.</summary>
		internal static bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
		{
			HiddenWindow W;
			lock (Windows_)
				if (!Windows_.TryGetValue(hWnd, out W))
					return false;
			W.Context.Post(delegate
			{
				bool Alive;
				lock (Windows_)
					Alive = Windows_.ContainsKey(hWnd);
				if (!Alive)
					return;
				TMessage M = new TMessage { Msg = Msg, WParam = wParam, LParam = lParam };
				W.Method(ref M);
			}, null);
			return true;
		}
	}

	public static partial class Windows
	{
		public static bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
		{
			return WinUtils.PostMessage(hWnd, Msg, wParam, lParam);
		}

		/// <summary>Default processing of a message no handler took: nothing to do for a hidden window.</summary>
		public static IntPtr DefWindowProc(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
		{
			return IntPtr.Zero;
		}
	}
}

namespace Elrevia.Vcl
{
	/// <summary>A window procedure as a method (Classes.TWndMethod).</summary>
	public delegate void TWndMethod(ref TMessage Message);
}
