/*
 * Declares the COM-identified DOM interface for character data, adding substring, append, insert,
 * delete and replace operations on IDOMNode, all addressed by offset and count.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	[Guid("2BF4C0E4-096E-11D4-83DA-00C04F60B2DD")]
	public interface IDOMCharacterData : IDOMNode
	{
		string substringData(int offset, int count);
		void appendData([In] string data);
		void insertData(int offset, [In] string data);
		void deleteData(int offset, int count);
		void replaceData(int offset, int count, [In] string data);
	}
}
