using System.IO;
using Elrevia.Vcl;
using Xunit;

namespace Tests018
{
	[Collection("Firebird")]
	public class DataSetTests
	{
		readonly FirebirdFixture F;
		public DataSetTests(FirebirdFixture Fixture) { F = Fixture; }

		[Fact]
		public void OpenFetchAllAndLocate()
		{
			TIBDataSet DS = F.NewDataSet("SELECT ID, NAME, AMOUNT FROM " + F.Table + " ORDER BY ID");
			try
			{
				DS.Open();
				DS.FetchAll();
				Assert.Equal(3, DS.RecordCount);
				Assert.True(DS.Locate("NAME", "b", default(TLocateOptions)));
				Assert.Equal(2, DS.FieldByName("ID").AsInteger);
				Assert.Equal(3.0, DS.FieldByName("AMOUNT").AsFloat);
				Assert.Equal("c", DS.Lookup("ID", 3, "NAME"));
			}
			finally
			{
				DS.Close();
				F.Transaction.Commit();
				DS.Free();
			}
		}

		[Fact]
		public void CachedUpdatesCancelRevertUndeleteThenApply()
		{
			TIBDataSet DS = F.NewDataSet("SELECT ID, NAME FROM " + F.Table + " WHERE ID = 1");
			DS.ModifySQL.Text = "UPDATE " + F.Table + " SET NAME = :NAME WHERE ID = :OLD_ID";
			DS.DeleteSQL.Text = "DELETE FROM " + F.Table + " WHERE ID = :OLD_ID";
			DS.CachedUpdates = true;
			try
			{
				DS.Open();
				DS.Edit();
				DS.FieldByName("NAME").AsString = "changed";
				DS.Post();
				Assert.True(DS.UpdatesPending);
				DS.CancelUpdates();
				Assert.Equal("a", DS.FieldByName("NAME").AsString);
				DS.Edit();
				DS.FieldByName("NAME").AsString = "reverted";
				DS.Post();
				DS.RevertRecord();
				Assert.Equal(TCachedUpdateStatus.cusUnmodified, DS.CachedUpdateStatus());
				DS.Delete();
				Assert.Equal(0, DS.RecordCount);
				DS.UpdateRecordTypes = TIBUpdateRecordTypes.cusDeleted;
				DS.Undelete();
				DS.UpdateRecordTypes = TIBUpdateRecordTypes.cusUnmodified | TIBUpdateRecordTypes.cusModified | TIBUpdateRecordTypes.cusInserted;
				Assert.Equal(1, DS.RecordCount);
				DS.Edit();
				DS.FieldByName("NAME").AsString = "applied";
				DS.Post();
				DS.ApplyUpdates();
				F.Transaction.Commit();
				DS.Open();
				Assert.Equal("applied", DS.FieldByName("NAME").AsString);
			}
			finally
			{
				DS.Close();
				if (F.Transaction.InTransaction)
					F.Transaction.Commit();
				DS.Free();
				F.Exec("UPDATE " + F.Table + " SET NAME = 'a' WHERE ID = 1");
			}
		}

		/// <summary>A NUMERIC column is a TIBBCDField: its native value is a TBcd, stored as Currency.</summary>
		[Fact]
		public void BcdFieldNativeValue()
		{
			TIBDataSet DS = F.NewDataSet("SELECT ID, AMOUNT FROM " + F.Table + " WHERE ID = 2");
			DS.ModifySQL.Text = "UPDATE " + F.Table + " SET AMOUNT = :AMOUNT WHERE ID = :OLD_ID";
			try
			{
				DS.Open();
				Assert.Equal(3m, Elrevia.Vcl.Units.FMTBcd.BcdToDecimal(DS.FieldByName("AMOUNT").AsBCD));
				DS.Edit();
				DS.FieldByName("AMOUNT").AsCurrency = 5.25;
				Assert.Equal(5.25, DS.FieldByName("AMOUNT").AsFloat);
				DS.Cancel();
			}
			finally
			{
				DS.Close();
				F.Transaction.Commit();
				DS.Free();
			}
		}

		[Fact]
		public void RefreshOnEmptyDataSet()
		{
			TIBDataSet DS = F.NewDataSet("SELECT ID, NAME FROM " + F.Table + " WHERE ID = 0");
			DS.RefreshSQL.Text = "SELECT ID, NAME FROM " + F.Table + " WHERE ID = :ID";
			try
			{
				DS.Open();
				DS.Refresh();
				Assert.True(DS.IsEmpty());
			}
			finally
			{
				DS.Close();
				F.Transaction.Commit();
				DS.Free();
			}
		}

		/// <summary>The first blob stream (index 0) read before the edit takes back its change on Cancel.</summary>
		[Fact]
		public void CancelDropsBlobChange()
		{
			F.Exec("UPDATE " + F.Table + " SET NOTE = :NOTE WHERE ID = 1", "first");
			TIBDataSet DS = F.NewDataSet("SELECT ID, NOTE FROM " + F.Table + " WHERE ID = 1");
			DS.ModifySQL.Text = "UPDATE " + F.Table + " SET NOTE = :NOTE WHERE ID = :OLD_ID";
			try
			{
				DS.Open();
				Assert.Equal("first", DS.FieldByName("NOTE").AsString);
				DS.Edit();
				DS.FieldByName("NOTE").AsString = "changed";
				DS.Cancel();
				Assert.Equal("first", DS.FieldByName("NOTE").AsString);
			}
			finally
			{
				DS.Close();
				F.Transaction.Commit();
				DS.Free();
			}
		}

		/// <summary>A reverted before-image holds no blob stream: its blob reads from the server, and Edit/Cancel works.</summary>
		[Fact]
		public void RevertRecordThenReadBlobAndCancel()
		{
			F.Exec("UPDATE " + F.Table + " SET NOTE = :NOTE WHERE ID = 2", "second");
			TIBDataSet DS = F.NewDataSet("SELECT ID, NAME, NOTE FROM " + F.Table + " WHERE ID = 2");
			DS.ModifySQL.Text = "UPDATE " + F.Table + " SET NAME = :NAME, NOTE = :NOTE WHERE ID = :OLD_ID";
			DS.CachedUpdates = true;
			try
			{
				DS.Open();
				DS.Edit();
				DS.FieldByName("NAME").AsString = "x";
				DS.Post();
				DS.RevertRecord();
				DS.Edit();
				DS.Cancel();
				Assert.Equal("second", DS.FieldByName("NOTE").AsString);
			}
			finally
			{
				DS.Close();
				F.Transaction.Commit();
				DS.Free();
			}
		}

		/// <summary>Firebird has no ibxml library: OutputXML raises the client error for a missing library.</summary>
		[Fact]
		public void OutputXMLWithoutIbxmlRaisesClientError()
		{
			TIBDataSet DS = F.NewDataSet("SELECT ID FROM " + F.Table);
			TIBOutputXML Xml = new TIBOutputXML { Stream = new TMemoryStream() };
			try
			{
				F.Transaction.StartTransaction();
				DS.Prepare();
				EIBClientError E = Assert.Throws<EIBClientError>(() => DS.OutputXML(Xml));
				Assert.Equal((int)TIBClientError.ibxeInterBaseMissing, E.SQLCode);
			}
			finally
			{
				F.Transaction.Commit();
				DS.Free();
			}
		}
	}
}
