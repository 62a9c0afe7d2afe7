// The key ratio row attribute of unit KeyRatioRowAttributeUnit (not in the tree), guid
// {14CAAB61-5005-4C5F-BF7D-D72C7C922C58}: which key ratio item a row feeds; its setting on a visual row manager holds the
// key ratio model manager the column reads.
using Elrevia.Delphi;

namespace KeyRatioRowAttributeUnit
{
	[TUnitName("KeyRatioRowAttributeUnit")]
	public partial class TKeyRatioRowAttributeSetting : RowAttributeUnit.IRowAttributeSetting
	{
		public const string KeyRatioRowAttributeId = "{14CAAB61-5005-4C5F-BF7D-D72C7C922C58}";

		public string ID { get { return KeyRatioRowAttributeId; } }
		public object GetInstance() { return this; }

		public KeyRatioModelManagerClassUnit.TKeyRatioModelManager KeyRatioModelManager { get; private set; }
		public void SetKeyRatioModelManager(KeyRatioModelManagerClassUnit.TKeyRatioModelManager aManager) { KeyRatioModelManager = aManager; }
	}
}
