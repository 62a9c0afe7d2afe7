namespace AuditWpTemplateArchiveUnit
{
	#region AuditWpTemplateArchiveUnit.TTemplateUse
	/// <summary>
	/// Tells whether a template is opened for producing reports or for editing the template itself.
	/// </summary>
	[Elrevia.Delphi.TUnitName("AuditWpTemplateArchiveUnit")]
	public enum TTemplateUse : byte
	{
		tuUseForReports,
		tuUseForEditTheTemplate
	}
	
	#endregion
	
} /* namespace AuditWpTemplateArchiveUnit */
