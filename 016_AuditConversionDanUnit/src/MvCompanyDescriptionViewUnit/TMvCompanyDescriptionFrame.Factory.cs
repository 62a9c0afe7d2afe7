/*
 * Class-reference object for the frame TMvCompanyDescriptionFrame, parented on the general frame
 * class reference. Its Create override passes the owning component to the frame constructor, so
 * code holding only a frame class reference can build this frame. The static constructor stores
 * the instance and then initialises the frame class.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using AuditMvViewUnit;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DelphiHelper;
namespace MvCompanyDescriptionViewUnit
{
	public partial class TMvCompanyDescriptionFrame : TFrame, IAuditViewGui
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class MvCompanyDescriptionFrameFactory : TFrame.FrameClassRef
		{
			public MvCompanyDescriptionFrameFactory()
			{
				// Names the frame type that Create returns.
				FInstanceTypeHandle = typeof(TMvCompanyDescriptionFrame).TypeHandle;
				FClassParent = TFrame.FrameClassRef.Instance;
			}
		    static MvCompanyDescriptionFrameFactory()
			{
				MvCompanyDescriptionFrameFactoryInstance = new MvCompanyDescriptionFrameFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvCompanyDescriptionFrame).TypeHandle);
			}
			public override System.Object Create(System.ComponentModel.Component AOwner)
			{
				return new TMvCompanyDescriptionFrame(AOwner);
			}
		}
	}
}
