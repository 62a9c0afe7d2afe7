// Pieces of the VCL units Classes (TComponentEnumerator, IDesignerNotify) and ActnList (TBasicAction) that
// the component hooks of 018's TIBCustomSQLMonitor name.
using System;
using System.Collections;
using System.ComponentModel;

namespace Elrevia.Vcl
{
	/// <summary>Enumerates the components a component owns.</summary>
	public partial class TComponentEnumerator : IEnumerator
	{
		readonly Component FComponent;
		int FIndex = -1;
		public TComponentEnumerator(Component AComponent) { FComponent = AComponent; }
		public Component Current { get { return TComponentHelper.get_Components(FComponent, FIndex); } }
		object IEnumerator.Current { get { return Current; } }
		public bool MoveNext() { return ++FIndex < TComponentHelper.get_ComponentCount(FComponent); }
		public void Reset() { FIndex = -1; }
	}

	/// <summary>A designer told of changes (none at run time).</summary>
	public partial interface IDesignerNotify
	{
		void Modified();
		void Notification(MarshalByRefObject AnObject, TOperation Operation);
	}

	/// <summary>An action a component can execute or update (ActnList).</summary>
	public partial class TBasicAction : TComponent
	{
		public TBasicAction(Component AOwner) : base(AOwner) { }
	}
}
