// The risk guide dialog of unit RiskGuideFormUnit (not in the tree: neither its code nor its form file), as
// TEvaluationOfMaterialityAndRiskFrame's guide button uses it: ShowDlg shows the dialog modally and tells whether it was
// confirmed (OK); the options say which guide steps the frame then runs (materiality above/below the limit, from the
// opening or closing balances; substantive testing by materiality; inherent and control risk) and with which values.
// The dialog's controls come from its form file, so the options stay as the caller passes them.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace RiskGuideFormUnit
{
	/// <summary>The choices of the risk guide dialog.</summary>
	public struct TRiskGuideOptions
	{
		public bool UpdateAllPostAboveLimit;
		public bool UpdateAllPostBelowLimit;
		public bool UpdateFromOpeningBalances;
		public bool UpdateSubstantiveTestingOnLowMateriality;
		public bool UpdateSubstantiveTestingOnMediumMateriality;
		public MvAuditStepModelsUnit.TReviewType SubstantiveTestingValueOnMediumMateriality;
		public bool UpdateSubstantiveTestingOnHighMateriality;
		public MvAuditStepModelsUnit.TReviewType SubstantiveTestingValueOnHighMateriality;
		public bool UpdateInherentRisk;
		public MvAuditStepModelsUnit.TInherentRisk UpdateIrValue;
		public bool UpdateControlRisk;
		public MvAuditStepModelsUnit.TControlRisk UpdateControlValue;
	}

	[TUnitName("RiskGuideFormUnit")]
	public partial class TRiskGuideForm : TForm
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class RiskGuideFormFactory : FormClassRef
		{
			public static new RiskGuideFormFactory Instance = new RiskGuideFormFactory();
			public RiskGuideFormFactory() { FInstanceTypeHandle = typeof(TRiskGuideForm).TypeHandle; FClassParent = FormClassRef.Instance; }
			public override object Create(Component AOwner) { return new TRiskGuideForm(AOwner); }
		}

		internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;

		static TRiskGuideForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.RiskGuideFormUnit).TypeHandle);
		}

		public TRiskGuideForm(Component AOwner) : base(AOwner)
		{
		}

		/// <summary>Shows the dialog for the audit file; true when it is confirmed (OK).</summary>
		[TMethod(4)]
		public static bool ShowDlg(RiskGuideFormFactory Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, ref TRiskGuideOptions Options)
		{
			TRiskGuideForm Form = (TRiskGuideForm)Self.Create(null);
			try
			{
				Form.FAppStorageUnit = AppStorageUnit;
				return Form.ShowModal() == (int)TModalResult.mrOk;
			}
			finally
			{
				Form.Free();
			}
		}
	}
}

namespace ReUtilsUnit
{
	/// <summary>Panel helpers of unit ReUtilsUnit (not in the tree).</summary>
	[TUnitName("ReUtilsUnit")]
	public static partial class TPanelHelper
	{
		/// <summary>The rectangle (in the panel's client coordinates) that holds all the panel's visible child controls;
		/// an empty rectangle when none is visible.</summary>
		public static TRect VisibleChildrensBoundingRect(System.Windows.Forms.Control Panel)
		{
			bool Any = false;
			int L = 0, T = 0, R = 0, B = 0;
			foreach (System.Windows.Forms.Control C in Panel.Controls)
			{
				if (!C.Visible) continue;
				if (!Any || C.Left < L) L = C.Left;
				if (!Any || C.Top < T) T = C.Top;
				if (!Any || C.Right > R) R = C.Right;
				if (!Any || C.Bottom > B) B = C.Bottom;
				Any = true;
			}
			return Elrevia.Vcl.Units.Types.Rect(L, T, R, B);
		}
	}
}
