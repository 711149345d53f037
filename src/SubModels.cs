using Ixtelin.Synapse3.Common;

namespace Ixtelin.Synapse3.Model
{
    #region Profile Sub Models
    /// <summary>
    /// Docked charging effect of a profile.
    /// </summary>
    public class DockedChargingEffectModel : ObservableObjectModel
    {
    }

    /// <summary>
    /// Scroll-wheel light of a profile.
    /// </summary>
    public class BlinkScrollWheelLightModel : ObservableObjectModel
    {
    }

    /// <summary>
    /// Brightness of a profile.
    /// </summary>
    public class BrightnessModel : ObservableObjectModel
    {
    }

    /// <summary>
    /// Mouse sensitivity (DPI) of a profile.
    /// </summary>
    public class MouseDPIModel : ObservableObjectModel
    {
    }

    /// <summary>
    /// Sensitivity acceleration of a profile.
    /// </summary>
    public class SensitivityAccelarationModel : ObservableObjectModel
    {
    }

    /// <summary>
    /// Polling rate of a profile.
    /// </summary>
    public class SensitivityPollingRateModel : ObservableObjectModel
    {
    }

    /// <summary>
    /// Lighting of a profile.
    /// </summary>
    public class LightingModel : ObservableObjectModel
    {
    }
    #endregion
}
