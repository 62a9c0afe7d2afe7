/*
 * Represents a process as a model node that carries a post type reference and two child lists,
 * found by name: "control-list" for controls and "wcgw-list" for wcgw entries. The count and
 * indexed accessors go through those child lists and return 0 or null when a list is absent. Each
 * wcgw entry holds control ids in CtrlRefs, and FindCtrlRef resolves such an id to a control by a
 * linear scan. DeleteControl keeps both sides in step by removing an id from every wcgw reference
 * list before removing the control itself. The post type reference round-trips through the
 * "pt-ref" XML element.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using MvAuditStepModelsUnit.Units;

namespace MvAuditStepModelsUnit
{
	[TUnitName("MvAuditStepModelsUnit")]
	public partial class TProcessMd : MvModelUnit.ModelNode
	{
		/// <summary>
		/// Set only by the two constructors and exposed read-only through PostTypeRef;
		/// GetAccountClaimList resolves it to a post type model.
		/// </summary>
		internal string FPostTypeRef;

		internal TCtrlMd GetCtrl(int I)
		{
			MvModelUnit.ModelNode CtrlList;
			TCtrlMd Result = null;
			// A process without a "control-list" child yields null here rather than an error; the
			// indexer and FindCtrlRef rely on this.
			CtrlList = this.GetCtrlListMd();
			if (CtrlList != null)
				Result = (TCtrlMd) (object) CtrlList.GetModel(I);
			return Result;
		}
		
		internal int GetCtrlCount()
		{
			MvModelUnit.ModelNode CtrlList;
			int Result = 0;
			CtrlList = this.GetCtrlListMd();
			if (CtrlList != null)
				Result = CtrlList.ModelCount();
			return Result;
		}
		
		internal int GetWcgwCount()
		{
			MvModelUnit.ModelNode WcgwList;
			int Result = 0;
			WcgwList = this.GetWcgwListMd();
			if (WcgwList != null)
				Result = WcgwList.ModelCount();
			return Result;
		}
		
		internal TWcgwMd GetWcgws(int I)
		{
			MvModelUnit.ModelNode WcgwList;
			TWcgwMd Result = null;
			WcgwList = this.GetWcgwListMd();
			if (WcgwList != null)
				Result = (TWcgwMd) (object) WcgwList.GetModel(I);
			return Result;
		}
		
		public TProcessMd([In] string Id, [In] string Caption, [In] string PostTypeRef) : base(Id, Caption)
		{
			this.FPostTypeRef = PostTypeRef;
		}
		
		[TIdentifier("CreateXml")]
		public TProcessMd(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [In] [DefaultParameterValue(MvModelUnit.ModelNode.OptionalModelFlag.mCopyFull)] MvModelUnit.ModelNode.OptionalModelFlag ModelFlag) : base(ModelElement, FileVersion, ModelFlag)
		{
			// Reads the same element name that ToXmlElement writes, so a saved process reloads
			// with its reference intact.
			this.FPostTypeRef = BasicXmlUnit.TXml.GetTextElement(ModelElement, "pt-ref");
		}

		public override Elrevia.Vcl.IXMLNode ToXmlElement(Elrevia.Vcl.IXMLNode ParentElement, [DefaultParameterValue(null)] MvModelUnit.TWriteXmlParam Param)
		{
			Elrevia.Vcl.IXMLNode Result = base.ToXmlElement(ParentElement, Param);
			// The reference is appended after the base class has written its own content into the
			// element.
			MvModelUnit.ModelNode.AppendTextNode((object)Elrevia.Delphi.Units.System.GetMetaFromObject(this) as TProcessMd.ProcessHandles, Result, "pt-ref", this.FPostTypeRef);
			return Result;
		}

		public TPostTypeMd GetAccountClaimList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) => TAuditStepHandler.FindPostTypeModelFromRef(AppStorageUnit, this.FPostTypeRef, 1);
		
		/// <summary>
		/// Stops at the first referenced control that is on. A reference with no matching control
		/// makes FindCtrlRef return null, and is skipped.
		/// </summary>
		public bool HasWcgwControlsInCompany(TWcgwMd Wcgw)
		{
			int J1;
			int J;
			bool Result = false;
			J1 = 0;
			// J is turned into the entry count, and the loop stops when J2 reaches it. An empty
			// CtrlRefs list skips the loop and returns false.
			J = Wcgw.CtrlRefs.Count - 1;
			int J2 = J1;
			if (J >= J2)
			{
				J++;
				do
				{
					if (this.FindCtrlRef(Wcgw.CtrlRefs.get_Strings(J2))?.IsOn == true)
					{
						Result = true;
						break;
					}
					++J2;
				}
				while (!(J2 == J));
			}
			return Result;
		}

		public MvModelUnit.ModelNode GetWcgwListMd() => this.FindModel("wcgw-list", false);

		public MvModelUnit.ModelNode GetCtrlListMd() => this.FindModel("control-list", false);
		
		public void DeleteControl([In] string Guid)
		{
			int J1;
			int J;
			int L;
			TWcgwMd Wcgw;
			int J2;
			J1 = 0;
			// References are cleared from every wcgw before the control is deleted, so no wcgw is
			// left pointing at a removed id.
			J = this.WcgwCount - 1;
			J2 = J1;
			if (J >= J2)
			{
				J++;
				do
				{
					Wcgw = this.get_Wcgws(J2);
					// Walks backwards so that Delete does not shift entries not yet visited, and
					// every duplicate of the id is removed.
					for (L = Wcgw.CtrlRefs.Count - 1; L >= 0; L--)
					{
						if (Elrevia.Delphi.Units.System.WStrCmp(Wcgw.CtrlRefs.get_Strings(L), Guid) == 0)
							Wcgw.CtrlRefs.Delete(L);
					}
					++J2;
				}
				while (!(J2 == J));
			}
			// Also walks backwards because DeleteModel shifts later controls down. Every control
			// with a matching Id is deleted, not just the first one.
			for (J = this.CtrlCount - 1; J >= 0; J--)
			{
				if (Elrevia.Delphi.Units.System.WStrCmp(this[J].Id, Guid) == 0)
					this.GetCtrlListMd().DeleteModel(J, true);
			}
		}
		
		/// <summary>
		/// Returns the first control whose Id equals Ref. It returns null when nothing matches or
		/// the control list is empty or missing.
		/// </summary>
		public TCtrlMd FindCtrlRef([In] string Ref)
		{
			int J1;
			int J;
			TCtrlMd Result = null;
			J1 = 0;
			J = this.CtrlCount - 1;
			int J2 = J1;
			if (J >= J2)
			{
				J++;
				do
				{
					if (Elrevia.Delphi.Units.System.WStrCmp(this[J2].Id, Ref) == 0)
					{
						Result = this[J2];
						break;
					}
					++J2;
				}
				while (!(J2 == J));
			}
			return Result;
		}

		[Browsable(false)]
		public string PostTypeRef
		{
			get
			{
				return this.FPostTypeRef;
			}
		}

		[IndexerName("Ctrls")]
		[Browsable(false)]
		public TCtrlMd this[int I] => this.GetCtrl(I);

		[SpecialName]
		public TWcgwMd get_Wcgws(int I) => this.GetWcgws(I);

		[Browsable(false)]
		public int CtrlCount => this.GetCtrlCount();

		[Browsable(false)]
		public int WcgwCount => this.GetWcgwCount();
		
		static TProcessMd()
		{
			// Forces the unit's class constructor to run before this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit).TypeHandle);
		}
	}
}
