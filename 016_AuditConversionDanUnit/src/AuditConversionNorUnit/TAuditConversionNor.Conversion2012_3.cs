/*
 * Rewrites stored flag values across a fixed list of forms in an audit document. For each form it
 * finds the form item in the audit manager's tree and gets that form's model. At each pm/letter
 * flag address it replaces the old node with a TBoolMd, which is true when the old text was null
 * or empty and false otherwise. One method does all the work in a fixed order: first
 * ConvertRegnskapspastander, then the per-form blocks, then the summary-review memo fields are
 * added, and finally Cnv2011_6_TO_2012_1RoutineDescription and ConvertKeyRatio(true). The blocks
 * share one set of locals, and a block does nothing when its form item or model lookup returns
 * null.
 */
using AuditConversionUnit;
using AuditStorageUnit;
using MvCompanyDescriptionUnit;
using MvErrorNotationSummaryDocumentUnit;
using MvKeyRatioSummaryReviewUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvPlanningUnit;
using MvRoutineDescriptionUnit;
using MvSummaryReviewUnit;
using NavigationViewTypesUnit;

namespace AuditConversionNorUnit
{
	public partial class TAuditConversionNor : TAuditConversion
	{
		/// <summary>
		/// Runs the whole conversion as one straight sequence with no early return. Almost every
		/// form block follows one nested pattern: find the form item, get its model, convert the pm
		/// node and only then its matching letter node. The letter node is visited only when the pm
		/// node exists, so a form that has only the letter node keeps it unchanged. The bookkeeping
		/// principles block near the end breaks this pattern and looks up each node independently.
		/// </summary>
		internal void ConvertFrom2012_1To2012_3()
		{
			// MD holds the form item for the current block and is overwritten by every lookup. md
			// holds whichever node is being read, removed or checked at the moment.
			TMvFormItemMd MD = null;
			// md is reused for the pm node and then the letter node. Each lookup replaces it, so a
			// removed node is never touched again through it.
			ModelNode md = null;
			TMvCompanyDescriptionModel MvModel = null;
			TMvPlanningModel PlanningModel = null;
			TAuditStorageUnit storageUnit = (TAuditStorageUnit)AppStorageUnit;
			TMvSummaryReviewModel SummaryReviewModel = null;
			TMvErrorNotationSummaryModel ErrorSummaryModel = null;
			TMvKeyRatioSummaryReviewModel KeyRatioSummaryReviewModel = null;
			TMvCompanyDescriptionModel KeyRatioModel = null;
			TMvRoutineDescriptionModel MDRoutineDescriptionModel = null;
			// Str1 receives the old node's text. The only thing read from it is whether it is null
			// or empty.
			string Str1;
			// MB1 and MB2 carry the pm and letter flag values that get written back. They are
			// declared once and shared by all blocks. Outside the bookkeeping block they are
			// assigned only when the matching old node is found.
			bool MB1 = false;
			bool MB2 = false;

			// Called before any form block, so whatever it does to the document is done before the
			// flags below are rewritten.
			this.ConvertRegnskapspastander();

			// Relation-letter form. The kind instance and its HardCodedFormId identify the form
			// item in the audit tree, and a null result skips the whole block.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvRelationLetterModel.RelationLetterKind.Instance, TMvRelationLetterModel.RelationLetterKind.Instance.HardCodedFormId());
			if (MD != null)
			{
				// The planning model is taken from the found form item through the shared
				// planning-model id. The explicit cast lets a null through, which skips the block,
				// but throws if an object of another type comes back.
				PlanningModel = (TMvPlanningModel)TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, MD);
				if (PlanningModel != null)
				{
					// This node controls the whole pair. When add-to-pm is absent,
					// add-to-letter-description is not read, removed or re-added either.
					md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-pm");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						// The mapping is inverted: an empty or null text gives true and any text
						// gives false. For example, "" becomes true and "yes" becomes false.
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						// The old node is removed here, and a node with the same address is added
						// at the end of this branch.
						PlanningModel.RemoveModel(md);

						// The letter node is looked up only after the pm node was found and
						// removed. When it is absent, MB2 is not reassigned in this block.
						md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							PlanningModel.RemoveModel(md);
						}
						// Both replacement nodes are added even when no letter node existed, and
						// they reuse the old addresses. Code that reads add-to-pm or
						// add-to-letter-description now finds TBoolMd nodes there.
						PlanningModel.AddModel(new TBoolMd("add-to-pm", MB1, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Events-and-observations planning form. It gets the same single-pair conversion and
			// then a second, new pair of flags.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance, TMvEventsAndObservationsPlanningModel.EventsObservationsPlanningKind.Instance.HardCodedFormId());
			if (MD != null)
			{
				PlanningModel = (TMvPlanningModel)TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, MD);
				if (PlanningModel != null)
				{
					// Same gate as before: the pm node must exist before either flag of the first
					// pair is touched or the second pair is created.
					md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-pm");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						PlanningModel.RemoveModel(md);

						md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							PlanningModel.RemoveModel(md);
						}
						PlanningModel.AddModel(new TBoolMd("add-to-pm", MB1, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);

						// The pm2 and letter-description2 flags are created with false, not from
						// old data. They are created only inside this branch, so they appear only
						// when the old add-to-pm node existed.
						PlanningModel.AddModel(new TBoolMd("add-to-pm2", false, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description2", false, true), true);
					}
				}
			}

			// Instructions planning form, converted with the same single pm/letter pair as the
			// relation-letter form.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance, TMvInstructionsPlanningModel.InstructionsPlanningKind.Instance.HardCodedFormId());
			if (MD != null)
			{
				PlanningModel = (TMvPlanningModel)TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, MD);
				if (PlanningModel != null)
				{
					md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-pm");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						// Same inversion as above: an empty old text gives a true flag.
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						PlanningModel.RemoveModel(md);

						md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							PlanningModel.RemoveModel(md);
						}
						PlanningModel.AddModel(new TBoolMd("add-to-pm", MB1, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Preparation meeting form, found through FormIdHolder.SourceGuid. It carries two flag
			// pairs, and each pair is converted on its own.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvPreparationMeetingModel.FormIdHolder.SourceGuid, TMvPreparationMeetingModel.FormIdHolder.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				PlanningModel = (TMvPlanningModel)TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, MD);
				if (PlanningModel != null)
				{
					// First pair: add-to-pm with add-to-letter-description.
					md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-pm");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						PlanningModel.RemoveModel(md);

						md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							PlanningModel.RemoveModel(md);
						}
						PlanningModel.AddModel(new TBoolMd("add-to-pm", MB1, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}

					// The pm2 pair is handled whether or not the first pair's add-to-pm node was
					// found. MB1 and MB2 are reassigned only when the pm2 and letter-description2
					// nodes exist.
					md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-pm2");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						PlanningModel.RemoveModel(md);

						md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-letter-description2");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							PlanningModel.RemoveModel(md);
						}
						// The pm2 pair is re-added under the same addresses that were just
						// removed, so only the value type changes.
						PlanningModel.AddModel(new TBoolMd("add-to-pm2", MB1, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description2", MB2, true), true);
					}
				}
			}

			// Second events-and-observations planning form. Unlike the first one, it gets only the
			// single pair and no extra pm2 flags.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance, TMvEventsAndObservationsPlanning2Model.EventsObservationsPlanning2Kind.Instance.HardCodedFormId());
			if (MD != null)
			{
				PlanningModel = (TMvPlanningModel)TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, MD);
				if (PlanningModel != null)
				{
					md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-pm");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						PlanningModel.RemoveModel(md);

						md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							PlanningModel.RemoveModel(md);
						}
						PlanningModel.AddModel(new TBoolMd("add-to-pm", MB1, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Summary company description form. From here on, the company description forms use
			// the pm address add-to-pm-description instead of add-to-pm. Their model comes from
			// GetCompanyDescriptionModel, which takes only the form item.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.SourceGuid, TSummaryCompanyDescriptionModel.SummaryCompanyDescriptionKind.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				// A null model skips the block, and a non-null object that is not a
				// TMvCompanyDescriptionModel makes the cast throw.
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						// For example, an old add-to-pm-description holding "" gives MB1 true, and
						// one holding any text gives false.
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						// The description pair is written back under its original addresses.
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// The plain company description forms all use the same factory instance and differ
			// only in the text form id passed as the second argument. This block and the ten after
			// it run the identical pair conversion for each id.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "historical-development");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					// The description pair is converted only when add-to-pm-description exists on
					// this form.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id financial-situation. A form missing from
			// the tree is skipped without affecting the others.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "financial-situation");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id long-term-planning.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "long-term-planning");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id business-situation.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "business-situation");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id organization.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "organization");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id personnel.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "personnel");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id customers-and-sales.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "customers-and-sales");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id contractor-and-purchasing.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "contractor-and-purchasing");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id production-services.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "production-services");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Same conversion for the form with text id financial-control.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "financial-control");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Last plain company description form, text id other, with the same description pair
			// conversion.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TPlainCompanyDescriptionModel.PlainCompanyDescriptionModelFactory.PlainCompanyDescriptionModelFactoryInstance, "other");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Business description form. It holds two pairs, description and management, converted
			// one after the other.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TBusinessDescriptionModel.BusinessDescriptionKind.SourceGuid, TBusinessDescriptionModel.BusinessDescriptionKind.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
					// The management pair is checked whether or not the description pair was
					// found. Its flags are recomputed only from nodes that exist.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-management");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-management");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						// The management flags go back under their original addresses.
						MvModel.AddModel(new TBoolMd("add-to-pm-management", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-management", MB2, true), true);
					}
				}
			}

			// Owner and management form. Its form item is looked up with the literal text id
			// owner-and-management, not through HardCodedFormId.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TOwnerManagementDescriptionModel.OwnerManagementDescriptionKind.SourceGuid, "owner-and-management");
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					// General-condition pair, converted first and independently of the description
					// pair below.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-general-condition");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-general-condition");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-general-condition", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-general-condition", MB2, true), true);
					}

					// Description pair of the same model, gated on add-to-pm-description just like
					// the general-condition pair.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-description", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Materiality number form, reached through its factory's SourceGuid. Its model is read
			// as a company description model.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvMaterialityNumberModel.MaterialityNumberModelFactory.SourceGuid, TMvMaterialityNumberModel.MaterialityNumberModelFactory.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					// The old pm address is add-to-pm-Conclusion with a capital C, but the node
					// written below uses add-to-pm-conclusion. So this step also changes the
					// address's case. The letter node is read under its lower-case name.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-Conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-conclusion");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						// The new pm node is added under the lower-case address, next to the
						// unchanged letter-conclusion address.
						MvModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-conclusion", MB2, true), true);
					}

					// The other pair is renamed the same way: add-to-pm-Other is read and
					// add-to-pm-other is written, while add-to-letter-other keeps its name.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-Other");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-other");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-other", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-other", MB2, true), true);
					}
				}
			}

