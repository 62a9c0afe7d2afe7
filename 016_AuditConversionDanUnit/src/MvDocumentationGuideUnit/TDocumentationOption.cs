// The documentation options of unit MvDocumentationGuideUnit (the translator did not emit them): an option and the set
// of them (bit 1 shl option, as TMvDocumentationGuideModel.StrToDocumentationOptions builds it).
using System;

namespace MvDocumentationGuideUnit
{
	public enum TDocumentationOption : byte { doRisksAreSetOnAccountClaims, doUseAptaDocumentation }

	[Flags]
	public enum TDocumentationOptionSet : byte { doRisksAreSetOnAccountClaims = 1, doUseAptaDocumentation = 2 }
}
