// ProgressDialog (not in the tree): a queue of processes run one after another under a progress bar. Each process has
// a step count and a text; OnProgress runs once per step (its Continue set false stops the queue), OnFinished after
// its last step. Execute shows the dialog, runs the queue and empties it; true when every process ran to its end.
using System.Collections.Generic;
using Elrevia.Vcl;

namespace ProgressDialog
{
	public delegate void TProgressEvent(object Sender, int Index, ref bool Continue);

	public partial class TProcess
	{
		public int Count;
		public string Text = "";
		public TProgressEvent OnProgress;
		public TNotifyEvent OnFinished;

		public partial class ProcessRef : Elrevia.Delphi.ObjectClassRef
		{
			public static readonly ProcessRef Instance = new ProcessRef { FInstanceTypeHandle = typeof(TProcess).TypeHandle };
		}
	}

	public partial class TProcesses
	{
		internal readonly List<TProcess> FItems = new List<TProcess>();
		public TProcess Add() { return Add(TProcess.ProcessRef.Instance); }
		/// <summary>Adds a process of the class the reference stands for.</summary>
		public TProcess Add(Elrevia.Delphi.ObjectClassRef ProcessClass)
		{
			TProcess Process = (TProcess)System.Activator.CreateInstance(ProcessClass.InstanceType);
			FItems.Add(Process);
			return Process;
		}
		public int Count { get { return FItems.Count; } }
	}

	public partial class TProgressDialog : TForm
	{
		public readonly TProcesses Processes = new TProcesses();
		public bool ShowCancel = true;
		TLabel FTextLabel;
		System.Windows.Forms.ProgressBar FBar;
		TButton FCancelButton;
		bool FCancelled, FResult;

		public TProgressDialog(System.ComponentModel.Component AOwner) : base(AOwner)
		{
			ClientWidth = 400;
			ClientHeight = 100;
			FTextLabel = new TLabel(this) { Left = 12, Top = 12, Width = 376, Parent = this };
			FBar = new System.Windows.Forms.ProgressBar { Left = 12, Top = 36, Width = 376, Height = 18, Parent = this };
			FCancelButton = new TButton(this) { Caption = "Annuller", Left = 312, Top = 66, Parent = this };
			FCancelButton.OnClick = Sender => FCancelled = true;
			Shown += (s, e) => { FResult = Run(); ModalResult = FResult ? TModalResult.mrOk : TModalResult.mrCancel; };
		}

		public new string Text { get { return FTextLabel.Caption; } set { FTextLabel.Caption = value; } }

		public bool Execute()
		{
			FCancelButton.Visible = ShowCancel;
			FCancelled = false;
			try { ShowModal(); }
			finally { Processes.FItems.Clear(); }
			return FResult;
		}

		bool Run()
		{
			foreach (TProcess Process in Processes.FItems)
			{
				Text = Process.Text;
				FBar.Maximum = System.Math.Max(1, Process.Count);
				bool Continue = true;
				for (int I = 0; I < Process.Count && Continue; I++)
				{
					Process.OnProgress?.Invoke(Process, I, ref Continue);
					FBar.Value = I + 1;
					Elrevia.Vcl.Units.Forms.Application.ProcessMessages();
					if (FCancelled) return false;
				}
				if (!Continue) return false;
				Process.OnFinished?.Invoke(Process);
			}
			return true;
		}
	}
}
