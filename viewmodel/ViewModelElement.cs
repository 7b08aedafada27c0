using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SydaRio.DtmManager.DtmUi.ViewModel
{
    /// <summary>
    /// Base of all view models: announces each property change before and after it happens.
    /// </summary>
    public abstract class ViewModelElement : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before a property changes, while it still holds its old value.
        /// </summary>
        public event EventHandler<ViewModelElementPropertyChangingEventArgs> PropertyChanging;

        /// <summary>
        /// The view model that owns this one, or null.
        /// </summary>
        public ViewModelElement Parent { get; internal set; }

        /// <summary>
        /// Stores the value and raises PropertyChanging, then PropertyChanged, only when the value
        /// really changes.
        /// </summary>
        /// <returns>true when the value changed.</returns>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }

            var changing = PropertyChanging;
            if (changing != null)
            {
                changing(this, new ViewModelElementPropertyChangingEventArgs(propertyName));
            }

            field = value;

            var changed = PropertyChanged;
            if (changed != null)
            {
                changed(this, new PropertyChangedEventArgs(propertyName));
            }

            return true;
        }
    }

    /// <summary>
    /// Names the property that is about to change.
    /// </summary>
    public class ViewModelElementPropertyChangingEventArgs : EventArgs
    {
        public ViewModelElementPropertyChangingEventArgs(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; private set; }
    }
}
