// Replacement of the VCL class Forms.TDataModule (016's TransferToKlientDataModule): a component that holds non-visual
// components; Create makes them (in the VCL from the form file: the data module creates them itself), CreateNew does not.
using System.ComponentModel;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	public partial class TDataModule : TComponent
	{
		/// <summary>The create option of CreateNew.</summary>
		public enum DataModuleCreateOption { False }

		/// <summary>Set by data modules whose Destroy guards against a second call.</summary>
		protected bool Disposed_;

		public TDataModule(Component AOwner) : base(AOwner) { }

		[TIdentifier("CreateNew")]
		public TDataModule(Component AOwner, int Dummy, DataModuleCreateOption AOption) : base(AOwner) { }

		/// <summary>The destructor: data modules that override it free their own objects and call the inherited one.</summary>
		public virtual void Destroy() { Dispose(); }
	}
}
