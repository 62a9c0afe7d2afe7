/*
 * Models one audit post: its materiality, inherent and control risk, substantive testing level,
 * evaluation text, account claims and selection queries, read from and written to XML. Each risk
 * has a lock flag: while it is off, the getter takes the account claim list's maximum; setting a
 * risk through its property turns the lock on; a claim reporting a risk change turns it off again.
 * The property setters mark the node Changed only when the value really differs. Selection query
 * edits and template mode are passed on to every step in the child audit-step-list, and template
 * mode must be switched back to normal before ToXmlElement runs. Static helpers convert the risk,
 * materiality and testing enums to and from fixed English keys, which the XML uses, and localized
 * display text.
 */
using System;
using System.ComponentModel;

using Elrevia.Delphi;
using Elrevia.Vcl;
using DelphiSystem = Elrevia.Delphi.Units.System;
using SysUtils = Elrevia.Vcl.Units.SysUtils;

using MvModelUnit;
using CountryAppSpecificBaseUnit;

namespace MvAuditStepModelsUnit
{
	[Elrevia.Delphi.TUnitName("MvAuditStepModelsUnit")]
	public partial class TPostMd : MvModelUnit.ModelNode
	{
		/// <summary>
		/// Post type reference; written as pt-ref only when non-empty, and read back as an empty
		/// string when that element is missing.
		/// </summary>
		internal string FPostTypeRef;
		internal TMateriality FMateriality;
		/// <summary>
		/// Stored inherent risk, returned by GetInherentRisk only while FLockInherentRisk is true;
		/// ToXmlElement saves this stored value, not the effective one.
		/// </summary>
		internal TInherentRisk FInherentRisk;
		/// <summary>
		/// True when the inherent risk was set directly and overrides the value taken from the
		/// account claims.
		/// </summary>
		internal bool FLockInherentRisk;
		internal TControlRisk FControlRisk;
		/// <summary>
		/// Same role as FLockInherentRisk, for control risk.
		/// </summary>
		internal bool FLockControlRisk;
		internal string FEvaluationText;
		/// <summary>
		/// Owned account claims; created in both constructors and freed in Destroy.
		/// </summary>
		internal TAccountClaimList FAccountClaimList;
		/// <summary>
		/// Held only in memory here: neither constructor reads it and ToXmlElement does not write
		/// it.
		/// </summary>
		internal TInternalControl FInternalControl;
		internal TSubstantiveTesting FSubstantiveTesting;
		/// <summary>
		/// Active selection queries; replaced by a fresh set while template mode is on.
		/// </summary>
		internal AptaSelectionTypesUnit.TAptaSelectionQueries FSelectionQueries;
		/// <summary>
		/// Holds the normal-mode queries during template mode and is null otherwise; ToXmlElement
		/// throws when it is not null.
		/// </summary>
		internal AptaSelectionTypesUnit.TAptaSelectionQueries FSavedSelectionQueries;
		/// <summary>
		/// Class-info object that the static helpers below take as their Self argument.
		/// </summary>
		private PostMdClassInfo MetaClass()
		{
			return DelphiSystem.GetMetaFromObject(this) as PostMdClassInfo;
		}
		/// <summary>
		/// Unlike the value setters, changing a lock also notifies observers with this node's
		/// address; an equal value does nothing.
		/// </summary>
		internal void SetLockControlRisk([System.Runtime.InteropServices.In] bool Value)
		{
			if (FLockControlRisk != Value)
			{
				FLockControlRisk = Value;
				NotifyObservers(new MvModelUnit.TObserverMessage(MvModelUnit.TObserverEvent.oeChanged, GetAddress(), ""));
				Changed = true;
			}
		}
		internal void SetLockInherentRisk([System.Runtime.InteropServices.In] bool Value)
		{
			if (FLockInherentRisk != Value)
			{
				FLockInherentRisk = Value;
				NotifyObservers(new MvModelUnit.TObserverMessage(MvModelUnit.TObserverEvent.oeChanged, GetAddress(), ""));
				Changed = true;
			}
		}
		/// <summary>
		/// Compares with the effective risk from GetControlRisk, not the stored field, so with the
		/// lock off and the claims' maximum already equal to Value nothing changes and the lock
		/// stays off. Otherwise it stores the value and turns the lock on; no observer message is
		/// sent here.
		/// </summary>
		internal void SetControlRisk([System.Runtime.InteropServices.In] TControlRisk Value)
		{
			if (GetControlRisk() != Value)
			{
				BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
				bool DocumentAllDataOn = MvDocumentationGuideUnit.TMvDocumentationGuideModel.IsDocumentationOptionsOn(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, AppStorageUnit, MvDocumentationGuideUnit.TDocumentationOption.doRisksAreSetOnAccountClaims);
				FControlRisk = Value;
				FLockControlRisk = true;
				Changed = true;
			}
		}
		/// <summary>
		/// Plain setter: marks the node Changed only on a real change, without notifying observers.
		/// </summary>
		internal void SetSubstantiveTesting([System.Runtime.InteropServices.In] TSubstantiveTesting Value)
		{
			if (FSubstantiveTesting != Value)
			{
				FSubstantiveTesting = Value;
				Changed = true;
			}
		}
		/// <summary>
		/// Compared with WStrCmp, so only a differing text sets Changed.
		/// </summary>
		internal void SetEvaluationText([System.Runtime.InteropServices.In] string Value)
		{
			if (DelphiSystem.WStrCmp(FEvaluationText, Value) != 0)
			{
				FEvaluationText = Value;
				Changed = true;
			}
		}
		/// <summary>
		/// Same pattern as SetControlRisk: compared against the effective risk, and any accepted
		/// value also turns the lock on.
		/// </summary>
		internal void SetInherentRisk([System.Runtime.InteropServices.In] TInherentRisk Value)
		{
			if (GetInherentRisk() != Value)
			{
				FInherentRisk = Value;
				FLockInherentRisk = true;
				Changed = true;
			}
		}
		internal void SetMateriality([System.Runtime.InteropServices.In] TMateriality Value)
		{
			if (FMateriality != Value)
			{
				FMateriality = Value;
				Changed = true;
			}
		}
		internal void SetPostTypeRef([System.Runtime.InteropServices.In] string Value)
		{
			if (DelphiSystem.WStrCmp(FPostTypeRef, Value) != 0)
			{
				FPostTypeRef = Value;
				Changed = true;
			}
		}
		/// <summary>
		/// Uses the effective risks through the properties, so unlocked risks come from the claims.
		/// Example: inherent irHigh and control crMedium give cmrHigher.
		/// </summary>
		internal TCombinedRisk GetCombinedRisk()
		{
			return CountCombinedRisk(MetaClass(), InherentRisk, ControlRisk);
		}
		internal void SetInternalControl([System.Runtime.InteropServices.In] TInternalControl Value)
		{
			if (FInternalControl != Value)
			{
				FInternalControl = Value;
				Changed = true;
			}
		}
		/// <summary>
		/// Resolves the effective inherent risk in priority order: a workpaper-specific inherent
		/// risk for this post id forces irHigh, then a locked stored value, then the claim list's
		/// GetMaxInherentRisk.
		/// </summary>
		internal TInherentRisk GetInherentRisk()
		{
			BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit = MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(this);
			// Without a storage unit the workpaper check is skipped and the lock decides.
			if (AppStorageUnit != null && RiskFrameUnit.TRisk_Frame.HasWorkpaperInherentSpecRisk(MvCompanyDescriptionUnit.TMvCompanyDescriptionModel.GetGroupSortedFormList(AppStorageUnit), base.Id))
			{
				return TInherentRisk.irHigh;
			}
			else if (FLockInherentRisk)
			{
				return FInherentRisk;
			}
			else
			{
				return this.AccountClaimList.GetMaxInherentRisk();
			}
		}

