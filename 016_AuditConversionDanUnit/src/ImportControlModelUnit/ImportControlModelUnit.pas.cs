/*
 * Declares an import-control model that adds no behaviour to TMEPModel and only hands its model
 * manager to the base constructor.
 */
namespace ImportControlModelUnit 
{
	#region Using directives

	using System.Windows.Forms;
	using Elrevia.Delphi.System;
	using Elrevia.Vcl;

	using DataModelTypes;
	using CyveviaRowFrameUnit;
	using AuditPrint;
	using ReportTypesUnit;
	using AccountsManagerUnit;
	using AuditAppUnit;
	using CYVEVIAModelUnit;
	using MvViewUnit;

	#endregion

	#region Static Declarations

	public class TImportControlModel : TMEPModel
	{
		#region Constructors and Destructors
		
		public TImportControlModel(IMEPModelManager ModelManager) : base(ModelManager)
		{
		}

		/// <summary>
		/// Forces the ImportControlModelUnit unit's type initializer to run before this model type
		/// is first used, so unit-level setup is in place.
		/// </summary>
		static TImportControlModel()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (ImportControlModelUnit.Units.ImportControlModelUnit).TypeHandle);
		}
		#endregion

	} // TImportControlModel

	#endregion

} // ImportControlModelUnit
