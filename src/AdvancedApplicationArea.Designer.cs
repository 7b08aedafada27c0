namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    partial class AdvancedApplicationArea
    {
        private System.ComponentModel.IContainer components = null;

        private NavigationTreeControl _navigationArea;
        private System.Windows.Forms.Splitter _splitter;
        private ApplicationArea _applicationArea;


        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _splitter = new System.Windows.Forms.Splitter();
            _applicationArea = new ApplicationArea();
            _navigationArea = new NavigationTreeControl();
            SuspendLayout();
            // 
            // splitter
            // 
            _splitter.Location = new System.Drawing.Point(220, 0);
            _splitter.Name = "_splitter";
            _splitter.Size = new System.Drawing.Size(8, 375);
            _splitter.TabIndex = 1;
            _splitter.TabStop = false;
            // 
            // _applicationArea
            // 
            _applicationArea.BackColor = System.Drawing.SystemColors.Control;
            _applicationArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            _applicationArea.Dock = System.Windows.Forms.DockStyle.Fill;
            _applicationArea.Location = new System.Drawing.Point(228, 0);
            _applicationArea.Name = "_applicationArea";
            _applicationArea.Size = new System.Drawing.Size(509, 375);
            _applicationArea.TabIndex = 2;
            // 
            // _navigationArea
            // 
            _navigationArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            _navigationArea.Dock = System.Windows.Forms.DockStyle.Left;
            _navigationArea.Location = new System.Drawing.Point(0, 0);
            _navigationArea.Name = "_navigationArea";
            _navigationArea.Size = new System.Drawing.Size(220, 375);
            _navigationArea.TabIndex = 0;
            // 
            // AdvancedApplicationArea
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_applicationArea);
            Controls.Add(_splitter);
            Controls.Add(_navigationArea);
            Name = "AdvancedApplicationArea";
            Size = new System.Drawing.Size(737, 375);
            ResumeLayout(false);
        }

        #endregion
    }
}
