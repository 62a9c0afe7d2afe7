// Replacement of the Indy units IdContext, IdYarn and IdThread: the server connection context, the yarn a
// context runs on, and the Indy thread, with their class references.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using IdBaseComponent;

namespace IdYarn
{
	[TUnitName("IdYarn")]
	public abstract partial class TIdYarn
	{
	}
}

namespace IdContext
{
	[TUnitName("IdContext")]
	public partial class TIdContext
	{
		public TIdContext(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, TThreadList AList) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdContext : ObjectClassRef
		{
			public static MetaTIdContext Instance;

			public MetaTIdContext()
			{
				FInstanceTypeHandle = typeof(TIdContext).TypeHandle;
			}

			static MetaTIdContext()
			{
				Instance = new TIdContext.MetaTIdContext();
				RuntimeHelpers.RunClassConstructor(typeof(TIdContext).TypeHandle);
			}

			//constructor Create(AConnection: TIdTCPConnection; AYarn: TIdYarn; AList: TThreadList = nil);
			public virtual object Create(IdTCPConnection.TIdTCPConnection AConnection, IdYarn.TIdYarn AYarn, [DefaultParameterValue(null)] TThreadList AList)
			{
				return IdClassFactory.Create(this, AConnection, AYarn, AList);
			}
		}
	}
}

namespace IdThread
{
	[TUnitName("IdThread")]
	public partial class TIdThread : TThread
	{
		protected bool FLoop;

		public TIdThread(bool ACreateSuspended, bool ALoop, string AName) : base(true)
		{
			FLoop = ALoop;
			if (!ACreateSuspended) Start();
		}

		/// <summary>Runs Run once, or again and again while Loop is set, until the thread is terminated.</summary>
		protected override void Execute()
		{
			while (!Terminated)
			{
				Run();
				if (!FLoop) break;
			}
		}

		//procedure Run; virtual; abstract;
		protected virtual void Run()
		{
			throw new EAbstractError("Abstract Error");
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdThread : TThread.MetaTThread
		{
			public static new MetaTIdThread Instance;

			public MetaTIdThread()
			{
				FInstanceTypeHandle = typeof(TIdThread).TypeHandle;
				FClassParent = TThread.MetaTThread.Instance;
			}

			static MetaTIdThread()
			{
				Instance = new TIdThread.MetaTIdThread();
				RuntimeHelpers.RunClassConstructor(typeof(TIdThread).TypeHandle);
			}

			//constructor Create(ACreateSuspended: Boolean = True; ALoop: Boolean = True; AName: string = '');
			public virtual object Create([DefaultParameterValue(true)] bool ACreateSuspended, [DefaultParameterValue(true)] bool ALoop, [DefaultParameterValue("")] string AName)
			{
				return IdClassFactory.Create(this, ACreateSuspended, ALoop, AName);
			}
		}
	}
}
