// The scale parameters of TScaleUtils.ScaleImageList (the unit's local record; not in the tree).
namespace ScaleUtilsUnit
{
	internal partial struct ScaleInfo
	{
		public int NoOfStateImages;
		public double ScaleRatio;
	}
}
