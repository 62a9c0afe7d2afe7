/*
 * Upgrades an already stored audit file in place so that it matches a newer layout of forms and
 * data models. It works through the audit storage, where it adds one navigation form item and new
 * grids and fields in the fundamental data, documentation guide and assignment staff models. It
 * also renames one staff position value, resets the documentation-amount set of many navigation
 * items found by GUID, and adds date columns to the owners grid. Most lookups are followed by a
 * null check, so a file that lacks a model, column or item skips that step and the others still
 * run.
 */
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi;
namespace AuditConversionDanUnit {
public partial class TAuditConversionDan : AuditConversionUnit.TAuditConversion {
/// <summary>
/// Runs its steps in a fixed order, reusing the locals grid, column and item from one step to the
/// next, so each step must reassign them before it reads them. Columns are always added to a grid
/// before that grid's existing rows are padded, and the new understanding item is created before
/// its documentation set is reset near the end.
/// </summary>
internal void Cnv2019_4_TO_2020_1() {
MvNavigationTreeUnit.TItemMd item=null;
AuditStorageUnit.TAuditStorageUnit storage=null;
MvModelUnit.TGridMd grid=null;
MvModelUnit.ModelNode fundamentalModel=null;
MvNavigationTreeUnit.TItemMd parentItem=null;
MvNavigationTreeUnit.TItemMd understandingItem=null;
MvNavigationTreeUnit.TMvFormItemMd assignmentItem=null;
MvModelUnit.TColMd column=null;
MvModelUnit.TColMd endColumn=null;
// Holds the number of existing rows, taken from a column that already exists, so that a newly
// added column can be filled to the same length; it is set again before the second padding step.
int rowCount=0;
int index=0;
int valueIndex=0;
string signatoryTerms="";
MvFundamentalDataUnit.TMvFundamentalDataModel fundamentalData=null;
MvDocumentationGuideUnit.TMvDocumentationGuideModel guideModel=null;
MvModelUnit.ModelNode assignmentModel=null;
// All later lookups, by GUID, form info or address, go through this storage, so the conversion
// only touches the file that AppStorageUnit holds.
storage= ((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit));
// Builds a new form item for the understanding-client form with the GUID
// {003E982A-CD34-4E4D-A8B0-EFD78C638687} and passes it, together with a limited, full, full-full
// and full-add set, to SetAmountOfDocumentation; the item it returns is the one inserted into the
// tree.
understandingItem= CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation( CountrySpecificBaseUnit.TBaseCountrySpecific.ClassSelfHandle.SmallDocumentation,  new MvNavigationTreeUnit.TMvFormItemMd(MvModelUnit.ModelNode.ClassName(MvCompanyDescriptionUnit.TMvUnderstandingTheClientModel.UnderstandingClientKeys.Instance), "understanding-client", "Forståelse af Klienten og dens omgivelser - underopgave", 1507, "{003E982A-CD34-4E4D-A8B0-EFD78C638687}", false, false, MvNavigationTreeUnit.TItemType.itForm, true, MvNavigationTreeUnit.TVisible.vsNotSet),  MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited |  MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull |  MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full |  MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add);
// Finds the parent node that will hold the new form item; unlike later lookups, its result is used
// without a null check.
parentItem= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{505E8DFB-F993-4C72-A7A5-325DCA143C3D}", storage);
// Inserts the new item at position 0, so it comes before the parent's existing children.
parentItem.InsertModel(0, understandingItem, true);
// The same "/root/years[1]/" path and FormGroupKey are used here and in the owners step near the
// end, so both steps work on the fundamental data model reached through that path.
fundamentalModel= MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, storage, "/root/years[1]/");
if (fundamentalModel!=null) {
// Builds an empty "authorizedsignatory" grid with two text columns and two date columns; the dates
// start at 0.
grid= new MvModelUnit.TGridMd("authorizedsignatory");
grid.AddModel( new MvModelUnit.TColMd("name",  new MvModelUnit.TStrMd("", "")), true);
grid.AddModel( new MvModelUnit.TColMd("function",  new MvModelUnit.TStrMd("", "")), true);
grid.AddModel( new MvModelUnit.TColMd("startdate",  new MvModelUnit.TDateMd("startdate", 0)), true);
grid.AddModel( new MvModelUnit.TColMd("enddate",  new MvModelUnit.TDateMd("enddate", 0)), true);
// AddRow is called only after all four columns exist, and the grid is attached to the fundamental
// model only after that.
grid.AddRow();
fundamentalModel.AddModel(grid, true);
// Joins the two older signatory edit fields with a CRLF, so "A" and "B" become "A\r\nB"; when both
// fields are empty the result is just "\r\n".
signatoryTerms=  MvUtilsUnit.TMvUtil.GetStrModelValue(fundamentalModel, "authorized-signatory-1-edit")+"\r\n"+ MvUtilsUnit.TMvUtil.GetStrModelValue(fundamentalModel, "authorized-signatory-2-edit");
// Stores the joined text as a new string field, so the old edit values move into one multi-line
// terms field while the old fields themselves are not removed here.
fundamentalModel.AddModel( new MvModelUnit.TStrMd("termsauthorizedsignatory", signatoryTerms), true);
// Builds a second grid, "realowners", the same way: four text columns, then start and end date
// columns that default to 0, then one AddRow before it is attached.
grid= new MvModelUnit.TGridMd("realowners");
grid.AddModel( new MvModelUnit.TColMd("id",  new MvModelUnit.TStrMd("", "")), true);
grid.AddModel( new MvModelUnit.TColMd("name",  new MvModelUnit.TStrMd("", "")), true);
grid.AddModel( new MvModelUnit.TColMd("ownership",  new MvModelUnit.TStrMd("", "")), true);
grid.AddModel( new MvModelUnit.TColMd("votingrights",  new MvModelUnit.TStrMd("", "")), true);
grid.AddModel( new MvModelUnit.TColMd("startdate",  new MvModelUnit.TDateMd("startdate", 0)), true);
grid.AddModel( new MvModelUnit.TColMd("enddate",  new MvModelUnit.TDateMd("enddate", 0)), true);
grid.AddRow();
fundamentalModel.AddModel(grid, true);
}//if
// Runs whether or not the fundamental model was found; the guide model is looked up with its own
// class reference but the same year path.
guideModel=  MvDocumentationGuideUnit.TMvDocumentationGuideModel.GetDocumentationGuideModel(MvDocumentationGuideUnit.TMvDocumentationGuideModel.DocumentationGuideClassRef.GuideInstance, storage, "/root/years[1]/");
if (guideModel!=null) {
// Adds three new fields to the guide: a text field, a boolean field and another text field, each
// created with an empty second argument.
guideModel.AddModel( new MvModelUnit.TStrMd("assignement-type", ""), true);
guideModel.AddModel( new MvModelUnit.TBoolMd("clientenvironment", ""), true);
guideModel.AddModel( new MvModelUnit.TStrMd("regulatory", ""), true);
}//if
// Looks up the assignment entry form item by its form info and the id that the same info object
// returns from HardCodedFormId.
assignmentItem= storage.AuditManager.FindTreeItemMd(MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance, MvAssignmentEntryUnit.TMvAssignmentEntryModel.AssignmentEntryFormInfo.Instance.HardCodedFormId());
if (assignmentItem!=null) {
assignmentModel= MvAssignmentEntryUnit.TMvAssignmentEntryModel.GetAssignmentEntryModel(assignmentItem);
if (assignmentModel!=null) {
// The staff grid is found by the address "assignmentstaff-model-endless" and cast straight to a
// grid; a missing grid ends this step.
grid= ((MvModelUnit.TGridMd)(assignmentModel.GetModelWithAddress("assignmentstaff-model-endless")));
if (grid!=null) {
// Adds the new title column first; it starts with no values, while the other columns already hold
// one value per staff row.
grid.AddModel( new MvModelUnit.TColMd("titlevalue-position-strcombo",  new MvModelUnit.TStrMd("", "")), true);
// The first-name column decides how many staff rows exist; if it is missing, neither the rename
// nor the padding below runs.
column= ((MvModelUnit.TColMd)(grid.GetModelWithAddress("first-name-edit")));
if (column!=null) {
// ModelCount of this column gives the row count, for example 3 for three staff members.
rowCount=column.ModelCount();
column= ((MvModelUnit.TColMd)(grid.GetModelWithAddress("value-position-strcombo")));
if (column!=null) {
// FindStrValueIndex returns one matching index, or a value at or below -1 when the text is absent,
// so only the first cell holding "Klientansvarlig (KA)" is rewritten.
valueIndex=column.FindStrValueIndex("Klientansvarlig (KA)");
// Both the index test and the GetModel null test must pass before the cast, because the `as` cast
// on the next line would give null for a cell that is not a string model.
if ((valueIndex>-1)&&(column.GetModel(valueIndex)!=null)) {
(column.GetModel(valueIndex) as  MvModelUnit.TStrMd).Value="Klientansv./godkendt revisor(KA)";
}//if;
}//if
// Looks up the column added a few lines above by its address, so the rows are filled into the
// grid's own copy of it.
column= ((MvModelUnit.TColMd)(grid.GetModelWithAddress("titlevalue-position-strcombo")));
if (column!=null) {
// The loop runs from 0 to rowCount-1 inclusive, adding one empty string per existing row; with
// rowCount 3 it adds three values, and with rowCount 0 it adds none, so the new column ends with
// as many values as the first-name column.
for ( index= 0; index <= (rowCount-1); index  += 1) {
column.AddModel( new MvModelUnit.TStrMd("titlevalue-position-strcombo", ""), true);
}//for
}//if
}//if
}//if
}//if
}//if
// From here on, each navigation item is found by its GUID and its whole documentation-amount set
// is replaced with a new one; a GUID that is not in this file is skipped, and the old set is not
// merged with the new one.
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{A513B4E4-772A-4178-BF3E-31FC484D5EA8}", storage);
if (item!=null) {
// Most items in this run get the same twelve-flag set, covering minimal, limited, full, the five
// full variants and amFound, amChange, amBudg and amMoms.
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{D251F1A6-F2B5-4F81-B703-6BEAFEEB5F27}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{9956C756-CCA8-4919-BB28-84FCE9020905}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{9670A748-99F2-4020-98D3-1C708B217446}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{85DBA5E1-1BE3-44C4-9C74-0EC6F951ACA1}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{4D8CC417-29AC-43FD-A005-B2AA25338708}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{D063F93A-20EF-4BBD-BE74-4982F179BDB0}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{A4C6D2E6-E26F-443B-A22B-F9BB801AF840}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{ACF9A4BD-3D3B-424A-858E-AE157D57DC9E}", storage);
if (item!=null) {
// This item gets a narrower set than the items before it: amLimited and amFull plus amFound,
// amChange, amBudg and amMoms, with neither amMinimal nor any of the full variants.
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{B676FE9A-B6BA-405B-AE30-208532140E1E}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{69AF2BA9-F6DD-408F-85A4-E263D430262B}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{9E2AA459-3E4F-4C1D-8C95-EEFC97D1009B}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{747A3CCB-EC1D-46F2-AAC2-A8F5E9AAF8E3}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{08924B40-C25F-4175-A0D5-FBD70D6F56C3}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
// Uses the same GUID as the item inserted at the start, so if the lookup finds that item, the set
// passed to SetAmountOfDocumentation is replaced by this one, which adds amFound, amChange, amBudg
// and amMoms.
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{003E982A-CD34-4E4D-A8B0-EFD78C638687}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{B46BDEA5-C224-4D19-B73F-17016C93E743}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{934C029C-EF26-4523-877C-C7BA5C6F0678}", storage);
if (item!=null) {
// The full twelve-flag set minus amFull_Min and amFull_Acc.
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{EAF239D4-173E-45AC-8F05-166FBA40150E}", storage);
if (item!=null) {
// The next four items are each given exactly one flag, amFound, amChange, amMoms and amBudg in
// turn, so they belong to only that one documentation amount.
item.AmountOfDocumentation=MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound;
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{E831954C-F6D7-4EA1-B1B8-AB11DD8E5569}", storage);
if (item!=null) {
item.AmountOfDocumentation=MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange;
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{764FCC4E-4C50-4783-A2EB-A9A63D9072A4}", storage);
if (item!=null) {
item.AmountOfDocumentation=MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms;
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{5EAD21C7-93C0-483A-990A-9F41AFC70FCB}", storage);
if (item!=null) {
item.AmountOfDocumentation=MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg;
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{1E3A239F-BB46-4BF3-9F39-CDE6A641B654}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{212CDAFA-23C3-4D07-8C1C-27BACA10FDF2}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{39A96EA1-97E8-40C5-BD04-D0D639EFF310}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{D8A7461C-FBF4-40BC-A841-24EAB6E67BB5}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
item= MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid("{47C89EBB-FB43-4A85-A64D-19DF881451E9}", storage);
if (item!=null) {
item.AmountOfDocumentation=(MvNavigationTreeUnit.TAmountOfDocumentationSet.amMinimal|MvNavigationTreeUnit.TAmountOfDocumentationSet.amLimited|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Min|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Lim|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Full|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Add|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFull_Acc|MvNavigationTreeUnit.TAmountOfDocumentationSet.amFound|MvNavigationTreeUnit.TAmountOfDocumentationSet.amChange|MvNavigationTreeUnit.TAmountOfDocumentationSet.amBudg|MvNavigationTreeUnit.TAmountOfDocumentationSet.amMoms);
}//if
// Fetches the fundamental data model again with the same key and path as at the start; this lookup
// is done here whether or not the first one found a model.
fundamentalData= MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.FormGroupKey.Instance, storage, "/root/years[1]/");
if (fundamentalData!=null) {
// The owners grid gets the same start and end date columns that the new signatory and owner grids
// were built with.
grid= ((MvModelUnit.TGridMd)(fundamentalData.GetModelWithAddress("owners")));
if (grid!=null) {
grid.AddModel( new MvModelUnit.TColMd("startdate",  new MvModelUnit.TDateMd("startdate", 0)), true);
grid.AddModel( new MvModelUnit.TColMd("enddate",  new MvModelUnit.TDateMd("enddate", 0)), true);
// The name column gives the number of existing owner rows; if it is missing, the new date columns
// are left without values.
column= ((MvModelUnit.TColMd)(grid.GetModelWithAddress("name")));
if (column!=null) {
rowCount=column.ModelCount();
column= ((MvModelUnit.TColMd)(grid.GetModelWithAddress("startdate")));
// The end column is fetched next to the start column so that both can be filled in the same loop.
endColumn= ((MvModelUnit.TColMd)(grid.GetModelWithAddress("enddate")));
if (column!=null) {
// Adds one start date and one end date, both 0, for each existing owner row; with 2 owners each
// new column ends up with 2 values, the same length as the name column.
for ( index= 0; index <= (rowCount-1); index  += 1) {
column.AddModel( new MvModelUnit.TDateMd("startdate", 0), true);
endColumn.AddModel( new MvModelUnit.TDateMd("enddate", 0), true);
}//for
}//if
}//if
}//if
}//if
}//Cnv2019_4_TO_2020_1
}
}
