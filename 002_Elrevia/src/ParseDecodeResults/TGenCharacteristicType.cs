/*
 * Internal byte enum of general decode characteristics, from matrix size through minimum
 * reflectance difference, with values 0 to 13.
 */
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.Units;

namespace ParseDecodeResults
{
	internal enum TGenCharacteristicType : byte
	{
		MatrixSize = 0x0,
		HorizontalBWG = 0x1,
		VerticalBWG = 0x2,
		EncodedCharacters = 0x3,
		TotalCodewords = 0x4,
		DataCodewords = 0x5,
		ErrorCorrectionBudget = 0x6,
		ErrorsCorrected = 0x7,
		ErrorCapacityUsed = 0x8,
		ErrorCorrectionType = 0x9,
		ImageIs = 0xa,
		NominalXDim = 0xb,
		ContrastUniformity = 0xc,
		MinReflectanceDiff = 0xd,
		/// <summary>
		/// Value 14, placed after every real characteristic.
		/// </summary>
		NoItem = 0xe
	}
}
