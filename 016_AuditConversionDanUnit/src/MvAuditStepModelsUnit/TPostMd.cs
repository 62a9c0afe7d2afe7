/*
 * Models one audit post's risk assessment: materiality, inherent and control risk with lock flags,
 * substantive testing, evaluation text, account claims and selection queries. Unlocked risks come
 * from the highest risk among the account claims. Setting a risk locks it, and a claim's risk
 * change reported through ChildNotification unlocks it again. The XML constructor and ToXmlElement
 * share element names and language-independent enum texts, and each keeps only claims in range for
 * this post's Id. Selection-query operations act on the post, then on every step of its
 * "audit-step-list" child, and static helpers convert the enums to and from text and combine the
 * two risks.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using AptaSelectionTypesUnit;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using CountryAppSpecificBaseUnit;
using MvCompanyDescriptionUnit;
using MvModelUnit;
using MvUtilsUnit;
using RiskFrameUnit;

namespace MvAuditStepModelsUnit
{
	[TUnitName("MvAuditStepModelsUnit")]
	public partial class TPostMd : TMd
	{
		/// <summary>
		/// Reference to the post type this post is built from. UpdateAccountClaimList resolves it
		/// to create claims, and it is written as "pt-ref" only when non-empty.
		/// </summary>
		internal string FPostTypeRef;

		internal TMateriality FMateriality;

		/// <summary>
		/// Stored inherent risk. It only takes effect while FLockInherentRisk is true, and
		/// GetInherentRisk can override even that.
		/// </summary>
		internal TInherentRisk FInherentRisk;

		/// <summary>
		/// When true, FInherentRisk is used instead of the maximum over the account claims.
		/// SetInherentRisk sets it, and an account claim reporting "InherentRisk changed" clears
		/// it.
		/// </summary>
		internal bool FLockInherentRisk;

		/// <summary>
		/// Stored control risk, used by GetControlRisk only while FLockControlRisk is true.
		/// </summary>
		internal TControlRisk FControlRisk;

		/// <summary>
		/// When true, FControlRisk replaces the maximum control risk from the account claims.
		/// SetControlRisk sets it, and a claim's "ControlRisk changed" notice clears it.
		/// </summary>
		internal bool FLockControlRisk;

		internal string FEvaluationText;

		/// <summary>
		/// Owned by this object and freed in Destroy. Its claims feed the unlocked risk values.
		/// </summary>
		internal TAccountClaimList FAccountClaimList;

		internal TInternalControl FInternalControl;

		/// <summary>
		/// Starts as stObligatory in both constructors. KeepAuditStepFilter uses it to decide which
		/// template steps stay.
		/// </summary>
		internal TSubstantiveTesting FSubstantiveTesting;

		/// <summary>
		/// Active selection queries. During template mode this is a fresh empty set, and the real
		/// set sits in FSavedSelectionQueries.
		/// </summary>
		internal TAptaSelectionQueries FSelectionQueries;

		/// <summary>
		/// Non-null only between ActivateTemplateModeOnSelectionQueries and
		/// ActivateNormalModeOnSelectionQueries. ToXmlElement throws while it is set.
		/// </summary>
		internal TAptaSelectionQueries FSavedSelectionQueries;

		/// <summary>
		/// Changes the lock flag only when it differs, then notifies observers with an empty
		/// message and marks the model changed. The stored risk value is left untouched, so
		/// unlocking makes the getter fall back to the claim maximum.
		/// </summary>
		internal void SetLockControlRisk([In] bool Value)
		{
			if (FLockControlRisk != Value)
			{
				FLockControlRisk = Value;
				NotifyObservers(new TObserverMessage(TObserverEvent.oeChanged, GetAddress(), ""));
				Changed = true;
			}
		}

		/// <summary>
		/// Same pattern as SetLockControlRisk, applied to the inherent risk lock.
		/// </summary>
		internal void SetLockInherentRisk([In] bool Value)
		{
			if (FLockInherentRisk != Value)
			{
				FLockInherentRisk = Value;
				NotifyObservers(new TObserverMessage(TObserverEvent.oeChanged, GetAddress(), ""));
				Changed = true;
			}
		}

		/// <summary>
		/// Compares against the effective control risk, not the stored field, so assigning the
		/// value already derived from the claims does nothing and leaves the lock off. Any other
		/// value is stored and locked. Unlike the lock setters, it marks the model changed without
		/// notifying observers.
		/// </summary>
		internal void SetControlRisk([In] TControlRisk Value)
		{
			if (GetControlRisk() != Value)
			{
				FControlRisk = Value;
				FLockControlRisk = true;
				Changed = true;
			}
		}

		internal void SetSubstantiveTesting([In] TSubstantiveTesting Value)
		{
			if (FSubstantiveTesting != Value)
			{
				FSubstantiveTesting = Value;
				Changed = true;
			}
		}

		/// <summary>
		/// Ordinal string comparison. Null and empty count as different, so switching between them
		/// still marks the model changed.
		/// </summary>
		internal void SetEvaluationText([In] string Value)
		{
			if (!string.Equals(FEvaluationText, Value))
			{
				FEvaluationText = Value;
				Changed = true;
			}
		}

		/// <summary>
		/// Like SetControlRisk, this compares with the effective inherent risk, which may be forced
		/// to high by the workpaper check in GetInherentRisk. A different value is stored and
		/// locked.
		/// </summary>
		internal void SetInherentRisk([In] TInherentRisk Value)
		{
			if (GetInherentRisk() != Value)
			{
				FInherentRisk = Value;
				FLockInherentRisk = true;
				Changed = true;
			}
		}

		internal void SetMateriality([In] TMateriality Value)
		{
			if (FMateriality != Value)
			{
				FMateriality = Value;
				Changed = true;
			}
		}

		internal void SetPostTypeRef([In] string Value)
		{
			if (!string.Equals(FPostTypeRef, Value))
			{
				FPostTypeRef = Value;
				Changed = true;
			}
		}

		/// <summary>
		/// Feeds the effective, possibly derived, inherent and control risks into
		/// CountCombinedRisk, so the result follows the claims while the risks are unlocked.
		/// </summary>
		internal TCombinedRisk GetCombinedRisk()
		{
			return CountCombinedRisk(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, InherentRisk, ControlRisk);
		}

		internal void SetInternalControl([In] TInternalControl Value)
		{
			if (FInternalControl != Value)
			{
				FInternalControl = Value;
				Changed = true;
			}
		}

		/// <summary>
		/// Resolves the effective inherent risk in priority order. It is high whenever the
		/// workpaper forms of the app storage unit flag a specific inherent risk for this post's
		/// Id; otherwise it is the locked stored value, or failing that the maximum over the
		/// account claims. Without an app storage unit, the first check is skipped.
		/// </summary>
		internal TInherentRisk GetInherentRisk()
		{
			TBaseAppStorageUnit appStorageUnitFromModel = TMvUtil.GetAppStorageUnitFromModel(this);
			if (appStorageUnitFromModel != null && TRisk_Frame.HasWorkpaperInherentSpecRisk(TMvCompanyDescriptionModel.GetGroupSortedFormList(appStorageUnitFromModel), Id))
			{
				return TInherentRisk.irHigh;
			}
			if (FLockInherentRisk)
			{
				return FInherentRisk;
			}
			return AccountClaimList.GetMaxInherentRisk();
		}

		/// <summary>
		/// Returns the locked stored value, or otherwise the highest control risk among the account
		/// claims.
		/// </summary>
		internal TControlRisk GetControlRisk()
		{
			if (FLockControlRisk)
			{
				return FControlRisk;
			}
			return AccountClaimList.GetMaxControlRisk();
		}

		/// <summary>
		/// Only messages from an account claim are handled. A claim's risk change unlocks the
		/// matching post-level risk, so the post again follows its claims; any other text from a
		/// claim is just forwarded. The message is passed on to observers and the model is marked
		/// changed.
		/// </summary>
		internal void ChildNotification(object Sender, [In] string WhatHappend)
		{
			if (Sender is TAccountClaim)
			{
				if (WhatHappend == "InherentRisk changed")
				{
					FLockInherentRisk = false;
				}
				else if (WhatHappend == "ControlRisk changed")
				{
					FLockControlRisk = false;
				}
				NotifyObservers(new TObserverMessage(TObserverEvent.oeChanged, GetAddress(), WhatHappend));
				Changed = true;
			}
		}

		/// <summary>
		/// Creates an empty post with obligatory substantive testing, no claims, both risks
		/// unlocked and an empty selection-query set. Materiality, risks and evaluation text keep
		/// their default field values.
		/// </summary>
		public TPostMd([In] string Id, [In] string Caption, [In] string PostTypeRef)
			: base(Id, Caption)
		{
			FPostTypeRef = PostTypeRef;
			FSubstantiveTesting = TSubstantiveTesting.stObligatory;
			FAccountClaimList = new TAccountClaimList();
			FLockInherentRisk = false;
			FLockControlRisk = false;
			FSelectionQueries = new TAptaSelectionQueries(true);
			FSavedSelectionQueries = null;
		}

		/// <summary>
		/// Loads a post from its XML element. Each optional child falls back to a default when
		/// missing: empty post type ref, stObligatory, mtBlank, irBlank, crBlank and unlocked
		/// risks. Enum texts are parsed in their language-independent form, matching what
		/// ToXmlElement writes.
		/// </summary>
		[TIdentifier("CreateXml")]
		public TPostMd(IXMLNode ModelElement, string FileVersion, [In] LoadMode Mode = default(LoadMode))
			: base(ModelElement, FileVersion, default(LoadMode))
		{
			IXMLNode iXMLNode = ModelElement.GetChildNodes().FindNode("pt-ref");
			FPostTypeRef = ((iXMLNode != null) ? iXMLNode.GetText() : "");
			iXMLNode = ModelElement.GetChildNodes().FindNode("substantive-testing");
			FSubstantiveTesting = ((iXMLNode != null) ? StrToSubstantiveTesting(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, iXMLNode.GetText(), true) : TSubstantiveTesting.stObligatory);
			iXMLNode = ModelElement.GetChildNodes().FindNode("materiality");
			FMateriality = ((iXMLNode != null) ? StrToMateriality(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, iXMLNode.GetText(), true) : TMateriality.mtBlank);
			iXMLNode = ModelElement.GetChildNodes().FindNode("inherent-risk");
			FInherentRisk = ((iXMLNode != null) ? StrToInherentRisk(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, iXMLNode.GetText(), true) : TInherentRisk.irBlank);
			iXMLNode = ModelElement.GetChildNodes().FindNode("ir-lock");
			FLockInherentRisk = iXMLNode != null && MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.StrToBoolean(iXMLNode.GetText());
			iXMLNode = ModelElement.GetChildNodes().FindNode("control-risk");
			FControlRisk = ((iXMLNode != null) ? StrToControlRisk(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, iXMLNode.GetText(), true) : TControlRisk.crBlank);
			iXMLNode = ModelElement.GetChildNodes().FindNode("cr-lock");
			FLockControlRisk = iXMLNode != null && MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.StrToBoolean(iXMLNode.GetText());
			FEvaluationText = MvModelUnit.TXml.FilterCrLf(MvModelUnit.TXml.XmlFormatter.CrLfReplacement, BasicXmlUnit.TXml.GetTextElement(ModelElement, "evaluation-text"));
			FAccountClaimList = new TAccountClaimList();
			iXMLNode = ModelElement.GetChildNodes().FindNode("account-claim-list");
			if (iXMLNode != null)
			{
				// Walks every child of "account-claim-list" in sibling order. Only "ac" elements
				// whose "pt-ref" is in range for this post's Id become claims, so other elements
				// and out-of-range claims are dropped on load.
				iXMLNode = iXMLNode.GetChildNodes().First();
				if (iXMLNode != null)
				{
					do
					{
						string textElement = BasicXmlUnit.TXml.GetTextElement(iXMLNode, "pt-ref");
						if (iXMLNode.GetLocalName() == "ac" && TBaseCountryAppUtils.CheckACtoPostInRange(TBaseCountryAppUtils.ClassHandle.InRange, Id, textElement))
						{
							FAccountClaimList.Add(new TAccountClaim(this, iXMLNode, FileVersion, default(TAccountClaim.afo)));
						}
						iXMLNode = iXMLNode.NextSibling();
					}
					while (iXMLNode != null);
				}
			}
			// The query set is always created, whatever the XML holds, and template mode always
			// starts off after loading.
			FSelectionQueries = new TAptaSelectionQueries(true);
			FSelectionQueries.LoadFromXml(ModelElement, "selection-queries");
			FSavedSelectionQueries = null;
		}

		/// <summary>
		/// Frees both selection-query sets and the claim list, all owned by this object. Disposed_
		/// turns repeated calls into no-ops.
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
		}

		/// <summary>
		/// Appends this post's children to the element built by the base class. For an audit step
		/// template (a TReWriteXmlParam with IsAuditStepTemplate), the risk fields, evaluation text
		/// and selection queries are left out, but the post type ref and account claims are still
		/// written. Values use language-independent text so the XML constructor can parse them
		/// back.
		/// </summary>
		public override IXMLNode ToXmlElement(IXMLNode ParentElement, [DefaultParameterValue(null)] TWriteXmlParam Param)
		{
			IXMLNode iXMLNode = base.ToXmlElement(ParentElement, Param);
			bool IsAuditTemplateStep = Param is TReWriteXmlParam && ((TReWriteXmlParam)Param).IsAuditStepTemplate;
			if (!string.IsNullOrEmpty(FPostTypeRef))
			{
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "pt-ref", FPostTypeRef);
			}
			if (!IsAuditTemplateStep)
			{
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "substantive-testing", SubstantiveTestingToStr(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, FSubstantiveTesting, true));
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "materiality", MaterialityToStr(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, FMateriality, true));
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "inherent-risk", InherentRiskToStr(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, FInherentRisk, true));
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "ir-lock", MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.BooleanToStr(FLockInherentRisk));
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "control-risk", ControlRiskToStr(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle, FControlRisk, true));
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "cr-lock", MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.BooleanToStr(FLockControlRisk));
				AppendTextNode((MdClassBase)(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as SelfHandle), iXMLNode, "evaluation-text", FEvaluationText);
			}
			// The list element is written whenever claims exist, even if the range check below
			// filters out every claim and leaves it empty.
			if (FAccountClaimList.Count > 0)
			{
				IXMLNode iXMLNode2 = iXMLNode.AddChild("account-claim-list", -1);
				int count = FAccountClaimList.Count;
				for (int i = 0; i < count; i++)
				{
					if (TBaseCountryAppUtils.CheckACtoPostInRange(TBaseCountryAppUtils.ClassHandle.InRange, Id, FAccountClaimList[i].FPostTypeItemRef))
					{
						FAccountClaimList[i].ToXmlElement(iXMLNode2, Param);
					}
				}
			}
			// Saving while template mode is active is refused, because FSelectionQueries then
			// holds only the temporary template set.
			if (FSavedSelectionQueries != null)
			{
				throw new Exception("Internal error: It should be impossible to save a file in selection queries template mode.");
			}
			if (FSelectionQueries != null && FSelectionQueries.Count > 0 && !IsAuditTemplateStep)
			{
				FSelectionQueries.SaveToXml(iXMLNode, "selection-queries");
			}
			return iXMLNode;
		}

		/// <summary>
		/// Adds one claim for each item model of the post type found from FPostTypeRef for the
		/// given year. Each claim references the item's Id and has blank inherent and control risk.
		/// Existing claims are not removed first, so calling this on a filled list adds more
		/// claims.
		/// </summary>
		public void UpdateAccountClaimList(TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValue(1)] int ThisModelsYear)
		{
			TPostTypeMd tPostTypeMd = TAuditStepHandler.FindPostTypeModelFromRef(AppStorageUnit, FPostTypeRef, ThisModelsYear);
			int count = tPostTypeMd.ModelCount();
			for (int i = 0; i < count; i++)
			{
				AccountClaimList.Add(new TAccountClaim(this, tPostTypeMd.GetModel(i).Id, false, TInherentRisk.irBlank, TControlRisk.crBlank, ""));
			}
		}

		/// <summary>
		/// Searches the "audit-step-list" child linearly for the first step whose Guid equals the
		/// argument (ordinal comparison). It returns null when the list or a match is missing.
		/// Every model in that list is cast to TStepMd.
		/// </summary>
		public TStepMd FindStepFromGuid(string Guid)
		{
			TStepMd result = null;
			TMd stepList = null;
			if (FindModel("audit-step-list", ref stepList, false))
			{
				int count = stepList.ModelCount();
				for (int i = 0; i < count; i++)
				{
					if (((TStepMd)stepList.GetModel(i)).Guid == Guid)
					{
						result = (TStepMd)stepList.GetModel(i);
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the "audit-step-list" child model, or null when none exists. The selection-query
		/// methods below call ModelCount on the result directly, so they require the list to exist.
		/// </summary>
		public TMd FindStepListMd()
		{
			TMd stepList = null;
			FindModel("audit-step-list", ref stepList, false);
			return stepList;
		}

		/// <summary>
		/// Empties this post's queries, then has each step clear its own.
		/// </summary>
		public void ClearSelectionQueries()
		{
			FSelectionQueries.Clear();
			TMd tMd = FindStepListMd();
			int count = tMd.ModelCount();
			for (int i = 0; i < count; i++)
			{
				((TStepMd)tMd.GetModel(i)).ClearSelectionQueries();
			}
		}

		/// <summary>
		/// Returns true as soon as this post or any step has a selection query. Steps are checked
		/// only when the post's own set is empty, and the loop stops at the first hit.
		/// </summary>
		public bool SelectionQueriesExists()
		{
			bool result = FSelectionQueries.Count > 0;
			if (!result)
			{
				TMd tMd = FindStepListMd();
				int count = tMd.ModelCount();
				for (int i = 0; i < count; i++)
				{
					result = ((TStepMd)tMd.GetModel(i)).SelectionQueriesExists();
					if (result)
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Parks the real query set in FSavedSelectionQueries and starts an empty set, constructed
		/// with false where normal sets use true. It then switches every step the same way. Calls
		/// must alternate with ActivateNormalModeOnSelectionQueries, and ToXmlElement throws until
		/// normal mode is restored.
		/// </summary>
		public void ActivateTemplateModeOnSelectionQueries()
		{
			FSavedSelectionQueries = FSelectionQueries;
			FSelectionQueries = new TAptaSelectionQueries(false);
			TMd tMd = FindStepListMd();
			int count = tMd.ModelCount();
			for (int i = 0; i < count; i++)
			{
				((TStepMd)tMd.GetModel(i)).ActivateTemplateModeOnSelectionQueries();
			}
		}

		/// <summary>
		/// Frees the template set, puts the parked set back and clears FSavedSelectionQueries so
		/// saving works again, then restores every step. It is only valid after
		/// ActivateTemplateModeOnSelectionQueries; otherwise FSelectionQueries ends up null.
		/// </summary>
		public void ActivateNormalModeOnSelectionQueries()
		{
			FSelectionQueries.Free();
			FSelectionQueries = FSavedSelectionQueries;
			FSavedSelectionQueries = null;
			TMd tMd = FindStepListMd();
			int count = tMd.ModelCount();
			for (int i = 0; i < count; i++)
			{
				((TStepMd)tMd.GetModel(i)).ActivateNormalModeOnSelectionQueries();
			}
		}

		/// <summary>
		/// Removes every entry equal to SelectionQuery under object.Equals, not just the first,
		/// then repeats the removal in each step.
		/// </summary>
		public void RemoveSelectionQuery(TAptaSelectionQuery SelectionQuery)
		{
			// Iterating from the end keeps the indices of unvisited entries stable when Delete
			// shifts the list.
			for (int i = FSelectionQueries.Count - 1; i >= 0; i--)
			{
				if (object.Equals(FSelectionQueries.get_Items(i), SelectionQuery))
				{
					FSelectionQueries.Delete(i);
				}
			}
			TMd tMd = FindStepListMd();
			int count = tMd.ModelCount();
			for (int i = 0; i < count; i++)
			{
				((TStepMd)tMd.GetModel(i)).RemoveSelectionQuery(SelectionQuery);
			}
		}

		/// <summary>
		/// Writes both risks and both locks directly, without comparing with the current values and
		/// without notifying observers. The effective getters then apply the locks as usual.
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
		/// Returns true if some claim flagged as essential has a post type item ref that exactly
		/// matches one of the step's post type refs. It stops at the first match.
		/// </summary>
		public bool StepHasPostTypeThatIsEssential(TStepMd StepMd)
		{
			bool result = false;
			int count = FAccountClaimList.Count;
			for (int i = 0; i < count; i++)
			{
				if (FAccountClaimList[i].FEssentialAccountClaim && TAuditStepHandler.ExistInList(TAuditStepHandler.ListMatchMode.ExactMatch, FAccountClaimList[i].PostTypeItemRef, StepMd.PostTypeRefs))
				{
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Decides whether a step stays. A step lacking needed data is always dropped; otherwise it
		/// stays if it is forced to the workpaper or has a note or status. Remaining steps stay
		/// only when they are template steps not reviewed manually and their review type fits the
		/// substantive testing. stExtended keeps obligatory and extended reviews, stObligatory
		/// keeps obligatory ones, stCheckAgainstAnnualReport keeps analytic ones, and stOwnProgram
		/// keeps none.
		/// </summary>
		public bool KeepAuditStepFilter(TStepMd StepMd)
		{
			// Worked case: a template step with complete data, no note and an rtExtended review is
			// kept under stExtended but dropped under stObligatory, since only rtObligatory passes
			// there.
			if (!StepMd.HasAllDataThatAreNeeded() || (StepMd.Active != TActiveStages.asForcedToWorkpaper && !StepMd.NoteOrStatusExist() && (StepMd.Active != TActiveStages.asTemplate || StepMd.ReviewType == TReviewType.rtManually || ((FSubstantiveTesting != TSubstantiveTesting.stExtended || (StepMd.ReviewType != TReviewType.rtObligatory && StepMd.ReviewType != TReviewType.rtExtended && StepMd.ReviewType != TReviewType.rtManually)) && (FSubstantiveTesting != TSubstantiveTesting.stObligatory || StepMd.ReviewType != TReviewType.rtObligatory) && (FSubstantiveTesting != TSubstantiveTesting.stCheckAgainstAnnualReport || StepMd.ReviewType != TReviewType.rtAnalytic)))))
			{
				return false;
			}
			return true;
		}

		[Browsable(false)]
		public string PostTypeRef
		{
			get
			{
				return FPostTypeRef;
			}
			[param: In]
			set
			{
				SetPostTypeRef(value);
			}
		}

		[Browsable(false)]
		public TInternalControl InternalControl
		{
			get
			{
				return FInternalControl;
			}
			[param: In]
			set
			{
				SetInternalControl(value);
			}
		}

		[Browsable(false)]
		public TSubstantiveTesting SubstantiveTesting
		{
			get
			{
				return FSubstantiveTesting;
			}
			[param: In]
			set
			{
				SetSubstantiveTesting(value);
			}
		}

		[Browsable(false)]
		public TMateriality Materiality
		{
			get
			{
				return FMateriality;
			}
			[param: In]
			set
			{
				SetMateriality(value);
			}
		}

		/// <summary>
		/// Reads the effective value from GetInherentRisk, which may differ from FInherentRisk.
		/// Writing locks the value.
		/// </summary>
		[Browsable(false)]
		public TInherentRisk InherentRisk
		{
			get
			{
				return GetInherentRisk();
			}
			[param: In]
			set
			{
				SetInherentRisk(value);
			}
		}

		/// <summary>
		/// Reads the raw flag. Writing notifies observers when the flag changes.
		/// </summary>
		[Browsable(false)]
		public bool LockInherentRisk
		{
			get
			{
				return FLockInherentRisk;
			}
			[param: In]
			set
			{
				SetLockInherentRisk(value);
			}
		}

		/// <summary>
		/// Reads the effective value from GetControlRisk. Writing a different value stores and
		/// locks it.
		/// </summary>
		[Browsable(false)]
		public TControlRisk ControlRisk
		{
			get
			{
				return GetControlRisk();
			}
			[param: In]
			set
			{
				SetControlRisk(value);
			}
		}

		[Browsable(false)]
		public bool LockControlRisk
		{
			get
			{
				return FLockControlRisk;
			}
			[param: In]
			set
			{
				SetLockControlRisk(value);
			}
		}

		/// <summary>
		/// Derived on every read, and nothing is stored.
		/// </summary>
		[Browsable(false)]
		public TCombinedRisk CombinedRisk
		{
			get
			{
				return GetCombinedRisk();
			}
		}

		[Browsable(false)]
		public string EvaluationText
		{
			get
			{
				return FEvaluationText;
			}
			[param: In]
			set
			{
				SetEvaluationText(value);
			}
		}

		/// <summary>
		/// Exposes the owned list itself. It is freed by Destroy, so it must not be used after this
		/// object is destroyed.
		/// </summary>
		[Browsable(false)]
		public TAccountClaimList AccountClaimList
		{
			get
			{
				return FAccountClaimList;
			}
		}

		/// <summary>
		/// During template mode this returns the temporary template set, not the parked one.
		/// </summary>
		[Browsable(false)]
		public TAptaSelectionQueries SelectionQueries
		{
			get
			{
				return FSelectionQueries;
			}
		}

		/// <summary>
		/// Builds a bracketed, comma-separated list of the claims matching ClaimStatus: all,
		/// essential only, or non-essential only. Each claim is shown by its post type item's short
		/// value, or by its full value when the short value is empty. For example, two matching
		/// claims with short values "A" and "B" give "[A,B]", and no match gives "[]".
		/// </summary>
		public string GetClaimListText(TBaseAppStorageUnit AppStorageUnit, TAccountClaimStatus ClaimStatus)
		{
			TAccountClaim tAccountClaim;
			TShortStrMd tShortStrMd;
			string result = "";
			int count = FAccountClaimList.Count;
			for (int i = 0; i < count; i++)
			{
				tAccountClaim = FAccountClaimList[i];
				if (ClaimStatus == TAccountClaimStatus.acsAll || (tAccountClaim.FEssentialAccountClaim && ClaimStatus == TAccountClaimStatus.acsEssential) || (!tAccountClaim.FEssentialAccountClaim && ClaimStatus == TAccountClaimStatus.acsNotEssential))
				{
					tShortStrMd = TAuditStepHandler.FindPostTypeItemModel(AppStorageUnit, this, tAccountClaim.FPostTypeItemRef, 1);
					if (!string.IsNullOrEmpty(result))
					{
						result += ",";
					}
					result = ((!string.IsNullOrEmpty(tShortStrMd.ShortValue)) ? (result + tShortStrMd.ShortValue) : (result + tShortStrMd.Value));
				}
			}
			result = "[" + result + "]";
			return result;
		}

		/// <summary>
		/// Returns true when the audit post list for the year exists and at least one post has a
		/// claim, and false if the list is missing. Every model in that list is cast to TPostMd.
		/// </summary>
		[TMethod(4u)]
		public static bool ExistsPostAndAccountClaimRisks(SelfHandle Self, TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValue(1)] int Year)
		{
			TMd auditPostList = TAuditStepHandler.FindAuditPostList(AppStorageUnit, Year);
			if (auditPostList != null)
			{
				int count = auditPostList.ModelCount();
				for (int i = 0; i < count; i++)
				{
					if (((TPostMd)auditPostList.GetModel(i)).AccountClaimList.Count > 0)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Runs UpdateAccountClaimList on every post in the year's audit post list and does nothing
		/// if the list is missing. New claims are appended to the existing ones.
		/// </summary>
		[TMethod(4u)]
		public static void RecreatePostAndAccountClaimRisks(SelfHandle Self, TBaseAppStorageUnit AppStorageUnit, [DefaultParameterValue(1)] int Year)
		{
			TMd tMd = TAuditStepHandler.FindAuditPostList(AppStorageUnit, Year);
			if (tMd == null)
			{
				return;
			}
			int count = tMd.ModelCount();
			for (int i = 0; i < count; i++)
			{
				((TPostMd)tMd.GetModel(i)).UpdateAccountClaimList(AppStorageUnit, Year);
			}
		}

		/// <summary>
		/// Matrix of inherent risk by control risk: each step up in either input raises the result
		/// one level, from cmrLowest (low, low) to cmrHighest (high, high). For example, irMedium
		/// with crHigh gives cmrHigher, as does irHigh with crMedium. A blank in either input
		/// yields cmrBlank.
		/// </summary>
		[TMethod(4u)]
		public static TCombinedRisk CountCombinedRisk(SelfHandle Self, [In] TInherentRisk InherentRisk, [In] TControlRisk ControlRisk)
		{
			TCombinedRisk result = TCombinedRisk.cmrBlank;
			switch (InherentRisk)
			{
			case TInherentRisk.irLow:
				switch (ControlRisk)
				{
				case TControlRisk.crLow:
					result = TCombinedRisk.cmrLowest;
					break;
				case TControlRisk.crMedium:
					result = TCombinedRisk.cmrLower;
					break;
				case TControlRisk.crHigh:
					result = TCombinedRisk.cmrMedium;
					break;
				}
				break;
			case TInherentRisk.irMedium:
				switch (ControlRisk)
				{
				case TControlRisk.crLow:
					result = TCombinedRisk.cmrLower;
					break;
				case TControlRisk.crMedium:
					result = TCombinedRisk.cmrMedium;
					break;
				case TControlRisk.crHigh:
					result = TCombinedRisk.cmrHigher;
					break;
				}
				break;
			case TInherentRisk.irHigh:
				switch (ControlRisk)
				{
				case TControlRisk.crLow:
					result = TCombinedRisk.cmrMedium;
					break;
				case TControlRisk.crMedium:
					result = TCombinedRisk.cmrHigher;
					break;
				case TControlRisk.crHigh:
					result = TCombinedRisk.cmrHighest;
					break;
				}
				break;
			}
			return result;
		}

		/// <summary>
		/// Returns the language-independent name or the localized label for an internal-control
		/// value. A value outside the four cases returns null.
		/// </summary>
		[TMethod(4u)]
		public static string InternalControlToStr(SelfHandle Self, TInternalControl InternalControl, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			string result = default(string);
			if (LanguageIndependentText)
			{
				switch (InternalControl)
				{
				case TInternalControl.icNoSystemReview:
					result = "No";
					break;
				case TInternalControl.icManualControls:
					result = "Manual";
					break;
				case TInternalControl.icItDependentControls:
					result = "IT";
					break;
				case TInternalControl.icManualAndItControls:
					result = "Manual and IT";
					break;
				}
			}
			else
			{
				switch (InternalControl)
				{
				case TInternalControl.icNoSystemReview:
					result = "Ingen systemrevisjon";
					break;
				case TInternalControl.icManualControls:
					result = "Manuelle kontroller";
					break;
				case TInternalControl.icItDependentControls:
					result = "IT-baserte kontroller";
					break;
				case TInternalControl.icManualAndItControls:
					result = "Manuelle + IT";
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Unknown text maps to icNoSystemReview. In localized matching, only the first label is
		/// compared case-insensitively; the other labels and all language-independent names need an
		/// exact match.
		/// </summary>
		[TMethod(4u)]
		public static TInternalControl StrToInternalControl(SelfHandle Self, [In] string S, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			TInternalControl result = TInternalControl.icNoSystemReview;
			if (LanguageIndependentText)
			{
				if (S == "No")
				{
					result = TInternalControl.icNoSystemReview;
				}
				else if (S == "Manual")
				{
					result = TInternalControl.icManualControls;
				}
				else if (S == "IT")
				{
					result = TInternalControl.icItDependentControls;
				}
				else if (S == "Manual and IT")
				{
					result = TInternalControl.icManualAndItControls;
				}
			}
			else if (SysUtils.AnsiSameText(S, "Ingen systemrevisjon"))
			{
				result = TInternalControl.icNoSystemReview;
			}
			else if (S == "Manuelle kontroller")
			{
				result = TInternalControl.icManualControls;
			}
			else if (S == "IT-baserte kontroller")
			{
				result = TInternalControl.icItDependentControls;
			}
			else if (S == "Manuelle + IT")
			{
				result = TInternalControl.icManualAndItControls;
			}
			return result;
		}

		/// <summary>
		/// Uses two text sets, as in the other converters. The localized set has no label for
		/// stOwnProgram, which therefore returns null.
		/// </summary>
		[TMethod(4u)]
		public static string SubstantiveTestingToStr(SelfHandle Self, TSubstantiveTesting SubstantiveTesting, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			string result = default(string);
			if (LanguageIndependentText)
			{
				switch (SubstantiveTesting)
				{
				case TSubstantiveTesting.stCheckAgainstAnnualReport:
					result = "Check against annual report";
					break;
				case TSubstantiveTesting.stObligatory:
					result = "Obligatory";
					break;
				case TSubstantiveTesting.stExtended:
					result = "Extended";
					break;
				case TSubstantiveTesting.stOwnProgram:
					result = "Own program";
					break;
				}
			}
			else
			{
				switch (SubstantiveTesting)
				{
				case TSubstantiveTesting.stCheckAgainstAnnualReport:
					result = "Analytisk kontroll mot regnskapet";
					break;
				case TSubstantiveTesting.stObligatory:
					result = "Standard revisjonshandling";
					break;
				case TSubstantiveTesting.stExtended:
					result = "Utvidete revisjonshandling";
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Unrecognized text, including null or empty, yields stExtended rather than a blank value.
		/// Language-independent names match case-insensitively and localized labels exactly.
		/// Because the XML constructor substitutes stObligatory only when the element is missing,
		/// an element holding unknown text loads as stExtended.
		/// </summary>
		[TMethod(4u)]
		public static TSubstantiveTesting StrToSubstantiveTesting(SelfHandle Self, [In] string S, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			TSubstantiveTesting result = TSubstantiveTesting.stExtended;
			if (LanguageIndependentText)
			{
				if (SysUtils.AnsiSameText(S, "Check against annual report"))
				{
					result = TSubstantiveTesting.stCheckAgainstAnnualReport;
				}
				else if (SysUtils.AnsiSameText(S, "Obligatory"))
				{
					result = TSubstantiveTesting.stObligatory;
				}
				else if (SysUtils.AnsiSameText(S, "Extended"))
				{
					result = TSubstantiveTesting.stExtended;
				}
				else if (SysUtils.AnsiSameText(S, "Own program"))
				{
					result = TSubstantiveTesting.stOwnProgram;
				}
			}
			else if (S == "Analytisk kontroll mot regnskapet")
			{
				result = TSubstantiveTesting.stCheckAgainstAnnualReport;
			}
			else if (S == "Standard revisjonshandling")
			{
				result = TSubstantiveTesting.stObligatory;
			}
			else if (S == "Utvidete revisjonshandling")
			{
				result = TSubstantiveTesting.stExtended;
			}
			return result;
		}

		/// <summary>
		/// A per-value option entry with CustomerOverridesUse decides on its own; otherwise the
		/// country-specific settings of the storage unit decide. The storage unit is cast to
		/// TAuditStorageUnit, so it must be one.
		/// </summary>
		[TMethod(4u)]
		public static bool IsMaterialityInUse(SelfHandle Self, TBaseAppStorageUnit AppStorageUnit, TMateriality Materiality)
		{
			if (MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)(byte)Materiality].CustomerOverridesUse)
			{
				return MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)(byte)Materiality].UseMateriality;
			}
			return ((TAuditStorageUnit)(object)AppStorageUnit).CountrySpecific.UseMateriality(Materiality);
		}

		/// <summary>
		/// Language-independent output is fixed English text. Localized output prefers the option
		/// table's text and falls back to built-in labels when that text is empty; in the fallback,
		/// mtBlank gives the empty string.
		/// </summary>
		[TMethod(4u)]
		public static string MaterialityToStr(SelfHandle Self, TMateriality Materiality, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			string text = default(string);
			if (LanguageIndependentText)
			{
				switch (Materiality)
				{
				case TMateriality.mtBlank:
					text = "";
					break;
				case TMateriality.mtLow:
					text = "Low";
					break;
				case TMateriality.mtMedium:
					text = "Medium";
					break;
				case TMateriality.mtHigh:
					text = "High";
					break;
				}
			}
			else
			{
				text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)(byte)Materiality].Text;
				if (string.IsNullOrEmpty(text))
				{
					switch (Materiality)
					{
					case TMateriality.mtBlank:
						text = "";
						break;
					case TMateriality.mtLow:
						text = "Uve.";
						break;
					case TMateriality.mtMedium:
						text = "Ikke ve.";
						break;
					case TMateriality.mtHigh:
						text = "Ve.";
						break;
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Empty or null localized input gives mtBlank. Otherwise the option-table texts are tried
		/// first, case-insensitively, for every value from mtBlank to mtHigh, and only then the
		/// built-in labels with exact matching, so a customized text takes precedence. Unknown text
		/// gives mtBlank.
		/// </summary>
		[TMethod(4u)]
		public static TMateriality StrToMateriality(SelfHandle Self, [In] string S, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			TMateriality result = TMateriality.mtBlank;
			if (LanguageIndependentText)
			{
				if (S == "Low")
				{
					result = TMateriality.mtLow;
				}
				else if (S == "Medium")
				{
					result = TMateriality.mtMedium;
				}
				else if (S == "High")
				{
					result = TMateriality.mtHigh;
				}
			}
			else if (!string.IsNullOrEmpty(S))
			{
				for (TMateriality materiality = TMateriality.mtBlank; materiality <= TMateriality.mtHigh; materiality++)
				{
					string text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.MaterialityOptions[(int)(byte)materiality].Text;
					if (SysUtils.AnsiSameText(text, S))
					{
						return materiality;
					}
				}
				if (S == "Uve.")
				{
					result = TMateriality.mtLow;
				}
				else if (S == "Ikke ve.")
				{
					result = TMateriality.mtMedium;
				}
				else if (S == "Ve.")
				{
					result = TMateriality.mtHigh;
				}
			}
			return result;
		}

		/// <summary>
		/// Applies the same override rule as IsMaterialityInUse to the inherent risk options.
		/// </summary>
		[TMethod(4u)]
		public static bool IsInherentRiskInUse(SelfHandle Self, TBaseAppStorageUnit AppStorageUnit, TInherentRisk Risk)
		{
			if (MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)(byte)Risk].CustomerOverridesUse)
			{
				return MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)(byte)Risk].UseRisk;
			}
			return ((TAuditStorageUnit)(object)AppStorageUnit).CountrySpecific.UseInherentRisk(Risk);
		}

		/// <summary>
		/// Same scheme as MaterialityToStr: localized output uses the option-table text first and
		/// the built-in labels when that text is empty.
		/// </summary>
		[TMethod(4u)]
		public static string InherentRiskToStr(SelfHandle Self, TInherentRisk Risk, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			string text = default(string);
			if (LanguageIndependentText)
			{
				switch (Risk)
				{
				case TInherentRisk.irBlank:
					text = "";
					break;
				case TInherentRisk.irLow:
					text = "Low";
					break;
				case TInherentRisk.irMedium:
					text = "Medium";
					break;
				case TInherentRisk.irHigh:
					text = "High";
					break;
				}
			}
			else
			{
				text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)(byte)Risk].Text;
				if (string.IsNullOrEmpty(text))
				{
					switch (Risk)
					{
					case TInherentRisk.irBlank:
						text = "";
						break;
					case TInherentRisk.irLow:
						text = "Lav";
						break;
					case TInherentRisk.irMedium:
						text = "Middels";
						break;
					case TInherentRisk.irHigh:
						text = "Høy";
						break;
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Mirrors StrToMateriality: table texts are tried first, case-insensitively, then the
		/// built-in labels exactly. Empty or unknown input gives irBlank.
		/// </summary>
		[TMethod(4u)]
		public static TInherentRisk StrToInherentRisk(SelfHandle Self, [In] string S, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			TInherentRisk result = TInherentRisk.irBlank;
			if (LanguageIndependentText)
			{
				if (S == "Low")
				{
					result = TInherentRisk.irLow;
				}
				else if (S == "Medium")
				{
					result = TInherentRisk.irMedium;
				}
				else if (S == "High")
				{
					result = TInherentRisk.irHigh;
				}
			}
			else if (!string.IsNullOrEmpty(S))
			{
				for (TInherentRisk risk = TInherentRisk.irBlank; risk <= TInherentRisk.irHigh; risk++)
				{
					string text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.InherentRiskOptions[(int)(byte)risk].Text;
					if (SysUtils.AnsiSameText(text, S))
					{
						return risk;
					}
				}
				if (S == "Lav")
				{
					result = TInherentRisk.irLow;
				}
				else if (S == "Middels")
				{
					result = TInherentRisk.irMedium;
				}
				else if (S == "Høy")
				{
					result = TInherentRisk.irHigh;
				}
			}
			return result;
		}

		/// <summary>
		/// Unlike the inherent risk converters, control risk has no option table, so both text sets
		/// are fixed.
		/// </summary>
		[TMethod(4u)]
		public static string ControlRiskToStr(SelfHandle Self, TControlRisk Risk, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			string result = default(string);
			if (LanguageIndependentText)
			{
				switch (Risk)
				{
				case TControlRisk.crBlank:
					result = "";
					break;
				case TControlRisk.crLow:
					result = "Low";
					break;
				case TControlRisk.crMedium:
					result = "Medium";
					break;
				case TControlRisk.crHigh:
					result = "High";
					break;
				}
			}
			else
			{
				switch (Risk)
				{
				case TControlRisk.crBlank:
					result = "";
					break;
				case TControlRisk.crLow:
					result = "Lav";
					break;
				case TControlRisk.crMedium:
					result = "Middels";
					break;
				case TControlRisk.crHigh:
					result = "Høy";
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Matching is exact in both modes, and anything else gives crBlank.
		/// </summary>
		[TMethod(4u)]
		public static TControlRisk StrToControlRisk(SelfHandle Self, [In] string S, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			TControlRisk result = TControlRisk.crBlank;
			if (LanguageIndependentText)
			{
				if (S == "Low")
				{
					result = TControlRisk.crLow;
				}
				else if (S == "Medium")
				{
					result = TControlRisk.crMedium;
				}
				else if (S == "High")
				{
					result = TControlRisk.crHigh;
				}
			}
			else if (S == "Lav")
			{
				result = TControlRisk.crLow;
			}
			else if (S == "Middels")
			{
				result = TControlRisk.crMedium;
			}
			else if (S == "Høy")
			{
				result = TControlRisk.crHigh;
			}
			return result;
		}

		/// <summary>
		/// The built-in localized fallback has only three labels for the five non-blank levels.
		/// cmrLowest and cmrLower share one label, and cmrHigher and cmrHighest share another, so
		/// these pairs cannot be told apart when the text is parsed back.
		/// </summary>
		[TMethod(4u)]
		public static string CombinedRiskToStr(SelfHandle Self, TCombinedRisk Risk, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			string text = default(string);
			if (LanguageIndependentText)
			{
				switch (Risk)
				{
				case TCombinedRisk.cmrBlank:
					text = "";
					break;
				case TCombinedRisk.cmrLowest:
					text = "Lowest";
					break;
				case TCombinedRisk.cmrLower:
					text = "Lower";
					break;
				case TCombinedRisk.cmrMedium:
					text = "Medium";
					break;
				case TCombinedRisk.cmrHigher:
					text = "Higher";
					break;
				case TCombinedRisk.cmrHighest:
					text = "Highest";
					break;
				}
			}
			else
			{
				text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.CombinedRiskTexts[(int)(byte)Risk];
				if (string.IsNullOrEmpty(text))
				{
					switch (Risk)
					{
					case TCombinedRisk.cmrBlank:
						text = "";
						break;
					case TCombinedRisk.cmrLowest:
						text = "Lav";
						break;
					case TCombinedRisk.cmrLower:
						text = "Lav";
						break;
					case TCombinedRisk.cmrMedium:
						text = "Middels";
						break;
					case TCombinedRisk.cmrHigher:
						text = "Høy";
						break;
					case TCombinedRisk.cmrHighest:
						text = "Høy";
						break;
					}
				}
			}
			return text;
		}

		/// <summary>
		/// Table texts are matched first. The built-in fallback labels map back to cmrLowest,
		/// cmrMedium and cmrHigher, so cmrLower written with the fallback text reads back as
		/// cmrLowest, and cmrHighest reads back as cmrHigher. Unknown or empty text gives cmrBlank.
		/// </summary>
		[TMethod(4u)]
		public static TCombinedRisk StrToCombinedRisk(SelfHandle Self, [In] string S, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			TCombinedRisk result = TCombinedRisk.cmrBlank;
			if (LanguageIndependentText)
			{
				if (S == "Lowest")
				{
					result = TCombinedRisk.cmrLowest;
				}
				else if (S == "Lower")
				{
					result = TCombinedRisk.cmrLower;
				}
				else if (S == "Medium")
				{
					result = TCombinedRisk.cmrMedium;
				}
				else if (S == "Higher")
				{
					result = TCombinedRisk.cmrHigher;
				}
				else if (S == "Highest")
				{
					result = TCombinedRisk.cmrHighest;
				}
			}
			else if (!string.IsNullOrEmpty(S))
			{
				for (TCombinedRisk risk = TCombinedRisk.cmrBlank; risk <= TCombinedRisk.cmrHighest; risk++)
				{
					string text = MvAuditStepModelsUnit.Units.MvAuditStepModelsUnit.CombinedRiskTexts[(int)(byte)risk];
					if (SysUtils.AnsiSameText(text, S))
					{
						return risk;
					}
				}
				if (SysUtils.AnsiSameText(S, "Lav"))
				{
					result = TCombinedRisk.cmrLowest;
				}
				else if (SysUtils.AnsiSameText(S, "Middels"))
				{
					result = TCombinedRisk.cmrMedium;
				}
				else if (SysUtils.AnsiSameText(S, "Høy"))
				{
					result = TCombinedRisk.cmrHigher;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns a fixed localized label for each selection value. Values outside the five cases
		/// give null.
		/// </summary>
		[TMethod(4u)]
		public static string SelectionMainToStr(SelfHandle Self, TSelectionMain Selection, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			string result = default(string);
			switch (Selection)
			{
			case TSelectionMain.sAll:
				result = "Alle handlinger";
				break;
			case TSelectionMain.sNew:
				result = "Nye handlinger";
				break;
			case TSelectionMain.sChanged:
				result = "Endrede handlinger";
				break;
			case TSelectionMain.sRemoved:
				result = "Slettede handlinger";
				break;
			case TSelectionMain.sNCR:
				result = "Nye, endrede og slettede handlinger";
				break;
			}
			return result;
		}

		[TMethod(4u)]
		public static string SelectionClientToStr(SelfHandle Self, TSelectionClient Selection, [DefaultParameterValue(false)] bool LanguageIndependentText)
		{
			return "";
		}
	}
}
