using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// FDTタイプ TextControlのUIクラス
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Visual Studio", "9.0.0.0")]
    public class FdtTextControl : FdtParameterControl, IDtmUiArea<TextControlViewModel>
    {
        // フィールド
        private readonly int _defaultMaxLength = Int16.MaxValue;
        private int _maxLength;
        private IContainer _components;
        private FdtTextBox _textBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="FdtTextControl"/> class.
        /// </summary>
        public FdtTextControl()
        {
            InitializeComponent();

            _textBox.AutoSize = false;
        }

        #region New Properties
        /// <summary>
        /// Gets or sets the height of the text control.
        /// </summary>
        /// <value>The height of the text control.</value>
        public int ControlHeight { get; set; }

        /// <summary>
        /// Gets or sets the width of the text control.
        /// </summary>
        /// <value>The width of the text control.</value>
        public int ControlWidth { get; set; }

        /// <summary>
        /// Gets the default maximum length.
        /// </summary>
        /// <value>The default maximum length.</value>
        public int DefaultMaxLength
        {
            get { return _defaultMaxLength; }
        }

        /// <summary>
        /// Gets or sets the maximum number of characters that a user may type into the control.
        /// </summary>
        /// <value>The maximum length.</value>
        public int MaxLength
        {
            get
            {
                return _maxLength;
            }

            set
            {
                //異なる場合は設定
                if (_maxLength != value)
                {
                    _maxLength = value;
                    _textBox.MaxLength = _maxLength > 0 ? _maxLength : _defaultMaxLength;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the text box sizes itself to fit its contents.
        /// </summary>
        /// <value>
        /// true: the text box is automatically sized to fit its contents.
        /// false proposes the control's size is required in the xml definition ot the FDT package.
        /// </value>
        public bool TextBoxAutoSize { get; set; }
        #endregion

        /// <summary>
        /// Gets the view model element that the TextControl ui area references.
        /// </summary>
        public TextControlViewModel ViewModelElement { get; private set; }

        /// <summary>
        /// Gets the text box control for derived types.
        /// </summary>
        protected TextBox TextControl
        {
            get { return _textBox; }
        }

        /// <summary>
        /// Attaches the view model element to this instance of the TextControl.
        /// </summary>
        /// <param name="viewModelElement">The view model element to attach.</param>
        public void AttachViewModelElement(TextControlViewModel viewModelElement)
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

            ViewModelElement.PropertyChanged += HandleViewModelElementPropertyChanged;
            StateIconControl.AttachViewModelElement(viewModelElement);

            TextBoxAutoSize = ViewModelElement.AutoSize;
            ControlHeight = ViewModelElement.ControlHeight;
            ControlWidth = ViewModelElement.ControlWidth;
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
                StateIconControl.ReleaseViewModelElement();
                ViewModelElement.PropertyChanged -= HandleViewModelElementPropertyChanged;      //プロパティ変更イベント解除
                ViewModelElement = null;                                                        //ビューモデルクリア
            }
        }

        #region Control Methods
        /// <summary>
        /// Handle for the text box control key press event.
        /// </summary>
        /// <remarks>
        /// 基底クラスについてはここでは行わない
        /// </remarks>
        /// <param name="e">The e.</param>
        protected virtual void HandleKeyPress(KeyPressEventArgs e)
        {
            e.Handled = false;
        }

        /// <summary>
        /// What happens when the text changed.
        /// </summary>
        /// <returns>
        /// true proposes that validation should be test, otherwise no check test.
        /// </returns>
        protected virtual bool HandleTextChanged()
        {
            return true;
        }
        #endregion

        #region Control Internal Methods
        /// <summary>
        /// Called from the <see cref="FdtControl.OnParameterControlPropertyChanged"/>, so that this method handles parameter control properies.
        /// </summary>
        /// <param name="propertyName">Property name of TextControlViewModel changed.</param>
        protected void OnTextParameterControlPropertyChanged(string propertyName)
        {
            bool updateAll = string.IsNullOrEmpty(propertyName);      //プロパティ全部初期化する場合

            if (updateAll || propertyName == "Value")
            {
                _textBox.Text = ViewModelElement.Value;
                _textBox.Modified = false;

                ValidateTextValue();
            }

            if (updateAll || propertyName == "Enabled" || propertyName == "ReadOnly")
            {
                _textBox.ReadOnly = !ViewModelElement.Enabled || ViewModelElement.ReadOnly;
            }

            if (updateAll || propertyName == "StringLength")
            {
                MaxLength = ViewModelElement.StringLength;
            }
        }

        /// <summary>
        /// Validates the value of the text in the text box.
        /// </summary>
        protected void ValidateTextValue()
        {
            if (ViewModelElement.Validator != null)
            {
                bool isValid = ViewModelElement.Validator.IsValid(_textBox.Text);

                ViewModelElement.ValidatorError = isValid ? string.Empty : ViewModelElement.Validator.ErrorMessage;
                ViewModelElement.Valid = isValid;
            }
        }

        /// <summary>
        /// Determines how to dispatch the Text value from the text box.
        /// </summary>
        private void DispatchValue()
        {
            //ビューモデルは CharacterCasingが Upper な場合の大文字小文字を区別しないため、文字列が異なる場合だけ伝える
            if( ViewModelElement.Value != _textBox.Text)
            {
                ViewModelElement.ApplyValueFromString(_textBox.Text);
            }
            _textBox.Modified = false;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handle for text box key press event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void HandleTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            //派生クラス毎の特別な規定
            HandleKeyPress(e);

            //何かしらの改行が押された場合
            if (!e.Handled && e.KeyChar == '\r')
            {
                //.NET Descriptionを参考にすればテキスト変更時ではなく、キー入力もしくはキー貼り付けの際に入力を受け付ける
                //ただし、これでは本当に値が変更されたかどうかのチェックを行う場所がないので下記の方式の方が親切？
                if (_textBox.Modified)
                {
                    DispatchValue();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Handle for text box leave event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleTextBoxLeave(object sender, EventArgs e)
        {
            //値が変化している場合
            if (_textBox.Modified)
            {
                DispatchValue();
            }
        }

        /// <summary>
        /// Handle for text box control's text changed event.
        /// </summary>
        /// <remarks>
        /// 実際の処理は外派派生クラスに任されている
        /// </remarks>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleTextBoxTextChanged(object sender, EventArgs e)
        {
            // 派生クラスが検証して欲しい場合は下記をチェックしてください
            if (HandleTextChanged())
            {
                // バリデーションチェック
                // ※ これだと小文字を大文字で入力した場合の
                // テキストボックスのテキストが小文字なのに
                // ビューモデル上の文字列は大文字データ
                // となってしまい、erroneous state.
                ValidateTextValue();
            }
        }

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
        /// Resize Controls size.
        /// </summary>
        private void ResizeControls()
        {
            // ラベルコントロール設定
            System.Windows.Forms.Label labelControl = this.LabelControl;
            labelControl.Location = new System.Drawing.Point(0, 0);
            labelControl.Size = this.CalculateLabelSize(UiControlConstants.FdtControlLabelWidth, UiControlConstants.TextFieldLabelHeight);
            if (LabelLines > 1) labelControl.TextAlign = System.Drawing.ContentAlignment.TopLeft;

            // 単位コントロール設定
            System.Windows.Forms.Label unitControl = this.UnitControl;

            // ステートコントロール設定
            ParameterStateIcon stateIconControl = this.StateIconControl;

            //相対的な制御要素の大きさ
            int totalHeight = labelControl.Height;

            // ステートコントロール設定
            stateIconControl.Left = labelControl.Right;
            stateIconControl.Top = 0;
            stateIconControl.Size= new System.Drawing.Size(UiControlConstants.IconWidth, UiControlConstants.IconHeight);            
            totalHeight = (totalHeight > stateIconControl.Height) ? totalHeight : stateIconControl.Height;

            // テキストの大きさ指定
            int objectDefaultWidth = ControlWidth != 0 ? ControlWidth : UiControlConstants.TextFieldWidth;
            int maxWidth = objectDefaultWidth;
            if (this.TextBoxAutoSize && MaxLength > 0)
            {
                maxWidth = (int)CalculateCharSize().Width * MaxLength;
                maxWidth = (maxWidth > objectDefaultWidth) ? maxWidth : objectDefaultWidth;
            }

            // 入力欄の大きさ指定
            _textBox.Left = stateIconControl.Right + UiControlConstants.TextFieldGapIconText;
            _textBox.Top = 0;

            int objectDefaultHeight = ControlHeight != 0 ? ControlHeight : UiControlConstants.TextFieldHeight;
            _textBox.Size = new System.Drawing.Size(maxWidth, objectDefaultHeight);
            totalHeight = (totalHeight > _textBox.Height) ? totalHeight : _textBox.Height;

            // 単位コントロール設定
            unitControl.Left = _textBox.Right + UiControlConstants.TextFieldGapTextUnit;
            unitControl.Top = 0;
            unitControl.Size= new System.Drawing.Size(UiControlConstants.TextFieldUnitLabelWidth, UiControlConstants.TextFieldUnitLabelHeight);
            totalHeight = (totalHeight > unitControl.Height) ? totalHeight : unitControl.Height;

            //全体の大きさも変更しておく
            this.Size = new System.Drawing.Size(unitControl.Right, totalHeight);
        }
        #endregion

        #region Redirect Properties from ViewModelElement
        /// <summary>
        /// Updates the text box control.
        /// </summary>
        /// <param name="propertyName">Name of the property or an empty string to update all properties.</param>
        private void UpdateProperty(string propertyName)
        {
            OnControlPropertyChanged(ViewModelElement, propertyName);
            OnParameterControlPropertyChanged(ViewModelElement, propertyName);
            OnTextParameterControlPropertyChanged(propertyName);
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

            // Released after the base has run, so that an edit applied as focus leaves still reaches
            // the view model.
            if (disposing)
            {
                ReleaseViewModelElement();
            }
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this._textBox = new FdtTextBox();
            this.SuspendLayout();
            // 
            // _textBox
            // 
            this._textBox.Location = new System.Drawing.Point(186, 0);
            this._textBox.Name = "_textBox";
            this._textBox.Size = new System.Drawing.Size(150, 20);
            this._textBox.TabIndex = 1;
            this._textBox.TextChanged += new System.EventHandler(this.HandleTextBoxTextChanged);
            this._textBox.Leave += new System.EventHandler(this.HandleTextBoxLeave);
            this._textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleTextBoxKeyPress);
            // 
            // FdtTextControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._textBox);
            this.Name = "FdtTextControl";
            this.Controls.SetChildIndex(this._textBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
