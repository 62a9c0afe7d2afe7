/*
 * Declares loading and saving of a DOM from a variant, an XML string, a TStream or a
 * System.IO.Stream. It also has an async load state query and a setter that attaches a
 * TAsyncEventHandler for a sender.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;

namespace Elrevia.Vcl
{
	[Guid("2BF4C0F1-096E-11D4-83DA-00C04F60B2DD")]
	[TUnitNameAttribute("Elrevia.Vcl.XmlDom")]
	public interface IDOMPersist
	{
		int asyncLoadState();
		WordBool load([OleVariant] object source);
		WordBool loadFromStream([In] TStream stream);
		WordBool loadxml([In] string Value);
		void save([OleVariant] object destination);
		void saveToStream([In] TStream stream);
		void set_OnAsyncLoad([In] object Sender, TAsyncEventHandler EventHandler);
		/// <summary>
		/// These stream overloads differ from the TStream ones only by parameter type.
		/// </summary>
		WordBool loadFromStream([In] System.IO.Stream stream);
		void saveToStream([In] System.IO.Stream stream);
	}
}
