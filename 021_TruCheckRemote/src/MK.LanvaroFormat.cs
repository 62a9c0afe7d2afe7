/*
 * Holds identification data for a unit as a serializable class: four ushort part and revision
 * numbers plus two dates. The dates are kept as long values from DateTime.ToBinary and are
 * converted back in the property getters. The constructor zeroes the numbers and gives both dates
 * one fixed default.
 */
using System;
using System.Windows.Forms;

namespace TruCheckRemote
{
	[Serializable]
	public class IDMetrics
	{
		long uniqueID;
		long dateOfFirstUse;
		long dateOfManufacture;

		ushort mainPCA;
		ushort assembly;
		ushort mainPCARev;
		ushort assemblyRev;
		
		string serialNumber;
        
		public IDMetrics()
		{
			uniqueID = 0;
			mainPCA = 0;
			assembly = 0;
			mainPCARev = 0;
			assemblyRev = 0;

			serialNumber = "Unknown";
			
			// ToBinary packs the ticks and the DateTimeKind into one long, so FromBinary in the
			// getters returns the same value and kind.
			dateOfFirstUse = (new DateTime(1990, 1, 1)).ToBinary();
			dateOfManufacture = (new DateTime(1990, 1, 1)).ToBinary();
		}

		public string SerialNumber 
		{
			get 
			{
				return "";
			}
			set 
			{}
		}


		public string UniqueID
		{
			get { return ""; }
		}

		public DateTime DateOfFirstUse
		{
			get { return DateTime.FromBinary(dateOfFirstUse);}
			set { dateOfFirstUse = value.ToBinary();}
		}

		public DateTime DateOfManufacture
		{
			get { return DateTime.FromBinary(dateOfManufacture);}
			set { dateOfManufacture = value.ToBinary();}
		}

		public ushort MainPCA
		{
			get { return mainPCA; }
			set { mainPCA = value; }
		}

		public ushort Assembly
		{
			get { return assembly; }
			set { assembly = value; }
		}

		public ushort MainPCARev
		{
			get { return mainPCARev; }
			set { mainPCARev = value; }
		}
		
		public ushort AssemblyRev
		{
			get { return assemblyRev; }
			set { assemblyRev = value; }
		}
	}//end class IDMetrics
}//end namespace
