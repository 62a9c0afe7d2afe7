// MvNavigationTreeUnit.TItemMd, the members that need the audit file's storage (BaseAppStorageUnit, AuditStorageUnit):
// its tree (/root/tree, TAuditStorageUnit.GetTreeModel), visibility by the documentation amount chosen for the file,
// data and error state of the forms under a node, and its print node.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using BaseAppStorageUnit;
using MvModelUnit;

namespace MvNavigationTreeUnit
{
	public partial class TItemMd
	{
		/// <summary>The node with the guid Guid in the navigation tree of the audit file AppStorageUnit.</summary>
		public static TItemMd FindItemMdFromGuid([In] string Guid, TBaseAppStorageUnit AppStorageUnit)
		{
			return FindItemMdFromGuid(Guid, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true));
		}

		/// <summary>The first node of the audit file's tree whose caption is Caption.</summary>
		public static TItemMd FindNodeItem([In] string Caption, TBaseAppStorageUnit AppStorageUnit)
		{
			return FindNodeItem(Caption, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true));
		}

		/// <summary>
		/// Shown in the tree: a node the user hid (vsOff) is not, one the user showed (vsOn) is; otherwise it is shown
		/// when the documentation amount chosen for the file is one of its AmountOfDocumentation (a node without
		/// amounts always, and every node while the file has no documentation amount: its documentation guide is not made).
		/// </summary>
		public virtual bool GetVisible(TBaseAppStorageUnit AppStorageUnit)
		{
			if (FManuallyChecked == TVisible.vsOff) return false;
			if (FManuallyChecked == TVisible.vsOn) return true;
			if (FAmountOfDocumentation == 0 || MvUtilsUnit.TMvUtil.GetModel(AppStorageUnit, "/root/years[1]/fundamentaldata/documentation-guide/amount-of-doc") == null) return Visible;
			return Visible && CountrySpecificBaseUnit.TBaseCountrySpecific.VisibleAmountOfDocumentation(
				CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation, this);
		}

		/// <summary>Shown in the signing tree: visible and signable.</summary>
		public virtual bool GetVisibleInSigningTree(TBaseAppStorageUnit AppStorageUnit)
		{
			return FSignable && GetVisible(AppStorageUnit);
		}

		/// <summary>Offered in the print dialog's tree: visible.</summary>
		public virtual bool GetVisibleInPrintTree(TBaseAppStorageUnit AppStorageUnit)
		{
			return GetVisible(AppStorageUnit);
		}

		/// <summary>A node has data when one of the nodes under it has.</summary>
		internal virtual bool HasData(TBaseAppStorageUnit AppStorageUnit)
		{
			for (int I = 0; I < ModelCount(); I++)
			{
				TItemMd Child = GetModel(I) as TItemMd;
				if (Child != null && Child.HasData(AppStorageUnit)) return true;
			}
			return false;
		}

		/// <summary>A node has errors when its status says so or one of the nodes under it has.</summary>
		internal virtual bool HasErrors(TBaseAppStorageUnit AppStorageUnit)
		{
			if (FStatus == TStatus.stError) return true;
			for (int I = 0; I < ModelCount(); I++)
			{
				TItemMd Child = GetModel(I) as TItemMd;
				if (Child != null && Child.HasErrors(AppStorageUnit)) return true;
			}
			return false;
		}

		/// <summary>The node of the print tree for this node: a headline over the print nodes of the nodes under it.</summary>
		public virtual PrintTreeUnit.TPrintNode FactoryPrintNode()
		{
			PrintTreeUnit.TPrintNode Result = new PrintTreeUnit.TPrintNode(Caption, true);
			for (int I = 0; I < ModelCount(); I++)
			{
				TItemMd Child = GetModel(I) as TItemMd;
				PrintTreeUnit.TPrintNode N = Child == null ? null : Child.FactoryPrintNode();
				if (N != null) Result.Add(N);
			}
			return Result.Count > 0 ? Result : null;
		}
	}

	public partial class TCommandItemMd
	{
		/// <summary>The command node of the audit file's tree that runs CommandName.</summary>
		public static TCommandItemMd FindItemMdFromCommandName([In] string CommandName, TBaseAppStorageUnit AppStorageUnit)
		{
			return FindItemMdFromCommandName(CommandName, ((AuditStorageUnit.TAuditStorageUnit)AppStorageUnit).GetTreeModel(true));
		}

		/// <summary>Runs the node's command in the application.</summary>
		public override void Execute()
		{
			PostData();
			ExpandParents();
			LatestItemMd = this;
			if (AuditAppUnit.Units.AuditAppUnit.AuditApp != null)
				AuditAppUnit.Units.AuditAppUnit.AuditApp.ExecuteCommand(FCommandName);
		}

		/// <summary>Commands are no pages of the audit file: a command prints what the host's print node factory makes of it
		/// (the shell's import control printout), nothing without one.</summary>
		public override PrintTreeUnit.TPrintNode FactoryPrintNode()
		{
			IFactoryPrintNode_Command Factory = ServiceProviderUnit.TServiceProvider.GetInstance().FactoryPrintNode_Command;
			return Factory == null ? null : Factory.CreatePrintNode(MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this), this);
		}
	}
}
