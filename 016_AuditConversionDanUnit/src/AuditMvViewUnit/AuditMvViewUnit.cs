/*
 * Declares two view contracts. InitGui receives the parent control, the storage unit and the form
 * model, while DoneGui takes no arguments, so whatever InitGui sets up must be kept by the
 * implementer until DoneGui runs. ILockView locks or unlocks one control at a time, and AfterLock
 * takes no arguments.
 */
using System;
using Elrevia.Vcl;
using MvNavigationTreeUnit;
using BaseAppStorageUnit;
using AuditFormMdUnit;
using MvModelManagerUnit;

namespace AuditMvViewUnit
{
	#region AuditMvViewUnit.IAuditViewGui
	[System.Runtime.InteropServices.Guid("AD1E1A16-3C1E-4722-8929-7BA30C1B836B")]
	[Elrevia.Delphi.TUnitName("AuditMvViewUnit")]
	public interface IAuditViewGui
	{
		void InitGui(TWinControl ParentGui, TBaseAppStorageUnit AppStorageUnit, TAuditFormMd AuditFormMd);
		void DoneGui();
		String GetHelpId();
	}
	
	#endregion
	
	#region AuditMvViewUnit.ILockView
	[Elrevia.Delphi.TUnitName("AuditMvViewUnit")]
	[System.Runtime.InteropServices.Guid("528E4C02-588A-4E29-A6AD-97DB89393631")]
	public interface ILockView
	{
		bool LockControl(TControl AControl, bool Lock);
		void AfterLock();
	}
	
	#endregion
	
} /* namespace AuditMvViewUnit */
