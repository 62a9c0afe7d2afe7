using System;
using System.Windows.Forms;
using AccountsManagerInterfaceUnit;
using AccountsManagerUITypes;
using Xunit;

namespace AccountAndBalanceFormUnit.Tests
{
	public class AccountAndBalanceFormTests
	{
		/// <summary>Runs the dialog and, once it is shown, AUser on it as a user would.</summary>
		private static bool RunDialog(AccountsManagerDouble AManager, IAccount AAccount, TAccountCommand ACommand, Action<TAccountAndBalanceForm> AUser)
		{
			var Timer = new Timer { Interval = 200 };
			Timer.Tick += (s, e) =>
			{
				var Form = System.Linq.Enumerable.LastOrDefault(System.Linq.Enumerable.OfType<TAccountAndBalanceForm>(Application.OpenForms));
				if (Form == null || !Form.Visible)
					return;
				Timer.Stop();
				try { AUser(Form); }
				finally { if (Form.Visible) Form.Close(); }
			};
			Timer.Start();
			try
			{
				return TAccountAndBalanceForm.ShowDialog(AAccount, AManager, ACommand, false, AManager.FinancialYearUniqueId, -1, null, false);
			}
			finally
			{
				Timer.Dispose();
			}
		}

		private static void Type(TextBox AEdit, string AText)
		{
			AEdit.Focus();
			AEdit.Text = AText;
			AEdit.Modified = true;
		}

		[Fact]
		public void SaveAddsTheAccountWithItsClosingBalance()
		{
			var Manager = new AccountsManagerDouble();
			RunDialog(Manager, null, TAccountCommand.acAdd, Form =>
			{
				Type(Form.AccountNoEdit, "1910");
				Type(Form.AccountNameEdit, "Kassa");
				Type(Form.ClosingBalanceEdit, "1500");
				Form.SaveButton.PerformClick();
			});

			var Account = (AccountsManagerDouble.Account)Manager.GetAccount("1910");
			Assert.NotNull(Account);
			Assert.Equal("Kassa", Account.GetAccountName());
			Assert.Single(Manager.SavedBalances);
			Assert.Equal(1500m, (decimal)Manager.SavedBalances[0].GetClosing());
		}

		[Fact]
		public void OkOnModifyChangesTheNameAndTheClosingBalance()
		{
			var Manager = new AccountsManagerDouble();
			var Existing = (AccountsManagerDouble.Account)Manager.NewAccount();
			Existing.AccountId = "1910";
			Existing.SetAccountName("Kassa");
			Manager.AddOrModifyAccount(Existing);
			Manager.Balances[0].SetClosing(100);

			bool Ok = RunDialog(Manager, Existing, TAccountCommand.acModify, Form =>
			{
				Assert.False(Form.AccountNoEdit.Enabled);
				Type(Form.AccountNameEdit, "Kasse");
				Type(Form.ClosingBalanceEdit, "250");
				Form.OKButton.Focus();
				Form.OKButton.PerformClick();
			});

			Assert.True(Ok);
			Assert.Equal("Kasse", Existing.GetAccountName());
			Assert.Equal(250m, (decimal)Manager.Balances[0].GetClosing());
		}
	}
}
