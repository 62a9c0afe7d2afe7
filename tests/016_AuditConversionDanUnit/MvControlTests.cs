// A Mv control shows the value of the model at its address under its view and writes the user's edit back.
using System.Globalization;
using MvModelUnit;
using MvModelViewControlsUnit;
using MvUtilsUnit;
using MvViewUnit;
using RemovedModels_SVE2006_Unit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class MvControlTests
	{
		[Fact]
		public void ControlsShowTheirModelValueAndWriteTheEditBack()
		{
			TModelManager Manager = new TModelManager(null);
			Manager.Model = new TMd("root");
			TMvCompanyInfoModel Company = Manager.Model.AddModel(new TMvCompanyInfoModel(TMvCompanyInfoModel.cCompanyInfoModel), true);
			TBoolMd Liability = Company.AddModel(new TBoolMd(TMvCompanyInfoModel.cVoluntaryLiabilityChk, false, true), true);
			TStrMd Bank = Company.AddModel(new TStrMd(TMvCompanyInfoModel.cBankNameEdit, "Danske Bank"), true);
			TFloatMd Amount = Company.AddModel(new TFloatMd("amount", 0), true);

			TView View = new TView(null);
			View.ModelManager = Manager;
			View.BaseAddress = "/root/" + TMvCompanyInfoModel.cCompanyInfoModel;
			TMvCheckBox LiabilityCheckBox = new TMvCheckBox(null) { Address = TMvCompanyInfoModel.cVoluntaryLiabilityChk };
			TStrMvEdit BankEdit = new TStrMvEdit(null) { Address = TMvCompanyInfoModel.cBankNameEdit };
			TFloatMvEdit AmountEdit = new TFloatMvEdit(null) { Address = "amount" };
			LiabilityCheckBox.ReconnectToView(View);
			BankEdit.ReconnectToView(View);
			AmountEdit.ReconnectToView(View);

			Assert.False(LiabilityCheckBox.Checked);
			Assert.Equal("Danske Bank", BankEdit.Text);

			// A change of the model is shown by its controls.
			Liability.Value = true;
			Amount.Value = 1234.5;
			Assert.True(LiabilityCheckBox.Checked);
			Assert.Equal(TFormatHandler.FormatNumber(1234.5, true, 2, 2, true), AmountEdit.Text);

			// The user's edits go back to the models.
			LiabilityCheckBox.Checked = false;
			BankEdit.Text = "Nordea";
			BankEdit.UpdateModel();
			AmountEdit.Text = (2000.25).ToString("0.00", CultureInfo.CurrentCulture);
			AmountEdit.UpdateModel();
			Assert.False(Liability.Value);
			Assert.Equal("Nordea", TMvUtil.GetStrModelValue(Company, TMvCompanyInfoModel.cBankNameEdit));
			Assert.Equal(2000.25, Amount.Value);

			// A change of one model leaves a text being typed into another control as it is.
			BankEdit.Text = "Jyske Bank";
			Liability.Value = true;
			Assert.Equal("Jyske Bank", BankEdit.Text);
		}
	}
}