		/// <summary>
		/// Control risk has no workpaper override: the locked stored value wins, otherwise the
		/// claim list's GetMaxControlRisk.
		/// </summary>
		internal TControlRisk GetControlRisk()
		{
			if (FLockControlRisk)
			{
				return FControlRisk;
			}
			else
			{
				return AccountClaimList.GetMaxControlRisk();
			}
		}
		/// <summary>
		/// Reacts only to messages from TAccountClaim senders; others are ignored. A claim's risk
		/// change clears the matching lock so the post follows its claims again, and every claim
		/// message is passed on to observers with the same text and marks the node Changed.
		/// </summary>
		internal void ChildNotification(object Sender, [System.Runtime.InteropServices.In] string WhatHappend)
		{
			if (Sender is TAccountClaim)
			{
				// The texts must match exactly, case included, because WStrCmp is used.
				if (DelphiSystem.WStrCmp(WhatHappend, "InherentRisk changed") == 0)
				{
					FLockInherentRisk = false;
				}
				else if (DelphiSystem.WStrCmp(WhatHappend, "ControlRisk changed") == 0)
				{
					FLockControlRisk = false;
				}
				NotifyObservers(new MvModelUnit.TObserverMessage(MvModelUnit.TObserverEvent.oeChanged, GetAddress(), WhatHappend));
				Changed = true;
			}
		}

		/// <summary>
		/// New posts start with obligatory substantive testing, no claims, both locks off, an empty
		/// active query set and no saved set.
		/// </summary>
		public TPostMd([System.Runtime.InteropServices.In] string Id, [System.Runtime.InteropServices.In] string Caption, [System.Runtime.InteropServices.In] string PostTypeRef) : base(Id, Caption)
		{
			FPostTypeRef = PostTypeRef;
			FSubstantiveTesting = TSubstantiveTesting.stObligatory;
			FAccountClaimList = new TAccountClaimList();
			FLockInherentRisk = false;
			FLockControlRisk = false;
			FSelectionQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries(true);
			FSavedSelectionQueries = null;
		} //Create
		/// <summary>
		/// Reads each field from its own child element and uses a default when that element is
		/// missing: empty post type, stExtended testing (the other constructor uses stObligatory),
		/// blank materiality and risks, and locks off. Enum texts are parsed as the
		/// language-independent keys.
		/// </summary>
		[Elrevia.Delphi.TIdentifier("CreateXml")]
		public TPostMd(Elrevia.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue(MvModelUnit.ModelNode.OptionalModelFlag.cpNone)] MvModelUnit.ModelNode.OptionalModelFlag Options) : base(ModelElement, FileVersion, MvModelUnit.ModelNode.OptionalModelFlag.cpNone)
		{
			Elrevia.Vcl.IXMLNode Child = default;
			Child = ModelElement.GetChildNodes().FindNode("pt-ref");
			if (Child != null)
			{
				FPostTypeRef = Child.GetText();
			}
			else
			{
				FPostTypeRef = "";
			}
			Child = ModelElement.GetChildNodes().FindNode("substantive-testing");
			if (Child != null)
			{
				FSubstantiveTesting = StrToSubstantiveTesting(MetaClass(), Child.GetText(), true);
			}
			else
			{
				FSubstantiveTesting = TSubstantiveTesting.stExtended;
			}
			Child = ModelElement.GetChildNodes().FindNode("materiality");
			if (Child != null)
			{
				FMateriality = StrToMateriality(MetaClass(), Child.GetText(), true);
			}
			else
			{
				FMateriality = TMateriality.mtBlank;
			}
			Child = ModelElement.GetChildNodes().FindNode("inherent-risk");
			if (Child != null)
			{
				FInherentRisk = StrToInherentRisk(MetaClass(), Child.GetText(), true);
			}
			else
			{
				FInherentRisk = TInherentRisk.irBlank;
			}
			// ir-lock and cr-lock are parsed with StrToBoolean and default to false, so a file
			// without them leaves both risks following their claims.
			Child = ModelElement.GetChildNodes().FindNode("ir-lock");
			if (Child != null)
			{
				FLockInherentRisk = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.StrToBoolean(Child.GetText());
			}
			else
			{
				FLockInherentRisk = false;
			}
			Child = ModelElement.GetChildNodes().FindNode("control-risk");
			if (Child != null)
			{
				FControlRisk = StrToControlRisk(MetaClass(), Child.GetText(), true);
			}
			else
			{
				FControlRisk = TControlRisk.crBlank;
			}
			Child = ModelElement.GetChildNodes().FindNode("cr-lock");
			if (Child != null)
			{
				FLockControlRisk = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.StrToBoolean(Child.GetText());
			}
			else
			{
				FLockControlRisk = false;
			}
			// Line breaks are filtered out of the stored evaluation text.
			FEvaluationText = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.XmlClassRef.Instance, BasicXmlUnit.TXml.GetTextElement(ModelElement, "evaluation-text"));
			FAccountClaimList = new TAccountClaimList();
			// Only children named ac whose pt-ref passes CheckACtoPostInRange for this post id
			// become claims; other children are skipped. The same range check is applied when
			// saving.
			Child = ModelElement.GetChildNodes().FindNode("account-claim-list");

			if (Child != null)
			{
				// First and NextSibling walk the children in document order until NextSibling
				// yields null.
				Child = Child.GetChildNodes().First();
				if (Child != null)
				{
					do
					{
						string PostTypeItemRef = BasicXmlUnit.TXml.GetTextElement(Child, "pt-ref");
						if ((DelphiSystem.WStrCmp(Child.GetLocalName(), "ac") == 0) && CountryAppSpecificBaseUnit.TBaseCountryAppUtils.CheckACtoPostInRange(CountryAppSpecificBaseUnit.TBaseCountryAppUtils.BaseCountryAppUtilsFactory.Instance, base.Id, PostTypeItemRef))
						{
							FAccountClaimList.Add(new TAccountClaim(this, Child, FileVersion, TAccountClaim.AccountClaimLoadMode.notImportFromStepFilter));
						}
						Child = Child.NextSibling();
					}
					while(!(Child == null));
				}
			}

