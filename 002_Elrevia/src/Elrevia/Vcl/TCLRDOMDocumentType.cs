/*
 * Supplies the metaclass for TCLRDOMDocumentType, a node wrapper over System.Xml. The metaclass
 * records the instance type and links the TCLRDOMNode metaclass as its parent. Create wraps a
 * given XmlNode.
 */
using System;
using System.Xml;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMDocumentType : TCLRDOMNode, IDOMDocumentType, IDOMNode
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMDocumentType : TCLRDOMNode.MetaTCLRDOMNode
		{
			public MetaTCLRDOMDocumentType()
			{
				FInstanceTypeHandle = typeof(TCLRDOMDocumentType).TypeHandle;
				FClassParent = TCLRDOMNode.MetaTCLRDOMNode.Instance;
			}

			static MetaTCLRDOMDocumentType()
			{
				Instance = new TCLRDOMDocumentType.MetaTCLRDOMDocumentType();
				// Runs after Instance is assigned, so the wrapped class's static constructor can
				// already see the metaclass.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMDocumentType).TypeHandle);
			}

			public override object Create(XmlNode ANode)
			{
				System.Object Result = new TCLRDOMDocumentType(ANode);
				return Result;
			}
		}
	}
}
