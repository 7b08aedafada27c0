using System.Drawing;
using System.Windows.Forms;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Visual Studio", "9.0.0.0")]
	partial class IdentificationArea
	{
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IdentificationArea));
			this._devicePictureBox = new System.Windows.Forms.PictureBox();
			this._companyLogoBox = new System.Windows.Forms.PictureBox();
			this._deviceNameLabel = new System.Windows.Forms.Label();
			this._deviceDescriptionLabel = new System.Windows.Forms.Label();
			this._dtmSpecificLineLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._companyLogoBox)).BeginInit();
			this.SuspendLayout();
			// 
			// _devicePictureBox
			// 
			this._devicePictureBox.BackColor = System.Drawing.Color.Transparent;
			this._devicePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("_devicePictureBox.Image")));
			this._devicePictureBox.Location = new System.Drawing.Point(8, 8);
			this._devicePictureBox.Name = "_devicePictureBox";
			this._devicePictureBox.Size = new System.Drawing.Size(64, 64);
			this._devicePictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._devicePictureBox.TabIndex = 0;
			this._devicePictureBox.TabStop = false;
			// 
			// _companyLogoBox
			// 
			this._companyLogoBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._companyLogoBox.BackColor = System.Drawing.Color.Transparent;
			this._companyLogoBox.Image = ((System.Drawing.Image)(resources.GetObject("_companyLogoBox.Image")));
			this._companyLogoBox.Location = new System.Drawing.Point(528, 8);
			this._companyLogoBox.Name = "_companyLogoBox";
			this._companyLogoBox.Size = new System.Drawing.Size(64, 64);
			this._companyLogoBox.TabIndex = 1;
			this._companyLogoBox.TabStop = false;
			// 
			// _deviceNameLabel
			// 
			this._deviceNameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this._deviceNameLabel.BackColor = System.Drawing.Color.Transparent;
			this._deviceNameLabel.Location = new System.Drawing.Point(80, 8);
			this._deviceNameLabel.Name = "_deviceNameLabel";
			this._deviceNameLabel.Size = new System.Drawing.Size(440, 14);
			this._deviceNameLabel.TabIndex = 2;
			this._deviceNameLabel.Text = "Device Name";
			// 
			// _deviceDescriptionLabel
			// 
			this._deviceDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this._deviceDescriptionLabel.BackColor = System.Drawing.Color.Transparent;
			this._deviceDescriptionLabel.Location = new System.Drawing.Point(80, 33);
			this._deviceDescriptionLabel.Name = "_deviceDescriptionLabel";
			this._deviceDescriptionLabel.Size = new System.Drawing.Size(440, 14);
			this._deviceDescriptionLabel.TabIndex = 3;
			this._deviceDescriptionLabel.Text = "Device Description";
			// 
			// _dtmSpecificLineLabel
			// 
			this._dtmSpecificLineLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right)));
			this._dtmSpecificLineLabel.BackColor = System.Drawing.Color.Transparent;
			this._dtmSpecificLineLabel.Location = new System.Drawing.Point(80, 58);
			this._dtmSpecificLineLabel.Name = "_dtmSpecificLineLabel";
			this._dtmSpecificLineLabel.Size = new System.Drawing.Size(440, 14);
			this._dtmSpecificLineLabel.TabIndex = 4;
			this._dtmSpecificLineLabel.Text = "DTM Specific Line (optional)";
			// 
			// IdentificationArea
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this._dtmSpecificLineLabel);
			this.Controls.Add(this._deviceDescriptionLabel);
			this.Controls.Add(this._deviceNameLabel);
			this.Controls.Add(this._companyLogoBox);
			this.Controls.Add(this._devicePictureBox);
			this.Name = "IdentificationArea";
			this.Size = new System.Drawing.Size(600, 80);
			((System.ComponentModel.ISupportInitialize)(this._devicePictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._companyLogoBox)).EndInit();
			this.ResumeLayout(false);

		}
    #endregion

    private PictureBox _devicePictureBox;
    private PictureBox _companyLogoBox;
    private Label _deviceNameLabel;
    private Label _deviceDescriptionLabel;
    private Label _dtmSpecificLineLabel;
  }
}
