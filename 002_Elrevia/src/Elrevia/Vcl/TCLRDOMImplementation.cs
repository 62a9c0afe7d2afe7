/*
 * Supplies the metaclass for TCLRDOMImplementation. It records the instance type, links the
 * TCLRDOMInterface metaclass as parent, and keeps one Instance built in its static constructor.
 * Its virtual Create wraps a System.Xml XmlImplementation.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.ClrXmlDom")]
	public partial class TCLRDOMImplementation : TCLRDOMInterface, IDOMImplementation
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaTCLRDOMImplementation : TCLRDOMInterface.MetaTCLRDOMInterface
		{
			public MetaTCLRDOMImplementation()
			{
				FInstanceTypeHandle = typeof(TCLRDOMImplementation).TypeHandle;
				FClassParent = TCLRDOMInterface.MetaTCLRDOMInterface.Instance;
			}

			static MetaTCLRDOMImplementation()
			{
				Instance = new TCLRDOMImplementation.MetaTCLRDOMImplementation();
				// Runs after Instance is assigned, so the wrapped class's static constructor can
				// already see the metaclass.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRDOMImplementation).TypeHandle);
			}

			public virtual object Create(XmlImplementation DOMImpl)
			{
				System.Object Result = new TCLRDOMImplementation(DOMImpl);
				return Result;
			}
		}
	}
}
