// Replacement of the Delphi VCL-for-.NET TThread: a thread object with Execute, Terminate, Synchronize, WaitFor.
using System;
using System.Threading;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public delegate void TThreadMethod();
	public enum TThreadPriority { tpIdle, tpLowest, tpLower, tpNormal, tpHigher, tpHighest, tpTimeCritical }

	/// <summary>Delphi TThread over System.Threading.Thread.</summary>
	public abstract partial class TThread : IDisposable
	{
		[CLSCompliant(false)]
		public partial class MetaTThread : TClass
		{
			public static MetaTThread Instance = new MetaTThread();
			public MetaTThread() { FInstanceTypeHandle = typeof(TThread).TypeHandle; }
			public virtual object Create(bool CreateSuspended) { return Activator.CreateInstance(InstanceType, CreateSuspended); }
		}

		readonly Thread FThread;
		readonly ManualResetEvent FFinished = new ManualResetEvent(false);
		readonly SynchronizationContext FSyncContext;
		volatile bool FTerminated;
		bool FStarted;
		TThreadPriority FPriority = TThreadPriority.tpNormal;
		public bool FreeOnTerminate;
		public int ReturnValue;
		public Exception FatalException;
		public TNotifyEvent OnTerminate;

		protected TThread(bool CreateSuspended)
		{
			FSyncContext = SynchronizationContext.Current;
			FThread = new Thread(Run) { IsBackground = true };
			if (!CreateSuspended) Start();
		}

		protected abstract void Execute();

		void Run()
		{
			try { Execute(); }
			catch (Exception E) { FatalException = E; }
			finally
			{
				try { if (OnTerminate != null) Synchronize(new TThreadMethod(() => OnTerminate(this))); }
				finally
				{
					FFinished.Set();
					if (FreeOnTerminate) Dispose();
				}
			}
		}

		public void Start()
		{
			lock (FFinished) { if (FStarted) return; FStarted = true; }
			FThread.Start();
		}
		public void Resume() { Start(); }
		public bool Suspended { get { return !FStarted; } set { if (!value) Start(); } }
		public void Terminate() { FTerminated = true; }
		public bool Terminated { get { return FTerminated; } }
		public bool Finished { get { return FFinished.WaitOne(0); } }
		public int ThreadID { get { return FThread.ManagedThreadId; } }
		public Thread Handle { get { return FThread; } }
		public TThreadPriority Priority
		{
			get { return FPriority; }
			set
			{
				FPriority = value;
				ThreadPriority P = value <= TThreadPriority.tpLowest ? ThreadPriority.Lowest : value == TThreadPriority.tpLower ? ThreadPriority.BelowNormal
					: value == TThreadPriority.tpNormal ? ThreadPriority.Normal : value == TThreadPriority.tpHigher ? ThreadPriority.AboveNormal : ThreadPriority.Highest;
				try { FThread.Priority = P; } catch (ThreadStateException) { }
			}
		}

		/// <summary>Waits for the thread to end and gives its ReturnValue.</summary>
		public int WaitFor()
		{
			if (FStarted && Thread.CurrentThread != FThread) FFinished.WaitOne();
			return ReturnValue;
		}

		/// <summary>Runs the method on the thread that created this object (the main thread) and waits for it.</summary>
		protected void Synchronize(TThreadMethod AMethod) { Synchronize(FSyncContext, AMethod); }
		public static void Synchronize(TThread AThread, TThreadMethod AMethod) { Synchronize(AThread == null ? null : AThread.FSyncContext, AMethod); }
		static void Synchronize(SynchronizationContext Context, TThreadMethod AMethod)
		{
			if (Context == null || SynchronizationContext.Current == Context) { AMethod(); return; }
			Exception Error = null;
			Context.Send(S => { try { AMethod(); } catch (Exception E) { Error = E; } }, null);
			if (Error != null) throw Error;
		}
		protected void Queue(TThreadMethod AMethod)
		{
			if (FSyncContext == null) AMethod(); else FSyncContext.Post(S => AMethod(), null);
		}

		public virtual void Dispose()
		{
			if (FStarted && !Finished && Thread.CurrentThread != FThread) { Terminate(); WaitFor(); }
		}
		public void Free() { Dispose(); }
	}
}
