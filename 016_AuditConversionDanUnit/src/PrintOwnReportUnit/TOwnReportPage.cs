/*
 * Class-reference objects for four report types: TOwnReportPage built from a caption and a TItemMd
 * tree model, TOwnReportAuditStep from a header and a note, TOwnReportNote from a caption and a
 * note, and TOwnReportRiskNote from text, posts, AccountClaimRefs and a risk type. Each static
 * constructor stores its instance and then runs the produced type's class constructor, and none of
 * the constructors sets a parent link. Every Create is a new virtual method that forwards its
 * arguments to the matching constructor.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.Data;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Samples.Spin;//implicit uses
using AccountsManagerUIUnit;
using AuditMvViewUnit;
using MvNavigationTreeUnit;
using PrintCommonUnit;
using System;
using DelphiHelper;
namespace PrintOwnReportUnit
{
	public partial class TOwnReportPage : System.IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class OwnReportPageFactory : ObjectClassRef
		{
			public OwnReportPageFactory()
			{
				FInstanceTypeHandle = typeof(TOwnReportPage).TypeHandle;
			}
		    static OwnReportPageFactory()
			{
				OwnReportPageFactoryInstance = new OwnReportPageFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOwnReportPage).TypeHandle);
			}
			public virtual System.Object Create(System.String Caption, TItemMd TreeMd)
			{
				// TOwnReportPage implements IDisposable, so the caller of this method holds the
				// returned page and is responsible for disposing of it.
				return new TOwnReportPage(Caption, TreeMd);
			}
		}
	}
	public partial class TOwnReportAuditStep
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class OwnReportAuditStepFactory : ObjectClassRef
		{
			public OwnReportAuditStepFactory()
			{
				FInstanceTypeHandle = typeof(TOwnReportAuditStep).TypeHandle;
			}
		    static OwnReportAuditStepFactory()
			{
				OwnReportAuditStepFactoryInstance = new OwnReportAuditStepFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOwnReportAuditStep).TypeHandle);
			}
			public virtual System.Object Create(System.String Header, System.String Note)
			{
				// The header and note strings pass straight through; no null or empty check
				// happens here.
				return new TOwnReportAuditStep(Header, Note);
			}
		}
	}
	public partial class TOwnReportNote
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class OwnReportNoteFactory : ObjectClassRef
		{
			public OwnReportNoteFactory()
			{
				FInstanceTypeHandle = typeof(TOwnReportNote).TypeHandle;
			}
		    static OwnReportNoteFactory()
			{
				OwnReportNoteFactoryInstance = new OwnReportNoteFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOwnReportNote).TypeHandle);
			}
			public virtual System.Object Create(System.String Caption, System.String Note)
			{
				// It has the same two-string shape as the audit step, but the first argument is a
				// caption and the result is a TOwnReportNote.
				return new TOwnReportNote(Caption, Note);
			}
		}
	}
	public partial class TOwnReportRiskNote
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class OwnReportRiskNoteFactory : ObjectClassRef
		{
			public OwnReportRiskNoteFactory()
			{
				FInstanceTypeHandle = typeof(TOwnReportRiskNote).TypeHandle;
			}
		    static OwnReportRiskNoteFactory()
			{
				OwnReportRiskNoteFactoryInstance = new OwnReportRiskNoteFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOwnReportRiskNote).TypeHandle);
			}
			public virtual System.Object Create(System.String Text, System.String Posts, System.String AccountClaimRefs, ReTypes.TRiskType RiskType)
			{
				// The four arguments go in declaration order, and RiskType is passed on as a
				// ReTypes.TRiskType value without change.
				return new TOwnReportRiskNote(Text, Posts, AccountClaimRefs, RiskType);
			}
		}
	}
}
