// Missing pieces of AttachedFileExtenderUnit.TAttachedFile that its file names: its class reference ObjectRef (the Self of
// its class methods) and LoadContext, the element LoadFromXml reads the fields under (ReadText / ReadFlag).
using System;
using System.Runtime.InteropServices;
using Elrevia.Vcl;

namespace AttachedFileExtenderUnit
{
	public partial class TAttachedFile
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ObjectRef : Elrevia.Delphi.ObjectClassRef
		{
			public static ObjectRef Instance = new ObjectRef();
			public ObjectRef() { FInstanceTypeHandle = typeof(TAttachedFile).TypeHandle; }
		}

		[StructLayout(LayoutKind.Auto)]
		internal struct LoadContext
		{
			public IXMLNode ParentElement;
		}
	}
}
