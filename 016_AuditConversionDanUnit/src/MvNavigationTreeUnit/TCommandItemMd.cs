// MvNavigationTreeUnit.TCommandItemMd (not in the tree): a navigation tree node that runs an application command
// (ShowAccountBalanceView, ShowAccountRowManagerView, ShowAuditReportCommand...) instead of opening a form.
// Running it and finding it in an audit file's tree are in TCommandItemMd.Storage.cs.
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
	[TUnitName("MvNavigationTreeUnit")]
	public partial class TCommandItemMd : TItemMd
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class CommandItemMdClassRef : ItemMdClassRef
		{
			public static new CommandItemMdClassRef Instance;
			public CommandItemMdClassRef() { FInstanceTypeHandle = typeof(TCommandItemMd).TypeHandle; FClassParent = ItemMdClassRef.Instance; }
			static CommandItemMdClassRef() { Instance = new CommandItemMdClassRef(); }
		}

		internal string FCommandName = "";

		public TCommandItemMd() : base() { }

		public TCommandItemMd([In] string CommandName, [In] string Caption, TItemType ItemType, string Guid, bool IsMenu = false,
			bool IsDefault = false, bool Signable = true) : base(Caption, Guid, IsMenu, IsDefault, Signable)
		{
			FCommandName = CommandName ?? "";
			FItemType = ItemType;
		}

		[TIdentifier("CreateXml")]
		public TCommandItemMd(IXMLNode ModelElement, string FileVersion, [In] OptionalModelFlag Flag = default(OptionalModelFlag))
			: base(ModelElement, FileVersion, Flag)
		{
			FCommandName = ChildTextValue(CommandItemMdClassRef.Instance, ModelElement, "command");
		}

		public override IXMLNode ToXmlElement(IXMLNode ParentElement, TWriteXmlParam Param = null)
		{
			IXMLNode Result = base.ToXmlElement(ParentElement, Param);
			AppendTextNode(CommandItemMdClassRef.Instance, Result, "command", FCommandName);
			return Result;
		}

		[Browsable(false)] public string CommandName { get { return FCommandName; } set { FCommandName = value ?? ""; } }

		/// <summary>The first command node under StartItem that runs the command CommandName.</summary>
		public static TCommandItemMd FindItemMdFromCommandName([In] string CommandName, TItemMd StartItem)
		{
			if (StartItem == null) return null;
			TCommandItemMd C = StartItem as TCommandItemMd;
			if (C != null && Elrevia.Vcl.Units.SysUtils.SameText(C.FCommandName, CommandName)) return C;
			for (int I = 0; I < StartItem.ModelCount(); I++)
			{
				TCommandItemMd R = FindItemMdFromCommandName(CommandName, StartItem.GetModel(I) as TItemMd);
				if (R != null) return R;
			}
			return null;
		}

		static TCommandItemMd()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvNavigationTreeUnit.Units.MvNavigationTreeUnit).TypeHandle);
		}
	}
}
