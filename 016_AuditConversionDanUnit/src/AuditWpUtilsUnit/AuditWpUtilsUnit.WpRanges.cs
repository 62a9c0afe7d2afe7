/*
 * Maps word-processor models to fixed bands of integer identifiers and uses those bands to find,
 * classify, delete and inspect the models held by an audit storage unit's model manager.
 * GetRange(TWpRange) turns a range kind into an inclusive start/end pair in TWpRangeRec, and every
 * other method goes through that pair's InRange test. The first four bands each span 1000
 * identifiers from 0 to 3999. Year-dependent models start at 4000, with one band of 1000 per year
 * index. Reading a model's attribute through UseOnlyInCnv_GetAttribute adds the attribute to the
 * model if it is missing, so the lookups here can change the models they visit.
 */
#pragma warning disable 109, 114, 219, 429, 168, 162

namespace AuditWpUtilsUnit
{
	using System;
	using System.Runtime.InteropServices;
	
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.VclRtl;
	
	using AdmObjAccUnit;
	using AuditAppConstantsUnit;
	using AuditAppIsUnit;
	using AuditFunctionPlannerUnit;
	using AuditStorageUnit;
	using BaseAppStorageUnit;
	using ContactNoteUnit;
	using CraftFirmManagerUnit;
	using DocIdUnit;
	using DocumentGeneratorClassesUnit;
	using CYVEVIAExchangeXmlHelperTypesUnit;
	using CyveviaExchangeUnit;
	using CYVEVIAModelManagerUnit;
	using OwnReportTypesUnit;
	using PrintOwnReportUnit;
	using ReSimpleTypesUnit;
	using ReTypes;
	using ReTypesIs;
	using ReUtils;
	using ReWordProcessorAttributeUnit;
	using ServerConnectionUnit;
	using StateConstConstantsUnit;
	using VersionUnit;
	using WordProcessorAttributes;
	using WordProcessorModelUnit;
	using WpSelectionListUnit;
	using XmlIs;
	
	public partial class TWpUtils//(System.Object)
	{
		/// <summary>
		/// Returns the first model, in manager order, whose identifier falls in the requested band
		/// and whose attribute's FMallDocIdGuid matches Guid by ordinal comparison, or null if
		/// there is none. The attribute is fetched before the range test, so every model visited up
		/// to the match gains the attribute if it lacked one.
		/// </summary>
		internal static TWordProcessorModel FindWpModelInRange(TBaseAppStorageUnit AppStorageUnit, string Guid, TWpRange WpRange, int YearIndex = 0)
		{
			TWordProcessorModel @result = default(TWordProcessorModel);
			int I = 0;
			TReWordProcessorAttribute Attribute = null;
			TWordProcessorModel Model = null;
			TWpRangeRec Range = new TWpRangeRec();
			Range = TWpUtils.GetRange(WpRange, YearIndex);
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit) AppStorageUnit;
			for (int _stop = (AuditStorageUnit.WpModelManager.ModelsCount - 1), I_ = 0; I_ <= _stop; I_++)
			{
				I = I_;
				Model = AuditStorageUnit.WpModelManager[I];
				Attribute = TWpUtils.UseOnlyInCnv_GetAttribute(Model);
				if ((Range.InRange(Model) && string.CompareOrdinal(Attribute.FMallDocIdGuid.Get(), Guid) == 0))
				{
					@result = Model;
					break;
				}
			}
			return @result;
		}
		
		internal static TWpRangeRec GetRange(TWpRange WpRange, int YearIndex = 0)
		{
			TWpRangeRec @result = default(TWpRangeRec);
			switch (WpRange)
			{
				case TWpRange.wprOpenWpMall: 
				{
					@result.Init(0, 999);
					break;
				}
				
				
				case TWpRange.wprMall: 
				{
					@result.Init(1000, 1999);
					break;
				}
				
				
				case TWpRange.wprNotYearDep: 
				{
					@result.Init(2000, 2999);
					break;
				}
				
				
				case TWpRange.wprWithConnect: 
				{
					@result.Init(3000, 3999);
					break;
				}
				
				
				case TWpRange.wprYearDependent: 
				{
					if (YearIndex == -1)
					{
						@result.Init(4000, 6999);
					}
					else
					{
						// Each year index owns 1000 identifiers; for example, YearIndex 2 gives
						// 4000 + 2000 = 6000 to 4000 + 3000 - 1 = 6999. YearIndex -1 instead
						// covers years 0 to 2 together, 4000 to 6999.
						@result.Init(4000 + YearIndex * 1000, 4000 + (1 + YearIndex) * 1000 - 1);
					}
					
					break;
				}
				
			}
			return @result;
		}
		
