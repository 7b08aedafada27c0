using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// Fdtタイプ CaptionControlのUIクラス
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Visual Studio", "9.0.0.0")]
    public class FdtCaptionControl : FdtControl, IDtmUiArea<CaptionControlViewModel>
    {
        // クラス定義
        private const int HorizontalDividerHeight = 2;

        // プロパティ
        private int _controlHeight;
        private int _controlWidth;
        private IContainer _components;
        private System.Windows.Forms.Label _label;

        /// <summary>
        /// Initializes a new instance of the <see cref="FdtCaptionControl"/> class.
        /// </summary>
        public FdtCaptionControl()
        {
            InitializeComponent();

            _label.AutoSize = true;
            TabStop = false;
            Paint += new PaintEventHandler(OnCaptionControlPaint);
        }

        /// <summary>
        /// Gets the view model element that the CaptionControl ui area references.
        /// </summary>
        public CaptionControlViewModel ViewModelElement { get; private set; }

        #region Attach And Release ViewModelElement
        /// <summary>
        /// Attaches the view model element to this instance of the FdtCaptionControl.
        /// </summary>
        /// <param name="viewModelElement">The view model element to attach.</param>
        public void AttachViewModelElement(CaptionControlViewModel viewModelElement)
        {
            //チェック
            if (viewModelElement == null)
            {
                throw new ArgumentNullException("viewModelElement");
            }

            //既存ビューモデルクリア
            ReleaseViewModelElement();

            ViewModelElement = viewModelElement;                        //ビューモデル保存
            UpdateProperty(null);                                       //プロパティ初期化
            ViewModelElement.PropertyChanged += new PropertyChangedEventHandler(HandleViewModelElementPropertyChanged);

            // プロパティ設定
            _controlHeight  = ViewModelElement.ControlHeight;
            _controlWidth   = ViewModelElement.ControlWidth;

            // サイズ設定
            ResizeControls();
        }

        /// <summary>
        /// Releases the view model element and its event handlers.
        /// </summary>
        public void ReleaseViewModelElement()
        {
            //ビューモデルがnull以外の場合
            if (ViewModelElement != null)
            {
                ViewModelElement.PropertyChanged -= HandleViewModelElementPropertyChanged;      //プロパティ変更イベント解除

                //既存ビューモデルクリア
                ViewModelElement = null;    //ビューモデルクリア
            }
        }
        #endregion

        #region Inherited From Base Class
        /// <summary>
        /// Called from the <see cref="FdtControl.OnControlPropertyChanged"/>, so that this method handles parameter control properies.
        /// </summary>
        /// <remarks>
        /// 現状、ControlPropertyChangedしか利用し得ない
        /// </remarks>
        /// <param name="propertyName">Property name of CaptionControlViewModel changed.</param>
        protected void OnCaptionParameterControlPropertyChanged(string propertyName)
        {
            //Labelが初期化対象の場合
            if (string.IsNullOrEmpty(propertyName) || propertyName == "Label")
            {
                _label.Text = ViewModelElement.Label;
            }
        }
        #endregion

        #region Control Methods
        /// <summary>
        /// Event Handler for View Model Element's [Property Changed] Event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void HandleViewModelElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateProperty(e.PropertyName);                             //プロパティ更新
        }

        /// <summary>
        /// Paint Event Handler of the Fdt Caption Control.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
        private void OnCaptionControlPaint(object sender, PaintEventArgs e)
        {
            //線開始位置設定
            Point linePointFirst = new Point(_label.Width + 6, (Height - HorizontalDividerHeight) / 2);
            Point linePointLast = new Point(Width, (Height - HorizontalDividerHeight) / 2);

            //影の線描写
            e.Graphics.DrawLine(SystemPens.ButtonShadow, linePointFirst, linePointLast);

            //線の下に1pxずれた線描写
            linePointFirst.Offset(0, 1);
            linePointLast.Offset(0, 1);
            e.Graphics.DrawLine(SystemPens.ButtonHighlight, linePointFirst, linePointLast);
        }
        
        /// <summary>
        /// Resize the Controls.
        /// </summary>
        private void ResizeControls()
        {
            //大きさ設定
            int width = _controlWidth != 0 ? _controlWidth : UiControlConstants.CaptionWidth;
            int height = _controlHeight != 0 ? _controlHeight : UiControlConstants.CaptionHeight;

            //大きさ設定
            Size = new Size(width, height);
        }
        #endregion

        #region Redirect Properties from ViewModelElement
        /// <summary>
        /// Updates the caption controls.
        /// </summary>
        /// <param name="propertyName">Name of the property or an empty string to update all properties.</param>
        private void UpdateProperty(string propertyName)
        {
            OnControlPropertyChanged(ViewModelElement, propertyName);
            OnCaptionParameterControlPropertyChanged(propertyName);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _label
            // 
            this._label.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._label.Location = new System.Drawing.Point(0, 0);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(111, 32);
            this._label.TabIndex = 0;
            this._label.Text = "label1";
            this._label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FdtCaptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._label);
            this.Name = "FdtCaptionControl";
            this.Size = new System.Drawing.Size(396, 32);
            this.ResumeLayout(false);
        }
    }
}
