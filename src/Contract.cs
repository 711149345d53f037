using System;

namespace Contract.Common
{
    #region Device
    /// <summary>
    /// A connected device, as the settings screen names it.
    /// </summary>
    public class Device
    {
        public String Name { get; set; }
    }
    #endregion

    #region Profile
    /// <summary>
    /// A device profile, as the settings screen names it.
    /// </summary>
    public class Profile
    {
        public String Name { get; set; }
    }
    #endregion

    #region Button Group
    /// <summary>
    /// One group of the button-assignment list read from ButtonAssignmentList_GabbieLite.txt.
    /// </summary>
    public class ButtonGroup
    {
    }
    #endregion
}
