namespace ImportControlModelUnit 
{
	#region Using directives

	using System.Windows.Forms;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	using AccountAnalysisTreeItemUnit;
	using DataModelTypes;
	using FormatListUnit;
	using HistoryFieldUnit;
	using HistoryUnit;
	using HistoryValuesUnit;
	using HistoryCreatorUnit;
	using CyveviaFormattingUnit;
	using CyveviaRowFrameUnit;
	using FrameUnit;
	using CyveviaFrameUnit;
	using RowFrameUnit;
	using AuditPrint;
	using CyveviaRecordUnit;
	using CYVEVIAAssert;
	using Format_R_Unit;
	using ReportTypesUnit;
	using QueryAssert;
	using AccountsManagerUnit;
	using LicenseUIUnit;
	using LicenseUnit;
	using logging;
	using AuditAppUnit;
	using MvCustomerDataUnit;
	using NavigationStackUnit;
	using RunTime1_0_2_X;
	using AuditViewUnit;
	using CYVEVIAModelUnit;
	using CYVEVIAConstants;
	using MEPGUI;
	using InfoMessageForm;
	using FormActionUnit;
	using AuditModelManagerUnit;
	using AuditMapperUnit;
	using SimpleCheckoutUnit;
	using PrintHandlerIntfUnit;
	using CyveviaPrintManagerUnit;
	using TemplateManagementUnit;
	using UtilFunctionsUnit;
	using HintWrapUnit;
	using FindTaskUnit;
	using InfoMessageFormReport;
	using ReportFunctionsUnit;
	using MvPrintHandlerIntfUnit;
	using MvViewUnit;
	using AksjonærHjelpForm;
	using AkRegConnector;
	using RS1138_abstr_arvFrameUnit;
	using ErrorConsts;
	using CyveviaDescriptionForm;
	using ApiClass;
	using InhouseDataAccess;
	using AppPluginInterface;
	using AuditAddIns;
	using AddInAccountsManagerPluginInterface;
	using ExportToAddInIntfUnit;
	using MvUtilFunctionsUnit;
	using WinApp;
	using MovableFormUnit;
	using LabeledAppId;
	using WritePeriodSettingsFormUnit;
	using DateTimePickerEnhancerUnit;
	using ApplicationModesUnit;
	using CYVEVIAFunctions;
	using AuditUtils;
	using ViewFactoryUnit;
	using AccountsForm;
	using InhouseRS001Connector;
	using CyveviaHintWrapUnit;
	using MvAuditOptionsUnit;
	using ExplorerFormUnit;
	using CYVEVIALocalization;
	using MvOptionsFormInterfaceUnit;
	using CYVEVIAStatus;
	using que;

	#endregion

	#region Static Declarations

	/// <summary>
	/// Model type used to tell import control apart. It adds no state beyond TMEPModel.
	/// </summary>
	public class TImportControlModel : TMEPModel
	{
		#region Constructors and Destructors
		
		public TImportControlModel(IMEPModelManager ModelManager) : base(ModelManager)
		{
		}

		/// <summary>
		/// Forces the unit's initialisation before the type is first used.
		/// </summary>
		static TImportControlModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ImportControlModelUnit.Units.ImportControlModelUnit).TypeHandle);
		}
		#endregion

	} // TImportControlModel

	#endregion

} // ImportControlModelUnit
