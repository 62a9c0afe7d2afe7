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
		tuUseForEditTheTemplate,
		/// <summary>Taken in as a document of the file: a template that is not a pure document gets its connected document.</summary>
		tuOwnDocument
	}
	
	#endregion
	
} /* namespace AuditWpTemplateArchiveUnit */
