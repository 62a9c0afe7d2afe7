// The class reference of QualifiedOpininionHandlerUnit.TQualifiedOpininionHandler (its static methods take it as Self;
// TNaAddr passes its Instance).
using Elrevia.Delphi;

namespace QualifiedOpininionHandlerUnit
{
	public partial class TQualifiedOpininionHandler
	{
		public partial class QualifiedOpininionHandlerFactory : ObjectClassRef
		{
			public static readonly QualifiedOpininionHandlerFactory Instance = new QualifiedOpininionHandlerFactory { FInstanceTypeHandle = typeof(TQualifiedOpininionHandler).TypeHandle };
		}
	}
}
