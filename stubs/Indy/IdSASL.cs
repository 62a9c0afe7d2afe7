// Replacement of the Indy unit IdSASL: the SASL mechanism base and the service name type its mechanisms report.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace IdSASL
{
	/// <summary>
	/// The SASL service name (Delphi String[20]): Data[0] is the length, Data[1..] the characters.
	/// </summary>
	public partial struct TIdSASLServiceName
	{
		public byte[] Data;
	}

	[TUnitName("IdSASL")]
	public partial class TIdSASL : IdBaseComponent.TIdBaseComponent
	{
		public TIdSASL() { }
		public TIdSASL(Component AOwner) : base(AOwner) { }

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdSASL : IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent
		{
			public static MetaTIdSASL Instance;

			public MetaTIdSASL()
			{
				FInstanceTypeHandle = typeof(TIdSASL).TypeHandle;
				FClassParent = IdBaseComponent.TIdBaseComponent.MetaTIdBaseComponent.Instance;
			}

			static MetaTIdSASL()
			{
				Instance = new TIdSASL.MetaTIdSASL();
				RuntimeHelpers.RunClassConstructor(typeof(TIdSASL).TypeHandle);
			}

			//class function ServiceName: TIdSASLServiceName; virtual; abstract;
			public virtual TIdSASLServiceName ServiceName()
			{
				throw new Elrevia.Vcl.EAbstractError("Abstract Error");
			}
		}
	}
}
