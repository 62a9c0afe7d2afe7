// Replacement of the Indy unit IdBaseComponent: TIdBaseComponent, the component all Indy components descend from.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace IdBaseComponent
{
	[TUnitName("IdBaseComponent")]
	public partial class TIdBaseComponent : Component
	{
		public TIdBaseComponent() { }

		public TIdBaseComponent(Component AOwner)
		{
			TComponentHelper.Create(this, AOwner);
		}

		[CLSCompliant(false), ComVisible(false)]
		public partial class MetaTIdBaseComponent : ObjectClassRef
		{
			public static MetaTIdBaseComponent Instance;

			public MetaTIdBaseComponent()
			{
				FInstanceTypeHandle = typeof(TIdBaseComponent).TypeHandle;
			}

			static MetaTIdBaseComponent()
			{
				Instance = new TIdBaseComponent.MetaTIdBaseComponent();
				RuntimeHelpers.RunClassConstructor(typeof(TIdBaseComponent).TypeHandle);
			}

			//constructor Create(AOwner: TComponent);
			public virtual object Create(Component AOwner)
			{
				return IdClassFactory.Create(this, AOwner);
			}
		}
	}
}