		/// <summary>
		/// Classifies a model by testing the bands in order and returning the first that contains
		/// its identifier. Because the year-dependent band depends on YearIndex, a year-dependent
		/// model belonging to another year throws, as does any identifier below 0.
		/// </summary>
		internal static TWpRange GetRange(TWordProcessorModel WpModel, int YearIndex = 0)
		{
			TWpRange @result = default(TWpRange);
			if (TWpUtils.GetRange(TWpRange.wprOpenWpMall, YearIndex).InRange(WpModel))
			{
				@result = TWpRange.wprOpenWpMall;
			}
			else if (TWpUtils.GetRange(TWpRange.wprMall, YearIndex).InRange(WpModel))
			{
				@result = TWpRange.wprMall;
			}
			else if (TWpUtils.GetRange(TWpRange.wprNotYearDep, YearIndex).InRange(WpModel))
			{
				@result = TWpRange.wprNotYearDep;
			}
			else if (TWpUtils.GetRange(TWpRange.wprWithConnect, YearIndex).InRange(WpModel))
			{
				@result = TWpRange.wprWithConnect;
			}
			else if (TWpUtils.GetRange(TWpRange.wprYearDependent, YearIndex).InRange(WpModel))
			{
				@result = TWpRange.wprYearDependent;
			}
			else
			{
				throw new Exception("Internal error: TWpUtils.GetRange wrong value");
			}
			return @result;
		}
		
		public static bool UseOnlyInCnv_InRange(TWordProcessorModel WpModel, TWpRange WpRange, int YearIndex = 0)
		{
			bool @result = false;
			@result = TWpUtils.GetRange(WpRange, YearIndex).InRange(WpModel);
			return @result;
		}
		
		public static bool UseOnlyInCnv_IsConnectedToRYear(TWordProcessorModel WpModel)
		{
			bool @result = false;
			// Any identifier of 4000 or above counts, with no upper bound, unlike the
			// year-dependent band from GetRange.
			@result = 4000 <= WpModel.Identifier;
			return @result;
		}
		
		public static int UseOnlyInCnv_GetYearNo(TWordProcessorModel WpModel)
		{
			int @result = 0;
			if (TWpUtils.UseOnlyInCnv_IsConnectedToRYear(WpModel))
			{
				// For example, identifier 5234 gives (5234 - 4000) / 1000 = 1 through integer
				// division.
				@result = (WpModel.Identifier - 4000) / 1000;
			}
			else
			{
				throw new Exception("Wrong identifier " + Elrevia.Vcl.Units.SysUtils.IntToStr(WpModel.Identifier));
			}
			return @result;
		}
		
		/// <summary>
		/// Returns the attribute instance stored under the fixed key string, and creates and
		/// attaches a new one when the model has none. The caller therefore always gets an
		/// attribute back.
		/// </summary>
		public static TReWordProcessorAttribute UseOnlyInCnv_GetAttribute(TWordProcessorModel WpModel)
		{
			TReWordProcessorAttribute @result = null;
			IWordProcessorAttribute Attribute = WpModel.GetAttribute("{FBDEAE1D-93B7-4C18-A04F-E534869127F7}");
			if (Attribute == null)
			{
				Attribute = new TReWordProcessorAttribute();
				WpModel.Attributes.Add(Attribute);
			}
			@result = (TReWordProcessorAttribute) Attribute.GetInstance();
			return @result;
		}
		
