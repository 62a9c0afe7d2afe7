// The laser remote's unit converter (CUnitConvert), missing from the tree.
using System;

namespace TruCheckRemote.TruCheckUSBLaser
{
	/// <summary>
	/// Converts lengths between units of measure by code: 0 nm, 1 µm, 2 mm, 3 cm, 4 m, 5 mil, 6 inch
	/// (RemoteLaser passes its positions in inches, code 6). An unknown code gives Double.MaxValue.
	/// </summary>
	public class CUnitConvert : IDisposable
	{
		public const int UOM_INCH = 6;

		private static readonly double[] metersPerUnit = { 1e-9, 1e-6, 1e-3, 1e-2, 1.0, 25.4e-6, 25.4e-3 };

		public double mConvert(double value, int fromUOM, int toUOM)
		{
			if (fromUOM < 0 || fromUOM >= metersPerUnit.Length || toUOM < 0 || toUOM >= metersPerUnit.Length)
			{
				return Double.MaxValue;
			}
			return value * metersPerUnit[fromUOM] / metersPerUnit[toUOM];
		}

		public void Dispose()
		{
		}
	}
}
