// The client kinds' Assign and SetName (016's TransferToKlientDataModule copies the client read from an audit file into
// the client the bureau's file import makes, and names a natural person after the file's company).
namespace tiCustomClientUnit
{
	public partial class TtiCustomClient
	{
		/// <summary>Copies the client data of Source (and the kind's own data when Source is of the same kind).</summary>
		public virtual void Assign(TtiCustomClient Source)
		{
			PersonType = Source.PersonType;
			CustomerNumber = Source.CustomerNumber;
			Ssn = Source.Ssn;
			MNENumber = Source.MNENumber;
			PeriodtypeId = Source.PeriodtypeId;
			Email = Source.Email;
			Url = Source.Url;
			Admin = Source.Admin;
			IsPEP = Source.IsPEP;
		}

		/// <summary>Sets the client's name (the kinds with a name field).</summary>
		public virtual void SetName(string Value)
		{
		}
	}

	public partial class TtiJuridicalPerson
	{
		public override void Assign(TtiCustomClient Source)
		{
			base.Assign(Source);
			TtiJuridicalPerson J = Source as TtiJuridicalPerson;
			if (J != null)
			{
				JuridicalName = J.JuridicalName;
				SNIName = J.SNIName;
				HeadQuarter = J.HeadQuarter;
				RegistrationDate = J.RegistrationDate;
			}
		}

		public override void SetName(string Value) { JuridicalName = Value; }
	}

	public partial class TtiNaturalPerson
	{
		public override void Assign(TtiCustomClient Source)
		{
			base.Assign(Source);
			TtiNaturalPerson N = Source as TtiNaturalPerson;
			if (N != null)
			{
				FirstName = N.FirstName;
				Surename = N.Surename;
				Name = N.Name;
			}
		}

		public override void SetName(string Value) { Name = Value; }
	}
}
