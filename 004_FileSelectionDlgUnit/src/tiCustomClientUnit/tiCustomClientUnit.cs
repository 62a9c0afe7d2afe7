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
	/// Every kind in this file carries the same unit name. A new kind added here should use the
	/// same attribute value.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiSoleProprietorship : TtiJuridicalPerson
	{
		/// <summary>
		/// The "new" modifier hides the nested helper of the base class. Code that names
		/// TtiSoleProprietorship.ba gets this class, while code that names TtiJuridicalPerson.an
		/// still gets the base helper.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class ba : TtiJuridicalPerson.an
		{
			public ba()
			{
				// The handle must name the outer class exactly. If this block is copied for a new
				// client kind and the typeof is left unchanged, the helper reports the wrong type
				// while the factory below still builds the right one.
				FInstanceTypeHandle = typeof(TtiSoleProprietorship).TypeHandle;
				
				// The parent is read from TtiJuridicalPerson.an.ik when each helper instance is
				// constructed, not when it is later used. Whatever that field holds at this moment
				// is what this helper keeps.
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static ba()
			{
				// The static constructor runs at most once, before the first "new ba()" or the
				// first use of a static member of ba. It stores one shared helper in
				// TtiSoleProprietorship.iy, so that field holds this helper only after ba has been
				// touched.
				TtiSoleProprietorship.iy = new TtiSoleProprietorship.ba();
                // RunClassConstructor runs the static constructor of TtiSoleProprietorship if it
                // has not run yet, and does nothing if it has. The outer type is therefore
                // initialised as soon as its helper is. Keep this after the assignment above so
                // that the two always happen in the same order.
                RuntimeHelpers.RunClassConstructor(typeof(TtiSoleProprietorship).TypeHandle);
			}

			/// <summary>
			/// Each call returns a new TtiSoleProprietorship, never a shared instance and never
			/// null. The return type is object, so callers cast to the client type they need.
			/// </summary>
			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiSoleProprietorship();
			}
		}

	}

	/// <summary>
	/// Limited partnership derives from TtiPartnership, not directly from TtiJuridicalPerson. Its
	/// helper therefore records TtiPartnership.az.ix as its parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiLimitedPartnership : TtiPartnership
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bb : TtiPartnership.az
		{
			public bb()
			{
				FInstanceTypeHandle = typeof(TtiLimitedPartnership).TypeHandle;
				
				// The parent here comes from TtiPartnership.az.ix. This differs from the sibling
				// kinds, which all use TtiJuridicalPerson.an.ik.
				FClassParent = TtiPartnership.az.ix;
			}

			static bb()
			{
				// Sets TtiLimitedPartnership.iz, the static field of this kind, before the outer
				// type's class constructor is forced below.
				TtiLimitedPartnership.iz = new TtiLimitedPartnership.bb();
                RuntimeHelpers.RunClassConstructor(typeof(TtiLimitedPartnership).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        // Returns a new TtiLimitedPartnership on every call.
		        return new TtiLimitedPartnership();
			}
		}

	}

	/// <summary>
	/// A Swedish entity kind that follows the same helper pattern as TtiSoleProprietorship. Only
	/// the outer type, the static field and the created instance differ.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiEnkeltBolag : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bc : TtiJuridicalPerson.an
		{
			public bc()
			{
				FInstanceTypeHandle = typeof(TtiEnkeltBolag).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bc()
			{
				// Stores the helper in TtiEnkeltBolag.ja. Each kind writes its own distinct static
				// field, so helpers of different kinds never overwrite each other.
				TtiEnkeltBolag.ja = new TtiEnkeltBolag.bc();
                RuntimeHelpers.RunClassConstructor(typeof(TtiEnkeltBolag).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiEnkeltBolag();
			}
		}

	}

	/// <summary>
	/// Same helper pattern, with TtiJuridicalPerson.an.ik as the recorded parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiRegistreratTrossamfund : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bd : TtiJuridicalPerson.an
		{
			public bd()
			{
				FInstanceTypeHandle = typeof(TtiRegistreratTrossamfund).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bd()
			{
				// The helper is kept in TtiRegistreratTrossamfund.jb.
				TtiRegistreratTrossamfund.jb = new TtiRegistreratTrossamfund.bd();
                RuntimeHelpers.RunClassConstructor(typeof(TtiRegistreratTrossamfund).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiRegistreratTrossamfund();
			}
		}

	}

	/// <summary>
	/// Same helper pattern, with TtiJuridicalPerson.an.ik as the recorded parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiBostadsrattsforening : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class be : TtiJuridicalPerson.an
		{
			public be()
			{
				FInstanceTypeHandle = typeof(TtiBostadsrattsforening).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static be()
			{
				// The helper is kept in TtiBostadsrattsforening.jc.
				TtiBostadsrattsforening.jc = new TtiBostadsrattsforening.be();
                RuntimeHelpers.RunClassConstructor(typeof(TtiBostadsrattsforening).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiBostadsrattsforening();
			}
		}

	}

	/// <summary>
	/// Same helper pattern, with TtiJuridicalPerson.an.ik as the recorded parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiKommunOrkommunalforbund : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bf : TtiJuridicalPerson.an
		{
			public bf()
			{
				FInstanceTypeHandle = typeof(TtiKommunOrkommunalforbund).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bf()
			{
				// The helper is kept in TtiKommunOrkommunalforbund.jd.
				TtiKommunOrkommunalforbund.jd = new TtiKommunOrkommunalforbund.bf();
                RuntimeHelpers.RunClassConstructor(typeof(TtiKommunOrkommunalforbund).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiKommunOrkommunalforbund();
			}
		}

	}

	/// <summary>
	/// Private person derives from TtiNaturalPerson. Its helper extends TtiNaturalPerson.av and
	/// records TtiNaturalPerson.av.it as its parent, not the juridical helper.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiPrivatePerson : TtiNaturalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bg : TtiNaturalPerson.av
		{
			public bg()
			{
				FInstanceTypeHandle = typeof(TtiPrivatePerson).TypeHandle;
				
				// Natural-person kinds take their parent from TtiNaturalPerson.av.it.
				// TtiPrivatpersonDk does the same.
				FClassParent = TtiNaturalPerson.av.it;
			}

			static bg()
			{
				// The helper is kept in TtiPrivatePerson.je.
				TtiPrivatePerson.je = new TtiPrivatePerson.bg();
                RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatePerson).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        // Returns a new TtiPrivatePerson on every call.
		        return new TtiPrivatePerson();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiJointStockCompany.jf.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiJointStockCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bh : TtiJuridicalPerson.an
		{
			public bh()
			{
				FInstanceTypeHandle = typeof(TtiJointStockCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bh()
			{
				TtiJointStockCompany.jf = new TtiJointStockCompany.bh();
                RuntimeHelpers.RunClassConstructor(typeof(TtiJointStockCompany).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiJointStockCompany();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiTradingCompany.jg.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiTradingCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bi : TtiJuridicalPerson.an
		{
			public bi()
			{
				FInstanceTypeHandle = typeof(TtiTradingCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bi()
			{
				TtiTradingCompany.jg = new TtiTradingCompany.bi();
                RuntimeHelpers.RunClassConstructor(typeof(TtiTradingCompany).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiTradingCompany();
			}
		}
	}
	 
    /// <summary>
    /// Despite its name, this kind derives from TtiJuridicalPerson and not from
    /// TtiSoleProprietorship. Code that checks for TtiSoleProprietorship does not match it.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiSoleProprietorshipNo : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bj : TtiJuridicalPerson.an
		{
			public bj()
			{
				FInstanceTypeHandle = typeof(TtiSoleProprietorshipNo).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bj()
			{
				// The helper is kept in TtiSoleProprietorshipNo.jh.
				TtiSoleProprietorshipNo.jh = new TtiSoleProprietorshipNo.bj();
                RuntimeHelpers.RunClassConstructor(typeof(TtiSoleProprietorshipNo).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiSoleProprietorshipNo();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiFoundationOrEndowmentOrFund.ji.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiFoundationOrEndowmentOrFund : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bk : TtiJuridicalPerson.an
		{
			public bk()
			{
				FInstanceTypeHandle = typeof(TtiFoundationOrEndowmentOrFund).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bk()
			{
				TtiFoundationOrEndowmentOrFund.ji = new TtiFoundationOrEndowmentOrFund.bk();
                RuntimeHelpers.RunClassConstructor(typeof(TtiFoundationOrEndowmentOrFund).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiFoundationOrEndowmentOrFund();
			}
		}
	}

    /// <summary>
    /// Unlike TtiLimitedPartnership, this kind derives directly from TtiJuridicalPerson. Its parent
    /// is an.ik, not az.ix, and a check for TtiPartnership does not match it.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiLimitedPartnershipNo : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bl : TtiJuridicalPerson.an
		{
			public bl()
			{
				FInstanceTypeHandle = typeof(TtiLimitedPartnershipNo).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bl()
			{
				// The helper is kept in TtiLimitedPartnershipNo.jj.
				TtiLimitedPartnershipNo.jj = new TtiLimitedPartnershipNo.bl();
                RuntimeHelpers.RunClassConstructor(typeof(TtiLimitedPartnershipNo).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiLimitedPartnershipNo();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiVoluntaryAssociation.jk.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiVoluntaryAssociation : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bm : TtiJuridicalPerson.an
		{
			public bm()
			{
				FInstanceTypeHandle = typeof(TtiVoluntaryAssociation).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bm()
			{
				TtiVoluntaryAssociation.jk = new TtiVoluntaryAssociation.bm();
                RuntimeHelpers.RunClassConstructor(typeof(TtiVoluntaryAssociation).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiVoluntaryAssociation();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiEconomicAssociation.jl.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiEconomicAssociation : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bn : TtiJuridicalPerson.an
		{
			public bn()
			{
				FInstanceTypeHandle = typeof(TtiEconomicAssociation).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bn()
			{
				TtiEconomicAssociation.jl = new TtiEconomicAssociation.bn();
                RuntimeHelpers.RunClassConstructor(typeof(TtiEconomicAssociation).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiEconomicAssociation();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in
    /// TtiGeneralPartnershipWithSharedResponsibility.jm.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiGeneralPartnershipWithSharedResponsibility : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bo : TtiJuridicalPerson.an
		{
			public bo()
			{
				FInstanceTypeHandle = typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bo()
			{
				TtiGeneralPartnershipWithSharedResponsibility.jm = new TtiGeneralPartnershipWithSharedResponsibility.bo();
                RuntimeHelpers.RunClassConstructor(typeof(TtiGeneralPartnershipWithSharedResponsibility).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiGeneralPartnershipWithSharedResponsibility();
			}
		}
	}
 
    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiPublicLimitedCompany.jn.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiPublicLimitedCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bp : TtiJuridicalPerson.an
		{
			public bp()
			{
				FInstanceTypeHandle = typeof(TtiPublicLimitedCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bp()
			{
				TtiPublicLimitedCompany.jn = new TtiPublicLimitedCompany.bp();
                RuntimeHelpers.RunClassConstructor(typeof(TtiPublicLimitedCompany).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiPublicLimitedCompany();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in
    /// TtiNorwegianRegisteredForeignCompany.jo.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiNorwegianRegisteredForeignCompany : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bq : TtiJuridicalPerson.an
		{
			public bq()
			{
				FInstanceTypeHandle = typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bq()
			{
				TtiNorwegianRegisteredForeignCompany.jo = new TtiNorwegianRegisteredForeignCompany.bq();
                RuntimeHelpers.RunClassConstructor(typeof(TtiNorwegianRegisteredForeignCompany).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiNorwegianRegisteredForeignCompany();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiResidentialCondominium.jp.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiResidentialCondominium : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class br : TtiJuridicalPerson.an
		{
			public br()
			{
				FInstanceTypeHandle = typeof(TtiResidentialCondominium).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static br()
			{
				TtiResidentialCondominium.jp = new TtiResidentialCondominium.br();
                RuntimeHelpers.RunClassConstructor(typeof(TtiResidentialCondominium).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiResidentialCondominium();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiHousingCooperative.jq.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiHousingCooperative : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bs : TtiJuridicalPerson.an
		{
			public bs()
			{
				FInstanceTypeHandle = typeof(TtiHousingCooperative).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bs()
			{
				TtiHousingCooperative.jq = new TtiHousingCooperative.bs();
                RuntimeHelpers.RunClassConstructor(typeof(TtiHousingCooperative).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiHousingCooperative();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiHousingAssociation.jr.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiHousingAssociation : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bt : TtiJuridicalPerson.an
		{
			public bt()
			{
				FInstanceTypeHandle = typeof(TtiHousingAssociation).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bt()
			{
				TtiHousingAssociation.jr = new TtiHousingAssociation.bt();
                RuntimeHelpers.RunClassConstructor(typeof(TtiHousingAssociation).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiHousingAssociation();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiPublicEnterprise.js.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiPublicEnterprise : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bu : TtiJuridicalPerson.an
		{
			public bu()
			{
				FInstanceTypeHandle = typeof(TtiPublicEnterprise).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bu()
			{
				TtiPublicEnterprise.js = new TtiPublicEnterprise.bu();
                RuntimeHelpers.RunClassConstructor(typeof(TtiPublicEnterprise).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiPublicEnterprise();
			}
		}
	}

    /// <summary>
    /// Same juridical helper pattern, with the helper stored in TtiOtherLegalPerson.jt.
    /// </summary>
    [TUnitName("tiCustomClientUnit")]
	public class TtiOtherLegalPerson : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bv : TtiJuridicalPerson.an
		{
			public bv()
			{
				FInstanceTypeHandle = typeof(TtiOtherLegalPerson).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bv()
			{
				TtiOtherLegalPerson.jt = new TtiOtherLegalPerson.bv();
                RuntimeHelpers.RunClassConstructor(typeof(TtiOtherLegalPerson).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiOtherLegalPerson();
			}
		}
	}

	/// <summary>
	/// Danish private person. Like TtiPrivatePerson, it derives from TtiNaturalPerson and uses
	/// av.it as its parent.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiPrivatpersonDk : TtiNaturalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bw : TtiNaturalPerson.av
		{
			public bw()
			{
				FInstanceTypeHandle = typeof(TtiPrivatpersonDk).TypeHandle;
				
				FClassParent = TtiNaturalPerson.av.it;
			}

			static bw()
			{
				// The helper is kept in TtiPrivatpersonDk.ju.
				TtiPrivatpersonDk.ju = new TtiPrivatpersonDk.bw();
                RuntimeHelpers.RunClassConstructor(typeof(TtiPrivatpersonDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiPrivatpersonDk();
			}
		}

	}

	/// <summary>
	/// The Danish juridical kinds from here on all follow the TtiJuridicalPerson.an pattern. Each
	/// one writes its own static field.
	/// </summary>
	[TUnitName("tiCustomClientUnit")]
	public class TtiAktieselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bx : TtiJuridicalPerson.an
		{
			public bx()
			{
				FInstanceTypeHandle = typeof(TtiAktieselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bx()
			{
				// The helper is kept in TtiAktieselskabDk.jv.
				TtiAktieselskabDk.jv = new TtiAktieselskabDk.bx();
                RuntimeHelpers.RunClassConstructor(typeof(TtiAktieselskabDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiAktieselskabDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsboligforeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class bz : TtiJuridicalPerson.an
		{
			public bz()
			{
				FInstanceTypeHandle = typeof(TtiAndelsboligforeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static bz()
			{
				// The helper is kept in TtiAndelsboligforeningDk.jw.
				TtiAndelsboligforeningDk.jw = new TtiAndelsboligforeningDk.bz();
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsboligforeningDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiAndelsboligforeningDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsmejeriDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class ca : TtiJuridicalPerson.an
		{
			public ca()
			{
				FInstanceTypeHandle = typeof(TtiAndelsmejeriDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static ca()
			{
				// The helper is kept in TtiAndelsmejeriDk.jx.
				TtiAndelsmejeriDk.jx = new TtiAndelsmejeriDk.ca();
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsmejeriDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiAndelsmejeriDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cb : TtiJuridicalPerson.an
		{
			public cb()
			{
				FInstanceTypeHandle = typeof(TtiAndelsselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cb()
			{
				// The helper is kept in TtiAndelsselskabDk.jy.
				TtiAndelsselskabDk.jy = new TtiAndelsselskabDk.cb();
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiAndelsselskabDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiAndelsselskabMedBegraensetAnsvarDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cc : TtiJuridicalPerson.an
		{
			public cc()
			{
				FInstanceTypeHandle = typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cc()
			{
				// The helper is kept in TtiAndelsselskabMedBegraensetAnsvarDk.jz.
				TtiAndelsselskabMedBegraensetAnsvarDk.jz = new TtiAndelsselskabMedBegraensetAnsvarDk.cc();
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndelsselskabMedBegraensetAnsvarDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiAndelsselskabMedBegraensetAnsvarDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiAndenForeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cd : TtiJuridicalPerson.an
		{
			public cd()
			{
				FInstanceTypeHandle = typeof(TtiAndenForeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cd()
			{
				// The helper is kept in TtiAndenForeningDk.ka.
				TtiAndenForeningDk.ka = new TtiAndenForeningDk.cd();
                RuntimeHelpers.RunClassConstructor(typeof(TtiAndenForeningDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiAndenForeningDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiAnpartsselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class ce : TtiJuridicalPerson.an
		{
			public ce()
			{
				FInstanceTypeHandle = typeof(TtiAnpartsselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static ce()
			{
				// The helper is kept in TtiAnpartsselskabDk.kb.
				TtiAnpartsselskabDk.kb = new TtiAnpartsselskabDk.ce();
                RuntimeHelpers.RunClassConstructor(typeof(TtiAnpartsselskabDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiAnpartsselskabDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiBrugsforeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cf : TtiJuridicalPerson.an
		{
			public cf()
			{
				FInstanceTypeHandle = typeof(TtiBrugsforeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cf()
			{
				// The helper is kept in TtiBrugsforeningDk.kc.
				TtiBrugsforeningDk.kc = new TtiBrugsforeningDk.cf();
                RuntimeHelpers.RunClassConstructor(typeof(TtiBrugsforeningDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiBrugsforeningDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiEnergiselskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cg : TtiJuridicalPerson.an
		{
			public cg()
			{
				FInstanceTypeHandle = typeof(TtiEnergiselskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cg()
			{
				// The helper is kept in TtiEnergiselskabDk.kd.
				TtiEnergiselskabDk.kd = new TtiEnergiselskabDk.cg();
                RuntimeHelpers.RunClassConstructor(typeof(TtiEnergiselskabDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiEnergiselskabDk();
			}
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiEnkeltmandsvirksomhedDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class ch : TtiJuridicalPerson.an
		{
			public ch()
			{
				FInstanceTypeHandle = typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static ch()
			{
				// The helper is kept in TtiEnkeltmandsvirksomhedDk.ke.
				TtiEnkeltmandsvirksomhedDk.ke = new TtiEnkeltmandsvirksomhedDk.ch();
                RuntimeHelpers.RunClassConstructor(typeof(TtiEnkeltmandsvirksomhedDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiEnkeltmandsvirksomhedDk();
			}
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiErhvervsdrivendeFondDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class ci : TtiJuridicalPerson.an
		{
			public ci()
			{
				FInstanceTypeHandle = typeof(TtiErhvervsdrivendeFondDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static ci()
			{
				// The helper is kept in TtiErhvervsdrivendeFondDk.kf.
				TtiErhvervsdrivendeFondDk.kf = new TtiErhvervsdrivendeFondDk.ci();
                RuntimeHelpers.RunClassConstructor(typeof(TtiErhvervsdrivendeFondDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiErhvervsdrivendeFondDk();
			}
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiFilialDk : TtiJuridicalPerson
	{
				[System.Runtime.InteropServices.ComVisible(false),
				System.CLSCompliant(false)]
		public new class cj : TtiJuridicalPerson.an
		{
			public cj()
			{
				FInstanceTypeHandle = typeof(TtiFilialDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cj()
			{
				// The helper is kept in TtiFilialDk.kg.
				TtiFilialDk.kg = new TtiFilialDk.cj();
                RuntimeHelpers.RunClassConstructor(typeof(TtiFilialDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiFilialDk();
			}
		}
	}
	
	[TUnitName("tiCustomClientUnit")]
	public class TtiFondSelvejendeInstitutionDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class ck : TtiJuridicalPerson.an
		{
			public ck()
			{
				FInstanceTypeHandle = typeof(TtiFondSelvejendeInstitutionDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static ck()
			{
				// The helper is kept in TtiFondSelvejendeInstitutionDk.kh.
				TtiFondSelvejendeInstitutionDk.kh = new TtiFondSelvejendeInstitutionDk.ck();
                RuntimeHelpers.RunClassConstructor(typeof(TtiFondSelvejendeInstitutionDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiFondSelvejendeInstitutionDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiForeningMedBegraensetAnsvarDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cl : TtiJuridicalPerson.an
		{
			public cl()
			{
				FInstanceTypeHandle = typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cl()
			{
				// The helper is kept in TtiForeningMedBegraensetAnsvarDk.ki.
				TtiForeningMedBegraensetAnsvarDk.ki = new TtiForeningMedBegraensetAnsvarDk.cl();
                RuntimeHelpers.RunClassConstructor(typeof(TtiForeningMedBegraensetAnsvarDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiForeningMedBegraensetAnsvarDk();
			}
		}

	}

	[TUnitName("tiCustomClientUnit")]
	public class TtiFrivilligForeningDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cm : TtiJuridicalPerson.an
		{
			public cm()
			{
				FInstanceTypeHandle = typeof(TtiFrivilligForeningDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cm()
			{
				// The helper is kept in TtiFrivilligForeningDk.kj.
				TtiFrivilligForeningDk.kj = new TtiFrivilligForeningDk.cm();
                RuntimeHelpers.RunClassConstructor(typeof(TtiFrivilligForeningDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        return new TtiFrivilligForeningDk();
			}
		}
	}
 
	[TUnitName("tiCustomClientUnit")]
	public class TtiInteressentskabDk : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false),
		System.CLSCompliant(false)]
		public new class cn : TtiJuridicalPerson.an
		{
			public cn()
			{
				FInstanceTypeHandle = typeof(TtiInteressentskabDk).TypeHandle;
				
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static cn()
			{
				// The helper is kept in TtiInteressentskabDk.kk.
				TtiInteressentskabDk.kk = new TtiInteressentskabDk.cn();
                RuntimeHelpers.RunClassConstructor(typeof(TtiInteressentskabDk).TypeHandle);
			}

			public override System.Object __n44d8890f883820620ec58307()
			{
		        // Returns a new TtiInteressentskabDk on every call, like every other factory in
		        // this file.
		        return new TtiInteressentskabDk();
			}
		}
	}
}
