using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Framework;

namespace Evangeline
{
	/// <summary>
	/// StartupDialog starts EGIS Gateway for the toolbar command, and is the startup clone: the
	/// small dialog after ArcMap's own startup dialog that the Gateway gives way to.  The user
	/// starts with a new empty map or opens an existing map.
	/// </summary>
	public class StartupDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStartUsing;
		private System.Windows.Forms.Button btnNewMap;
		private System.Windows.Forms.Button btnExistingMap;
		private System.Windows.Forms.OpenFileDialog openMapFileDialog;
		private System.ComponentModel.IContainer components = null;

		public StartupDialog()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows the EGIS Gateway window (the same one after a close), and kicks it off.
		/// </summary>
		public static void ShowEGISGateway()
		{
			StartupForm Gateway = StartupForm.Current;
			Gateway.Show();
			Gateway.Activate();
			Gateway.InitializeEGISGateway();
		}

		/// <summary>
		/// Returns the running ArcMap application.
		/// </summary>
		public static IApplication GetArcMapApp()
		{
			return new AppRef();
		}

		/// <summary>
		/// Shows the startup clone.
		/// </summary>
		public static void ShowStartupClone()
		{
			StartupDialog Clone = new StartupDialog();
			Clone.Show();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblStartUsing = new System.Windows.Forms.Label();
			this.btnNewMap = new System.Windows.Forms.Button();
			this.btnExistingMap = new System.Windows.Forms.Button();
			this.openMapFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// lblStartUsing
			// 
			this.lblStartUsing.AutoSize = true;
			this.lblStartUsing.Location = new System.Drawing.Point(12, 12);
			this.lblStartUsing.Name = "lblStartUsing";
			this.lblStartUsing.Size = new System.Drawing.Size(136, 13);
			this.lblStartUsing.TabIndex = 0;
			this.lblStartUsing.Text = "Start using ArcMap with:";
			// 
			// btnNewMap
			// 
			this.btnNewMap.Location = new System.Drawing.Point(15, 36);
			this.btnNewMap.Name = "btnNewMap";
			this.btnNewMap.Size = new System.Drawing.Size(220, 25);
			this.btnNewMap.TabIndex = 1;
			this.btnNewMap.Text = "A new empty map";
			this.btnNewMap.UseVisualStyleBackColor = true;
			this.btnNewMap.Click += new System.EventHandler(this.btnNewMap_Click);
			// 
			// btnExistingMap
			// 
			this.btnExistingMap.Location = new System.Drawing.Point(15, 67);
			this.btnExistingMap.Name = "btnExistingMap";
			this.btnExistingMap.Size = new System.Drawing.Size(220, 25);
			this.btnExistingMap.TabIndex = 2;
			this.btnExistingMap.Text = "An existing map...";
			this.btnExistingMap.UseVisualStyleBackColor = true;
			this.btnExistingMap.Click += new System.EventHandler(this.btnExistingMap_Click);
			// 
			// openMapFileDialog
			// 
			this.openMapFileDialog.Filter = "ArcMap Documents (*.mxd)|*.mxd";
			this.openMapFileDialog.Title = "Open an existing map";
			// 
			// StartupDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(250, 106);
			this.Controls.Add(this.btnExistingMap);
			this.Controls.Add(this.btnNewMap);
			this.Controls.Add(this.lblStartUsing);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "StartupDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ArcMap";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void btnNewMap_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void btnExistingMap_Click(object sender, System.EventArgs e)
		{
			if (openMapFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				GetArcMapApp().OpenDocument(openMapFileDialog.FileName);
				Close();
			}
		}
	}
}