			// IT-environment company description form. Only the conclusion pair exists here, with
			// the same capital-C to lower-case rename of the pm address.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.SourceGuid, TItEnvironmentCompanyDescriptionModel.CompanyDescriptionModelClass.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-Conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-conclusion");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-conclusion", MB2, true), true);
					}
				}
			}

			// Information-system form, found through the InformationSystemRow holder. It gets the
			// same conclusion pair rename.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow, TInformationSystemCompanyDescriptionModel.CompanyDescriptionForm.InformationSystemRow.HardCodedFormId());
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-Conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-conclusion");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-conclusion", MB2, true), true);
					}
				}
			}

			// Irregularity-and-errors form, with the same conclusion pair rename.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.SourceGuid, TInregularityAndErrorsCompanyDescriptionModel.IrregularityAndErrorsKind.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-Conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);

						md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-conclusion");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MvModel.RemoveModel(md);
						}
						MvModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						MvModel.AddModel(new TBoolMd("add-to-letter-conclusion", MB2, true), true);
					}
				}
			}

			// Key-ratio summary form. Its model comes from the kind instance plus the form item.
			// The conclusion pm flag is paired with add-to-letter-description, not with a
			// letter-conclusion address.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance, TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance.HardCodedFormId());
			if (MD != null)
			{
				// The cast throws if an object of another type comes back, and a null skips the
				// block.
				KeyRatioSummaryReviewModel = (TMvKeyRatioSummaryReviewModel)TMvKeyRatioSummaryReviewModel.GetKeyRatioSummaryModel(TMvKeyRatioSummaryReviewModel.KeyRatioSummaryKind.Instance, MD);
				if (KeyRatioSummaryReviewModel != null)
				{
					md = (ModelNode)KeyRatioSummaryReviewModel.GetModelWithAddress("add-to-pm-conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						KeyRatioSummaryReviewModel.RemoveModel(md);

						md = (ModelNode)KeyRatioSummaryReviewModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							KeyRatioSummaryReviewModel.RemoveModel(md);
						}
						KeyRatioSummaryReviewModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						KeyRatioSummaryReviewModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Key-ratio form. It has the same address pairing as the summary form above, but its
			// model is fetched through the company description lookup.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvKeyRatioModel.KeyRatioKind.SourceGuid, TMvKeyRatioModel.KeyRatioKind.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				KeyRatioModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (KeyRatioModel != null)
				{
					md = (ModelNode)KeyRatioModel.GetModelWithAddress("add-to-pm-conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						KeyRatioModel.RemoveModel(md);

						md = (ModelNode)KeyRatioModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							KeyRatioModel.RemoveModel(md);
						}
						KeyRatioModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						KeyRatioModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			//TMvRoutineDescription
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvRoutineDescriptionHeadModel.RoutineDescriptionHeadKind.Instance, TMvRoutineDescriptionHeadModel.RoutineDescriptionHeadKind.Instance.HardCodedFormId());
			// Routine description head form. Its model is fetched through the RoutineByAddress
			// factory together with the found form item.
			if (MD != null)
			{
				MDRoutineDescriptionModel = (TMvRoutineDescriptionModel)TMvRoutineDescriptionModel.GetRoutineDescriptionModel(TMvRoutineDescriptionModel.MvRoutineDescriptionBaseFactory.RoutineByAddress, MD);
				if (MDRoutineDescriptionModel != null)
				{
					md = (ModelNode)MDRoutineDescriptionModel.GetModelWithAddress("add-to-pm-conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MDRoutineDescriptionModel.RemoveModel(md);

						// Here the letter address changes case instead: add-to-letter-Conclusion
						// is read and add-to-letter-conclusion is written. The pm address stays
						// add-to-pm-conclusion.
						md = (ModelNode)MDRoutineDescriptionModel.GetModelWithAddress("add-to-letter-Conclusion");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							MDRoutineDescriptionModel.RemoveModel(md);
						}
						MDRoutineDescriptionModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						MDRoutineDescriptionModel.AddModel(new TBoolMd("add-to-letter-conclusion", MB2, true), true);
					}
				}
			}

			// Summary planning form, converted with the add-to-pm and add-to-letter-description
			// pair, like the other planning forms.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvSummaryPlanningModel.SummaryPlanningKind.Instance, TMvSummaryPlanningModel.SummaryPlanningKind.Instance.HardCodedFormId());
			if (MD != null)
			{
				PlanningModel = (TMvPlanningModel)TMvPlanningModel.GetPlanningModel(TMvPlanningModel.PlanningKind.PlanningModelId, MD);
				if (PlanningModel != null)
				{
					md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-pm");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						PlanningModel.RemoveModel(md);

						md = (ModelNode)PlanningModel.GetModelWithAddress("add-to-letter-description");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							PlanningModel.RemoveModel(md);
						}
						PlanningModel.AddModel(new TBoolMd("add-to-pm", MB1, true), true);
						PlanningModel.AddModel(new TBoolMd("add-to-letter-description", MB2, true), true);
					}
				}
			}

			// Error notation summary form. MD only decides whether this block runs at all.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance, TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance.HardCodedFormId());
			if (MD != null)
			{
				// This model is fetched from AppStorageUnit with the kind instance, not from the
				// found form item.
				ErrorSummaryModel = (TMvErrorNotationSummaryModel)TMvErrorNotationSummaryModel.GetErrorNotationSummaryModel(
							TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance, AppStorageUnit);
				if (ErrorSummaryModel != null)
				{
					md = (ModelNode)ErrorSummaryModel.GetModelWithAddress("add-to-pm-conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						ErrorSummaryModel.RemoveModel(md);

						// Both pm and letter addresses are already lower-case here, so they are
						// written back unchanged.
						md = (ModelNode)ErrorSummaryModel.GetModelWithAddress("add-to-letter-conclusion");
						if (md != null)
						{
							Str1 = md.ValueAsString();
							if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
							ErrorSummaryModel.RemoveModel(md);
						}
						ErrorSummaryModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
						ErrorSummaryModel.AddModel(new TBoolMd("add-to-letter-conclusion", MB2, true), true);
					}
				}
			}

			// Bookkeeping principles form. Old topic pairs are moved to numbered target pairs:
			// punctual to 1, problems to 2, principles to 3, otherprinciples to 4, fiscal to 6,
			// charge to 7 and audit to 8. The conclusion pair stays under its own address.
			MD = (TMvFormItemMd)((TAuditStorageUnit)AppStorageUnit).AuditManager.FindTreeItemMd(TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.SourceGuid,
				TBookkeepingPrinciplesCompanyDescriptionModel.BookkeepingPrinciplesKind.SourceGuid.HardCodedFormId());
			if (MD != null)
			{
				MvModel = (TMvCompanyDescriptionModel)TMvCompanyDescriptionModel.GetCompanyDescriptionModel(MD);
				if (MvModel != null)
				{
					// Both flags are reset here, so a missing punctual node yields false instead
					// of a value left from an earlier block. From here on, each pm and letter node
					// is looked up on its own rather than nested.
					MB1 = false;
					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-punctual");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					// The letter node is checked even when the pm node was absent, unlike the
					// nested pattern used above.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-punctual");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					// Whatever node sits at the target address is looked up and removed, then a
					// boolean carrying the punctual pm value is added there.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description1");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-pm-description1", MB1, true), true);

					// The letter target receives the punctual letter value through MB2.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description1");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-letter-description1", MB2, true), true);

					// Before this lookup only MB2 is reset, not MB1. So when add-to-pm-problems is
					// absent, description2 gets the MB1 value carried from the punctual step.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-problems");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					// MB2 is reset before each letter lookup, so a missing letter node gives
					// false.
					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-problems");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					// Both description2 targets are rebuilt from the problems flags.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description2");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-pm-description2", MB1, true), true);

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description2");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-letter-description2", MB2, true), true);

					// The principles pair maps to the description3 targets.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-principles");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-principles");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					// The target is removed and rebuilt with the principles pm value.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description3");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-pm-description3", MB1, true), true);

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description3");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-letter-description3", MB2, true), true);

					// The otherprinciples pair maps to the description4 targets.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-otherprinciples");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-otherprinciples");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description4");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-pm-description4", MB1, true), true);

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description4");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-letter-description4", MB2, true), true);

					// The fiscal pair maps to the description6 targets.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-fiscal");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-fiscal");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description6");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-pm-description6", MB1, true), true);

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description6");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-letter-description6", MB2, true), true);

					// The charge pair maps to the description7 targets.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-charge");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-charge");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description7");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-pm-description7", MB1, true), true);

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description7");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-letter-description7", MB2, true), true);

					// The audit pair maps to the description8 targets.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-audit");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-audit");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-description8");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-pm-description8", MB1, true), true);

					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-description8");
					MvModel.RemoveModel(md);
					MvModel.AddModel(new TBoolMd("add-to-letter-description8", MB2, true), true);

					// The conclusion pair is read, removed and written back under the same
					// addresses, so only the node type changes.
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-pm-conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB1 = true; else MB1 = false;
						MvModel.RemoveModel(md);
					}

					MB2 = false;
					md = (ModelNode)MvModel.GetModelWithAddress("add-to-letter-conclusion");
					if (md != null)
					{
						Str1 = md.ValueAsString();
						if (string.IsNullOrEmpty(Str1)) MB2 = true; else MB2 = false;
						MvModel.RemoveModel(md);
					}

					// These two nodes are added whether or not the old conclusion nodes existed.
					// They carry false or values left from the audit step when nothing was found.
					MvModel.AddModel(new TBoolMd("add-to-pm-conclusion", MB1, true), true);
					MvModel.AddModel(new TBoolMd("add-to-letter-conclusion", MB2, true), true);
					// problems-memo is added as an empty string only when absent, so an existing
					// memo keeps its text.
					md = (ModelNode)MvModel.GetModelWithAddress("problems-memo");
					if (md == null) MvModel.AddModel(new TStrMd("problems-memo", ""), true);
				}
			}

			// The summary-review form is found by tree search instead of FindTreeItemMd. First the
			// conclusion-stage item is located in the tree model by the text converted from
			// TActiveStage.asConclusion.
			TItemMd IMD = TItemMd.FindProgramOrStageItemFromText(((TAuditStorageUnit)AppStorageUnit).AuditManager.GetTreeModel(true), TNavigationViewTypesConverter.ConvertToStr(TActiveStage.asConclusion));
			// The guid is then searched for below the stage item. The next line searches below
			// that result again with the same guid.
			IMD = TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", IMD);
			// The explicit cast throws if a non-null item of another type is returned, and a null
			// skips the block.
			MD = (TMvFormItemMd)TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", IMD);
			if (MD != null)
			{
				// The summary model is fetched through the review lookup's SourceGuid together
				// with the found form item.
				SummaryReviewModel = (TMvSummaryReviewModel)TMvSummaryReviewModel.GetSummaryModel(TMvSummaryReviewModel.ReviewLookup.SourceGuid, MD);
				if (SummaryReviewModel != null)
				{
					// summation-memo acts as the marker. If it is already present, none of the
					// nodes below is added, so a form that already has these fields is left as is.
					md = (ModelNode)SummaryReviewModel.GetModelWithAddress("summation-memo");
					if (md == null)
					{
						// Sixteen nodes are added: fourteen empty string fields and the two
						// summary flags. Both flags start as false because there is no old data to
						// derive them from.
						SummaryReviewModel.AddModel(new TStrMd("summation-memo", ""), true);
						// Both summary flags start false.
						SummaryReviewModel.AddModel(new TBoolMd("add-to-pm-summary", false, true), true);
						SummaryReviewModel.AddModel(new TBoolMd("add-to-letter-summary", false, true), true);
						SummaryReviewModel.AddModel(new TStrMd("summation-last-year", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("affirmation-memo", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("conclusionofrisk-memo", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("minutes-memo", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("minutes-last-year", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("update-memo", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("update-last-year", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("summary-memo", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("conclusion-memo", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("conclusion-last-year", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("conclusion-caption", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("meeting-notes", ""), true);
						SummaryReviewModel.AddModel(new TStrMd("changes-memo", ""), true);
					}
				}
			}

			// Runs after the routine description head form has had its conclusion flags converted
			// above.
			Cnv2011_6_TO_2012_1RoutineDescription();

			// Called last, after every flag block, including the key-ratio forms converted above.
			this.ConvertKeyRatio(true);
		}
	}
}
