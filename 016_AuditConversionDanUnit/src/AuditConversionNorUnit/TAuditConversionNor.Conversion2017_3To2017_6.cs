/*
 * Upgrades the model tree of an open audit document to a newer format. ConvertFrom20174To20176
 * visits seven checklist sections under /root/years[1]. In each one present, it adds a
 * multichecklist-list of two or three options, each with an item-caption, an xcl-name and an
 * item-selected flag. It adds any missing switch fields, and when the multiple-checklist switch is
 * already on but no filename is stored, it infers the filename from the first caption of the
 * section's checklist grid. It then extends the error-notation summary. ConvertFrom20171To20173
 * renames a category on working papers and a navigation node, and adds three fields to one form
 * model; both methods reach the document through AppStorageUnit.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace AuditConversionNorUnit
{
public partial class TAuditConversionNor : AuditConversionUnit.TAuditConversion
{
	/// <summary>
	/// The seven sections run one after another and do not depend on each other. A section whose
	/// address is not found is skipped, and the rest still run.
	/// </summary>
	internal void ConvertFrom20174To20176()
	{
		// These locals are reused by every section below, so each section reassigns them before
		// reading them.
		MvModelUnit.ModelNode TestModel = default, MyModel = default, ItemModel = default;
		// Holds the caption read from a checklist grid, and in the assesm section possibly a
		// second caption, before it is compared against fixed texts.
		string Text_ = "";
		// This direct cast requires AppStorageUnit to be a TAuditStorageUnit; any other type makes
		// C# throw InvalidCastException before any change is made.
		var MyStorage = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit);
		// When the document has no accounting-note node, the whole block is skipped and that part
		// of the document keeps its old shape.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/accounting-note");
		if (TestModel != null) {
			// The list has to be attached before the lookup below, because MyModel is fetched by
			// its full address rather than taken from the node created here.
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			// The address is the section address plus the new child name, so it must be changed
			// together with the section address above.
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/accounting-note/multichecklist-list");
			// The three items are created empty in the order small, other and large; their fields
			// are filled by position just after.
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			// GetModel reads by index, so items 0 to 2 match the three adds above only if the new
			// list starts with no children.
			ItemModel = MyModel.GetModel(0);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Små foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "accounting-note-small"), true);
			// Only the first option, small companies, starts selected; the other two get
			// item-selected false.
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Øvrige foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "accounting-note-medium"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			ItemModel = MyModel.GetModel(2);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Store foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "accounting-note-large"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			
			// Each switch field is added only when missing, so values already in the document are
			// kept. The casts in the test below rely on all three now being present.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0) 
			{
				// The inference expects a checklist grid with a caption column; if either is
				// missing, the member call on the null result throws NullReferenceException. This
				// block is reached only when use-multiple-checklist was already true, because a
				// freshly added flag is false.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				// Only the first row's caption is read; the trailing comment lists captions seen
				// in stored checklists.
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Krav for små foretak for 2017"  "Krav for øvrige foretak for 2017"  "Krav for store foretak for 2017"
				// The comparison is exact over the whole string. For example, "Krav for øvrige
				// foretak" gives accounting-note-medium, while any text matching neither fixed
				// caption, including an empty one, falls through to accounting-note-large.
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Krav for små foretak") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "accounting-note-small";
				else if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Krav for øvrige foretak") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "accounting-note-medium";
				else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "accounting-note-large";
			}
		}
		
		// Same pattern for the assesm section, with its own xcl-names and a two-step caption test.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/assesm");
		if (TestModel != null) {
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			// Re-fetched by address for the same reason as in the accounting-note section.
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/assesm/multichecklist-list");
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			
			// The items are filled by position in the order small, other and large, and the first
			// one starts selected.
			ItemModel = MyModel.GetModel(0);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Små foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "assesm-small"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Øvrige foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "assesm-medium"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			ItemModel = MyModel.GetModel(2);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Store foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "assesm-large"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			
			// Missing switch fields are created with the flag off and both strings empty, as in
			// the other sections.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0) 
			{
				// Here the first caption alone cannot tell small from other companies, so a later
				// row is consulted as well.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				// Text_ gets row 0; for "Generelle krav" it may be replaced by the row 5 caption
				// further down.
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Årsberetningen for store foretak for 2017"  "Generelle krav for 2017" 
				// "Årsberetningen for store foretak" maps straight to assesm-large. A first
				// caption matching neither text in this chain sets no filename, so
				// multiplechecklistfilename stays empty.
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Årsberetningen for store foretak") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "assesm-large";
				else if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Generelle krav") == 0) {
					// Row 5 is read only when the grid has more than six rows. With six rows or
					// fewer, Text_ still holds "Generelle krav", which fails the next test and
					// leads to assesm-small.
					if (tmpModel.RowCount() > 6) Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(5)).Value; //ref: "Krav iht RL §3-3, små foretak" 
					// Example: a first caption "Generelle krav" and row 5 "Krav iht RL §3-3, små
					// foretak" give assesm-medium; a different row 5 caption gives assesm-small.
					if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Krav iht RL §3-3, små foretak") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "assesm-medium";
					else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "assesm-small";
				}
			}
		}
		
		// Cashflow section, built with the same three-option layout as accounting-note.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/cashflow");
		if (TestModel != null) {
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			// Looked up by full address after the add above, so the two path strings must stay in
			// step.
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/cashflow/multichecklist-list");
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			// The options are filled by position, with cashflow-small selected first.
			ItemModel = MyModel.GetModel(0);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Små foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "cashflow-small"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Øvrige foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "cashflow-medium"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			ItemModel = MyModel.GetModel(2);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Store foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "cashflow-large"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			
			// These guards keep existing switch values and only supply defaults.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0) 
			{
				// This section also assumes a checklist grid with a caption column.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				// Only row 0 of the caption column decides the filename.
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Små foretak kan unnlate å utarbeide kontantstrømoppstilling for 2017" "Øvrige foretak skal utarbeide kontantstrømoppstilling for 2017" "Store foretak skal utarbeide kontantstrømoppstilling for 2017" 
				// An exact match on the small or other phrase picks cashflow-small or
				// cashflow-medium; any other first caption gives cashflow-large.
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Små foretak kan unnlate å utarbeide kontantstrømoppstilling") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "cashflow-small";
				else if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Øvrige foretak skal utarbeide kontantstrømoppstilling") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "cashflow-medium";
				else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "cashflow-large";
			}
		}
		
		// The data-evaluation section offers two options, existing and new customers, instead of
		// three size classes.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/data-evaluation");
		if (TestModel != null) {
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/data-evaluation/multichecklist-list");
			// Only two items are added, so GetModel is used with indices 0 and 1 only.
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true); 
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			ItemModel = MyModel.GetModel(0);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Eksisterende kunder"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "data-evaluation"), true);
			// The existing-customers option starts unselected.
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Nye kunder"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "data-evaluation-new"), true);
			// The new-customers option is the one selected by default in this section.
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			
			// The switch fields are added only when missing, as elsewhere.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0) 
			{
				// The caption grid is read the same way as in the earlier sections.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Eksisterende kunder" 
				// Only the exact caption "Eksisterende kunder" gives data-evaluation; every other
				// first caption gives data-evaluation-new.
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Eksisterende kunder") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "data-evaluation";
				else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "data-evaluation-new";
			}
		}
		
		// The fscp section has two options whose xcl-names reuse the small and medium suffixes.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/fscp");
		if (TestModel != null) {
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			// The list is fetched by full address, which must match the section address.
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/fscp/multichecklist-list");
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			ItemModel = MyModel.GetModel(0);
			// The first option, fscp-small, starts selected.
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Ordinære"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "fscp-small"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Alternative"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "fscp-medium"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			
			// Missing switch fields get defaults that leave the inference below switched off.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0) 
			{
				// The first caption of the checklist grid decides between the two options.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Ordinær revisjon" ordiære og alternative teste ligger utenfor Nor
				// An exact "Ordinær revisjon" gives fscp-small; any other caption gives
				// fscp-medium.
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Ordinær revisjon") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "fscp-small";
				else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "fscp-medium";
			}
		}
		
		// The section name contains a space, and both the address here and the one below must
		// spell it exactly as stored.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/Incomming balance");
		if (TestModel != null) {
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			// Same section path with the list name appended.
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/Incomming balance/multichecklist-list"); 
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			// Item 0 stands for a continued engagement and starts unselected.
			ItemModel = MyModel.GetModel(0);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Fortsettelse av Oppdrag"), true);
			// The xcl-name of this option is the section name itself, with no suffix.
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "Incomming balance"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Nye Oppdrag"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "Incomming balance new"), true);
			// Item 1, the new-engagement option, is selected by default.
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			
			// Only missing switch fields are created.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0) 
			{
				// The grid lookup assumes the checklist and caption nodes exist.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Fortsettelse av oppdraget" 
				// The test text ends in a colon, so only a caption with that exact ending gives
				// "Incomming balance"; any other caption, including the text quoted in the
				// trailing comment, gives "Incomming balance new".
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Fortsettelse av oppdraget:") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "Incomming balance";
				else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "Incomming balance new";
			}
		}
		
		// The koncern section uses three size options like accounting-note.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/koncern");
		if (TestModel != null) {
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			// The list is fetched by full address after it is added.
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/koncern/multichecklist-list"); 
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			// The items are filled by position, with koncern-small selected first.
			ItemModel = MyModel.GetModel(0);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Små foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "koncern-small"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Øvrige foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "koncern-medium"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			ItemModel = MyModel.GetModel(2);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Store foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "koncern-large"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			
			// Existing switch values are kept, and only absent fields are added.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0) 
			{
				// The code expects a checklist grid with a caption column here too.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				// Row 0 is the only caption used for this section.
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Små foretak kan unnlate å utarbeide konsernregnskap for 2017"  "Øvrige foretak skal utarbeide konsernregnskap dersom det ikke er en del av underkonsern i EØS for 2017" "Store foretak skal alltid utarbeide konsernregnskap for 2017" 
				// Both the small and other phrases must match exactly to pick koncern-small or
				// koncern-medium; any other caption falls to koncern-large.
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Små foretak kan unnlate å utarbeide konsernregnskap") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "koncern-small";
				else if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Øvrige foretak skal utarbeide konsernregnskap dersom det ikke er en del av underkonsern i EØS") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "koncern-medium";
				else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "koncern-large";
			}
			
		}
		
		// The note section follows the three-size pattern, with capitalised xcl-names.
		TestModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/note");
		if (TestModel != null) {
			TestModel.AddModel(new MvModelUnit.ModelNode("multichecklist-list"), true);
			
			// Full-address lookup of the list added above.
			MyModel = MyStorage.ModelManager.GetModelWithAddress("/root/years[1]/note/multichecklist-list");
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			MyModel.AddModel(new MvModelUnit.ModelNode("checklist-item"), true);
			// The items are filled by position, with Note-small selected first.
			ItemModel = MyModel.GetModel(0);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Små foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "Note-small"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", true, true), true);
			ItemModel = MyModel.GetModel(1);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Øvrige foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "Note-medium"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			ItemModel = MyModel.GetModel(2);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("item-caption", "Store foretak"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("xcl-name", "Note-large"), true);
			ItemModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("item-selected", false, true), true);
			// Defaults are only supplied where a switch field is missing.
			if (TestModel.FindModel("use-multiple-checklist", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("use-multiple-checklist", false, true), true);
			if (TestModel.FindModel("typedropBox", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("typedropBox", ""), true);
			if (TestModel.FindModel("multiplechecklistfilename", false) == null) TestModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("multiplechecklistfilename", ""), true);
			//gang kravtypen ...
			if (((MvModelUnit.TBoolMd) TestModel.FindModel("use-multiple-checklist", false)).Value && Elrevia.Delphi.Units.System.WStrCmp(((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value, "") == 0)
			{
				// The caption grid of the note checklist is read as in the other sections.
				MvModelUnit.TGridMd tmpModel = (MvModelUnit.TGridMd) TestModel.FindModel("checklist", false);
				MvModelUnit.TColMd KravTypeCol = (MvModelUnit.TColMd) tmpModel.FindModel("caption", false);
				// Only row 0 is compared.
				Text_ = ((MvModelUnit.TStrMd) KravTypeCol.get_Value(0)).Value; //ref: "Notekrav for små foretak, RL §§ 7-35 - 7-45" 
				// The small-company text includes the paragraph range and must match exactly; an
				// exact "Notekrav for øvrige foretak" gives Note-medium, and anything else gives
				// Note-large.
				if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Notekrav for små foretak, RL §§ 7-35 - 7-45") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "Note-small";
				else if (Elrevia.Delphi.Units.System.WStrCmp(Text_, "Notekrav for øvrige foretak") == 0) ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "Note-medium";
				else ((MvModelUnit.TStrMd) TestModel.FindModel("multiplechecklistfilename", false)).Value = "Note-large";
			}
		}
		// The error-notation summary of the ErrorNotationSummaryKind.Instance kind gets three fields. Each is added only when
		// missing, so running this conversion again does not duplicate them.
		MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel myErrorNotationSummaryModel = MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.GetErrorNotationSummaryModel(MvErrorNotationSummaryDocumentUnit.TMvErrorNotationSummaryModel.ErrorNotationSummaryKind.Instance, MyStorage);
		// When the storage has no summary of that kind, the fields are not added and the method
		// ends.
		if (myErrorNotationSummaryModel != null)
		{
			if (myErrorNotationSummaryModel.FindModel("note", false) == null) myErrorNotationSummaryModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("note", ""), true);
			if (myErrorNotationSummaryModel.FindModel("add-to-pm-conclusion", false) == null) myErrorNotationSummaryModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("add-to-pm-conclusion", false, true), true);
			if (myErrorNotationSummaryModel.FindModel("add-to-letter-conclusion", false) == null) myErrorNotationSummaryModel.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("add-to-letter-conclusion", false, true), true);
		}
	}
	
	
	/// <summary>
	/// Makes three independent changes: it renames a working-paper category with its titles,
	/// renames one navigation node under the reporting stage, and adds three fields to one form
	/// model. Each change is skipped when its target is not found.
	/// </summary>
	internal void ConvertFrom20171To20173()
	{
		int WpIndex = 0;
		WordProcessorModelUnit.TWordProcessorModel MyWpModel = default;
		AuditWpAttributeUnit.TAuditWpAttribute MyWpAttribute = default;
		var MyStorage = ((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit);
		
		//1. endre kategorinavnet for alle WP'er med gammel navnet til nye navnet
		
		WpIndex = MyStorage.WpModelManager.ModelsCount;
		// This guard stops a store with no models from running the do-while body and requesting
		// index -1.
		if (WpIndex > 0) {
			do {  
				WpIndex = WpIndex - 1; 
				MyWpModel = MyStorage.WpModelManager.get_Models(WpIndex);
				MyWpAttribute = AuditWpRoutinesUnit.TWpRoutines.GetWpAttribute(MyWpModel);
				// Only papers whose category is exactly the old name are changed; papers in other
				// categories keep their titles even when they contain the phrase.
				if (Elrevia.Delphi.Units.System.WStrCmp(MyWpAttribute.Category, "Overordnet revisjonsstrategi") == 0) {
					// AnsiReplaceStr replaces every case-sensitive occurrence, so a title such as
					// "Overordnet revisjonsstrategi 2017" becomes "Revisjonsplan 2017"; the
					// category is then set to the new name as well.
					MyWpModel.Title = Elrevia.Vcl.Units.StrUtils.AnsiReplaceStr(MyWpModel.Title, "Overordnet revisjonsstrategi", "Revisjonsplan");
					MyWpAttribute.Category = "Revisjonsplan";
				}
			} while (!(WpIndex == 0));
		}
		
		//3. endre navnet på treenoden Overordnet revisjonsstrategi til Revisjonsplan
		MvNavigationTreeUnit.TItemMd TreeNodeGroupMd = default, TestTreeNodeMd = default;
		// Finds the program or stage item whose text is the string form of the reporting stage,
		// and uses it as the starting point for the GUID search below.
		TreeNodeGroupMd = MvNavigationTreeUnit.TItemMd.FindProgramOrStageItemFromText(((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).AuditManager.GetTreeModel(true), NavigationViewTypesUnit.TNavigationViewTypesConverter.ConvertToStr(NavigationViewTypesUnit.TActiveStage.asReporting));
		
		// The node is identified by a fixed GUID searched under the reporting group, so its
		// caption or position in the tree does not affect the search.
		TestTreeNodeMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{8459637E-BFC1-44C1-9B9B-563BDFDA7B59}", TreeNodeGroupMd);
		// If no node has that GUID, the tree keeps its old caption.
		if (TestTreeNodeMd != null) {
			TestTreeNodeMd.Caption = "Revisjonsplan";
		}
		
		//4. legge til felt på E910
		MvNavigationTreeUnit.TItemMd TreeNode = default;
		MvModelUnit.ModelNode MyMd = default;
		// The form model is located by a fixed GUID; only MyMd is used afterwards, and TreeNode is
		// not read.
		FindTreeNodeAndFormMd("{4B69C0E4-8799-4A16-9C77-BC56FDD51DE0}", out TreeNode, out MyMd);
		if (MyMd != null) {
			// These three adds have no FindModel check, unlike the ones in
			// ConvertFrom20174To20176, and pass false as the second AddModel argument; the two
			// flags start as false.
			MyMd.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TStrMd("special-legal-requirements", ""), false);
			MyMd.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("add-to-pm-special-legal-requirements", false, true), false);
			MyMd.AddModel((MvModelUnit.ModelNode) new MvModelUnit.TBoolMd("add-to-letter-special-legal-requirements", false, true), false);
		}
	}
	
	
}//end of TAuditConversionNor

}
