using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// FDTタイプ BitEnumeratedのUIクラス
    /// ※ FdtControl -> Control、FdtParameterControl -> ratedControl を元に作成
    /// </summary>
    public class FdtBitEnumeratedControl : FdtParameterControl, IDtmUiArea<BitEnumeratedControlViewModel>
    {
        /// <summary>
        /// Holds one check box per bit enumerator, in view model order; null means none have been
        /// created yet, which is what lets CreateBitEnumerators build them.
        /// </summary>
        private BitEnumeratedCheckBox[] _bitEnumeratedCheckBoxes;
        private IContainer _components;

        /// <summary>
        /// Initializes a new instance of the <see cref="FdtBitEnumeratedControl"/> class.
        /// </summary>
        public FdtBitEnumeratedControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the view model element that the BitEnumeratedControl ui area references.
        /// </summary>
        public BitEnumeratedControlViewModel ViewModelElement { get; private set; }

        /// <summary>
        /// Attaches the view model element to this instance of the BitEnumeratedControl.
        /// </summary>
        /// <param name="viewModelElement">The view model element to attach.</param>
        public void AttachViewModelElement(BitEnumeratedControlViewModel viewModelElement)
        {
            //チェック
            if (viewModelElement == null)
            {
                throw new ArgumentNullException("viewModelElement");
            }

            //既存ビューモデルクリア
            ReleaseViewModelElement();

            // The view model is stored before UpdateProperty runs, because the update handlers
            // read ViewModelElement and the TabStop rule dereferences it.
            ViewModelElement = viewModelElement;                        //ビューモデル保存
            UpdateProperty(null);                                       //プロパティ初期化

            //ビット列挙設定
            CreateBitEnumerators(ViewModelElement.BitEnumerators);

            ViewModelElement.PropertyChanged += HandleViewModelElementPropertyChanged;
            // The state icon follows the same view model, so it is attached and released together
            // with this control.
            StateIconControl.AttachViewModelElement(viewModelElement);

            // Layout runs last, once the check boxes exist, because ResizeControls walks
            // _bitEnumeratedCheckBoxes without a null check.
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
                // Teardown undoes the attach steps: icon, event subscription, then the check
                // boxes.
                StateIconControl.ReleaseViewModelElement();
                ViewModelElement.PropertyChanged -= HandleViewModelElementPropertyChanged;      //プロパティ変更イベント解除

                // Clearing sets the array back to null, so the next attach builds a fresh set of
                // check boxes for the new view model.
                ClearBitEnumerators();                                                          //ビット列挙クリア

                ViewModelElement = null;                                                        //ビューモデルクリア
            }
        }

        #region Control Internal Methods
        /// <summary>
        /// ビット列挙クリア
        /// </summary>
        private void ClearBitEnumerators()
        {
            if (_bitEnumeratedCheckBoxes != null)
            {
                //列挙処理
                foreach (BitEnumeratedCheckBox bitEnumeratedCheckBox in _bitEnumeratedCheckBoxes)
                {
                    //コントロール群から削除
                    Controls.Remove(bitEnumeratedCheckBox);

                    //イベントハンドラ解除、ビューモデル解除
                    bitEnumeratedCheckBox.EnabledChanged -= HandleBitEnumeratedCheckBoxEnabledChanged;
                    bitEnumeratedCheckBox.ReleaseViewModelElement();
                    bitEnumeratedCheckBox.Dispose();
                }

                //インスタンス破棄
                _bitEnumeratedCheckBoxes = null;
            }
        }

        /// <summary>
        /// ビット列挙型にしたがってチェックボタン群を作成
        /// </summary>
        /// <param name="enumerators"></param>
        private void CreateBitEnumerators(IList<BitEnumeratorViewModel> enumerators)
        {
            //まだ未作成の場合
            if (_bitEnumeratedCheckBoxes == null)
            {
                //チェックボタン群要確保
                int nElement = (enumerators != null) ? enumerators.Count : 0;
                // A zero-length or missing list gives an empty array, not null, so later layout
                // code can still enumerate it.
                _bitEnumeratedCheckBoxes = new BitEnumeratedCheckBox[nElement];

                for (int i = 0; i < nElement; i++)
                {
                    BitEnumeratedCheckBox bitEnumeratedCheckBox = new BitEnumeratedCheckBox();

                    //アプリケーションViewが有効な場合
                    if (ApplicationView != null)
                    {
                        // The application view is passed on before the view model is attached, so
                        // each check box has it when its properties are first set.
                        bitEnumeratedCheckBox.SetApplicationView(ApplicationView);
                    }

                    bitEnumeratedCheckBox.AttachViewModelElement(enumerators[i]);
                    _bitEnumeratedCheckBoxes[i] = bitEnumeratedCheckBox;

                    // Any child whose Enabled changes triggers a recomputation of this control's
                    // TabStop.
                    bitEnumeratedCheckBox.EnabledChanged += HandleBitEnumeratedCheckBoxEnabledChanged;
                }

                //コントロール群に登録
                Controls.AddRange(_bitEnumeratedCheckBoxes);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the enabled state of the bit enumerated check box changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandleBitEnumeratedCheckBoxEnabledChanged(object sender, EventArgs e)
        {
            bool isAnyChildEnabled = false;     //どこかに有効な子要素がいるか

            //ビット列挙チェックボタン繰返し
            foreach (BitEnumeratedCheckBox check in _bitEnumeratedCheckBoxes)
            {
                //インスタンスが有効な場合
                if (check != null)
                {
                    // TabStop stays on while at least one check box is enabled; if every box is
                    // disabled, tabbing skips the control.
                    isAnyChildEnabled |= check.Enabled;         //OR演算で何処かに一つでも有効があれば全体を有効とする
                }
            }

            TabStop = isAnyChildEnabled;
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
        #endregion

        #region Ui info loader of BitEnumeratedControl
        /// <summary>
        /// Resize Controls size.
        /// </summary>
        private void ResizeControls()
        {
            //ラベルサイズ設定
            System.Windows.Forms.Label labelControl = this.LabelControl;
            ParameterStateIcon stateIconControl = this.StateIconControl;

            labelControl.Location = Point.Empty;
            // The label is sized as if it were 160 by 24. If it wraps, top alignment keeps the
            // first line level with the icon and the first check box.
            labelControl.Size = this.CalculateLabelSize(UiControlConstants.FdtControlLabelWidth, UiControlConstants.BitEnumLabelHeight);
            if (LabelLines > 1) labelControl.TextAlign = ContentAlignment.TopLeft;

            //相対的な制御要素の大きさ
            int totalHeight = labelControl.Height;

            // ステートコントロール設定
            stateIconControl.Left = labelControl.Right;
            stateIconControl.Top = 0;
            stateIconControl.Size= new Size(UiControlConstants.IconWidth, UiControlConstants.IconHeight);
            // The total height is the tallest of the label, icon and check-box column, built up
            // step by step.
            totalHeight = (totalHeight > stateIconControl.Height) ? totalHeight : stateIconControl.Height;

            // ビットチェック群の大きさとレイアウト
            // ※ なるべく同じ大きさにしてワンタッチで状態チェックできるように一番大きいのを採用する

            #region 最大のチェック文字列幅を求める
            int maxStringWidth = 0;
            foreach (BitEnumeratedCheckBox elementCheck in _bitEnumeratedCheckBoxes)
            {
                Size elementCheckStringSize = Utility.MeasureButtonBaseString(elementCheck, elementCheck.Text);

                // Every check box gets the width of the widest caption, so the boxes line up in
                // one column with equal click areas.
                maxStringWidth = (maxStringWidth < elementCheckStringSize.Width) ? elementCheckStringSize.Width : maxStringWidth;
            }
            #endregion

            // Check boxes stack down one column, 10 px right of the icon, each 16 px tall with a
            // 10 px gap. For example, three boxes end at top 78, giving 68 once the trailing gap
            // is removed.
            int checkLeftLocation = stateIconControl.Right + UiControlConstants.BitEnumGapIconCheckbox;
            int checkTopLocation = 0;

            //ビットチェック群を並べる
            foreach (BitEnumeratedCheckBox bitEnumeratedCheckBox in _bitEnumeratedCheckBoxes)
            {
                bitEnumeratedCheckBox.Left = checkLeftLocation;
                bitEnumeratedCheckBox.Top = checkTopLocation;

                //大きさは最大のチェック文字列幅に応じる
                bitEnumeratedCheckBox.Size = new Size(maxStringWidth + UiControlConstants.BitEnumCheckboxWidthAndGapToTheLabel, UiControlConstants.BitEnumCheckboxHeight);
                checkTopLocation += bitEnumeratedCheckBox.Height + UiControlConstants.BitEnumGapCheckboxVertical;
            }

            //子要素を格納する
            Controls.AddRange(_bitEnumeratedCheckBoxes);

            int checkTotalHeight = checkTopLocation - UiControlConstants.BitEnumGapCheckboxVertical;
            totalHeight = (totalHeight > checkTotalHeight) ? totalHeight : checkTotalHeight;

            // 単位表示をオフにする
            // ※ BitEnumeratedControl では EU 表示がされないのでオフにしる
            UnitControl.Visible = false;

            //全体の大きさも変更しておく
            Control lastRightControl = (_bitEnumeratedCheckBoxes.Length > 0) ? (Control)_bitEnumeratedCheckBoxes[0] : stateIconControl;
            // Every box shares the same width, so the first box's right edge is the overall width;
            // with no boxes the control ends at the icon.
            this.Size = new Size(lastRightControl.Right, totalHeight);
        }
        #endregion

        #region Redirect Properties from ViewModelElement
        /// <summary>
        /// Updates the enumerated combo box controls.
        /// </summary>
        /// <param name="propertyName">Name of the property or an empty string to update all properties.</param>
        private void UpdateProperty(string propertyName)
        {
            OnControlPropertyChanged(ViewModelElement, propertyName);
            OnParameterControlPropertyChanged(ViewModelElement, propertyName);

            if (string.IsNullOrEmpty(propertyName) || propertyName == "Enabled" || propertyName == "ReadOnly")
            {
                // Keyboard focus is allowed only when the element is enabled and writable. Later
                // child EnabledChanged events can override this.
                TabStop = ViewModelElement.Enabled && !ViewModelElement.ReadOnly;
            }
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
            _components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
