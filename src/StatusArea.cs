/*
 * Shows the state of a StatusAreaViewModel in one status strip of labels, an animated
 * communication icon and a progress bar. The control holds one view model at a time. Attaching it
 * pushes every property into the strip once, then subscribes to PropertyChanged so that each later
 * change is routed by property name to one Update method. Enumerated states are mapped to icons
 * and text properties become label text or tooltips, while empty labels fall back to a fixed icon
 * width. A timer spins the communication icon while communication is in progress, and it is
 * disposed with the control through the component container.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydaRio.DtmManager.DtmUi.ViewModel;
using SydaRio.DtmManager.DtmUi.Resources.Icons;

namespace SydaRio.DtmManager.DtmUi.WinFormsControls
{
	/// <summary>
	/// Provides a WinForms UI for the StatusAreaViewModel object.
	/// Implements the {@link IDtmUiArea} interface.
	/// </summary>
	public class StatusArea : UserControl, IDtmUiArea<StatusAreaViewModel>
	{
		/// <summary>
		/// Creates a new instance of the StatusArea class. 
		/// </summary>
		public StatusArea()
		{
			// Must run first, because the attach below writes to the labels and the progress bar
			// at once, and those exist only after this call.
			InitializeComponent();

			// Starts with an empty view model so that ViewModelElement is set as soon as
			// construction ends; callers replace it through AttachViewModelElement.
			AttachViewModelElement(new StatusAreaViewModel());

			// Each tick turns the communication icon a quarter turn, so with the 500 ms interval
			// set in InitializeComponent one full turn takes two seconds.
			_communicationIconTimer.Tick += HandleCommunicationIconTimerTick;
		}

		#region Properties, Eventhandlers

		/// <summary>
		/// Gets the associated <see cref="StatusAreaViewModel"/>.
		/// </summary>
		public StatusAreaViewModel ViewModelElement { get; private set; }

		/// <summary>
		/// Attach a {@link StatusAreaViewModel} instance to this UI area. From this point
		/// on, all property changes of the viewmodel will lead to modifications of
		/// this area.
		/// </summary>
		/// <param name="viewModelElement"> The viewmodel instance to attach. Cannot be <c>null</c>. </param>
		public void AttachViewModelElement(StatusAreaViewModel viewModelElement)
		{
			if (viewModelElement == null)
			{
				throw new ArgumentNullException(nameof(viewModelElement));
			}

			// Unsubscribes from any previous view model first, so a replaced instance no longer
			// drives this control and is not held by the event.
			ReleaseViewModelElement();

			ViewModelElement = viewModelElement;

			// A null name makes UpdateProperty refresh every field, so the strip matches the new
			// view model before any change event arrives.
			UpdateProperty(null);

			ViewModelElement.PropertyChanged += HandleViewModelPropertyChanged;
		}

		/// <summary>
		/// Detach the current {@link StatusAreaViewModel} from this UI area. This should happen
		/// before the viewmodel is destroyed.
		/// </summary>
		public void ReleaseViewModelElement()
		{
			if (ViewModelElement != null)
			{
				ViewModelElement.PropertyChanged -= HandleViewModelPropertyChanged;
				// From here ViewModelElement is null, and the Update methods read it without a
				// check, so none of them may run until another view model is attached.
				ViewModelElement = null;
			}
		}

		private void HandleCommunicationIconTimerTick(object sender, EventArgs e)
		{
			var image = _communicationInProgress.Image;
			// No image means communication has stopped, since UpdateCommunicationInProgress clears
			// it, so a late tick changes nothing.
			if (image != null)
			{
				// Rotates a copy instead of the shown bitmap, assigns the copy and then disposes
				// the bitmap it replaced, so only one frame is held at a time.
				Image rotatedImage = new Bitmap(image);
				rotatedImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
				_communicationInProgress.Image = rotatedImage;
				image.Dispose();
			}
		}

		// Event handlers

		private void HandleViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Passes on the changed property's name; a null or empty name from the view model
			// refreshes every field.
			UpdateProperty(e.PropertyName);
		}
		#endregion

		#region Private methods
		private void UpdateAutoSizeConnectionState()
		{
			// if there's an image or text, autosizing must be enabled; otherwise it must be disabled,
			// so the width for an empty state can be set to a specific value.
			_connectionState.AutoSize = (_connectionState.Image != null) || !string.IsNullOrEmpty(_connectionState.Text);
			if (!_connectionState.AutoSize)
			{
				// IconWidth is 16, so an empty connection label keeps a 16-pixel slot instead of
				// shrinking to its padding.
				_connectionState.Width = UiControlConstants.IconWidth;
			}
		}

		private void UpdateAutoSizeDataSource()
		{
			// if there's an image or text, autosizing must be enabled; otherwise it must be disabled,
			// so the width for an empty state can be set to a specific value.
			_dataSource.AutoSize = (_dataSource.Image != null) || !string.IsNullOrEmpty(_dataSource.Text);
			if (!_dataSource.AutoSize)
			{
				// Same rule as for the connection label: without image or text the data source
				// slot stays 16 pixels wide.
				_dataSource.Width = UiControlConstants.IconWidth;
			}
		}

		private void UpdateCommunicationInProgress()
		{
			// start timer if communication is in progress
			if (ViewModelElement.CommunicationInProgress)
			{
				// Each start sets the unrotated icon again, and the timer turns it from there.
				_communicationInProgress.Image = StatusAreaIcons.CommunicationInProgress;
				_communicationIconTimer.Start();
			}
			else
			{
				// Stops the animation and removes the icon; a tick that still arrives finds no
				// image and does nothing.
				_communicationIconTimer.Stop();
				_communicationInProgress.Image = null;
			}
		}

		private void UpdateCommunicationInProgressText()
		{
			_communicationInProgress.ToolTipText = ViewModelElement.CommunicationInProgressText;
		}

		private void UpdateConnectionState()
		{
			// Values not listed fall to default and show no icon, and the auto-size step after the
			// switch then gives the label its empty width unless text is set.
			switch (ViewModelElement.ConnectionState)
			{
				case ConnectionState.DISCONNECTED:
					_connectionState.Image = StatusAreaIcons.Disconnected;
					break;
				case ConnectionState.INITIALIZED:
					_connectionState.Image = StatusAreaIcons.StandBy;
					break;
				case ConnectionState.CONNECTING:
					_connectionState.Image = StatusAreaIcons.Connecting;
					break;
				case ConnectionState.CONNECT:
					_connectionState.Image = StatusAreaIcons.Connected;
					break;
				case ConnectionState.DISCONNECTING:
					_connectionState.Image = StatusAreaIcons.Disconnecting;
					break;
				case ConnectionState.DISCONNECTED_DISTURBED:
					_connectionState.Image = StatusAreaIcons.DisconnectedDisturbed;
					break;
				default:
					_connectionState.Image = null;
					break;
			}
			// Both the image and the text decide whether the label auto-sizes, so the image update
			// and the text update each re-run the rule.
			UpdateAutoSizeConnectionState();
		}

		private void UpdateConnectionStateText()
		{
			_connectionState.Text = ViewModelElement.ConnectionStateText;
			UpdateAutoSizeConnectionState();
		}

		private void UpdateDataSource()
		{
			// DEVICE_DISCONNECTED, DTM_WITHOUT_DEVICE and DTM_WITHOUT_DEVICE_DATASET all share the
			// Locked icon, and only the label text tells them apart.
			switch (ViewModelElement.DataSource)
			{
				case DataSource.DEVICE_CONNECTED:
					_dataSource.Image = StatusAreaIcons.DataSet;
					break;
				case DataSource.DEVICE_DISCONNECTED:
					_dataSource.Image = StatusAreaIcons.Locked;
					break;
				case DataSource.DTM_WITH_DEVICE:
					_dataSource.Image = StatusAreaIcons.Device;
					break;
				case DataSource.DTM_WITHOUT_DEVICE:
					_dataSource.Image = StatusAreaIcons.Locked;
					break;
				case DataSource.DTM_WITH_DEVICE_DATASET:
					_dataSource.Image = StatusAreaIcons.DeviceDataSet;
					break;
				case DataSource.DTM_WITHOUT_DEVICE_DATASET:
					_dataSource.Image = StatusAreaIcons.Locked;
					break;
				default:
					_dataSource.Image = null;
					break;
			}
			UpdateAutoSizeDataSource();
		}

		private void UpdateDataSourceText()
		{
			_dataSource.Text = ViewModelElement.DataSourceText;
			UpdateAutoSizeDataSource();
		}

		private void UpdateDeviceDiagnosisState()
		{
			// Unlike the connection and data source labels, this label keeps its designer size,
			// and an unlisted state only clears the icon.
			switch (ViewModelElement.DeviceDiagnosisState)
			{
				case DeviceDiagnosisState.FAILURE:
					_deviceDiagnosisState.Image = StatusAreaIcons.Failure;
					break;
				case DeviceDiagnosisState.FUNCTION_CHECK:
					_deviceDiagnosisState.Image = StatusAreaIcons.CheckFunction;
					break;
				case DeviceDiagnosisState.OUT_OF_SPEC:
					_deviceDiagnosisState.Image = StatusAreaIcons.OffSpecification;
					break;
				case DeviceDiagnosisState.MAINTENANCE_REQUIRED:
					_deviceDiagnosisState.Image = StatusAreaIcons.MaintenanceRequired;
					break;
				case DeviceDiagnosisState.ENABLED:
					_deviceDiagnosisState.Image = StatusAreaIcons.DiagnosisActive;
					break;
				case DeviceDiagnosisState.DISABLED:
					_deviceDiagnosisState.Image = StatusAreaIcons.DiagnosisPassiv;
					break;
				default:
					_deviceDiagnosisState.Image = null;
					break;
			}
		}

		private void UpdateDeviceDiagnosisStateText()
		{
			_deviceDiagnosisState.ToolTipText = ViewModelElement.DeviceDiagnosisStateText;
		}

		private void UpdateDeviceDiagnosisStateVisible()
		{
			_deviceDiagnosisState.Visible = ViewModelElement.DeviceDiagnosisStateVisible;
		}

		private void UpdateDirectMode()
		{
			// The label shows only an image, so its meaning is carried by the tooltip set in
			// UpdateDirectModeText.
			_directMode.Image = ViewModelElement.DirectMode ? StatusAreaIcons.DirectMode : null;
		}

		private void UpdateDirectModeText()
		{
			_directMode.ToolTipText = ViewModelElement.DirectModeText;
		}

		private void UpdateInstanceDataSetState()
		{
			var instanceDataSetState = ViewModelElement.InstanceDataSetState;
			// Only UNEQUAL shows an icon; every other state leaves the slot blank.
			if (instanceDataSetState == InstanceDataSetState.UNEQUAL)
			{
				_instanceDataSetState.Image = StatusAreaIcons.DataSetUnequalDevice;
			}
			else
			{
				_instanceDataSetState.Image = null;
			}
		}

		private void UpdateInstanceDataSetStateText()
		{
			_instanceDataSetState.ToolTipText = ViewModelElement.InstanceDataSetStateText;
		}

		private void UpdateParameterState()
		{
			// Takes its icons from StatusIcons rather than StatusAreaIcons; states other than the
			// three listed show nothing.
			switch (ViewModelElement.ParameterState)
			{
				case ParameterState.INSECURE:
					_parameterState.Image = StatusIcons.InsecureValue;
					break;
				case ParameterState.INVALID:
					_parameterState.Image = StatusIcons.InvalidValue;
					break;
				case ParameterState.USER_CHANGED:
					_parameterState.Image = StatusIcons.ValueIsChangedByUser;
					break;
				default:
					_parameterState.Image = null;
					break;
			}
		}

		private void UpdateParameterStateText()
		{
			_parameterState.ToolTipText = ViewModelElement.ParameterStateText;
		}

		/// <summary>
		/// The checks are independent, so one property name matches one branch, while a full
		/// refresh runs every branch from top to bottom. A view model property without a branch
		/// here is never shown.
		/// </summary>
		private void UpdateProperty(string propertyName)
		{
			var updateAll = string.IsNullOrEmpty(propertyName);

			if (updateAll || propertyName == nameof(ViewModelElement.ConnectionState))
			{
				UpdateConnectionState();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.ConnectionStateText))
			{
				UpdateConnectionStateText();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.CommunicationInProgress))
			{
				UpdateCommunicationInProgress();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.CommunicationInProgressText))
			{
				UpdateCommunicationInProgressText();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.DataSource))
			{
				UpdateDataSource();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.DataSourceText))
			{
				UpdateDataSourceText();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.ParameterState))
			{
				UpdateParameterState();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.ParameterStateText))
			{
				UpdateParameterStateText();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.DirectMode))
			{
				UpdateDirectMode();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.DirectModeText))
			{
				UpdateDirectModeText();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.InstanceDataSetState))
			{
				UpdateInstanceDataSetState();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.InstanceDataSetStateText))
			{
				UpdateInstanceDataSetStateText();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.DeviceDiagnosisState))
			{
				UpdateDeviceDiagnosisState();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.DeviceDiagnosisStateText))
			{
				UpdateDeviceDiagnosisStateText();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.DeviceDiagnosisStateVisible))
			{
				UpdateDeviceDiagnosisStateVisible();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.UserInfo))
			{
				UpdateUserRole();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.UserInfoVisible))
			{
				UpdateUserRoleVisible();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.ShowProgressBar))
			{
				UpdateProgressBarVisibility();
			}

			if (updateAll || propertyName == nameof(ViewModelElement.Progress))
			{
				UpdateProgressBar();
			}
		}

		private void UpdateUserRole()
		{
			_userRole.Text = ViewModelElement.UserInfo;
		}

		private void UpdateUserRoleVisible()
		{
			_userRole.Visible = ViewModelElement.UserInfoVisible;
		}

		private void UpdateProgressBar()
		{
			// -1 stands for unknown progress: the bar switches to marquee and keeps whatever Value
			// it last had.
			if (ViewModelElement.Progress == -1)
			{
				_progressBar.Style = ProgressBarStyle.Marquee;
				return;
			}

			_progressBar.Style = ProgressBarStyle.Continuous;
			// Any other value is clamped to 0..100, so 150 shows as 100 and -5 as 0, because
			// ToolStripProgressBar rejects values outside its default Minimum of 0 and Maximum of
			// 100.
			_progressBar.Value = Math.Max(0, Math.Min(ViewModelElement.Progress, 100));
		}

		private void UpdateProgressBarVisibility()
		{
			_progressBar.Visible = ViewModelElement.ShowProgressBar;
			// The user-role label draws its right border only while the bar is visible, so the
			// separator appears only when something follows it.
			_userRole.BorderSides = ViewModelElement.ShowProgressBar ? (ToolStripStatusLabelBorderSides.Right) : (ToolStripStatusLabelBorderSides.None);
		}
		#endregion

		#region Methods for designer support

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">Flag whether managed resources must be disposed.</param>
		protected override void Dispose(bool disposing)
		{
			// _components owns the animation timer, so disposing it also stops and frees the
			// timer.
			if (disposing && (_components != null))
			{
				_components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Initialize control members.
		/// </summary>
		private void InitializeComponent()
		{
			this._components = new System.ComponentModel.Container();
			this._statusStrip = new System.Windows.Forms.StatusStrip();
			this._connectionState = new System.Windows.Forms.ToolStripStatusLabel();
			this._communicationInProgress = new System.Windows.Forms.ToolStripStatusLabel();
			this._dataSource = new System.Windows.Forms.ToolStripStatusLabel();
			this._instanceDataSetState = new System.Windows.Forms.ToolStripStatusLabel();
			this._parameterState = new System.Windows.Forms.ToolStripStatusLabel();
			this._directMode = new System.Windows.Forms.ToolStripStatusLabel();
			this._deviceDiagnosisState = new System.Windows.Forms.ToolStripStatusLabel();
			this._userRole = new System.Windows.Forms.ToolStripStatusLabel();
			this._progressBar = new System.Windows.Forms.ToolStripProgressBar();
			this._communicationIconTimer = new System.Windows.Forms.Timer(this._components);
			this._statusStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// _statusStrip
			// 
			this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._connectionState,
            this._communicationInProgress,
            this._dataSource,
            this._instanceDataSetState,
            this._parameterState,
            this._directMode,
            this._deviceDiagnosisState,
            this._userRole,
            this._progressBar});
			this._statusStrip.Location = new System.Drawing.Point(0, -2);
			this._statusStrip.Name = "_statusStrip";
			this._statusStrip.ShowItemToolTips = true;
			this._statusStrip.Size = new System.Drawing.Size(606, 24);
			this._statusStrip.SizingGrip = false;
			this._statusStrip.TabIndex = 0;
			// 
			// _connectionState
			// 
			this._connectionState.AutoSize = false;
			this._connectionState.BackColor = System.Drawing.SystemColors.Control;
			this._connectionState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._connectionState.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._connectionState.Name = "_connectionState";
			this._connectionState.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this._connectionState.Size = new System.Drawing.Size(24, 19);
			// 
			// _communicationInProgress
			// 
			this._communicationInProgress.AutoSize = false;
			this._communicationInProgress.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._communicationInProgress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._communicationInProgress.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._communicationInProgress.Name = "_communicationInProgress";
			this._communicationInProgress.Size = new System.Drawing.Size(32, 19);
			// 
			// _dataSource
			// 
			this._dataSource.AutoSize = false;
			this._dataSource.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._dataSource.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._dataSource.Name = "_dataSource";
			this._dataSource.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this._dataSource.Size = new System.Drawing.Size(24, 19);
			// 
			// _instanceDataSetState
			// 
			this._instanceDataSetState.AutoSize = false;
			this._instanceDataSetState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._instanceDataSetState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._instanceDataSetState.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._instanceDataSetState.Name = "_instanceDataSetState";
			this._instanceDataSetState.Size = new System.Drawing.Size(32, 19);
			// 
			// _parameterState
			// 
			this._parameterState.AutoSize = false;
			this._parameterState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._parameterState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._parameterState.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._parameterState.Name = "_parameterState";
			this._parameterState.Size = new System.Drawing.Size(32, 19);
			// 
			// _directMode
			// 
			this._directMode.AutoSize = false;
			this._directMode.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._directMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._directMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._directMode.Name = "_directMode";
			this._directMode.Size = new System.Drawing.Size(32, 19);
			// 
			// _deviceDiagnosisState
			// 
			this._deviceDiagnosisState.AutoSize = false;
			this._deviceDiagnosisState.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._deviceDiagnosisState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this._deviceDiagnosisState.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this._deviceDiagnosisState.Name = "_deviceDiagnosisState";
			this._deviceDiagnosisState.Size = new System.Drawing.Size(32, 19);
			// 
			// _userRole
			// 
			this._userRole.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this._userRole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this._userRole.Name = "_userRole";
			this._userRole.Size = new System.Drawing.Size(250, 19);
			this._userRole.Spring = true;
			this._userRole.Text = "      ";
			// 
			// _progressBar
			// 
			this._progressBar.Name = "_progressBar";
			this._progressBar.Size = new System.Drawing.Size(100, 18);
			// 
			// _communicationIconTimer
			// 
			this._communicationIconTimer.Interval = 500;
			// 
			// StatusArea
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._statusStrip);
			this.Name = "StatusArea";
			this.Size = new System.Drawing.Size(606, 22);
			this._statusStrip.ResumeLayout(false);
			this._statusStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// The components associated with the UserControl.
		/// </summary>
		private IContainer _components;

		/// <summary>
		/// The status container.
		/// </summary>
		private StatusStrip _statusStrip;

		/// <summary>
		/// The connection state control.
		/// </summary>
		private ToolStripStatusLabel _connectionState;

		/// <summary>
		/// Show that communication is in progress.
		/// </summary>
		private ToolStripStatusLabel _communicationInProgress;

		/// <summary>
		/// Timer control to animate icons (currently, the communication in progress icon only)
		/// </summary>
		private System.Windows.Forms.Timer _communicationIconTimer;

		/// <summary>
		/// The data source control.
		/// </summary>
		private ToolStripStatusLabel _dataSource;

		/// <summary>
		/// The instance dataset state control.
		/// </summary>
		private ToolStripStatusLabel _instanceDataSetState;

		/// <summary>
		/// The parameter state control.
		/// </summary>
		private ToolStripStatusLabel _parameterState;

		/// <summary>
		/// The direct mode control.
		/// </summary>
		private ToolStripStatusLabel _directMode;

		/// <summary>
		/// The device diagnosis state control.
		/// </summary>
		private ToolStripStatusLabel _deviceDiagnosisState;

		/// <summary>
		/// The user role control.
		/// </summary>
		private ToolStripStatusLabel _userRole;

		/// <summary>
		/// Progress display, shown or hidden through ShowProgressBar; UpdateProgressBar keeps its
		/// Value within 0..100 or switches it to marquee.
		/// </summary>
		private ToolStripProgressBar _progressBar;
		#endregion
	}
}
