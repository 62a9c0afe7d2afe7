// The WPF view of a model (TAuditModelManager.CreateWpfView: the import control has no Delphi view) comes from the
// creators registered with TWpfViewFactory: the first creator that takes the model gives the view.
using DataModelTypes;
using ImportControlModelUnit;
using WpfViewFactoryUnit;
using Xunit;

namespace AuditConversionDanUnit.Tests
{
	public class WpfViewFactoryTests
	{
		class TCreator : TWpfViewFactory.TCreator
		{
			readonly bool FTakesImportControl;
			public readonly IMEPView View = new EmptyViewUnit.TEmptyFrame(null);
			public int Asked;
			public TCreator(bool TakesImportControl) { FTakesImportControl = TakesImportControl; }
			public override bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView)
			{
				Asked++;
				NewView = View;
				return FTakesImportControl && Model is TImportControlModel;
			}
		}

		[Fact]
		public void TheFirstCreatorTakingTheModelGivesItsView()
		{
			TCreator Other = new TCreator(false), ImportControl = new TCreator(true), Later = new TCreator(true);
			TWpfViewFactory.AddFactory(Other);
			TWpfViewFactory.AddFactory(ImportControl);
			TWpfViewFactory.AddFactory(Later);
			try
			{
				Assert.Same(ImportControl.View, TWpfViewFactory.CreateView(new TImportControlModel(null), null, null));
				Assert.Equal(1, Other.Asked);
				Assert.Equal(0, Later.Asked);
			}
			finally
			{
				TWpfViewFactory.RemoveFactory(Other);
				TWpfViewFactory.RemoveFactory(ImportControl);
				TWpfViewFactory.RemoveFactory(Later);
			}
		}
	}
}
