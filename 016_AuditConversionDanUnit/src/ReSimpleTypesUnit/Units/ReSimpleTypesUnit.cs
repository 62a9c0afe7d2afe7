// The unit class of ReSimpleTypesUnit (not in the tree), with the one routine its callers use: TemplateTypesToString,
// the template types of a set as the comma list of law names that TTemplateHandler.GetTemplateList matches a
// template's law-of-template against (TAuditStepHandler.ExistInList). GUESSED: a type's law name is its name without
// "tt" (ttARL_RS -> "ARL_RS"); ttNoType (no law) gives no name.
using System.Collections.Generic;

namespace ReSimpleTypesUnit.Units
{
	[Elrevia.Delphi.TUnitName("ReSimpleTypesUnit")]
	public sealed partial class ReSimpleTypesUnit
	{
		public static string TemplateTypeToString(global::ReSimpleTypesUnit.TTemplateType TemplateType)
		{
			return TemplateType == global::ReSimpleTypesUnit.TTemplateType.ttNoType ? "" : TemplateType.ToString().Substring(2);
		}

		public static string TemplateTypesToString(global::ReSimpleTypesUnit.TTemplateTypes TemplateTypes)
		{
			List<string> Names = new List<string>();
			for (int I = 0; I <= (int)global::ReSimpleTypesUnit.TTemplateType.ttISA; I++)
				if (((int)TemplateTypes & (1 << I)) != 0 && I != (int)global::ReSimpleTypesUnit.TTemplateType.ttNoType)
					Names.Add(TemplateTypeToString((global::ReSimpleTypesUnit.TTemplateType)I));
			return string.Join(",", Names.ToArray());
		}
	}
}
