// Members of unit MvModelUnit under the other forms 016 uses: TXml's class reference as XmlClassRef and hCrLf (its Instance
// passes as Self to TXml's class methods) and a yes/no model made with an id and a caption.
using System.Runtime.InteropServices;

namespace MvModelUnit
{
	public partial class TXml
	{
		public partial class XmlClassRef : MetaTXml
		{
			public static readonly XmlClassRef Instance = new XmlClassRef();
		}

		/// <summary>TXml's class reference under the name TExtentEndlessFrame passes it.</summary>
		public static MetaTXml hCrLf { get { return XmlClassRef.Instance; } }
	}

	public partial class TBoolMd
	{
		public TBoolMd([In] string Id, [In] string Caption) : base(Id, Caption) { }
	}
}
