namespace WpfViewFactoryUnit.Units
{
  using Elrevia.Vcl;

  public sealed class WpfViewFactoryUnit
  {
    static WpfViewFactoryUnit()
    {
      InitializeWpfViewFactory();
    }

    
    public static void Finalization()
    {
      // FList is copied to a local because FreeAndNil takes an object by ref, and whatever the
      // local holds afterwards is cast back into FList.
      object factoryList = TWpfViewFactory.FList;
      Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref factoryList);
      TWpfViewFactory.FList = factoryList as Elrevia.Vcl.TObjectList;
    }

    public static void InitializeWpfViewFactory()
    {
    }
  }
}
