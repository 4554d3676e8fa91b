/*
 * An About dialog that shows this assembly's version number and a release date taken from the link
 * timestamp in the DLL's PE header. The constructor must run InitializeComponent before
 * InitTextLabels, because the labels only exist once the designer code has created them.
 * InitTextLabels overwrites the placeholder label texts, and the OK button closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;    // Need for getting version number; Also need for release date.
using System.IO;            // Need for getting release date.

namespace Evangeline
{
	/// <summary>
	/// About dialog showing the version number and release date.
	/// </summary>
	public class aboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;
		private System.Windows.Forms.Label lblOffice;
		private System.Windows.Forms.Label lblEngrDiv;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblReleaseDate;
    private System.Windows.Forms.PictureBox pictureBox1;
    /// <summary>
    /// Owns the image list, so disposing the form releases it along with the controls.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    public aboutForm()
		{
			InitializeComponent();

      // Init the release date text label and the version number.
      InitTextLabels();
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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(aboutForm));
      this.lblTitle = new System.Windows.Forms.Label();
      this.lblVersion = new System.Windows.Forms.Label();
      this.lblOffice = new System.Windows.Forms.Label();
      this.lblEngrDiv = new System.Windows.Forms.Label();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.btnOk = new System.Windows.Forms.Button();
      this.lblReleaseDate = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // lblTitle
      // 
      this.lblTitle.AutoSize = true;
      this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTitle.Location = new System.Drawing.Point(57, 12);
      this.lblTitle.Name = "lblTitle";
      this.lblTitle.Size = new System.Drawing.Size(142, 24);
      this.lblTitle.TabIndex = 0;
      this.lblTitle.Text = "EGIS Gateway";
      // 
      // lblVersion
      // 
      this.lblVersion.AutoSize = true;
      this.lblVersion.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblVersion.Location = new System.Drawing.Point(20, 68);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(91, 15);
      this.lblVersion.TabIndex = 1;
      this.lblVersion.Text = "Version No:  x.y.z";
      // 
      // lblOffice
      // 
      this.lblOffice.AutoSize = true;
      this.lblOffice.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOffice.Location = new System.Drawing.Point(20, 186);
      this.lblOffice.Name = "lblOffice";
      this.lblOffice.Size = new System.Drawing.Size(200, 54);
      this.lblOffice.TabIndex = 2;
      this.lblOffice.Text = "Geospatial Engineering Section\r\nSELLANO Example District, Attn: GIS\r\nP.O. B" +
    "ox 1000\r\nExample City, ST 00000";
      // 
      // lblEngrDiv
      // 
      this.lblEngrDiv.AutoSize = true;
      this.lblEngrDiv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblEngrDiv.Location = new System.Drawing.Point(20, 136);
      this.lblEngrDiv.Name = "lblEngrDiv";
      this.lblEngrDiv.Size = new System.Drawing.Size(133, 15);
      this.lblEngrDiv.TabIndex = 3;
      this.lblEngrDiv.Text = "Engr Div ID No:  EGIS001";
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // btnOk
      // 
      this.btnOk.Location = new System.Drawing.Point(531, 246);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(40, 25);
      this.btnOk.TabIndex = 6;
      this.btnOk.Text = "OK";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // lblReleaseDate
      // 
      this.lblReleaseDate.AutoSize = true;
      this.lblReleaseDate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblReleaseDate.Location = new System.Drawing.Point(20, 104);
      this.lblReleaseDate.Name = "lblReleaseDate";
      this.lblReleaseDate.Size = new System.Drawing.Size(77, 15);
      this.lblReleaseDate.TabIndex = 7;
      this.lblReleaseDate.Text = "Release Date:";
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
      this.pictureBox1.Location = new System.Drawing.Point(276, 12);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(300, 228);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.pictureBox1.TabIndex = 8;
      this.pictureBox1.TabStop = false;
      // 
      // aboutForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(583, 283);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.lblReleaseDate);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.lblEngrDiv);
      this.Controls.Add(this.lblOffice);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.lblTitle);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "aboutForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "About EGIS Gateway";
      this.TopMost = true;
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
		#endregion

    private void btnOk_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    // Init the release date text label and the version number.
    private void InitTextLabels()
    {
      // Get the version number.
      Assembly Evangeline = System.Reflection.Assembly.GetExecutingAssembly();
      AssemblyName EvangelineName = Evangeline.GetName();
      Version EvangelineVersion = EvangelineName.Version;
      string EvangelineVersionString = EvangelineVersion.ToString();
      this.lblVersion.Text = "Version: " + EvangelineVersionString;

      // Get the Release Date.
      DateTime ReleaseDate = RetrieveLinkerTimestamp();
      // The short date format follows the current culture.
      string ReleaseDateString = ReleaseDate.ToShortDateString();
      this.lblReleaseDate.Text = "Release Date: " + ReleaseDateString;
    }

    // Calculates the release date of this software.  The release date is actually the
    // build date of the DLL.
    private DateTime RetrieveLinkerTimestamp()
    {
      string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
      // Offset 60 in the DOS header holds the file offset of the PE signature, and the COFF
      // TimeDateStamp sits 8 bytes after it, past the 4-byte signature and the 2-byte Machine and
      // NumberOfSections fields.
      const int PeHeaderOffset = 60;
      const int LinkerTimestampOffset = 8;
      // The PE header must start within these 2048 bytes, or reading the timestamp at i + 8
      // throws.
      byte[] b = new byte[2048];
      System.IO.Stream s = null;

      try
      {
        // Read the file header.
        s = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
        s.Read(b, 0, 2048);
      }
      finally
      {
        // s stays null when opening the file throws, and that exception still propagates after
        // this block.
        if (s != null)
        {
          s.Close();
        }
      }

      // Get the location of the PE Header from the data read into the buffer.
      int i = System.BitConverter.ToInt32(b, PeHeaderOffset);

      // Get the link timestamp data from the buffer.
      int SecondsSince1970 = System.BitConverter.ToInt32(b, i + LinkerTimestampOffset);

      // Convert the linker time stamp to a DateTime object.
      DateTime Dt = new DateTime(1970, 1, 1, 0, 0, 0);
      // Seconds since 1970 are added to the epoch, so a stamp of 86400 gives 2 January 1970 at
      // midnight, before the local offset is added.
      Dt = Dt.AddSeconds(SecondsSince1970);

      // Adjust for the current time zone.
      Dt = Dt.Add(TimeZone.CurrentTimeZone.GetUtcOffset(Dt));

      return Dt;
    }
 	}
}
