// The bureau server's client kinds (tiCustomClientUnit): the base classes the client kinds of
// tiCustomClientUnit.cs derive from, with their class references.
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace tiCustomClientUnit
{
	[TUnitName("tiCustomClientUnit")]
	public partial class TtiCustomClient
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class MetaTtiCustomClient : ObjectClassRef
		{
			public static MetaTtiCustomClient Instance;

			public MetaTtiCustomClient()
			{
				FInstanceTypeHandle = typeof(TtiCustomClient).TypeHandle;
			}

			static MetaTtiCustomClient()
			{
				Instance = new MetaTtiCustomClient();
				RuntimeHelpers.RunClassConstructor(typeof(TtiCustomClient).TypeHandle);
			}

			public override object Create()
			{
				return new TtiCustomClient();
			}
		}

		/// <summary>The class references of the client kinds, one per kind (set by each kind's reference class).</summary>
		public static ObjectClassRef SoleProprietorshipClass, LimitedPartnershipClass, EnkeltBolagClass, RegistreratTrossamfundClass, BostadsrattsforeningClass, KommunOrkommunalforbundClass, PrivatePersonClass, JointStockCompanyClass, TradingCompanyClass, SoleProprietorshipNoClass, FoundationOrEndowmentOrFundClass, LimitedPartnershipNoClass, VoluntaryAssociationClass, EconomicAssociationClass, GeneralPartnershipWithSharedResponsibilityClass, PublicLimitedCompanyClass, NorwegianRegisteredForeignCompanyClass, ResidentialCondominiumClass, HousingCooperativeClass, HousingAssociationClass, PublicEnterpriseClass, OtherLegalPersonClass, PrivatpersonDkClass, AktieselskabDkClass, AndelsboligforeningDkClass, AndelsmejeriDkClass, AndelsselskabDkClass, AndelsselskabMedBegraensetAnsvarDkClass, AndenForeningDkClass, AnpartsselskabDkClass, BrugsforeningDkClass, EnergiselskabDkClass, EnkeltmandsvirksomhedDkClass, ErhvervsdrivendeFondDkClass, FilialDkClass, FondSelvejendeInstitutionDkClass, ForeningMedBegraensetAnsvarDkClass, FrivilligForeningDkClass, InteressentskabDkClass;

		public void Free()
		{
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public partial class TtiJuridicalPerson : TtiCustomClient
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class MetaTtiJuridicalPerson : TtiCustomClient.MetaTtiCustomClient
		{
			public static MetaTtiJuridicalPerson Instance;

			public MetaTtiJuridicalPerson()
			{
				FInstanceTypeHandle = typeof(TtiJuridicalPerson).TypeHandle;
				FClassParent = TtiCustomClient.MetaTtiCustomClient.Instance;
			}

			static MetaTtiJuridicalPerson()
			{
				Instance = new MetaTtiJuridicalPerson();
				RuntimeHelpers.RunClassConstructor(typeof(TtiJuridicalPerson).TypeHandle);
			}

			public override object Create()
			{
				return new TtiJuridicalPerson();
			}
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public partial class TtiNaturalPerson : TtiCustomClient
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class MetaTtiNaturalPerson : TtiCustomClient.MetaTtiCustomClient
		{
			public static MetaTtiNaturalPerson Instance;

			public MetaTtiNaturalPerson()
			{
				FInstanceTypeHandle = typeof(TtiNaturalPerson).TypeHandle;
				FClassParent = TtiCustomClient.MetaTtiCustomClient.Instance;
			}

			static MetaTtiNaturalPerson()
			{
				Instance = new MetaTtiNaturalPerson();
				RuntimeHelpers.RunClassConstructor(typeof(TtiNaturalPerson).TypeHandle);
			}

			public override object Create()
			{
				return new TtiNaturalPerson();
			}
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public partial class TtiPartnership : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class MetaTtiPartnership : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			public static MetaTtiPartnership Instance;

			public MetaTtiPartnership()
			{
				FInstanceTypeHandle = typeof(TtiPartnership).TypeHandle;
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiPartnership()
			{
				Instance = new MetaTtiPartnership();
				RuntimeHelpers.RunClassConstructor(typeof(TtiPartnership).TypeHandle);
			}

			public override object Create()
			{
				return new TtiPartnership();
			}
		}
	}
}
