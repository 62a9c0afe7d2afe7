using Elrevia.Vcl;

namespace ControlWrapperForm.Units
{
    /// <summary>
    /// Holds process-wide globals shared by the wrapper window.
    /// </summary>
    public sealed class ControlWrapperForm
    {
        /// <summary>
        /// Held for the process lifetime to mark a running instance.
        /// </summary>
        public static System.Threading.Mutex InstanceMutex;
        public static TForm1 Form1;
        internal static TorbeRo.TWebscanWrapper WebscanWrapper;
    }
}
