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
		public class am : __na21253d601aa31a4612b438b
		{
			public static am ij;

			public am()
			{
				FInstanceTypeHandle = typeof(TtiCustomClient).TypeHandle;
			}

			static am()
			{
				ij = new am();
				RuntimeHelpers.RunClassConstructor(typeof(TtiCustomClient).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307()
			{
				return new TtiCustomClient();
			}
		}

		/// <summary>The class references of the client kinds, one per kind (set by each kind's reference class).</summary>
		public static __na21253d601aa31a4612b438b iy, iz, ja, jb, jc, jd, je, jf, jg, jh, ji, jj, jk, jl, jm, jn, jo, jp, jq, jr, js, jt, ju, jv, jw, jx, jy, jz, ka, kb, kc, kd, ke, kf, kg, kh, ki, kj, kk;

		public void Free()
		{
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public partial class TtiJuridicalPerson : TtiCustomClient
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class an : TtiCustomClient.am
		{
			public static an ik;

			public an()
			{
				FInstanceTypeHandle = typeof(TtiJuridicalPerson).TypeHandle;
				FClassParent = TtiCustomClient.am.ij;
			}

			static an()
			{
				ik = new an();
				RuntimeHelpers.RunClassConstructor(typeof(TtiJuridicalPerson).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307()
			{
				return new TtiJuridicalPerson();
			}
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public partial class TtiNaturalPerson : TtiCustomClient
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class av : TtiCustomClient.am
		{
			public static av it;

			public av()
			{
				FInstanceTypeHandle = typeof(TtiNaturalPerson).TypeHandle;
				FClassParent = TtiCustomClient.am.ij;
			}

			static av()
			{
				it = new av();
				RuntimeHelpers.RunClassConstructor(typeof(TtiNaturalPerson).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307()
			{
				return new TtiNaturalPerson();
			}
		}
	}

	[TUnitName("tiCustomClientUnit")]
	public partial class TtiPartnership : TtiJuridicalPerson
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class az : TtiJuridicalPerson.an
		{
			public static az ix;

			public az()
			{
				FInstanceTypeHandle = typeof(TtiPartnership).TypeHandle;
				FClassParent = TtiJuridicalPerson.an.ik;
			}

			static az()
			{
				ix = new az();
				RuntimeHelpers.RunClassConstructor(typeof(TtiPartnership).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307()
			{
				return new TtiPartnership();
			}
		}
	}
}
