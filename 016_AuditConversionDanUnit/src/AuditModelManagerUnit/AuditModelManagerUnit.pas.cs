/*
 * Saves the audit model manager's models into a new memory stream, which is the first content
 * written for an archive data block. Before saving, WriteFirst clears the Default-kind GUID
 * read/write list on the step model type. It then passes the application's internal version string
 * to SaveToStream. Any exception is logged with the block's Type and turns into a null result
 * instead of propagating.
 */
namespace AuditModelManagerUnit
{
	#region Using directives

	using System;
	using System.Windows.Forms;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	using DataModelTypes;
	using CyveviaRowFrameUnit;
	using AuditPrint;
	using ReportTypesUnit;
	using AccountsManagerUnit;
	using AuditAppUnit;
	using WpfViewFactoryUnit;
	using ImportControlModelUnit;
	using MvViewUnit;

	#endregion

	internal class TMvXmlFormArchiveWriteEntry : TAuditCustomWriteEntry
	{
		#region Override Declarations
		/// <summary>
		/// Returns the filled stream, or null when clearing or saving throws; callers must treat
		/// null as "nothing written".
		/// </summary>
		protected internal override TStream WriteFirst(StorageTypes.TWriteSettings aSettings)
		{
			try
			{
				TStream _result = new TMemoryStream();
				// Runs on every call before SaveToStream, so the Default GUID list is reset for
				// each write.
				MvAuditStepModelsUnit.TStepMd.ClearGuidReadWriteList(MvAuditStepModelsUnit.TStepMd.GuidListKind.Default);
				FAuditModelManager.ModelManager.SaveToStream(AuditAppUnit.Units.AuditAppUnit.AuditApp.Version.Internal.ToString(), _result, null);
				return _result;
			}
			catch (Exception E)
			{
				// Wraps the original exception as the inner exception, so the logged error keeps
				// both the block Type and the underlying cause.
				AuditAppUnit.Units.AuditAppUnit.AuditApp.LogError(new Exception( "Kunne ikke skrive til data blokk med navnet " + Type + ".", E ));
				return null;
			}   
		}

		#endregion

		/// <summary>
		/// Forces the unit's type initializer to run before this entry type is first used.
		/// </summary>
		static TMvXmlFormArchiveWriteEntry()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (AuditModelManagerUnit.Units.AuditModelManagerUnit).TypeHandle);
		}
		public TMvXmlFormArchiveWriteEntry(TAuditModelManager AuditModelManager, string aType, string aDescription) : base(AuditModelManager, aType, aDescription)
		{
		}

	} // TMvXmlFormArchiveWriteEntry
}
