/*
 * Shows a borderless, topmost status box with a message label above a progress bar, which other
 * threads can drive. Each public method that touches the controls checks InvokeRequired and, when
 * needed, re-invokes itself on the form's thread. A caller sets Maximum and StepSize, and
 * ShowAsDialog then blocks in a modal loop. Meanwhile PerformStep and Message update the display,
 * and CloseDialog ends the loop.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TruCheckRemote
{
	/// <summary>
	/// Summary description for FrmStatus.
	/// </summary>
	public class FrmStatus : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ProgressBar progressBar;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Backing value for Message. The constructor writes its text straight to the label, so
		/// this stays null until Message is set.
		/// </summary>
		string message;

		public FrmStatus(string msg)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			lblStatus.Text = msg;
		}
		
		public string Message
		{
			get{return message;}
			set
			{
				message = value;
				SetMessage();
			}
		}

		public int Maximum 
		{
			get { return progressBar.Maximum; }
			set { progressBar.Maximum = value; }
		}

		public int StepSize 
		{
			get { return progressBar.Step; }
			set { progressBar.Step = value; }
		}
		#region 
		public void SetMessage()
		{
			// From another thread, Invoke runs this same method synchronously on the form's
			// thread. There InvokeRequired is false and the else branch updates the label.
			if (this.InvokeRequired == true)
			{
				MethodInvoker meti = new MethodInvoker(this.SetMessage);
				this.Invoke(meti);
			}
			else
			{
				lblStatus.Text = message;
			}
		}

		#endregion
		#region
		public void PerformStep()
		{
			try
			{
				if (this.InvokeRequired == true)
				{
					MethodInvoker meti = new MethodInvoker(this.PerformStep);
					this.Invoke(meti);
				}
				else
				{
					if (!IsDisposed)
					{
						progressBar.PerformStep();
					}
				}
			}
			catch(Exception e)
			{
				if (e is IDisposable) ((IDisposable)e).Dispose();
			}
		}
		#endregion
        #region
		public void ShowAsDialog()
		{
			if (this.InvokeRequired == true)
			{
				MethodInvoker meti = new MethodInvoker(this.ShowAsDialog);
				this.Invoke(meti);
			}
			else
			{
				if (!IsDisposed)
				{
					// ShowDialog runs a modal loop until DialogResult is set. When reached through
					// Invoke, the calling thread stays blocked as well.
					ShowDialog(Parent);
				}
			}
		}
        #endregion
		#region
		public void CloseDialog()
		{
			try
			{
				if (this.InvokeRequired == true)
				{
					if ((this != null) && (!IsDisposed))
					{
						MethodInvoker meti = new MethodInvoker(this.CloseDialog);
						this.Invoke(meti);
					}
				}
				else
				{
					progressBar.Value = 0;
					// Assigning DialogResult to a modal form closes it and makes ShowDialog
					// return. The bar is put back to 0 just before.
					DialogResult = DialogResult.OK;
				}
			}
			catch(ObjectDisposedException e)
			{
				if (e is IDisposable) ((IDisposable)e).Dispose();
			}
		}
		#endregion
		protected void InitializeComponent()
		{
			this.panelMain = new System.Windows.Forms.Panel();
			this.lblStatus = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMain
			// 
			this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelMain.Controls.Add(this.lblStatus);
			this.panelMain.Controls.Add(this.progressBar);
			this.panelMain.Location = new System.Drawing.Point(2, 2);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(509, 96);
			this.panelMain.TabIndex = 1;
			// 
			// lblStatus
			// 
			this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.lblStatus.Location = new System.Drawing.Point(-1, 2);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(509, 53);
			this.lblStatus.TabIndex = 1;
			this.lblStatus.Text = "Status";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(6, 56);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(496, 33);
			this.progressBar.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(513, 100);
			this.panel1.TabIndex = 2;
			// 
			// FrmStatus
			// 
			this.ClientSize = new System.Drawing.Size(513, 100);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FrmStatus";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmStatus";
			this.TopMost = true;
			this.panelMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #region
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
			else
			{
				base.Dispose( disposing );
			}
		}//end dispose
        #endregion
    }//end class FrmStatus
}//end namespace
