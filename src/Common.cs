using System;
using System.ComponentModel;

namespace Ixtelin.Synapse3.Common
{
    #region Property Changed Extended Event Args
    /// <summary>
    /// Change notification that carries the property's old and new values beside its name.
    /// </summary>
    public class PropertyChangedExtendedEventArgs : PropertyChangedEventArgs
    {
        #region Constructor
        public PropertyChangedExtendedEventArgs(String propertyName, Object oldValue, Object newValue)
            : base(propertyName)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }
        #endregion

        #region Public Members
        public Object OldValue { get; }

        public Object NewValue { get; }
        #endregion
    }
    #endregion

    #region Observable Object Model
    /// <summary>
    /// Base of the models: raises PropertyChanged with the old and new values of a property.
    /// </summary>
    public class ObservableObjectModel : INotifyPropertyChanged
    {
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Protected Members
        /// <summary>
        /// Raises PropertyChanged with a PropertyChangedExtendedEventArgs for the property.
        /// </summary>
        protected void OnPropertyChanged(String propertyName, Object oldValue, Object newValue)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedExtendedEventArgs(propertyName, oldValue, newValue));
        }
        #endregion
    }
    #endregion

    #region Application Setting
    /// <summary>
    /// Application-wide settings, shared through one instance.
    /// </summary>
    public class ApplicationSetting
    {
        #region Private Members
        private static readonly ApplicationSetting instance = new ApplicationSetting();
        #endregion

        #region Constructor
        private ApplicationSetting()
        {
        }
        #endregion

        #region Public Members
        /// <summary>
        /// The device that the settings screen shows; models cast it to Contract.Common.Device.
        /// </summary>
        public Object CurrentDevice { get; set; }

        /// <summary>
        /// Returns the one shared instance.
        /// </summary>
        public static ApplicationSetting GetApplicationSettingInstance()
        {
            return instance;
        }
        #endregion
    }
    #endregion
}
