/*
 * Defines a set of client kinds, each a class with a nested factory helper that derives from its
 * base class's helper. Each helper records the outer type's runtime handle and its base helper's
 * Instance as its parent, and its Create returns a new instance of the outer class. The helper's
 * static constructor first stores one shared helper in a static field of the outer class and then
 * forces the outer class's type initializer, so that field is already filled while that
 * initializer runs. Most kinds derive from TtiJuridicalPerson; TtiLimitedPartnership derives from
 * TtiPartnership, and TtiPrivatePerson and TtiPrivatpersonDk derive from TtiNaturalPerson. A
 * stored helper exists only once code has reached its nested type.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Delphi.Classes;
using Elrevia.Delphi.SysUtils;
using Cyvevia.System;
using SsnAssembly;
using BureauServerNetToComAPI;
using ServerConnection;
using StorageAssembly;
using CyveviaGuiAssembly;
using ReportGeneratorAssembly;

namespace tiCustomClientUnit
{
	/// <summary>
	/// The class is not partial and declares nothing but its nested helper, so all state and
	/// behavior of its instances come from TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiSoleProprietorship : TtiJuridicalPerson
	{
		/// <summary>
		/// The "new" modifier hides the nested helper of the base class. Code that names
		/// TtiSoleProprietorship.MetaTtiSoleProprietorship gets this class, while code that names TtiJuridicalPerson.MetaTtiJuridicalPerson
		/// still gets the base helper.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiSoleProprietorship : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Each construction builds a separate helper object. The implicit base constructor
			/// runs before this body, so the two assignments below replace any values it left in
			/// these inherited fields.
			/// </summary>
			public MetaTtiSoleProprietorship()
			{
				// Records the runtime type handle of the same type that Create below instantiates,
				// so a change to one must be matched in the other.
				FInstanceTypeHandle = typeof(TtiSoleProprietorship).TypeHandle;
				
				// The parent is read from TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance when each helper instance is
				// constructed, not when it is later used. Whatever that field holds at this moment
				// is what this helper keeps.
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Example: when outside code first writes "new MetaTtiSoleProprietorship()", this
			/// static constructor runs and builds helper A, stores it, and only then is helper B
			/// built for the caller. A and B are distinct objects, and only A sits in
			/// SoleProprietorshipClass.
			/// </summary>
			static MetaTtiSoleProprietorship()
			{
				// The static constructor runs at most once, before the first "new MetaTtiSoleProprietorship()" or the
				// first use of a static member of MetaTtiSoleProprietorship. It stores one shared helper in
				// TtiSoleProprietorship.SoleProprietorshipClass, so that field holds this helper only after MetaTtiSoleProprietorship has been
				// touched.
				TtiSoleProprietorship.SoleProprietorshipClass = new TtiSoleProprietorship.MetaTtiSoleProprietorship();
                // Forces the type initializer of TtiSoleProprietorship if it has not run yet.
                // Because the field was set just before, that initializer already finds the helper
                // there. If it throws, the error surfaces as a TypeInitializationException and
                // this helper type stays unusable for the rest of the application domain.
                RuntimeHelpers.RunClassConstructor(typeof(TtiSoleProprietorship).TypeHandle);
			}

			/// <summary>
			/// The declared return type is System.Object, so callers must cast the result to use it
			/// as a TtiSoleProprietorship.
			/// </summary>
			public override System.Object Create()
			{
		        // Each call returns a fresh instance through the parameterless constructor;
		        // nothing is cached, so two calls give two distinct objects.
		        return new TtiSoleProprietorship();
			}
		}

	}

	/// <summary>
	/// Limited partnership derives from TtiPartnership, not directly from TtiJuridicalPerson. Its
	/// helper therefore records TtiPartnership.MetaTtiPartnership.Instance as its parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiLimitedPartnership : TtiPartnership
	{
		/// <summary>
		/// ComVisible(false) hides the helper from COM clients and CLSCompliant(false) marks it as
		/// outside the Common Language Specification. Every helper in this namespace carries both
		/// attributes.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiLimitedPartnership : TtiPartnership.MetaTtiPartnership
		{
			/// <summary>
			/// Builds one helper for this kind. As with every helper here, the base helper's
			/// parameterless constructor runs before these assignments.
			/// </summary>
			public MetaTtiLimitedPartnership()
			{
				// The handle names TtiLimitedPartnership, the same type Create returns.
				FInstanceTypeHandle = typeof(TtiLimitedPartnership).TypeHandle;
				
				// The parent here comes from TtiPartnership.MetaTtiPartnership.Instance. This differs from the sibling
				// kinds, which all use TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance.
				FClassParent = TtiPartnership.MetaTtiPartnership.Instance;
			}

			/// <summary>
			/// The runtime runs this at most once per application domain and serializes it, so
			/// concurrent first uses still end with a single stored helper.
			/// </summary>
			static MetaTtiLimitedPartnership()
			{
				// Sets TtiLimitedPartnership.LimitedPartnershipClass, the static field of this kind, before the outer
				// type's class constructor is forced below.
				TtiLimitedPartnership.LimitedPartnershipClass = new TtiLimitedPartnership.MetaTtiLimitedPartnership();
                // The handle passed here is that of the outer class, not of the helper, so it is
                // the outer class's initializer that runs. Once that initializer has completed,
                // later calls do nothing.
                RuntimeHelpers.RunClassConstructor(typeof(TtiLimitedPartnership).TypeHandle);
			}

			/// <summary>
			/// Objects made here inherit from TtiPartnership, whereas TtiLimitedPartnershipNo
			/// further down derives from TtiJuridicalPerson.
			/// </summary>
			public override System.Object Create()
			{
		        // Returns a new object on every call.
		        return new TtiLimitedPartnership();
			}
		}

	}

	/// <summary>
	/// Derives directly from TtiJuridicalPerson and adds only its helper.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiEnkeltBolag : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiEnkeltBolag : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Like the other juridical helpers, it points its parent at the shared base helper
			/// instead of building a parent of its own.
			/// </summary>
			public MetaTtiEnkeltBolag()
			{
				FInstanceTypeHandle = typeof(TtiEnkeltBolag).TypeHandle;
				
				// If TtiJuridicalPerson.MetaTtiJuridicalPerson has static initialization, the
				// runtime completes it before this value is read.
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiEnkeltBolag()
			{
				// Stores the helper in TtiEnkeltBolag.EnkeltBolagClass. Each kind writes its own distinct static
				// field, so helpers of different kinds never overwrite each other.
				TtiEnkeltBolag.EnkeltBolagClass = new TtiEnkeltBolag.MetaTtiEnkeltBolag();
                // Runs the initializer of TtiEnkeltBolag after EnkeltBolagClass has been assigned,
                // not before.
                RuntimeHelpers.RunClassConstructor(typeof(TtiEnkeltBolag).TypeHandle);
			}

			public override System.Object Create()
			{
		        // The result is a new TtiEnkeltBolag, returned as System.Object.
		        return new TtiEnkeltBolag();
			}
		}

	}

	/// <summary>
	/// Same helper pattern, with TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance as the recorded parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiRegistreratTrossamfund : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiRegistreratTrossamfund : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Constructing this helper directly yields an object distinct from the one stored in
			/// RegistreratTrossamfundClass.
			/// </summary>
			public MetaTtiRegistreratTrossamfund()
			{
				FInstanceTypeHandle = typeof(TtiRegistreratTrossamfund).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// The assignment comes before the forced initialization, so the outer class's
			/// initializer can already read the stored helper.
			/// </summary>
			static MetaTtiRegistreratTrossamfund()
			{
				// The helper is kept in TtiRegistreratTrossamfund.RegistreratTrossamfundClass.
				TtiRegistreratTrossamfund.RegistreratTrossamfundClass = new TtiRegistreratTrossamfund.MetaTtiRegistreratTrossamfund();
                RuntimeHelpers.RunClassConstructor(typeof(TtiRegistreratTrossamfund).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Each call builds a new instance through the parameterless constructor.
		        return new TtiRegistreratTrossamfund();
			}
		}

	}

	/// <summary>
	/// Same helper pattern, with TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance as the recorded parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiBostadsrattsforening : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiBostadsrattsforening : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// The two assignments below are the whole difference from the base helper's state.
			/// </summary>
			public MetaTtiBostadsrattsforening()
			{
				FInstanceTypeHandle = typeof(TtiBostadsrattsforening).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Because this constructor itself calls "new", the instance constructor runs inside
			/// it; the static constructor is already in progress, so the runtime does not start it
			/// again.
			/// </summary>
			static MetaTtiBostadsrattsforening()
			{
				// The helper is kept in TtiBostadsrattsforening.BostadsrattsforeningClass.
				TtiBostadsrattsforening.BostadsrattsforeningClass = new TtiBostadsrattsforening.MetaTtiBostadsrattsforening();
                // If the outer class's initializer throws, this static constructor fails too, and
                // every later use of MetaTtiBostadsrattsforening throws
                // TypeInitializationException.
                RuntimeHelpers.RunClassConstructor(typeof(TtiBostadsrattsforening).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Never returns null; a constructor failure surfaces as an exception.
		        return new TtiBostadsrattsforening();
			}
		}

	}

	/// <summary>
	/// Same helper pattern, with TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance as the recorded parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiKommunOrkommunalforbund : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiKommunOrkommunalforbund : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Sets the runtime handle and the parent helper; nothing else is configured here.
			/// </summary>
			public MetaTtiKommunOrkommunalforbund()
			{
				FInstanceTypeHandle = typeof(TtiKommunOrkommunalforbund).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// BostadsrattsforeningClass and the other kinds' fields are untouched by this
			/// constructor.
			/// </summary>
			static MetaTtiKommunOrkommunalforbund()
			{
				// The helper is kept in TtiKommunOrkommunalforbund.KommunOrkommunalforbundClass.
				TtiKommunOrkommunalforbund.KommunOrkommunalforbundClass = new TtiKommunOrkommunalforbund.MetaTtiKommunOrkommunalforbund();
                // Forces the initializer of TtiKommunOrkommunalforbund.
                RuntimeHelpers.RunClassConstructor(typeof(TtiKommunOrkommunalforbund).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Creates a fresh TtiKommunOrkommunalforbund on every call.
		        return new TtiKommunOrkommunalforbund();
			}
		}

	}

	/// <summary>
	/// Private person derives from TtiNaturalPerson. Its helper extends TtiNaturalPerson.MetaTtiNaturalPerson and
	/// records TtiNaturalPerson.MetaTtiNaturalPerson.Instance as its parent, not the juridical helper.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiPrivatePerson : TtiNaturalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiPrivatePerson : TtiNaturalPerson.MetaTtiNaturalPerson
		{
			public MetaTtiPrivatePerson()
			{
				// Names TtiPrivatePerson, matching Create below.
				FInstanceTypeHandle = typeof(TtiPrivatePerson).TypeHandle;
				
				// Natural-person kinds take their parent from TtiNaturalPerson.MetaTtiNaturalPerson.Instance.
				// TtiPrivatpersonDk does the same.
				FClassParent = TtiNaturalPerson.MetaTtiNaturalPerson.Instance;
			}

			/// <summary>
			/// Assigns PrivatePersonClass, then runs the outer type's initializer.
			/// </summary>
			static MetaTtiPrivatePerson()
			{
				// The helper is kept in TtiPrivatePerson.PrivatePersonClass.
				TtiPrivatePerson.PrivatePersonClass = new TtiPrivatePerson.MetaTtiPrivatePerson();
                RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatePerson).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Each call yields a new TtiPrivatePerson, whose base class is TtiNaturalPerson.
		        return new TtiPrivatePerson();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiJointStockCompany.JointStockCompanyClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiJointStockCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiJointStockCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiJointStockCompany.
			/// </summary>
			public MetaTtiJointStockCompany()
			{
				FInstanceTypeHandle = typeof(TtiJointStockCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// The stored helper is the one created here, not any helper that callers construct
			/// later.
			/// </summary>
			static MetaTtiJointStockCompany()
			{
				TtiJointStockCompany.JointStockCompanyClass = new TtiJointStockCompany.MetaTtiJointStockCompany();
                // Runs after JointStockCompanyClass has been assigned.
                RuntimeHelpers.RunClassConstructor(typeof(TtiJointStockCompany).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiJointStockCompany as System.Object.
		        return new TtiJointStockCompany();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiTradingCompany.TradingCompanyClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiTradingCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiTradingCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiTradingCompany.
			/// </summary>
			public MetaTtiTradingCompany()
			{
				FInstanceTypeHandle = typeof(TtiTradingCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns TradingCompanyClass first, then forces the outer initializer.
			/// </summary>
			static MetaTtiTradingCompany()
			{
				TtiTradingCompany.TradingCompanyClass = new TtiTradingCompany.MetaTtiTradingCompany();
                RuntimeHelpers.RunClassConstructor(typeof(TtiTradingCompany).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiTradingCompany each time.
		        return new TtiTradingCompany();
			}
		}
	}
	 
    [TUnitName("tiCustomClientUnit")]
	public class TtiSoleProprietorshipNo : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiSoleProprietorshipNo : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiSoleProprietorshipNo.
			/// </summary>
			public MetaTtiSoleProprietorshipNo()
			{
				FInstanceTypeHandle = typeof(TtiSoleProprietorshipNo).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// The order is the same as in every helper here: store the helper, then run the outer
			/// class's initializer.
			/// </summary>
			static MetaTtiSoleProprietorshipNo()
			{
				// The helper is kept in TtiSoleProprietorshipNo.SoleProprietorshipNoClass.
				TtiSoleProprietorshipNo.SoleProprietorshipNoClass = new TtiSoleProprietorshipNo.MetaTtiSoleProprietorshipNo();
                RuntimeHelpers.RunClassConstructor(typeof(TtiSoleProprietorshipNo).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiSoleProprietorshipNo, never a TtiSoleProprietorship.
		        return new TtiSoleProprietorshipNo();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiFoundationOrEndowmentOrFund.FoundationOrEndowmentOrFundClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiFoundationOrEndowmentOrFund : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiFoundationOrEndowmentOrFund : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			public MetaTtiFoundationOrEndowmentOrFund()
			{
				// Records the handle of TtiFoundationOrEndowmentOrFund.
				FInstanceTypeHandle = typeof(TtiFoundationOrEndowmentOrFund).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiFoundationOrEndowmentOrFund()
			{
				TtiFoundationOrEndowmentOrFund.FoundationOrEndowmentOrFundClass = new TtiFoundationOrEndowmentOrFund.MetaTtiFoundationOrEndowmentOrFund();
                // Forces the initializer of TtiFoundationOrEndowmentOrFund after its field has
                // been set.
                RuntimeHelpers.RunClassConstructor(typeof(TtiFoundationOrEndowmentOrFund).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a fresh instance on each call.
		        return new TtiFoundationOrEndowmentOrFund();
			}
		}
	}

    [TUnitName("tiCustomClientUnit")]
	public class TtiLimitedPartnershipNo : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiLimitedPartnershipNo : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiLimitedPartnershipNo.
			/// </summary>
			public MetaTtiLimitedPartnershipNo()
			{
				FInstanceTypeHandle = typeof(TtiLimitedPartnershipNo).TypeHandle;
				
				// Unlike MetaTtiLimitedPartnership, this helper reads its parent from
				// TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance.
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiLimitedPartnershipNo()
			{
				// The helper is kept in TtiLimitedPartnershipNo.LimitedPartnershipNoClass.
				TtiLimitedPartnershipNo.LimitedPartnershipNoClass = new TtiLimitedPartnershipNo.MetaTtiLimitedPartnershipNo();
                // Runs the initializer of TtiLimitedPartnershipNo after LimitedPartnershipNoClass
                // is set.
                RuntimeHelpers.RunClassConstructor(typeof(TtiLimitedPartnershipNo).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiLimitedPartnershipNo each call.
		        return new TtiLimitedPartnershipNo();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiVoluntaryAssociation.VoluntaryAssociationClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiVoluntaryAssociation : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiVoluntaryAssociation : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiVoluntaryAssociation.
			/// </summary>
			public MetaTtiVoluntaryAssociation()
			{
				FInstanceTypeHandle = typeof(TtiVoluntaryAssociation).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns VoluntaryAssociationClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiVoluntaryAssociation()
			{
				TtiVoluntaryAssociation.VoluntaryAssociationClass = new TtiVoluntaryAssociation.MetaTtiVoluntaryAssociation();
                RuntimeHelpers.RunClassConstructor(typeof(TtiVoluntaryAssociation).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiVoluntaryAssociation each call.
		        return new TtiVoluntaryAssociation();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiEconomicAssociation.EconomicAssociationClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiEconomicAssociation : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiEconomicAssociation : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiEconomicAssociation.
			/// </summary>
			public MetaTtiEconomicAssociation()
			{
				FInstanceTypeHandle = typeof(TtiEconomicAssociation).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns EconomicAssociationClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiEconomicAssociation()
			{
				TtiEconomicAssociation.EconomicAssociationClass = new TtiEconomicAssociation.MetaTtiEconomicAssociation();
                RuntimeHelpers.RunClassConstructor(typeof(TtiEconomicAssociation).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiEconomicAssociation each call.
		        return new TtiEconomicAssociation();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in
    /// TtiGeneralPartnershipWithSharedResponsibility.GeneralPartnershipWithSharedResponsibilityClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiGeneralPartnershipWithSharedResponsibility : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiGeneralPartnershipWithSharedResponsibility : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiGeneralPartnershipWithSharedResponsibility.
			/// </summary>
			public MetaTtiGeneralPartnershipWithSharedResponsibility()
			{
				FInstanceTypeHandle = typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle;
				
				// Its parent is the juridical base helper even though the name mentions a
				// partnership; only TtiLimitedPartnership uses the partnership helper.
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiGeneralPartnershipWithSharedResponsibility()
			{
				TtiGeneralPartnershipWithSharedResponsibility.GeneralPartnershipWithSharedResponsibilityClass = new TtiGeneralPartnershipWithSharedResponsibility.MetaTtiGeneralPartnershipWithSharedResponsibility();
                RuntimeHelpers.RunClassConstructor(typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new instance each call.
		        return new TtiGeneralPartnershipWithSharedResponsibility();
			}
		}
	}
 
    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiPublicLimitedCompany.PublicLimitedCompanyClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiPublicLimitedCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiPublicLimitedCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiPublicLimitedCompany.
			/// </summary>
			public MetaTtiPublicLimitedCompany()
			{
				FInstanceTypeHandle = typeof(TtiPublicLimitedCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns PublicLimitedCompanyClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiPublicLimitedCompany()
			{
				TtiPublicLimitedCompany.PublicLimitedCompanyClass = new TtiPublicLimitedCompany.MetaTtiPublicLimitedCompany();
                RuntimeHelpers.RunClassConstructor(typeof(TtiPublicLimitedCompany).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiPublicLimitedCompany each call.
		        return new TtiPublicLimitedCompany();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in
    /// TtiNorwegianRegisteredForeignCompany.NorwegianRegisteredForeignCompanyClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiNorwegianRegisteredForeignCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiNorwegianRegisteredForeignCompany : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiNorwegianRegisteredForeignCompany.
			/// </summary>
			public MetaTtiNorwegianRegisteredForeignCompany()
			{
				FInstanceTypeHandle = typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns NorwegianRegisteredForeignCompanyClass, then forces the outer type's
			/// initializer.
			/// </summary>
			static MetaTtiNorwegianRegisteredForeignCompany()
			{
				TtiNorwegianRegisteredForeignCompany.NorwegianRegisteredForeignCompanyClass = new TtiNorwegianRegisteredForeignCompany.MetaTtiNorwegianRegisteredForeignCompany();
                RuntimeHelpers.RunClassConstructor(typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new instance each call.
		        return new TtiNorwegianRegisteredForeignCompany();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiResidentialCondominium.ResidentialCondominiumClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiResidentialCondominium : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiResidentialCondominium : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiResidentialCondominium.
			/// </summary>
			public MetaTtiResidentialCondominium()
			{
				FInstanceTypeHandle = typeof(TtiResidentialCondominium).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns ResidentialCondominiumClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiResidentialCondominium()
			{
				TtiResidentialCondominium.ResidentialCondominiumClass = new TtiResidentialCondominium.MetaTtiResidentialCondominium();
                RuntimeHelpers.RunClassConstructor(typeof(TtiResidentialCondominium).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiResidentialCondominium each call.
		        return new TtiResidentialCondominium();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiHousingCooperative.HousingCooperativeClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiHousingCooperative : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiHousingCooperative : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiHousingCooperative.
			/// </summary>
			public MetaTtiHousingCooperative()
			{
				FInstanceTypeHandle = typeof(TtiHousingCooperative).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns HousingCooperativeClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiHousingCooperative()
			{
				TtiHousingCooperative.HousingCooperativeClass = new TtiHousingCooperative.MetaTtiHousingCooperative();
                RuntimeHelpers.RunClassConstructor(typeof(TtiHousingCooperative).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiHousingCooperative each call.
		        return new TtiHousingCooperative();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiHousingAssociation.HousingAssociationClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiHousingAssociation : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiHousingAssociation : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiHousingAssociation.
			/// </summary>
			public MetaTtiHousingAssociation()
			{
				FInstanceTypeHandle = typeof(TtiHousingAssociation).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns HousingAssociationClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiHousingAssociation()
			{
				TtiHousingAssociation.HousingAssociationClass = new TtiHousingAssociation.MetaTtiHousingAssociation();
                RuntimeHelpers.RunClassConstructor(typeof(TtiHousingAssociation).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiHousingAssociation each call.
		        return new TtiHousingAssociation();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiPublicEnterprise.PublicEnterpriseClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiPublicEnterprise : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiPublicEnterprise : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiPublicEnterprise.
			/// </summary>
			public MetaTtiPublicEnterprise()
			{
				FInstanceTypeHandle = typeof(TtiPublicEnterprise).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns PublicEnterpriseClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiPublicEnterprise()
			{
				TtiPublicEnterprise.PublicEnterpriseClass = new TtiPublicEnterprise.MetaTtiPublicEnterprise();
                RuntimeHelpers.RunClassConstructor(typeof(TtiPublicEnterprise).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiPublicEnterprise each call.
		        return new TtiPublicEnterprise();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiOtherLegalPerson.OtherLegalPersonClass.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiOtherLegalPerson : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiOtherLegalPerson : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiOtherLegalPerson.
			/// </summary>
			public MetaTtiOtherLegalPerson()
			{
				FInstanceTypeHandle = typeof(TtiOtherLegalPerson).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			/// <summary>
			/// Assigns OtherLegalPersonClass, then forces the outer type's initializer.
			/// </summary>
			static MetaTtiOtherLegalPerson()
			{
				TtiOtherLegalPerson.OtherLegalPersonClass = new TtiOtherLegalPerson.MetaTtiOtherLegalPerson();
                RuntimeHelpers.RunClassConstructor(typeof(TtiOtherLegalPerson).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiOtherLegalPerson each call.
		        return new TtiOtherLegalPerson();
			}
		}
	}

	/// <summary>
	/// Second kind under TtiNaturalPerson; like TtiPrivatePerson, it adds only its helper.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiPrivatpersonDk : TtiNaturalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiPrivatpersonDk : TtiNaturalPerson.MetaTtiNaturalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiPrivatpersonDk.
			/// </summary>
			public MetaTtiPrivatpersonDk()
			{
				FInstanceTypeHandle = typeof(TtiPrivatpersonDk).TypeHandle;
				
				// Same natural-person parent as MetaTtiPrivatePerson, so both helpers share one
				// parent object, whatever Instance held when each was built.
				FClassParent = TtiNaturalPerson.MetaTtiNaturalPerson.Instance;
			}

			static MetaTtiPrivatpersonDk()
			{
				// The helper is kept in TtiPrivatpersonDk.PrivatpersonDkClass.
				TtiPrivatpersonDk.PrivatpersonDkClass = new TtiPrivatpersonDk.MetaTtiPrivatpersonDk();
                // Forces the initializer of TtiPrivatpersonDk after its field has been set.
                RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatpersonDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiPrivatpersonDk each call.
		        return new TtiPrivatpersonDk();
			}
		}

	}

	/// <summary>
	/// The Danish juridical kinds from here on all follow the TtiJuridicalPerson.MetaTtiJuridicalPerson pattern. Each
	/// one writes its own static field.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAktieselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiAktieselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiAktieselskabDk.
			/// </summary>
			public MetaTtiAktieselskabDk()
			{
				FInstanceTypeHandle = typeof(TtiAktieselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiAktieselskabDk()
			{
				// The helper is kept in TtiAktieselskabDk.AktieselskabDkClass.
				TtiAktieselskabDk.AktieselskabDkClass = new TtiAktieselskabDk.MetaTtiAktieselskabDk();
                // The outer class's initializer runs only after AktieselskabDkClass is set.
                RuntimeHelpers.RunClassConstructor(typeof(TtiAktieselskabDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiAktieselskabDk each call.
		        return new TtiAktieselskabDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsboligforeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiAndelsboligforeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiAndelsboligforeningDk.
			/// </summary>
			public MetaTtiAndelsboligforeningDk()
			{
				FInstanceTypeHandle = typeof(TtiAndelsboligforeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiAndelsboligforeningDk()
			{
				// The helper is kept in TtiAndelsboligforeningDk.AndelsboligforeningDkClass.
				TtiAndelsboligforeningDk.AndelsboligforeningDkClass = new TtiAndelsboligforeningDk.MetaTtiAndelsboligforeningDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsboligforeningDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiAndelsboligforeningDk each call.
		        return new TtiAndelsboligforeningDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsmejeriDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiAndelsmejeriDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiAndelsmejeriDk.
			/// </summary>
			public MetaTtiAndelsmejeriDk()
			{
				FInstanceTypeHandle = typeof(TtiAndelsmejeriDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiAndelsmejeriDk()
			{
				// The helper is kept in TtiAndelsmejeriDk.AndelsmejeriDkClass.
				TtiAndelsmejeriDk.AndelsmejeriDkClass = new TtiAndelsmejeriDk.MetaTtiAndelsmejeriDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsmejeriDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiAndelsmejeriDk each call.
		        return new TtiAndelsmejeriDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiAndelsselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiAndelsselskabDk.
			/// </summary>
			public MetaTtiAndelsselskabDk()
			{
				FInstanceTypeHandle = typeof(TtiAndelsselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiAndelsselskabDk()
			{
				// The helper is kept in TtiAndelsselskabDk.AndelsselskabDkClass.
				TtiAndelsselskabDk.AndelsselskabDkClass = new TtiAndelsselskabDk.MetaTtiAndelsselskabDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiAndelsselskabDk each call.
		        return new TtiAndelsselskabDk();
			}
		}

	}

	/// <summary>
	/// Separate class from TtiAndelsselskabDk, with its own helper and field; neither class derives
	/// from the other.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsselskabMedBegraensetAnsvarDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiAndelsselskabMedBegraensetAnsvarDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiAndelsselskabMedBegraensetAnsvarDk.
			/// </summary>
			public MetaTtiAndelsselskabMedBegraensetAnsvarDk()
			{
				FInstanceTypeHandle = typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiAndelsselskabMedBegraensetAnsvarDk()
			{
				// The helper is kept in TtiAndelsselskabMedBegraensetAnsvarDk.AndelsselskabMedBegraensetAnsvarDkClass.
				TtiAndelsselskabMedBegraensetAnsvarDk.AndelsselskabMedBegraensetAnsvarDkClass = new TtiAndelsselskabMedBegraensetAnsvarDk.MetaTtiAndelsselskabMedBegraensetAnsvarDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new instance each call.
		        return new TtiAndelsselskabMedBegraensetAnsvarDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAndenForeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiAndenForeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiAndenForeningDk.
			/// </summary>
			public MetaTtiAndenForeningDk()
			{
				FInstanceTypeHandle = typeof(TtiAndenForeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiAndenForeningDk()
			{
				// The helper is kept in TtiAndenForeningDk.AndenForeningDkClass.
				TtiAndenForeningDk.AndenForeningDkClass = new TtiAndenForeningDk.MetaTtiAndenForeningDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndenForeningDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiAndenForeningDk each call.
		        return new TtiAndenForeningDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAnpartsselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiAnpartsselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiAnpartsselskabDk.
			/// </summary>
			public MetaTtiAnpartsselskabDk()
			{
				FInstanceTypeHandle = typeof(TtiAnpartsselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiAnpartsselskabDk()
			{
				// The helper is kept in TtiAnpartsselskabDk.AnpartsselskabDkClass.
				TtiAnpartsselskabDk.AnpartsselskabDkClass = new TtiAnpartsselskabDk.MetaTtiAnpartsselskabDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiAnpartsselskabDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiAnpartsselskabDk each call.
		        return new TtiAnpartsselskabDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiBrugsforeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiBrugsforeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiBrugsforeningDk.
			/// </summary>
			public MetaTtiBrugsforeningDk()
			{
				FInstanceTypeHandle = typeof(TtiBrugsforeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiBrugsforeningDk()
			{
				// The helper is kept in TtiBrugsforeningDk.BrugsforeningDkClass.
				TtiBrugsforeningDk.BrugsforeningDkClass = new TtiBrugsforeningDk.MetaTtiBrugsforeningDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiBrugsforeningDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiBrugsforeningDk each call.
		        return new TtiBrugsforeningDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiEnergiselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiEnergiselskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiEnergiselskabDk.
			/// </summary>
			public MetaTtiEnergiselskabDk()
			{
				FInstanceTypeHandle = typeof(TtiEnergiselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiEnergiselskabDk()
			{
				// The helper is kept in TtiEnergiselskabDk.EnergiselskabDkClass.
				TtiEnergiselskabDk.EnergiselskabDkClass = new TtiEnergiselskabDk.MetaTtiEnergiselskabDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiEnergiselskabDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiEnergiselskabDk each call.
		        return new TtiEnergiselskabDk();
			}
		}
	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiEnkeltmandsvirksomhedDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiEnkeltmandsvirksomhedDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiEnkeltmandsvirksomhedDk.
			/// </summary>
			public MetaTtiEnkeltmandsvirksomhedDk()
			{
				FInstanceTypeHandle = typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiEnkeltmandsvirksomhedDk()
			{
				// The helper is kept in TtiEnkeltmandsvirksomhedDk.EnkeltmandsvirksomhedDkClass.
				TtiEnkeltmandsvirksomhedDk.EnkeltmandsvirksomhedDkClass = new TtiEnkeltmandsvirksomhedDk.MetaTtiEnkeltmandsvirksomhedDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiEnkeltmandsvirksomhedDk each call.
		        return new TtiEnkeltmandsvirksomhedDk();
			}
		}
	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiErhvervsdrivendeFondDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiErhvervsdrivendeFondDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiErhvervsdrivendeFondDk.
			/// </summary>
			public MetaTtiErhvervsdrivendeFondDk()
			{
				FInstanceTypeHandle = typeof(TtiErhvervsdrivendeFondDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiErhvervsdrivendeFondDk()
			{
				// The helper is kept in TtiErhvervsdrivendeFondDk.ErhvervsdrivendeFondDkClass.
				TtiErhvervsdrivendeFondDk.ErhvervsdrivendeFondDkClass = new TtiErhvervsdrivendeFondDk.MetaTtiErhvervsdrivendeFondDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiErhvervsdrivendeFondDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiErhvervsdrivendeFondDk each call.
		        return new TtiErhvervsdrivendeFondDk();
			}
		}
	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiFilialDk : TtiJuridicalPerson
	{
				[System.Runtime.InteropServices.ComVisible(false),
				System.CLSCompliant(false)]
		public new class MetaTtiFilialDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiFilialDk.
			/// </summary>
			public MetaTtiFilialDk()
			{
				FInstanceTypeHandle = typeof(TtiFilialDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiFilialDk()
			{
				// The helper is kept in TtiFilialDk.FilialDkClass.
				TtiFilialDk.FilialDkClass = new TtiFilialDk.MetaTtiFilialDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiFilialDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiFilialDk each call.
		        return new TtiFilialDk();
			}
		}
	}
	
	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiFondSelvejendeInstitutionDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiFondSelvejendeInstitutionDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiFondSelvejendeInstitutionDk.
			/// </summary>
			public MetaTtiFondSelvejendeInstitutionDk()
			{
				FInstanceTypeHandle = typeof(TtiFondSelvejendeInstitutionDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiFondSelvejendeInstitutionDk()
			{
				// The helper is kept in TtiFondSelvejendeInstitutionDk.FondSelvejendeInstitutionDkClass.
				TtiFondSelvejendeInstitutionDk.FondSelvejendeInstitutionDkClass = new TtiFondSelvejendeInstitutionDk.MetaTtiFondSelvejendeInstitutionDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiFondSelvejendeInstitutionDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiFondSelvejendeInstitutionDk each call.
		        return new TtiFondSelvejendeInstitutionDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiForeningMedBegraensetAnsvarDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiForeningMedBegraensetAnsvarDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiForeningMedBegraensetAnsvarDk.
			/// </summary>
			public MetaTtiForeningMedBegraensetAnsvarDk()
			{
				FInstanceTypeHandle = typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiForeningMedBegraensetAnsvarDk()
			{
				// The helper is kept in TtiForeningMedBegraensetAnsvarDk.ForeningMedBegraensetAnsvarDkClass.
				TtiForeningMedBegraensetAnsvarDk.ForeningMedBegraensetAnsvarDkClass = new TtiForeningMedBegraensetAnsvarDk.MetaTtiForeningMedBegraensetAnsvarDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new instance each call.
		        return new TtiForeningMedBegraensetAnsvarDk();
			}
		}

	}

	/// <summary>
	/// Adds only its helper on top of TtiJuridicalPerson.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiFrivilligForeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiFrivilligForeningDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiFrivilligForeningDk.
			/// </summary>
			public MetaTtiFrivilligForeningDk()
			{
				FInstanceTypeHandle = typeof(TtiFrivilligForeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiFrivilligForeningDk()
			{
				// The helper is kept in TtiFrivilligForeningDk.FrivilligForeningDkClass.
				TtiFrivilligForeningDk.FrivilligForeningDkClass = new TtiFrivilligForeningDk.MetaTtiFrivilligForeningDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiFrivilligForeningDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiFrivilligForeningDk each call.
		        return new TtiFrivilligForeningDk();
			}
		}
	}
 
	/// <summary>
	/// Last kind declared in the namespace; it follows the same juridical helper pattern as the
	/// Danish kinds before it.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiInteressentskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class MetaTtiInteressentskabDk : TtiJuridicalPerson.MetaTtiJuridicalPerson
		{
			/// <summary>
			/// Builds a helper describing TtiInteressentskabDk.
			/// </summary>
			public MetaTtiInteressentskabDk()
			{
				FInstanceTypeHandle = typeof(TtiInteressentskabDk).TypeHandle;
				
				// The parent is read at construction time, so this helper keeps whatever the base
				// helper's Instance held at that moment.
				FClassParent = TtiJuridicalPerson.MetaTtiJuridicalPerson.Instance;
			}

			static MetaTtiInteressentskabDk()
			{
				// The helper is kept in TtiInteressentskabDk.InteressentskabDkClass.
				TtiInteressentskabDk.InteressentskabDkClass = new TtiInteressentskabDk.MetaTtiInteressentskabDk();
                // Forces the outer initializer after the field assignment above.
                RuntimeHelpers.RunClassConstructor(typeof(TtiInteressentskabDk).TypeHandle);
			}

			public override System.Object Create()
			{
		        // Returns a new TtiInteressentskabDk each call.
		        return new TtiInteressentskabDk();
			}
		}
	}
}
