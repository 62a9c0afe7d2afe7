// Unit OpenDgdTemplatesUnit (not in the tree): the document generator templates open for editing in their own windows;
// Close closes them (Force: without asking to keep changes) before the audit file is closed or a year converted.
using System.Collections.Generic;
using Elrevia.Delphi;

namespace OpenDgdTemplatesUnit
{
	[TUnitName("OpenDgdTemplatesUnit")]
	public partial class TOpenDgdTemplates
	{
		readonly List<Elrevia.Vcl.TCustomForm> FForms = new List<Elrevia.Vcl.TCustomForm>();

		public void Add(Elrevia.Vcl.TCustomForm Form) { FForms.Add(Form); }

		public void Close(bool Force)
		{
			foreach (Elrevia.Vcl.TCustomForm Form in FForms.ToArray())
			{
				if (!Force && !Form.IsDisposed)
					Form.Close();
				if (Force || Form.IsDisposed)
				{
					Form.Dispose();
					FForms.Remove(Form);
				}
			}
		}
	}
}
