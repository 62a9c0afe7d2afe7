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
		public partial class MetaTIdBaseComponent : __na21253d601aa31a4612b438b
		{
			public static MetaTIdBaseComponent __nb235c1e93c71e7796b98d39c;

			public MetaTIdBaseComponent()
			{
				FInstanceTypeHandle = typeof(TIdBaseComponent).TypeHandle;
			}

			static MetaTIdBaseComponent()
			{
				__nb235c1e93c71e7796b98d39c = new TIdBaseComponent.MetaTIdBaseComponent();
				RuntimeHelpers.RunClassConstructor(typeof(TIdBaseComponent).TypeHandle);
			}

			//constructor Create(AOwner: TComponent);
			public virtual object __n44d8890f883820620ec58307(Component AOwner)
			{
				return IdClassFactory.Create(this, AOwner);
			}
		}
	}
}
