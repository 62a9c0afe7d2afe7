/*
 * Declares two callback shapes that run against a form model. One takes only the form; the other
 * also takes an extra Object argument.
 */
using System;
using Elrevia.Delphi;
using AuditFormMdUnit;

namespace AuditFormHelperUnit
{
	#region AuditFormHelperUnit.TFormCallback
	[Elrevia.Delphi.TUnitName("AuditFormHelperUnit")]
	public delegate void TFormCallback(TAuditFormMd Form);
	
	#endregion
	
	#region AuditFormHelperUnit.TFormParamCallback
	[Elrevia.Delphi.TUnitName("AuditFormHelperUnit")]
	public delegate void TFormParamCallback(TAuditFormMd Form, Object Param);
	
	#endregion
	
} /* namespace AuditFormHelperUnit */
