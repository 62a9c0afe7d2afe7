// Unit initializers of the VCL units Db and Messages that 005's unit classes run first (nothing to initialize).
namespace Elrevia.Vcl.Units
{
	public sealed partial class Db { public static void __initializer() { } }
	public sealed partial class Messages { public static void __initializer() { } }
}
