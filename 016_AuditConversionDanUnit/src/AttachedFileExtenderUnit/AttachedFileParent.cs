/*
 * Wraps one XML node, so a parent element can be passed as a single value.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace AttachedFileExtenderUnit
{
	[StructLayout(LayoutKind.Auto)]
	internal struct AttachedFileParent
	{
		public IXMLNode ParentElement;
	}
	
} /* namespace AttachedFileExtenderUnit */