			// Queries are loaded after the claims; the saved set starts as null, so a loaded post
			// is in normal mode.
			FSelectionQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries(true);
			FSelectionQueries.LoadFromXml(ModelElement, "selection-queries");
			FSavedSelectionQueries = null;
		} //CreateXml
		/// <summary>
		/// Guarded by Disposed_ so a second call does nothing; the owned lists are freed before the
		/// base destructor runs.
		/// </summary>
		public override void Destroy()
		{
			if (!Disposed_)
			{
				FSelectionQueries.Free();
				FSavedSelectionQueries.Free();
				FAccountClaimList.Free();
				base.Destroy();
				Disposed_ = true;
			}
		} //Destroy
		/// <summary>
		/// Writes the post through the base element under ParentElement. In audit step template
		/// mode, set by a TReWriteXmlParam, only pt-ref and the account claims are written; the
		/// risk, materiality, testing and evaluation elements and the selection queries are left
		/// out.
		/// </summary>
		public override Elrevia.Vcl.IXMLNode ToXmlElement(Elrevia.Vcl.IXMLNode ParentElement, [System.Runtime.InteropServices.DefaultParameterValue(null)] MvModelUnit.TWriteXmlParam Param)
		{
			int Index, u;
			Elrevia.Vcl.IXMLNode Element = default;
			bool IsAuditStepTemplate;
			Element = base.ToXmlElement(ParentElement, Param);
			if ((Param != null) && (Param is TReWriteXmlParam) && ((Param as TReWriteXmlParam).IsAuditStepTemplate))
			{
				IsAuditStepTemplate = true;
			}
			else
			{
				IsAuditStepTemplate = false;
			}
			// An empty reference is not written, and the XML constructor turns a missing pt-ref
			// back into an empty string.
			if (DelphiSystem.WStrCmp(FPostTypeRef, "") != 0)
			{
				AppendTextNode(MetaClass(), Element, "pt-ref", FPostTypeRef);
			}
			if (!IsAuditStepTemplate)
			{
				AppendTextNode(MetaClass(), Element, "substantive-testing", SubstantiveTestingToStr(MetaClass(), FSubstantiveTesting, true));
				AppendTextNode(MetaClass(), Element, "materiality", MaterialityToStr(MetaClass(), FMateriality, true));
				// Stores the raw fields together with their lock flags rather than the effective
				// risks, so reading them back restores the same locked or unlocked state.
				AppendTextNode(MetaClass(), Element, "inherent-risk", InherentRiskToStr(MetaClass(), FInherentRisk, true));
				AppendTextNode(MetaClass(), Element, "ir-lock", MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.BooleanToStr(FLockInherentRisk));
				AppendTextNode(MetaClass(), Element, "control-risk", ControlRiskToStr(MetaClass(), FControlRisk, true));
				AppendTextNode(MetaClass(), Element, "cr-lock", MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.BooleanToStr(FLockControlRisk));
				AppendTextNode(MetaClass(), Element, "evaluation-text", FEvaluationText);
			}
			// The list element is added only when there are claims, and claims failing the range
			// check are left out, so the element can still end up empty.
			if (FAccountClaimList.Count > 0)
			{
				Elrevia.Vcl.IXMLNode AccountClaimListNode = Element.AddChild("account-claim-list", -1);
				int _stop_22 = FAccountClaimList.Count - 1;

				for (Index = 0; Index <= _stop_22; Index++)
				{
					if (
						CountryAppSpecificBaseUnit.TBaseCountryAppUtils.CheckACtoPostInRange(CountryAppSpecificBaseUnit.TBaseCountryAppUtils.BaseCountryAppUtilsFactory.Instance, base.Id,
							FAccountClaimList[Index].FPostTypeItemRef
							)
						)
					{
						FAccountClaimList[Index].ToXmlElement(AccountClaimListNode, Param);
					}
				}
			}

			// In template mode FSelectionQueries holds the template set, so saving is rejected;
			// ActivateNormalModeOnSelectionQueries has to run first.
			if (FSavedSelectionQueries != null)
			{
				throw new System.Exception("Internal error: It should be impossible to save a file in selection queries template mode.");
			}

			// Empty query sets are not written; on load a fresh set is always created and given
			// the selection-queries element.
			if ((FSelectionQueries != null) && (FSelectionQueries.Count > 0) && (!IsAuditStepTemplate))
			{
				FSelectionQueries.SaveToXml(Element, "selection-queries");
			}

			return Element;
		} //ToXmlElement
		/// <summary>
		/// Appends one claim with blank risks per model of the post type found from FPostTypeRef
		/// for the given year; existing claims are kept, so a second call adds a second set.
		/// </summary>
		public void UpdateAccountClaimList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.DefaultParameterValue(1)] int ThisModelsYear)
		{
			int Index, u;
			TPostTypeMd PostType = default;
			PostType = TAuditStepHandler.FindPostTypeModelFromRef(AppStorageUnit, FPostTypeRef, ThisModelsYear);
			int _stop_23 = PostType.ModelCount() - 1;
			for (Index = 0; Index <= _stop_23; Index++)
			{
				FAccountClaimList.Add(new TAccountClaim(this, PostType.GetModel(Index).Id, false, TInherentRisk.irBlank, TControlRisk.crBlank, ""));
			}
		} //UpdateAccountClaimList
		//look in all steps to find the step the Guid belongs to
		public TStepMd FindStepFromGuid(string Guid)
		{
			int Index, u;
			TStepMd Result = default;
			MvModelUnit.ModelNode StepList = default;
			Result = null;
			// Returns null when there is no audit-step-list child or no step has the Guid; the
			// first match wins.
			if (FindModel("audit-step-list", ref StepList, false))
			{
				int _stop_24 = StepList.ModelCount() - 1;
				for (Index = 0; Index <= _stop_24; Index++)
				{
					if (DelphiSystem.WStrCmp((StepList.GetModel(Index) as TStepMd).Guid, Guid) == 0)
					{
						Result = StepList.GetModel(Index) as TStepMd;
						break;
					}
				}
			}
			return Result;
		} //FindStepFromGuid
		/// <summary>
		/// Returns the audit-step-list child, or null when FindModel finds none; the selection
		/// query methods below use it to reach the steps.
		/// </summary>
		public MvModelUnit.ModelNode FindStepListMd()
		{
			MvModelUnit.ModelNode Result = default;
			FindModel("audit-step-list", ref Result, false);
			return Result;
		}
		/// <summary>
		/// Clears this post's own queries first, then asks every step in the step list to clear its
		/// own.
		/// </summary>
		public void ClearSelectionQueries()
		{
			int Index, u;
			MvModelUnit.ModelNode StepList;
			FSelectionQueries.Clear();
			StepList = FindStepListMd();
			int _stop_25 = StepList.ModelCount() - 1;
			for (Index = 0; Index <= _stop_25; Index++)
			{
				(StepList.GetModel(Index) as TStepMd).ClearSelectionQueries();
			}
		}
		public bool SelectionQueriesExists()
		{
			int Index, u;
			MvModelUnit.ModelNode StepList;
			bool Result;
			// The steps are checked only when the post itself has no queries, and the loop stops
			// at the first step that has some.
			Result = FSelectionQueries.Count > 0;
			if (!Result)
			{
				StepList = FindStepListMd();
				int _stop_26 = StepList.ModelCount() - 1;
				for (Index = 0; Index <= _stop_26; Index++)
				{
					Result = (StepList.GetModel(Index) as TStepMd).SelectionQueriesExists();
					if (Result)
					{
						break;
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// Template mode keeps the current queries in FSavedSelectionQueries, starts a new set,
		/// then switches every step. Calls must alternate with
		/// ActivateNormalModeOnSelectionQueries, since the saved slot holds only one set.
		/// </summary>
		public void ActivateTemplateModeOnSelectionQueries()
		{
			int Index, u;
			MvModelUnit.ModelNode StepList;
			FSavedSelectionQueries = FSelectionQueries;
			FSelectionQueries = new AptaSelectionTypesUnit.TAptaSelectionQueries(false);
			StepList = FindStepListMd();
			int _stop_27 = StepList.ModelCount() - 1;
			for (Index = 0; Index <= _stop_27; Index++)
			{
				(StepList.GetModel(Index) as TStepMd).ActivateTemplateModeOnSelectionQueries();
			}
		}
		/// <summary>
		/// Frees the template set and restores the saved one, leaving FSavedSelectionQueries null
		/// so ToXmlElement can save again; every step is switched back too.
		/// </summary>
		public void ActivateNormalModeOnSelectionQueries()
		{
			int Index, u;
			MvModelUnit.ModelNode StepList;
			FSelectionQueries.Free();
			FSelectionQueries = FSavedSelectionQueries;
			FSavedSelectionQueries = null;
			StepList = FindStepListMd();
			int _stop_28 = StepList.ModelCount() - 1;
			for (Index = 0; Index <= _stop_28; Index++)
			{
				(StepList.GetModel(Index) as TStepMd).ActivateNormalModeOnSelectionQueries();
			}
		}
		public void RemoveSelectionQuery(AptaSelectionTypesUnit.TAptaSelectionQuery SelectionQuery)
		{
			int Index, u;
			MvModelUnit.ModelNode StepList;
			// Walks backwards so Delete does not shift unvisited items; every entry equal to
			// SelectionQuery is removed, not just the first, and each step is then asked to remove
			// it as well.
			for(Index=(FSelectionQueries.Count-1); Index>= 0; --Index)
			{
				if (object.Equals(FSelectionQueries[Index], SelectionQuery))
				{
					FSelectionQueries.Delete(Index);
				}
			}
			StepList = FindStepListMd();
			int _stop_29 = StepList.ModelCount() - 1;
			for (Index = 0; Index <= _stop_29; Index++)
			{
				(StepList.GetModel(Index) as TStepMd).RemoveSelectionQuery(SelectionQuery);
			}
		}
		/// <summary>
		/// Sets both risks and both locks in one go, even when unchanged, and always marks the node
		/// Changed; unlike the risk setters it sends no observer message and sets the locks only as
		/// passed.
		/// </summary>
		public void SetRiskIrAndCr(TInherentRisk Ir, bool LockIr, TControlRisk Cr, bool LockCr)
		{
			FInherentRisk = Ir;
			FLockInherentRisk = LockIr;
			FControlRisk = Cr;
			FLockControlRisk = LockCr;
			Changed = true;
		}

		/// <summary>
		/// True when at least one claim flagged essential has a post type item reference found in
		/// the step's PostTypeRefs; false for an empty claim list.
		/// </summary>
		public bool StepHasPostTypeThatIsEssential(TStepMd StepMd)
		{
			int i, u;
			bool Result = false;
			for (i = 0, u = FAccountClaimList.Count - 1; i <= u; i++)
			{
				if (
					FAccountClaimList[i].FEssentialAccountClaim
					&&
					TAuditStepHandler.ExistInList(TAuditStepHandler.AuditStepHandlerFactory.Instance, FAccountClaimList[i].PostTypeItemRef, StepMd.PostTypeRefs)
					)
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Decides whether a step stays in this post's filtered list. The step must have all needed
		/// data; it is then kept when forced to the workpaper, when it has a note or status, or
		/// when it is a template step whose review type fits the post's substantive testing level.
		/// </summary>
		public bool KeepAuditStepFilter(TStepMd StepMd)
		{
			bool Result;
			// Example: a template step with review type rtObligatory is kept for a post at
			// stObligatory or stExtended, but not for stCheckAgainstAnnualReport, which keeps only
			// rtAnalytic template steps; stOwnProgram matches no template branch.
			if (StepMd.HasAllDataThatAreNeeded()
               && 
                (
                    (StepMd.Active == TActiveStages.asForcedToWorkpaper)
                    || StepMd.NoteOrStatusExist()
                    || 
                    (
                        (StepMd.Active == TActiveStages.asTemplate)
                        && (StepMd.ReviewType != TReviewType.rtManually)
                        && (
                            ((FSubstantiveTesting == TSubstantiveTesting.stExtended) && ((StepMd.ReviewType == TReviewType.rtObligatory) || (StepMd.ReviewType == TReviewType.rtExtended) || (StepMd.ReviewType == TReviewType.rtManually)))
                            || ((FSubstantiveTesting == TSubstantiveTesting.stObligatory) && (StepMd.ReviewType == TReviewType.rtObligatory))
                            || ((FSubstantiveTesting == TSubstantiveTesting.stCheckAgainstAnnualReport) && (StepMd.ReviewType == TReviewType.rtAnalytic))
                           )
                       )

                 )
              )
			{
				Result = true;
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// The properties route writes through the setters, so assignments get the change check
		/// and, for the risks, the automatic lock.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public string PostTypeRef
		{
			get
			{
				return FPostTypeRef;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetPostTypeRef(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TInternalControl InternalControl
		{
			get
			{
				return FInternalControl;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetInternalControl(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TSubstantiveTesting SubstantiveTesting
		{
			get
			{
				return FSubstantiveTesting;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetSubstantiveTesting(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TMateriality Materiality
		{
			get
			{
				return FMateriality;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetMateriality(value);
			}
		}
		/// <summary>
		/// Reads the effective inherent risk, which can differ from the stored field and from the
		/// value last assigned.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TInherentRisk InherentRisk
		{
			get
			{
				return GetInherentRisk();
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetInherentRisk(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool LockInherentRisk
		{
			get
			{
				return FLockInherentRisk;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetLockInherentRisk(value);
			}
		}
		/// <summary>
		/// Like InherentRisk, returns the effective value from GetControlRisk.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TControlRisk ControlRisk
		{
			get
			{
				return GetControlRisk();
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetControlRisk(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public bool LockControlRisk
		{
			get
			{
				return FLockControlRisk;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetLockControlRisk(value);
			}
		}
		/// <summary>
		/// Read-only and recomputed on each read from the effective risks.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public TCombinedRisk CombinedRisk
		{
			get
			{
				return GetCombinedRisk();
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string EvaluationText
		{
			get
			{
				return FEvaluationText;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetEvaluationText(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TAccountClaimList AccountClaimList
		{
			get
			{
				return FAccountClaimList;
			}
		}
		/// <summary>
		/// Refers to the template set while template mode is on.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public AptaSelectionTypesUnit.TAptaSelectionQueries SelectionQueries
		{
			get
			{
				return FSelectionQueries;
			}
		}
		/// <summary>
		/// Builds a bracketed, comma-separated list of the texts of the claims matching
		/// ClaimStatus, using each post type item's ShortValue or, when that is empty, its Value.
		/// Example: two matching claims with short values A and B give [A,B]; no match gives [].
		/// </summary>
		public string GetClaimListText(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TAccountClaimStatus ClaimStatus)
		{
			TAccountClaim AccountClaim = null;
			int Index, u;
			TShortStrMd DefinitionItem;
			string Result;
			Result = "";
			for (Index = 0, u = FAccountClaimList.Count - 1; Index <= u; Index++)
			{
				AccountClaim = FAccountClaimList[Index];
				// acsAll takes every claim; the other two statuses filter on the essential flag.
				if ((ClaimStatus == TAccountClaimStatus.acsAll) || (AccountClaim.FEssentialAccountClaim && (ClaimStatus == TAccountClaimStatus.acsEssential)) || (!AccountClaim.FEssentialAccountClaim && (ClaimStatus == TAccountClaimStatus.acsNotEssential)))
				{
					// The item is looked up with the fixed year argument 1.
					DefinitionItem = TAuditStepHandler.FindPostTypeItemModel(AppStorageUnit, this, AccountClaim.FPostTypeItemRef, 1);
					if (DelphiSystem.WStrCmp(Result, "") != 0)
					{
						Result = Result + ",";
					}
					if (DelphiSystem.WStrCmp(DefinitionItem.ShortValue, "") != 0)
					{
						Result = Result + DefinitionItem.ShortValue;
					}
					else
					{
						Result = Result + DefinitionItem.Value;
					}
				}
			}
			Result = "[" + Result + "]";
			return Result;
		} //GetClaimListText
		/// <summary>
		/// Checks whether any post in the year's audit post list has account claims; false when
		/// that list is missing or every post's claim list is empty.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool ExistsPostAndAccountClaimRisks(TPostMd.PostMdClassInfo Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.DefaultParameterValue(1)] int Year)
		{
			int Index, u;
			MvModelUnit.ModelNode EvaluationList = default;
			bool Result;
			Result = false;
			EvaluationList = TAuditStepHandler.FindAuditPostList(AppStorageUnit, Year);
			if (EvaluationList != null)
			{
				int _stop_30 = EvaluationList.ModelCount() - 1;
				for (Index = 0; Index <= _stop_30; Index++)
				{
					if ((EvaluationList.GetModel(Index) as TPostMd).AccountClaimList.Count > 0)
					{
						Result = true;
						break;
					}
				}
			}
			return Result;
		} //ExistsPostAndAccountClaimRisks
		/// <summary>
		/// Runs UpdateAccountClaimList, which appends claims, on every post of the year, and does
		/// nothing when the year has no audit post list.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static void RecreatePostAndAccountClaimRisks(TPostMd.PostMdClassInfo Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.DefaultParameterValue(1)] int Year)
		{
			int Index, u;
			MvModelUnit.ModelNode EvaluationList = default;
			EvaluationList = TAuditStepHandler.FindAuditPostList(AppStorageUnit, Year);
			if (EvaluationList == null)
			{
				return;
			}
			// Every post is rebuilt from the post types of the year it belongs to.
			int _stop_31 = EvaluationList.ModelCount() - 1;
			for (Index = 0; Index <= _stop_31; Index++)
			{
				(EvaluationList.GetModel(Index) as TPostMd).UpdateAccountClaimList(AppStorageUnit, Year);
			}
		} //RecreatePostAndAccountClaimRisks
		/// <summary>
		/// Looks up a 3 by 3 matrix: equal risks give the matching level (Low+Low cmrLowest,
		/// Medium+Medium cmrMedium, High+High cmrHighest), a one-step difference gives cmrLower or
		/// cmrHigher, and Low with High in either order gives cmrMedium. A blank or other value on
		/// either side leaves cmrBlank.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TCombinedRisk CountCombinedRisk(TPostMd.PostMdClassInfo Self, [System.Runtime.InteropServices.In] TInherentRisk InherentRisk, [System.Runtime.InteropServices.In] TControlRisk ControlRisk)
		{
			TCombinedRisk Result;
			Result = TCombinedRisk.cmrBlank;
			switch (InherentRisk)
			{
				case TInherentRisk.irLow:
					switch (ControlRisk)
					{
						case TControlRisk.crLow:
							Result = TCombinedRisk.cmrLowest;
							break;
						case TControlRisk.crMedium:
							Result = TCombinedRisk.cmrLower;
							break;
						case TControlRisk.crHigh:
							Result = TCombinedRisk.cmrMedium;
							break;
					}
					break;
				case TInherentRisk.irMedium:
					switch (ControlRisk)
					{
						case TControlRisk.crLow:
							Result = TCombinedRisk.cmrLower;
							break;
						case TControlRisk.crMedium:
							Result = TCombinedRisk.cmrMedium;
							break;
						case TControlRisk.crHigh:
							Result = TCombinedRisk.cmrHigher;
							break;
					}
					break;
				case TInherentRisk.irHigh:
					switch (ControlRisk)
					{
						case TControlRisk.crLow:
							Result = TCombinedRisk.cmrMedium;
							break;
						case TControlRisk.crMedium:
							Result = TCombinedRisk.cmrHigher;
							break;
						case TControlRisk.crHigh:
							Result = TCombinedRisk.cmrHighest;
							break;
					}
					break;
			}
			return Result;
		} //CountCombinedRisk
		/// <summary>
		/// LanguageIndependentText selects the fixed English key; otherwise a localized label is
		/// returned. A value outside the four cases leaves the result null.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string InternalControlToStr(TPostMd.PostMdClassInfo Self, TInternalControl InternalControl, bool LanguageIndependentText = false)
		{
			string Result = default;
			if (LanguageIndependentText)
			{
				switch (InternalControl)
				{
					case TInternalControl.icNoSystemReview:
						Result = "No";
						break;
					case TInternalControl.icManualControls:
						Result = "Manual";
						break;
					case TInternalControl.icItDependentControls:
						Result = "IT";
						break;
					case TInternalControl.icManualAndItControls:
						Result = "Manual and IT";
						break;
				}
			}
			else
			{
				switch (InternalControl)
				{
					case TInternalControl.icNoSystemReview:
						Result = "Ingen systemrevision";
						break;
					case TInternalControl.icManualControls:
						Result = "Manuelle kontroller";
						break;
					case TInternalControl.icItDependentControls:
						Result = "IT-baserede kontroller";
						break;
					case TInternalControl.icManualAndItControls:
						Result = "Manuelle + IT";
						break;
				}
			}
			return Result;
		} //InternalControlToStr
		/// <summary>
		/// Inverse of InternalControlToStr; unmatched text yields icNoSystemReview. Only the first
		/// localized label is compared case-insensitively with AnsiSameText; the others need an
		/// exact match.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TInternalControl StrToInternalControl(TPostMd.PostMdClassInfo Self, [System.Runtime.InteropServices.In] string S, bool LanguageIndependentText = false)
		{
			TInternalControl Result = TInternalControl.icNoSystemReview;
			if (LanguageIndependentText)
			{
				if (DelphiSystem.WStrCmp(S, "No") == 0)
				{
					Result = TInternalControl.icNoSystemReview;
				}
				else if (DelphiSystem.WStrCmp(S, "Manual") == 0)
				{
					Result = TInternalControl.icManualControls;
				}
				else if (DelphiSystem.WStrCmp(S, "IT") == 0)
				{
					Result = TInternalControl.icItDependentControls;
				}
				else if (DelphiSystem.WStrCmp(S, "Manual and IT") == 0)
				{
					Result = TInternalControl.icManualAndItControls;
				}
			}
			else
			{
				if (SysUtils.AnsiSameText(S, "Ingen systemrevision"))
				{
					Result = TInternalControl.icNoSystemReview;
				}
				else if (DelphiSystem.WStrCmp(S, "Manuelle kontroller") == 0)
				{
					Result = TInternalControl.icManualControls;
				}
				else if (DelphiSystem.WStrCmp(S, "IT-baserede kontroller") == 0)
				{
					Result = TInternalControl.icItDependentControls;
				}
				else
				{
					if (DelphiSystem.WStrCmp(S, "Manuelle + IT") == 0)
					{
						Result = TInternalControl.icManualAndItControls;
					}
				}
			}
			return Result;
		} //StrToInternalControl
		/// <summary>
		/// stOwnProgram has a key only in the language-independent form; its localized result is
		/// null.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string SubstantiveTestingToStr(TPostMd.PostMdClassInfo Self, TSubstantiveTesting SubstantiveTesting, bool LanguageIndependentText = false)
		{
			string Result = default;

			if (LanguageIndependentText)
			{
				switch (SubstantiveTesting)
				{
					case TSubstantiveTesting.stCheckAgainstAnnualReport:
						Result = "Check against annual report";
						break;
					case TSubstantiveTesting.stObligatory:
						Result = "Obligatory";
						break;
					case TSubstantiveTesting.stExtended:
						Result = "Extended";
						break;
					case TSubstantiveTesting.stOwnProgram:
						Result = "Own program";
						break;
				}
			}
			else
			{
				switch (SubstantiveTesting)
				{
					case TSubstantiveTesting.stCheckAgainstAnnualReport:
						Result = "Afstem til årsregnskab";
						break;
					case TSubstantiveTesting.stObligatory:
						Result = "Standard handlinger";
						break;
					case TSubstantiveTesting.stExtended:
						Result = "Udvidet handlinger";
						break;
				}
			}
			return Result;
		} //SubstantiveTestingToStr
		/// <summary>
		/// Unlike the other parsers, the language-independent keys are compared case-insensitively.
		/// Unknown text gives stExtended, the same default the XML constructor uses for a missing
		/// element.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TSubstantiveTesting StrToSubstantiveTesting(TPostMd.PostMdClassInfo Self, [System.Runtime.InteropServices.In] string S, bool LanguageIndependentText = false)
		{
			TSubstantiveTesting Result = TSubstantiveTesting.stExtended;
			if (LanguageIndependentText)
			{
				if (SysUtils.AnsiSameText(S, "Check against annual report"))
				{
					Result = TSubstantiveTesting.stCheckAgainstAnnualReport;
				}
				else if (SysUtils.AnsiSameText(S, "Obligatory"))
				{
					Result = TSubstantiveTesting.stObligatory;
				}
				else if (SysUtils.AnsiSameText(S, "Extended"))
				{
					Result = TSubstantiveTesting.stExtended;
				}
				else if (SysUtils.AnsiSameText(S, "Own program"))
				{
					Result = TSubstantiveTesting.stOwnProgram;
				}
			}
			else
			{
				if (DelphiSystem.WStrCmp(S, "Afstem til årsregnskab") == 0)
				{
					Result = TSubstantiveTesting.stCheckAgainstAnnualReport;
				}
				else if (DelphiSystem.WStrCmp(S, "Standard handlinger") == 0)
				{
					Result = TSubstantiveTesting.stObligatory;
				}
				else if (DelphiSystem.WStrCmp(S, "Udvidet handlinger") == 0)
				{
					Result = TSubstantiveTesting.stExtended;
				}
			}
			return Result;
		} //StrToSubstantiveTesting
		/// <summary>
		/// The per-option setting at the enum's ordinal wins when CustomerOverridesUse is set;
		/// otherwise the storage unit, cast to TAuditStorageUnit, decides through its
		/// country-specific settings.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool IsMaterialityInUse(TPostMd.PostMdClassInfo Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMateriality Materiality)
		{
			if (MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)Materiality].CustomerOverridesUse)
			{
				return MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)Materiality].UseMateriality;
			}
			else
			{
				return (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).CountrySpecific.UseMateriality(Materiality);
			}
		} //IsMaterialityInUse
		/// <summary>
		/// Localized text comes from the configured option text at this ordinal, with built-in
		/// labels used only when that text is empty.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string MaterialityToStr(TPostMd.PostMdClassInfo Self, TMateriality Materiality, bool LanguageIndependentText = false)
		{
			string Result = default;
			if (LanguageIndependentText)
			{
				switch (Materiality)
				{
					case TMateriality.mtBlank:
						Result = "";
						break;
					case TMateriality.mtLow:
						Result = "Low";
						break;
					case TMateriality.mtMedium:
						Result = "Medium";
						break;
					case TMateriality.mtHigh:
						Result = "High";
						break;
				}
			}
			else
			{
				Result = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)Materiality].Text;
				if (DelphiSystem.WStrCmp(Result, "") == 0)
				{
					switch (Materiality)
					{
						case TMateriality.mtBlank:
							Result = "";
							break;
						case TMateriality.mtLow:
							Result = "Lav";
							break;
						case TMateriality.mtMedium:
							Result = "Middel";
							break;
						case TMateriality.mtHigh:
							Result = "Høj";
							break;
					}
				}
			}
			return Result;
		} //MaterialityToStr
		/// <summary>
		/// Parses materiality; empty or unknown text gives mtBlank.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TMateriality StrToMateriality(TPostMd.PostMdClassInfo Self, [System.Runtime.InteropServices.In] string S, bool LanguageIndependentText = false)
		{
			TMateriality Index;
			TMateriality Result = TMateriality.mtBlank;
			if (LanguageIndependentText)
			{
				if (DelphiSystem.WStrCmp(S, "Low") == 0)
				{
					Result = TMateriality.mtLow;
				}
				else if (DelphiSystem.WStrCmp(S, "Medium") == 0)
				{
					Result = TMateriality.mtMedium;
				}
				else if (DelphiSystem.WStrCmp(S, "High") == 0)
				{
					Result = TMateriality.mtHigh;
				}
			}
			else
			{
				// Empty input returns mtBlank at once, so an option whose configured text is empty
				// can never match.
				if (DelphiSystem.WStrCmp(S, "") != 0)
				{
					// Tries every value from mtBlank to mtHigh against the configured texts
					// case-insensitively; the break at mtHigh ends the loop, since the for header
					// has no condition. Only when none matches are the built-in labels compared,
					// and those exactly.
					for( Index=TMateriality.mtBlank ; ; Index = (TMateriality)((byte)Index + 1) )
					{
						string Text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)Index].Text;
						if (SysUtils.AnsiSameText(Text, S))
						{
							return Index;
						}
						if (Index == TMateriality.mtHigh)
							break;
					}
					if (DelphiSystem.WStrCmp(S, "Lav") == 0)
					{
						Result = TMateriality.mtLow;
					}
					else if (DelphiSystem.WStrCmp(S, "Middel") == 0)
					{
						Result = TMateriality.mtMedium;
					}
					else if (DelphiSystem.WStrCmp(S, "Høj") == 0)
					{
						Result = TMateriality.mtHigh;
					}
				}
			}
			return Result;
		} //StrToMateriality
		/// <summary>
		/// Same override-then-country rule as IsMaterialityInUse, using the inherent risk options.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static bool IsInherentRiskInUse(TPostMd.PostMdClassInfo Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TInherentRisk Risk)
		{
			if (MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)Risk].CustomerOverridesUse)
			{
				return MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)Risk].UseRisk;
			}
			else
			{
				return (AppStorageUnit as AuditStorageUnit.TAuditStorageUnit).CountrySpecific.UseInherentRisk(Risk);
			}
		} //IsInherentRiskInUse
		/// <summary>
		/// Mirrors MaterialityToStr: fixed keys, or the configured option text with built-in labels
		/// as fallback.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string InherentRiskToStr(TPostMd.PostMdClassInfo Self, TInherentRisk Risk, bool LanguageIndependentText = false)
		{
			string Result = default;
			if (LanguageIndependentText)
			{
				switch (Risk)
				{
					case TInherentRisk.irBlank:
						Result = "";
						break;
					case TInherentRisk.irLow:
						Result = "Low";
						break;
					case TInherentRisk.irMedium:
						Result = "Medium";
						break;
					case TInherentRisk.irHigh:
						Result = "High";
						break;
				}
			}
			else
			{
				Result = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)Risk].Text;
				if (DelphiSystem.WStrCmp(Result, "") == 0)
				{
					switch (Risk)
					{
						case TInherentRisk.irBlank:
							Result = "";
							break;
						case TInherentRisk.irLow:
							Result = "Lav";
							break;
						case TInherentRisk.irMedium:
							Result = "Middel";
							break;
						case TInherentRisk.irHigh:
							Result = "Høj";
							break;
					}
				}
			}
			return Result;
		} //InherentRiskToStr
		/// <summary>
		/// Mirrors StrToMateriality for inherent risk, including the configured-text scan from
		/// irBlank to irHigh; empty or unknown text gives irBlank.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TInherentRisk StrToInherentRisk(TPostMd.PostMdClassInfo Self, [System.Runtime.InteropServices.In] string S, bool LanguageIndependentText = false)
		{
			TInherentRisk Index;
			TInherentRisk Result = TInherentRisk.irBlank;
			if (LanguageIndependentText)
			{
				if (DelphiSystem.WStrCmp(S, "Low") == 0)
				{
					Result = TInherentRisk.irLow;
				}
				else if (DelphiSystem.WStrCmp(S, "Medium") == 0)
				{
					Result = TInherentRisk.irMedium;
				}
				else if (DelphiSystem.WStrCmp(S, "High") == 0)
				{
					Result = TInherentRisk.irHigh;
				}
			}
			else
			{
				if (DelphiSystem.WStrCmp(S, "") != 0)
				{
					for( Index=TInherentRisk.irBlank ; ; Index = (TInherentRisk)((byte)Index + 1) )
					{
						string Text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)Index].Text;
						if (SysUtils.AnsiSameText(Text, S))
						{
							return Index;
						}
						if (Index == TInherentRisk.irHigh)
							break;
					}
					if (DelphiSystem.WStrCmp(S, "Lav") == 0)
					{
						Result = TInherentRisk.irLow;
					}
					else if (DelphiSystem.WStrCmp(S, "Middel") == 0)
					{
						Result = TInherentRisk.irMedium;
					}
					else if (DelphiSystem.WStrCmp(S, "Høj") == 0)
					{
						Result = TInherentRisk.irHigh;
					}
				}
			}
			return Result;
		} //StrToInherentRisk
		/// <summary>
		/// Control risk has no configurable texts; both forms come from fixed switches.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string ControlRiskToStr(TPostMd.PostMdClassInfo Self, TControlRisk Risk, bool LanguageIndependentText = false)
		{
			string Result = default;
			if (LanguageIndependentText)
			{
				switch (Risk)
				{
					case TControlRisk.crBlank:
						Result = "";
						break;
					case TControlRisk.crLow:
						Result = "Low";
						break;
					case TControlRisk.crMedium:
						Result = "Medium";
						break;
					case TControlRisk.crHigh:
						Result = "High";
						break;
				}
			}
			else
			{
				switch (Risk)
				{
					case TControlRisk.crBlank:
						Result = "";
						break;
					case TControlRisk.crLow:
						Result = "Lav";
						break;
					case TControlRisk.crMedium:
						Result = "Middel";
						break;
					case TControlRisk.crHigh:
						Result = "Høj";
						break;
				}
			}
			return Result;
		} //ControlRiskToStr
		/// <summary>
		/// Exact matches only; anything else, including the empty string, gives crBlank.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TControlRisk StrToControlRisk(TPostMd.PostMdClassInfo Self, [System.Runtime.InteropServices.In] string S, bool LanguageIndependentText = false)
		{
			TControlRisk Result = TControlRisk.crBlank;
			if (LanguageIndependentText)
			{
				if (DelphiSystem.WStrCmp(S, "Low") == 0)
				{
					Result = TControlRisk.crLow;
				}
				else if (DelphiSystem.WStrCmp(S, "Medium") == 0)
				{
					Result = TControlRisk.crMedium;
				}
				else if (DelphiSystem.WStrCmp(S, "High") == 0)
				{
					Result = TControlRisk.crHigh;
				}
			}
			else
			{
				if (DelphiSystem.WStrCmp(S, "Lav") == 0)
				{
					Result = TControlRisk.crLow;
				}
				else if (DelphiSystem.WStrCmp(S, "Middel") == 0)
				{
					Result = TControlRisk.crMedium;
				}
				else if (DelphiSystem.WStrCmp(S, "Høj") == 0)
				{
					Result = TControlRisk.crHigh;
				}
			}
			return Result;
		} //StrToControlRisk
		/// <summary>
		/// Localized text comes from CombinedRiskTexts at the enum's ordinal, with built-in labels
		/// when that entry is empty.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string CombinedRiskToStr(TPostMd.PostMdClassInfo Self, TCombinedRisk Risk, bool LanguageIndependentText = false)
		{
			string Result = default;
			if (LanguageIndependentText)
			{
				switch (Risk)
				{
					case TCombinedRisk.cmrBlank:
						Result = "";
						break;
					case TCombinedRisk.cmrLowest:
						Result = "Lowest";
						break;
					case TCombinedRisk.cmrLower:
						Result = "Lower";
						break;
					case TCombinedRisk.cmrMedium:
						Result = "Medium";
						break;
					case TCombinedRisk.cmrHigher:
						Result = "Higher";
						break;
					case TCombinedRisk.cmrHighest:
						Result = "Highest";
						break;
				}
			}
			else
			{
				Result = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.CombinedRiskTexts[(int)Risk];
				if (DelphiSystem.WStrCmp(Result, "") == 0)
				{
					switch (Risk)
					{
						case TCombinedRisk.cmrBlank:
							Result = "";
							break;
						case TCombinedRisk.cmrLowest:
							Result = "Minimal";
							break;
						case TCombinedRisk.cmrLower:
							Result = "Lav";
							break;
						case TCombinedRisk.cmrMedium:
							Result = "Moderat";
							break;
						case TCombinedRisk.cmrHigher:
							Result = "Høj";
							break;
						case TCombinedRisk.cmrHighest:
							Result = "Høj";
							break;
					}
				}
			}
			return Result;
		} //CombinedRiskToStr
		/// <summary>
		/// Fixed keys are matched exactly. Localized input is first compared case-insensitively
		/// with each CombinedRiskTexts entry from cmrBlank to cmrHighest, then with the built-in
		/// labels; unmatched or empty text gives cmrBlank.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static TCombinedRisk StrToCombinedRisk(TPostMd.PostMdClassInfo Self, [System.Runtime.InteropServices.In] string S, bool LanguageIndependentText = false)
		{
			TCombinedRisk Index;
			TCombinedRisk Result = TCombinedRisk.cmrBlank;
			if (LanguageIndependentText)
			{
				if (DelphiSystem.WStrCmp(S, "Lowest") == 0)
				{
					Result = TCombinedRisk.cmrLowest;
				}
				else if (DelphiSystem.WStrCmp(S, "Lower") == 0)
				{
					Result = TCombinedRisk.cmrLower;
				}
				else if (DelphiSystem.WStrCmp(S, "Medium") == 0)
				{
					Result = TCombinedRisk.cmrMedium;
				}
				else if (DelphiSystem.WStrCmp(S, "Higher") == 0)
				{
					Result = TCombinedRisk.cmrHigher;
				}
				else if (DelphiSystem.WStrCmp(S, "Highest") == 0)
				{
					Result = TCombinedRisk.cmrHighest;
				}
			}
			else
			{
				if (DelphiSystem.WStrCmp(S, "") != 0)
				{
					for( Index=TCombinedRisk.cmrBlank ; ; Index = (TCombinedRisk)((byte)Index + 1) )
					{
						string Text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.CombinedRiskTexts[(int)Index];
						if (SysUtils.AnsiSameText(Text, S))
						{
							return Index;
						}
						if (Index == TCombinedRisk.cmrHighest)
							break;
					}
					if (SysUtils.AnsiSameText(S, "Minimal"))
					{
						Result = TCombinedRisk.cmrLowest;
					}
					else if (SysUtils.AnsiSameText(S, "Lav"))
					{
						Result = TCombinedRisk.cmrLower;
					}
					else if (SysUtils.AnsiSameText(S, "Moderat"))
					{
						Result = TCombinedRisk.cmrMedium;
					}
					else if (SysUtils.AnsiSameText(S, "Høj"))
					{
						Result = TCombinedRisk.cmrHigher;
					}
					else if (SysUtils.AnsiSameText(S, "Høj"))
					{
						Result = TCombinedRisk.cmrHighest;
					}
				}
			}
			return Result;
		} //StrToCombinedRisk
		/// <summary>
		/// Returns a localized label for each selection kind; LanguageIndependentText is not
		/// consulted.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string SelectionMainToStr(TPostMd.PostMdClassInfo Self, TSelectionMain Selection, bool LanguageIndependentText = false)
		{
			string Result = default;
			switch (Selection)
			{
				case TSelectionMain.sAll:
					Result = "Alle handlinger";
					break;
				case TSelectionMain.sNew:
					Result = "Nye handlinger";
					break;
				case TSelectionMain.sChanged:
					Result = "Ændrede handlinger";
					break;
				case TSelectionMain.sRemoved:
					Result = "Fjernede handlinger";
					break;
				case TSelectionMain.sNCR:
					Result = "Nye, ændrede og fjernede handlinger";
					break;
			}
			return Result;
		} //SelectionMainToStr
		/// <summary>
		/// Returns an empty string for every input.
		/// </summary>
		[Elrevia.Delphi.TMethod(4u)]
		public static string SelectionClientToStr(TPostMd.PostMdClassInfo Self, TSelectionClient Selection, bool LanguageIndependentText = false)
		{
			return "";
		} //SelectionClientToStr
	}
}
