namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    partial class BitEnumeratedCheckBox
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
