namespace AuditModelManagerUnit
{
	#region Using directives

	using System;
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
	using WpfViewFactoryUnit;
	using ImportControlModelUnit;
	using CYVEVIAConstants;
	using MEPGUI;
	using InfoMessageForm;
	using FormActionUnit;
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
	using CYVEVIAFunctionsMultiView;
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

	/// <summary>
	/// Archive entry that writes the whole audit model as one data block.
	/// </summary>
	internal class TMvXmlFormArchiveWriteEntry : TAuditCustomWriteEntry
	{
		#region Override Declarations
		/// <summary>
		/// Returns a new memory stream holding the saved model, tagged with the application's
		/// internal version. Any exception is logged and turned into a null result, so callers must
		/// handle null.
		/// </summary>
		protected internal override TStream WriteFirst(StorageTypes.TWriteSettings aSettings)
		{
			try
			{
				TStream _result = new TMemoryStream();
				// Clears the default GUID list before saving, so the save starts from an empty
				// list.
				MvAuditStepModelsUnit.TStepMd.ClearGuidReadWriteList(MvAuditStepModelsUnit.TStepMd.GuidListKind.Default);
				FAuditModelManager.ModelManager.SaveToStream(AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString(), _result, null);
				return _result;
			}
			catch (Exception E)
			{
				AuditAppUnit.Units.AuditAppUnit.AuditApp.LogError(new Exception( "Kunne ikke skrive til data blokk med navnet " + Type + ".", E ));
				return null;
			}   
		}

		#endregion

		static TMvXmlFormArchiveWriteEntry()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (AuditModelManagerUnit.Units.AuditModelManagerUnit).TypeHandle);
		}
		public TMvXmlFormArchiveWriteEntry(TAuditModelManager AuditModelManager, string aType, string aDescription) : base(AuditModelManager, aType, aDescription)
		{
		}

	} // TMvXmlFormArchiveWriteEntry
}