		/// <summary>
		/// For each selection entry, deletes at most one model: the first one in the 1000 to 1999
		/// band whose stored GUID matches the entry.
		/// </summary>
		public static void UseOnlyInCnv_DeleteWpTemplate(TBaseAppStorageUnit AppStorageUnit, TWpSelectionList WpSelectionList)
		{
			TWordProcessorModel WpModel = null;
			int I = 0;
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit) AppStorageUnit;
			if (AuditStorageUnit.WpModelManager.ModelsCount > 0)
			{
				for (int _stop = (WpSelectionList.Count() - 1), I_ = 0; I_ <= _stop; I_++)
				{
					I = I_;
					WpModel = TWpUtils.FindWpModelInRange(AppStorageUnit, WpSelectionList[I].Guid, TWpRange.wprMall, 0);
					//  Mall
					if (WpModel != null)
					{
						AuditStorageUnit.WpModelManager.DeleteModel(WpModel.Identifier);
					}
				}
			}
		}
		
		public static void UseOnlyInCnv_DeleteAllWpInRange(TBaseAppStorageUnit AppStorageUnit, TWpRange WpRange, int YearIndex = 0)
		{
			int I = 0;
			TWordProcessorModel Model = null;
			TAuditStorageUnit AuditStorageUnit = (TAuditStorageUnit) AppStorageUnit;
			// Walks from the last index down to 0 so that removing a model does not shift the
			// indices still to be visited.
			for (int _stop = 0, I_ = (AuditStorageUnit.WpModelManager.ModelsCount - 1); I_ >= _stop; I_--)
			{
				I = I_;
				Model = AuditStorageUnit.WpModelManager[I];
				if (TWpUtils.UseOnlyInCnv_InRange(Model, WpRange, YearIndex))
				{
					AuditStorageUnit.WpModelManager.DeleteModel(Model.Identifier);
				}
			}
		}
		
		/// <summary>
		/// Reports whether any model sits in the 1000 to 1999 or 3000 to 3999 band and copies name,
		/// version, file name and template type from the first such model. The version is set to -1
		/// in every part, and the names are cleared, before the search. TemplateType is left
		/// unchanged when no match is found.
		/// </summary>
		[TMethod(0x00000004)]
		public static bool UseOnlyInCnv_WpTemplateExist(WpUtilsKind Self, TBaseAppStorageUnit AppStorageUnit, ref TBuildVersion MallVersion, ref TTemplateType TemplateType, ref string MallName, ref string MallFileName)
		{
			bool @result = false;
			TWordProcessorModel WpTemplate = default(TWordProcessorModel);
			int I = 0;
			TAuditStorageUnit AuditStorageUnit = default(TAuditStorageUnit);
			TReWordProcessorAttribute Att = null;
			MallVersion.Init(-1, -1, -1, -1);
			MallName = "";
			MallFileName = "";
			@result = false;
			I = 0;
			AuditStorageUnit = (TAuditStorageUnit) AppStorageUnit;
			if (AuditStorageUnit != null)
			{
				// The loop ends once a match sets the result or the index passes the last model,
				// so only the first match's values are copied out.
				while (!(@result || I >= AuditStorageUnit.WpModelManager.ModelsCount))
				{
					WpTemplate = AuditStorageUnit.WpModelManager[I];
					if (TWpUtils.UseOnlyInCnv_InRange(WpTemplate, TWpRange.wprMall, 0) || TWpUtils.UseOnlyInCnv_InRange(WpTemplate, TWpRange.wprWithConnect, 0))
					{
						@result = true;
						Att = TWpUtils.UseOnlyInCnv_GetAttribute(WpTemplate);
						MallName = Att.MallName.Get();
						MallVersion = Att.MallVersion;
						MallFileName = Att.MallFileName.Get();
						TemplateType = Att.TemplateType;
					}
					I++;
				}
			}
			return @result;
		}
	}
	
	[StructLayout(LayoutKind.Auto)]
	public struct TWpRangeRec
	{
		public int RangeStart;
		public int RangeEnd;
		
		public void Init(int RangeStart, int RangeEnd)
		{
			this.RangeStart = RangeStart;
			this.RangeEnd = RangeEnd;
		}
		
		public bool InRange(TWordProcessorModel WpModel)
		{
			// Both ends are inclusive: with 1000 to 1999, identifiers 1000 and 1999 are in range
			// and 2000 is not.
			return !(RangeStart > WpModel.Identifier || WpModel.Identifier > RangeEnd);
		}
	}
}
