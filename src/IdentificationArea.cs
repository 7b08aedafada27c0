/*
 * Header control showing a device picture on the left, a vendor logo on the right and three text
 * lines between them, with an optional hosted panel. The constructor binds the labels to a fresh
 * view model, and AttachViewModelElement can swap it later. Assigning an image calls
 * ResizePictureBox, which sizes and places the picture box and then calls ResizeControls.
 * ResizeControls lays out the host panel and labels from the current picture positions, so every
 * layout change goes through it. The host panel is found by its control name, never by a field.
 */
using System.ComponentModel;
using System.Windows.Forms;

using SydaRio.DtmManager.DtmUi.ViewModel;

using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using Image = System.Drawing.Image;
using Size = System.Drawing.Size;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
  /// <summary>
  /// The device identification area of a DtmUi
  /// </summary>
  public partial class IdentificationArea : UserControl, IDtmUiArea<IdentificationAreaViewModel>
  {
    /// <summary>
    /// Gap in pixels kept between the control edge, the pictures, the labels and the host panel.
    /// </summary>
    private const int Spacing = 8;
    /// <summary>
    /// Control name of the host panel; Controls.ContainsKey and the indexer look it up by this
    /// name.
    /// </summary>
    private const string DtmSpecificAreaHostId = "DtmSpecificAreaHost";

    public IdentificationArea()
    {
      InitializeComponent();
      // Labels are bound to a view model from the start, so ViewModelElement is never null after
      // construction unless ReleaseViewModelElement is called.
      var model = new IdentificationAreaViewModel();
      AttachViewModelElement(model);
    }

    [Browsable(false)]
    public IdentificationAreaViewModel ViewModelElement { get; private set; }

    [Category("Design")]
    public Image CompanyLogo
    {
      // Getter returns the stored image unchanged; only the setter scales and places the picture
      // box.
      get { return _companyLogoBox.Image; }
      set
      {
        _companyLogoBox.Image = value;
        // Passing true places the logo against the right edge.
        ResizePictureBox(true, _companyLogoBox);
      }
    }

    [Category("Design")]
    public Image DevicePicture
    {
      get { return _devicePictureBox.Image; }
      set
      {
        _devicePictureBox.Image = value;
        // A null image clears the picture; ResizePictureBox then narrows the box to nothing.
        ResizePictureBox(false, _devicePictureBox);
      }
    }

    [Category("Design")]
    [System.ObsoleteAttribute("The size and size mode of the image is calculated internally. " +
                              "This property has no effect anymore.")]
    public PictureBoxSizeMode CompanyLogoSizeMode { get; set; }

    [Category("Design")]
    [System.ObsoleteAttribute("The size and size mode of the image is calculated internally. " +
                              "This property has no effect anymore.")]
    public PictureBoxSizeMode DevicePictureSizeMode { get; set; }

    [Category("Design")]
    public Color TextColor
    {
      // Only the name label's colour is read; the setter keeps all three labels the same, so it
      // stands for all of them.
      get { return _deviceNameLabel.ForeColor; }
      set
      {
        _deviceNameLabel.ForeColor = value;
        _deviceDescriptionLabel.ForeColor = value;
        _dtmSpecificLineLabel.ForeColor = value;
      }
    }

    [Browsable(false)]
    public Control DtmSpecificArea
    {
      get
      {
        // Null when there is no host panel or when the host does not hold exactly one control.
        return GetDtmSpecificAreaControl();
      }
      set
      {
        // Null removes and disposes the host panel; any other control replaces what the host held.
        SetDtmSpecificArea(value);
      }
    }

    #region DTM UI area implementatino

    public void AttachViewModelElement(IdentificationAreaViewModel viewModelElement)
    {
      if (viewModelElement == null)
        throw new System.ArgumentNullException("viewModelElement");

      // Clears earlier bindings first, because WinForms rejects a second binding on the same label
      // property.
      ReleaseViewModelElement();

      ViewModelElement = viewModelElement;
      Binding binding;

      // Device specific info
      binding = new Binding("Text", ViewModelElement, "DtmSpecificLine", false, DataSourceUpdateMode.OnPropertyChanged);
      // Labels never edit their text, so these bindings only carry view model changes to the
      // labels: DtmSpecificLine, DeviceName and DeviceType.
      _dtmSpecificLineLabel.DataBindings.Add(binding);

      binding = new Binding("Text", ViewModelElement, "DeviceName", false, DataSourceUpdateMode.OnPropertyChanged);
      _deviceNameLabel.DataBindings.Add(binding);

      binding = new Binding("Text", ViewModelElement, "DeviceType", false, DataSourceUpdateMode.OnPropertyChanged);
      _deviceDescriptionLabel.DataBindings.Add(binding);
    }

    public void ReleaseViewModelElement()
    {
      // Does nothing when no view model is attached, so calling it twice is harmless.
      if (ViewModelElement != null)
      {
        // DTM specific info
        _dtmSpecificLineLabel.DataBindings.Clear();
        _deviceNameLabel.DataBindings.Clear();
        _deviceDescriptionLabel.DataBindings.Clear();

        ViewModelElement = null;
      }
    }

    #endregion

    protected override void OnResize(System.EventArgs e)
    {
      base.OnResize(e);
      // The logo is anchored right and moves on resize, so the host panel and label widths are
      // recomputed from its new position.
      ResizeControls(true, true);
    }

    private Control GetDtmSpecificAreaControl()
    {
      if (Controls.ContainsKey(DtmSpecificAreaHostId) == false)
        return null;

      Control dtmSpecificAreaHost = Controls[DtmSpecificAreaHostId];
      // Exactly one child is expected, because SetDtmSpecificArea clears the host before adding.
      return dtmSpecificAreaHost.Controls.Count == 1 ? dtmSpecificAreaHost.Controls[0] : null;
    }

    private Control GetOrCreateDtmSpecificAreaHost()
    {
      // If there is already a host, then return it
      if (Controls.ContainsKey(DtmSpecificAreaHostId))
        return Controls[DtmSpecificAreaHostId];

      // Otherwise, create a new one
      int freeSpace = _companyLogoBox.Left - _devicePictureBox.Right - 2 * Spacing;
      // The host takes the right half of the space between the pictures. With the default 600x80
      // size the picture ends at 72 and the logo starts at 528, so freeSpace is 528-72-16=440,
      // width 220, Left 528-8-220=300 and Height 80-16=64.
      int width = System.Math.Max(0, freeSpace / 2);
      Panel hostPanel =
        new Panel {
          Name = DtmSpecificAreaHostId,
          Top = Spacing,
          Height = System.Math.Max(0, Height - 2 * Spacing),
          Left = _companyLogoBox.Left - Spacing - width,
          Width = width,
          Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
        };
      
      // Must be added before ResizeControls, which finds the host by name to limit the labels.
      Controls.Add(hostPanel);
      // Only the labels are narrowed; the host has just been placed. In the default layout the
      // labels shrink from 440 to 300-80-8=212 pixels.
      ResizeControls(true, false);
      return hostPanel;
    }

    private void RemoveDtmSpecificAreaHost()
    {
      // If there is no host, then there is nothing to release
      if (Controls.ContainsKey(DtmSpecificAreaHostId) == false)
        return;

      // Otherwise, remove and dispose the host
      Control hostControl = Controls[DtmSpecificAreaHostId];
      Controls.Remove(hostControl);
      // Disposing the host also disposes the control it held.
      hostControl.Dispose();

      // With the host gone, the labels widen again up to the logo.
      ResizeControls(true, false);
    }

    private void SetDtmSpecificArea(Control control)
    {
      // Special case: remove the area and dispose the host
      if (control == null)
      {
        RemoveDtmSpecificAreaHost();
        return;
      }

      // Otherwise, create the host if needed
      Control hostControl = GetOrCreateDtmSpecificAreaHost();

      // Remove previous controls
      hostControl.Controls.Clear();

      // Add this control to the host
      control.Dock = DockStyle.Fill;
      // Clear above removes the previous control without disposing it, so its owner must dispose
      // it.
      hostControl.Controls.Add(control);
    }

    private void ResizePictureBox(bool alignRight, PictureBox pictureBox)
    {
      // The box height is always the control height minus both margins, even for a smaller image.
      int height = Height - 2 * Spacing;
      int width = Width - 2 * Spacing;

      Size imageSize = pictureBox.Image != null ? pictureBox.Image.Size : Size.Empty;
      bool resized = false;
      if (imageSize.Height > height)
      {
        // Has to be resized
        float norm = (height/(float) imageSize.Height);
        // Tall images are scaled to fit. With Height 80 the limit is 64, so a 128x96 image gives
        // norm 0.667, a box 85x64 and StretchImage. A 48x32 image keeps width 48 and is centred in
        // a 48x64 box.
        width = (int)(norm * imageSize.Width);
        resized = true;
      }
      else
        width = imageSize.Width;

      // Update the size
      pictureBox.Size = new Size(width, height);

      // Align
      if (alignRight)
        pictureBox.Left = Width - Spacing - width;
      else
        pictureBox.Left = Spacing;

      // Resize mode
      pictureBox.SizeMode = resized ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.CenterImage;

      // Ask for control resizing
      ResizeControls(true,true);
    }

    /// <summary>
    /// Lays out from the current positions of the two picture boxes, so it must run after they are
    /// placed.
    /// </summary>
    private void ResizeControls(bool resizeLabels, bool resizeCustomControl)
    {
      // Resize the DTM-specific control
      if (resizeCustomControl && Controls.ContainsKey(DtmSpecificAreaHostId))
      {
        Control hostControl = Controls[DtmSpecificAreaHostId];

        int freeSpace = _companyLogoBox.Left - _devicePictureBox.Right - 2 * Spacing;
        // Same half-of-free-space rule as GetOrCreateDtmSpecificAreaHost, reapplied because the
        // anchored host would otherwise stretch with the control.
        int width = freeSpace/2;

        // Update layout
        hostControl.Left = _companyLogoBox.Left - Spacing - width;
        hostControl.Width = width;
      }

      // Now resize the labels
      if (resizeLabels)
      {
        // Fist find the reference control (for width calculation)
        Control refControl =
          Controls.ContainsKey(DtmSpecificAreaHostId) ? Controls[DtmSpecificAreaHostId] : _companyLogoBox;

        int left = _devicePictureBox.Right + Spacing;
        // Labels end one gap before the host panel if there is one, otherwise before the logo.
        // Negative results are clamped to zero.
        int width = System.Math.Max(0, refControl.Left - left - Spacing);

        _deviceNameLabel.Left = _deviceDescriptionLabel.Left = _dtmSpecificLineLabel.Left = left;
        _deviceNameLabel.Width = _deviceDescriptionLabel.Width = _dtmSpecificLineLabel.Width = width;
      }
    }
  }
}
