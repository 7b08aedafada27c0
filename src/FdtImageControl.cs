using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
    /// <summary>
    /// Represents the FDT type ImageControl.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Visual Studio", "9.0.0.0")]
    public class FdtImageControl : FdtControl, IDtmUiArea<ImageControlViewModel>, IWinFormsUiArea
    {
        private ImageInfo _imageInfo;
        private string _imagePath;
        private string _resourceId;
        private Size _specifiedSize;
        private UiManager _uiManager;
        private IContainer _components;
        private PictureBox _pictureBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="FdtImageControl"/> class.
        /// </summary>
        public FdtImageControl()
        {
            InitializeComponent();
            _pictureBox.Click += new EventHandler(HandlePictureBoxClick);
            this.TabStop = false;
        }

        /// <summary>
        /// Gets the view model element that the ImageControl ui area references.
        /// </summary>
        public ImageControlViewModel ViewModelElement { get; private set; }

        /// <summary>
        /// Attaches the view model element to this instance of the ImageControl.
        /// </summary>
        /// <param name="viewModelElement">The view model element to attach.</param>
        public void AttachViewModelElement(ImageControlViewModel viewModelElement)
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
                ViewModelElement = null;                                                        //ビューモデルクリア
            }
        }

        /// <summary>
        /// Releases views associated with the app in this instance of the ImageControl.
        /// </summary>
        public void ReleaseUiManager()
        {
            _uiManager = null;
        }

        /// <summary>
        /// Sets an ui manager for the ui area to cooperate with the ui system.
        /// </summary>
        /// <param name="uiManager">The UI manager.</param>
        /// <remarks>
        /// Applications must call this method for the ui area once the ui area is initialized,
        /// and no ReleaseUiManager() is recommended since the ui area must be release for
        /// another application after the realesing.
        /// </remarks>
        public void SetUiManager(UiManager uiManager)
        {
            _uiManager = uiManager;

            //Image オブジェクトが無い場合
            //※ null はデザイナー値なので、この場合はまだ初期表示していない。そのため下記を実施する
            if (_pictureBox.Image == null)
            {
                UpdateImage();
            }
        }

        /// <summary>
        /// Handles the ImageControl ui area's PropertyChanged event from its view model element.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected void OnImageParameterControlPropertyChanged(string propertyName)
        {
            bool updateAll = string.IsNullOrEmpty(propertyName);      //プロパティ全部初期化する場合

            if (updateAll || propertyName == "Height")
            {
                _specifiedSize.Height = ViewModelElement.Height;
            }

            if (updateAll || propertyName == "ImagePath")
            {
                _imagePath = ViewModelElement.ImagePath;
            }

            if (updateAll || propertyName == "Label")
            {
                _pictureBox.Text = ViewModelElement.Label;
            }

            if (updateAll || propertyName == "ResourceId")
            {
                _resourceId = ViewModelElement.ResourceId;
            }

            if (updateAll || propertyName == "Width")
            {
                _specifiedSize.Width = ViewModelElement.Width;
            }

            UpdateImage();
        }

        /// <summary>
        /// Handles ImageControl's PictureBox Click Event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HandlePictureBoxClick(object sender, EventArgs e)
        {
            if(ViewModelElement!=null)
            {
                ViewModelElement.Click();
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
        /// 画像更新
        /// </summary>
        private void UpdateImage()
        {
            //画像情報作成
            ImageInfo newInfo = new ImageInfo(_imagePath, Convert.ToUInt32(_resourceId, CultureInfo.InvariantCulture), _specifiedSize);

            //画像差し替えの場合
            //※ Image オブジェクトが無い場合も画像を更新する
            if (!newInfo.Equals(_imageInfo) || _pictureBox.Image == null)
            {
                //画像情報保存
                _imageInfo = newInfo;
                Debug.Assert(_imageInfo != null);

                //画像情報から画像読み込み
                Image image = _imageInfo.LoadImage(_uiManager != null ? _uiManager.RelativePathRoot : null);
                Size loadedImageSize = Size.Empty;

                //画像ロードエラーが無い場合
                if (image != null)
                {
                    loadedImageSize = image.Size;
                }
                
                //位置と大きさ初期化
                this.Size = loadedImageSize;
                _pictureBox.Size = loadedImageSize;

                //イメージ設定 (差し替えた古い画像は破棄する)
                Image oldImage = _pictureBox.Image;
                _pictureBox.Image = image;
                if (oldImage != null)
                {
                    oldImage.Dispose();
                }
            }
        }

        /// <summary>
        /// Updates the image controls.
        /// </summary>
        /// <param name="propertyName">Name of the property or an empty string to update all properties.</param>
        private void UpdateProperty(string propertyName)
        {
            OnControlPropertyChanged(ViewModelElement, propertyName);
            OnImageParameterControlPropertyChanged(propertyName);
        }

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
            this._pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(85, 45);
            this._pictureBox.TabIndex = 0;
            this._pictureBox.TabStop = false;
            // 
            // FdtImageControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this._pictureBox);
            this.Name = "FdtImageControl";
            this.Size = new System.Drawing.Size(85, 45);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #region Ui info loader of ImageControl
        /// <summary>
        /// Represents values of image source and size specification.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1501", Justification = "ignore, because this class is in only DtmUi.WinFormsControls library.")]
        private class ImageInfo
        {
            //プロパティ
            private readonly string _imagePath;
            private readonly uint _resourceId;
            private readonly Size _size;
            private readonly bool _usePath;
            private readonly bool _useSpecifiedSize;

            /// <summary>
            /// Initializes a new instance of the <see cref="ImageInfo"/> class.
            /// </summary>
            /// <param name="imagePath">The image path.</param>
            /// <param name="resourceId">The resource id.</param>
            /// <param name="specifiedSize">The size of the image.</param>
            public ImageInfo(string imagePath, uint resourceId, Size specifiedSize)
            {
                //初期化
                _imagePath = imagePath;
                _resourceId = resourceId;
                _size = specifiedSize;

                //設定フラグ取得
                _usePath = !string.IsNullOrEmpty(_imagePath);
                _useSpecifiedSize = _size.Width != 0 && _size.Height != 0;
            }

            /// <summary>
            /// Determines whether the specified ImageInfo is equal that the property is also a ImageInfo object and has the same value of the current instance.
            /// </summary>
            /// <param name="target">The object to compare with the current instance.</param>
            /// <returns>
            /// true if the specified Object is equal to the current instance;  otherwise, false.
            /// </returns>
            public bool Equals(ImageInfo target)
            {
                //チェック
                if (target == null || target._usePath != _usePath || target._useSpecifiedSize != _useSpecifiedSize)
                {
                    return false;
                }

                //処理分岐
                if (_usePath)
                {
                    //ファイルパスが不一致の場合
                    if (target._imagePath != _imagePath)
                    {
                        return false;
                    }
                }
                else
                {
                    // リソースIDが不一致の場合
                    if (target._resourceId != _resourceId)
                    {
                        return false;
                    }
                }

                //イメージサイズが指定されている場合
                if (_useSpecifiedSize && (target._size != _size))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Loads the image that is specified in this instance.
            /// </summary>
            /// <param name="relativePathRoot">The relative path root.</param>
            /// <returns>The image</returns>
            public Image LoadImage(string relativePathRoot)
            {
                Image image = null;     //画像

                //処理分岐
                if (_usePath)           // - from file
                {
                    string path = null;     //パス

                    //絶対パスの場合
                    if (Path.IsPathRooted(_imagePath))
                    {
                        path = _imagePath;      //パス更新
                    }
                    else
                    {
                        //relativePathRoot OK
                        if (!string.IsNullOrEmpty(relativePathRoot))
                        {
                            path = Path.Combine(relativePathRoot, _imagePath);      //パス更新
                        }
                    }

                    if (path != null)
                    {
                        try
                        {
                            //画像読み込み
                            image = Image.FromFile(path);
                        }

                        // アプリケーションがイメージを保存した場所にアクセスできない場合に引き起こされた例外
                        catch (FileNotFoundException ex)
                        {
                            throw new Exceptions.ImageFileNotFoundException(ex);
                        }

                        // イメージ フォーマットのフォーマットがサポート外の場合に引き起こされた例外
                        catch (OutOfMemoryException ex)
                        {
                            throw new Exceptions.ImageTypeNotSupportException(ex);
                        }
                    }
                }
                else if (_resourceId != 0)      // - from *.resx
                {
                    throw new NotSupportedException();
                }

                //イメージサイズが指定されている場合
                if (_useSpecifiedSize && image != null && image.Size != _size)
                {
                    //読み込んだ元画像は縮尺後に破棄する
                    using (Image originalImage = image)
                    {
                        image = new Bitmap(originalImage, _size);
                    }
                }

                return image;
            }
        }
        #endregion
    }
}
