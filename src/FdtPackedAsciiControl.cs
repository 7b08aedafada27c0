using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// FDTタイプ PackedAsciiControlのUIクラス
    /// </summary>
    public class FdtPackedAsciiControl : FdtTextControl, IDtmUiArea<PackedAsciiControlViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FdtPackedAsciiControl"/> class.
        /// </summary>
        public FdtPackedAsciiControl()
        {
            // Typed letters are shown in upper case, which is why key and paste checks pass the
            // upper-case form of each character to the view model.
            TextControl.CharacterCasing = CharacterCasing.Upper;

            //ハンドル追加
            if (TextControl is FdtTextBox)
            {
                (TextControl as FdtTextBox).Pasting += new CancelEventHandler(OnTextBoxPasting);
            }
        }

        /// <summary>
        /// Gets the view model element that the PackedAscii ui area references.
        /// </summary>
        /// <value>The view model element.</value>
        public PackedAsciiControlViewModel ViewModelElement { get; private set; }

        /// <summary>
        /// Attaches the view model element to this instance of the PackedAscii UI area.
        /// </summary>
        /// <param name="viewModelElement">The view model element to attach.</param>
        public void AttachViewModelElement(PackedAsciiControlViewModel viewModelElement)
        {
            //ビューモデル保存
            ViewModelElement = viewModelElement;

            //スーパークラスの初期化
            base.AttachViewModelElement(viewModelElement);
        }

        /// <summary>
        /// Releases the view model element.
        /// </summary>
        public void ReleaseViewModelElement()
        {
            // The base release runs first, while this typed reference is still set, and is cleared
            // afterwards.
            base.ReleaseViewModelElement();
            ViewModelElement = null;
        }

        /// <summary>
        /// Handle for text box control's key press event.
        /// </summary>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        protected override void HandleKeyPress(KeyPressEventArgs e)
        {
            //チェック
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            //バックスペース文字は有効。親ハンドルでそれぞれやってください。
            char inputCharacter = e.KeyChar;

            //バックスペースならくるときもある、またはReturnの場合、エラーを出さないようにして文字を通す
            // Backspace and Enter always pass through, so editing and the base Enter handling
            // still work; every other key is dropped unless the view model accepts its
            // upper-case form.
            if (inputCharacter == '\b' || inputCharacter == '\r')
            {
                //ビューモデルに通して大文字小文字チェックの要素も含める
                e.Handled = false;
            }
            else
            {
                //ビューモデルの文字チェックを行う
                bool isKeypressCharacterValid = ViewModelElement.ValidatePackedAsciiChar(char.ToUpperInvariant(inputCharacter));

                //有効な文字
                e.Handled = !isKeypressCharacterValid;
            }
        }

        /// <summary>
        /// Called when pasting a string from the clipboard.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A <see cref="System.ComponentModel.CancelEventArgs"/> that contains the event data.</param>
        private void OnTextBoxPasting(object sender, CancelEventArgs e)
        {
            // A paste is blocked if any single character in the clipboard text is rejected; a
            // partial paste never happens.
            bool isCancel = false;                                  //抑止フラグ
            System.Windows.Forms.TextBox textEdit = (TextBox)sender;    //送信元テキストボックス

            //テキストボックスが書き込み可能の場合
            if (!textEdit.ReadOnly)
            {
                // If clipboard access fails, the paste is cancelled rather than inserting
                // unchecked text. On a read-only box, the paste is not cancelled here.
                try
                {
                    //クリップボードからのテキスト取得
                    // ※ 貼り付け形式は TEXT に限られるそうなので、それでOKとする。
                    string clipboardText = Clipboard.GetText();

                    //確実に取得できました。
                    for (int i = 0; i < clipboardText.Length; i++)
                    {
                        //対応していない文字が含まれているなら抑止
                        if (!ViewModelElement.ValidatePackedAsciiChar(char.ToUpperInvariant(clipboardText[i])))
                        {
                            isCancel = true;
                            break;
                        }
                    }
                }

                //Clipboard Exception
                catch(Exception)
                {
                    // Any exception from the clipboard or the check counts as a rejected paste.
                    isCancel = true;    //失敗とみなす
                }
            }

            //貼り付け抑止の場合
            e.Cancel = isCancel;
        }
    }
}
