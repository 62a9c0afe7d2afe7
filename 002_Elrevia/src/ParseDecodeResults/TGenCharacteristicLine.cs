/*
 * Pairs a prefix string with a TGenCharacteristicType value in one internal record.
 */
using System;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using DecodeResultTypes.Units;
using PersistDecodeResults.Units;
using TruCheckUtils.Units;
using Elrevia.Delphi;

namespace ParseDecodeResults
{
internal struct TGenCharacteristicLine
		{
			public  String PrefixString;
			public  TGenCharacteristicType GCType;
		}
}
