/*
 * Defines three observable model classes: a top-level device model, a per-profile model and a
 * stored-macro entry. The top-level model holds a collection of profiles, a selected profile, a
 * list of stored macros and several view flags. Each property backed by a field raises a change
 * notification with the old and new value, but only when the value actually differs. The top-level
 * constructor reads the current device from the application settings singleton, so a device must
 * be set there before construction. Every profile, including the one the top-level constructor
 * creates, reads its button group list from a JSON text file beside the application.
 */
using System;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Contract.Common;

namespace Ixtelin.Synapse3.Model
{
    #region Gabbie Lite Model
    /// <summary>
    /// Holds the device-level state bound by the views: the profile collection and current
    /// selection, the device name read at construction, visibility and popup flags, the stored
    /// macro list and an available memory figure.
    /// </summary>
    public class GabbieLiteModel : ObservableObjectModel
    {
        #region Private Members
        /// <summary>
        /// The collection instance is replaced only through GetProfileList, which raises a change
        /// for that property. Adding or removing items is reported by the ObservableCollection's
        /// own CollectionChanged event instead.
        /// </summary>
        private ObservableCollection<GabbieLiteProfile> objProfileList;
        /// <summary>
        /// Starts as a fresh profile that is not in objProfileList, so SelectedProfile is never
        /// null at first but matches no list entry by reference.
        /// </summary>
        private GabbieLiteProfile selectedProfile;
        private String deviceName;
        private Boolean isButtonListVisible;
        private Boolean isButtonActionVisible;
        private String buttonActionName;
        private Boolean isFromMacro;
        /// <summary>
        /// Starts empty; each entry carries a macro name, a list of profile names, a required
        /// memory figure and a supported flag.
        /// </summary>
        private ObservableCollection<GabbieLiteStoredMacros> m_GabbieLiteStoredMacrosList;
        private bool isRightHanded;
        private bool showPopup;
        private String popupText;
        /// <summary>
        /// Starts at 0 and changes only when a caller assigns AvailableMem.
        /// </summary>
        private double availableMem;
        #endregion

        #region public variables
        /// <summary>
        /// Plain auto-properties: unlike the properties below, they raise no change notification,
        /// so bindings are not told when they change.
        /// </summary>
        public bool IsCallFromRemoveProfile { get; set; }
        /// <summary>
        /// Defaults to true, while IsCallFromRemoveProfile defaults to false.
        /// </summary>
        public bool IsCallFromUI { get; set; } = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public GabbieLiteModel()
        {
            this.objProfileList = new ObservableCollection<GabbieLiteProfile>();
            // Constructing this profile runs GabbieLiteProfile's constructor, which reads and
            // parses the button assignment file from disk.
            this.selectedProfile = new GabbieLiteProfile();
            // Reads the name once from the settings singleton. If CurrentDevice holds a non-Device
            // object the cast throws InvalidCastException, and if it is null the Name access
            // throws NullReferenceException. Later device switches are not reflected unless
            // DeviceName is set.
            deviceName = ((Device)ApplicationSetting.GetApplicationSettingInstance().CurrentDevice).Name;
            isButtonListVisible = false;
            isButtonActionVisible = false;
            m_GabbieLiteStoredMacrosList = new ObservableCollection<GabbieLiteStoredMacros>();
            isRightHanded = true;
            this.showPopup = false;
            this.popupText = string.Empty;
            availableMem = 0;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Each property from here follows one pattern: the setter compares the new value with the
        /// backing field, and only if they differ stores it and passes the property name, old value
        /// and new value to OnPropertyChanged. Assigning an equal value therefore raises nothing.
        /// The name string is a literal, so renaming a property requires updating it too, or
        /// bindings stop updating.
        /// </summary>
        public double AvailableMem
        {
            get
            {
                return availableMem;
            }
            set
            {
                // For doubles, NaN compares unequal to itself, so assigning NaN raises a change on
                // every assignment even when the field already holds NaN.
                if (availableMem != value)
                {
                    double oldValue = availableMem;
                    availableMem = value;
                    OnPropertyChanged("AvailableMem", oldValue, value);
                }
            }
        }       

        public Boolean ShowPopup
        {
            get
            {
                return showPopup;
            }

            set
            {
                if (showPopup != value)
                {
                    Boolean oldValue = showPopup;
                    showPopup = value;
                    OnPropertyChanged("ShowPopup", oldValue, value);
                }
            }
        }

        public String PopupText
        {
            get
            {
                return popupText;
            }

            set
            {
                // String != compares content, so assigning an equal string from another instance
                // raises no notification.
                if (popupText != value)
                {
                    String oldValue = popupText;
                    popupText = value;
                    OnPropertyChanged("PopupText", oldValue, value);
                }
            }
        }

        public bool IsRightHanded
        {
            get
            {
                return isRightHanded;
            }
            set
            {
                if (isRightHanded != value)
                {
                    bool oldValue = isRightHanded;
                    isRightHanded = value;
                    OnPropertyChanged("IsRightHanded", oldValue, value);
                }
            }
        }

        public ObservableCollection<GabbieLiteStoredMacros> GabbieLiteStoredMacrosList
        {
            get
            {
                return m_GabbieLiteStoredMacrosList;
            }
            set
            {
                // ObservableCollection does not overload !=, so this is a reference comparison.
                // Assigning a different collection with identical items still notifies, while
                // edits to the current collection go through its own CollectionChanged event.
                if (this.m_GabbieLiteStoredMacrosList != value)
                {
                    ObservableCollection<GabbieLiteStoredMacros> oldValue = m_GabbieLiteStoredMacrosList;
                    m_GabbieLiteStoredMacrosList = value;
                    OnPropertyChanged("GabbieLiteStoredMacrosList", oldValue, value);
                }
            }
        }

        public string ButtonActionName
        {
            get
            {
                return buttonActionName;
            }
            set
            {
                if (buttonActionName != value)
                {
                    string oldValue = buttonActionName;
                    buttonActionName = value;
                    OnPropertyChanged("ButtonActionName", oldValue, value);
                }
            }
        }

        public Boolean IsButtonListVisible
        {
            get
            {
                return isButtonListVisible;
            }

            set
            {
                if (isButtonListVisible != value)
                {
                    Boolean oldValue = isButtonListVisible;
                    isButtonListVisible = value;
                    OnPropertyChanged("IsButtonListVisible", oldValue, value);
                }
            }
        }

        public Boolean IsButtonActionVisible
        {
            get
            {
                return isButtonActionVisible;
            }

            set
            {
                if (isButtonActionVisible != value)
                {
                    Boolean oldValue = isButtonActionVisible;
                    isButtonActionVisible = value;
                    OnPropertyChanged("IsButtonActionVisible", oldValue, value);
                }
            }
        }

        public String DeviceName
        {
            get
            {
                return deviceName;
            }

            set
            {
                if (deviceName != value)
                {
                    String oldValue = deviceName;
                    deviceName = value;
                    OnPropertyChanged("DeviceName", oldValue, value);
                }
            }
        }

        /// <summary>
        /// Property to Get/Set List of All Profile
        /// </summary>
        public ObservableCollection<GabbieLiteProfile> GetProfileList
        {
            get
            {
                return objProfileList;
            }

            set
            {
                // Reference comparison, as with the macro list: only swapping in a different
                // collection instance raises GetProfileList.
                if (this.objProfileList != value)
                {
                    ObservableCollection<GabbieLiteProfile> oldValue = objProfileList;
                    objProfileList = value;
                    OnPropertyChanged("GetProfileList", oldValue, value);
                }
            }
        }

        /// <summary>
        /// Property to Get/Set Selected Profile
        /// </summary>
        public GabbieLiteProfile SelectedProfile
        {
            get
            {
                return selectedProfile;
            }

            set
            {
                if (this.selectedProfile != value)
                {
                    GabbieLiteProfile oldValue = selectedProfile;
                    selectedProfile = value;
                    OnPropertyChanged("SelectedProfile", oldValue, value);
                }
            }
        }

        /// <summary>
        /// check if Gabbie is opened from record mapro 
        /// </summary>
        public Boolean IsFromMacro
        {
            get
            {
                return isFromMacro;
            }

            set
            {
                if (isFromMacro != value)
                {
                    Boolean oldValue = isFromMacro;
                    isFromMacro = value;
                    OnPropertyChanged("IsFromMacro", oldValue, value);
                }
            }
        }
        #endregion
    }
    #endregion

    #region Gabbie Lite Profile
    /// <summary>
    /// Per-profile settings. It composes separate sub-models for docked charging effect, scroll
    /// wheel light, brightness, DPI, acceleration, polling rate and lighting, and wraps a device
    /// Profile. It also holds the button group list loaded from a JSON file, plus dual-mode,
    /// top-view and drag flags.
    /// </summary>
    public class GabbieLiteProfile : ObservableObjectModel
    {
        #region Private Members
        private DockedChargingEffectModel objDockedChargingEffect;
        private BlinkScrollWheelLightModel objBlinkScrollWheelLight;
        private BrightnessModel brightnessModel;
        private MouseDPIModel objSensitivity;
        private SensitivityAccelarationModel objSensitivityAccelarationModel;
        private SensitivityPollingRateModel objSensitivityPollingRateModel;
        private LightingModel objLightingModel;
        private String profileNameLocal;
        private Profile objProfile;
        private ButtonGroup objButtonGroup;
        private ObservableCollection<ButtonGroup> objButtonGroupList;
        private bool isDualMode;
        private bool isTopViewActive;
        private bool isDragged;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor 
        /// </summary>
        public GabbieLiteProfile()
        {
            // Every sub-model is created here, so their getters never return null on a newly built
            // profile.
            objDockedChargingEffect = new DockedChargingEffectModel();
            objBlinkScrollWheelLight = new BlinkScrollWheelLightModel();
            objSensitivity = new MouseDPIModel();
            objSensitivityAccelarationModel = new SensitivityAccelarationModel();
            objSensitivityPollingRateModel = new SensitivityPollingRateModel();
            objLightingModel = new LightingModel();
            brightnessModel = new BrightnessModel();
            objProfile = new Profile();
            objButtonGroup = new ButtonGroup();
            // Set to an empty collection before the file read, so the list is still non-null if
            // reading or parsing throws.
            objButtonGroupList = new ObservableCollection<ButtonGroup>();
            isDualMode = false;
            // A new profile starts with top view active, dual mode off and not dragged.
            isTopViewActive = true;
            isDragged = false;
            try
            {
                // Assembly.Location is the full path of the running assembly file. Combining it
                // with two ".." segments and normalizing climbs out of the file name and then one
                // directory. For example, app\bin\Lib.dll becomes app, and the result is
                // app/ButtonAssignmentList_GabbieLite.txt after trailing backslashes are trimmed.
                String mousePropFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.Reflection.Assembly.GetExecutingAssembly().Location, "..", "..")).TrimEnd('\\') + "/ButtonAssignmentList_GabbieLite.txt";
                // The using block closes the reader even when ReadToEnd or the deserialization
                // throws.
                using (System.IO.StreamReader mousePropReader = new System.IO.StreamReader(mousePropFilePath))
                {
                    string mousePropJSON = mousePropReader.ReadToEnd();
                    // Replaces the empty collection with the parsed list. Each constructed profile
                    // reads and parses the file again, so profiles hold separate ButtonGroup
                    // instances instead of sharing one list.
                    objButtonGroupList = Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<ButtonGroup>>(mousePropJSON);
                }
            }
            catch (Exception ex)
            {
                // Any exception from building the path, opening the file or parsing the JSON ends
                // here. The string from ToString is not used, so nothing is reported and the
                // profile keeps the empty list assigned earlier.
                ex.ToString();
            }


        }

        #endregion

        #region Public Members
        




        /// <summary>
        /// Starts false; compared by value, so repeated assignments of the same flag raise no
        /// notification.
        /// </summary>
        public bool IsDragged
        {
            get
            {
                return isDragged;
            }

            set
            {
                if (isDragged != value)
                {
                    bool oldValue = isDragged;
                    isDragged = value;
                    OnPropertyChanged("IsDragged", oldValue, value);
                }
            }
        }
        
        public String ProfileNameLocal
        {
            get
            {
                return profileNameLocal;
            }

            set
            {
                if (profileNameLocal != value)
                {
                    String oldValue = profileNameLocal;
                    profileNameLocal = value;
                    OnPropertyChanged("ProfileNameLocal", oldValue, value);
                }
            }
        }

        public Profile DeviceProfile
        {
            get
            {
                return objProfile;
            }

            set
            {
                if (this.objProfile != value)
                {
                    Profile oldValue = objProfile;
                    profileNameLocal = objProfile.Name;
                    objProfile = value;
                    OnPropertyChanged("DeviceProfile", oldValue, value);
                }
            }
        }
        /// <summary>
        /// Dockind Charging Model
        /// </summary>
        public DockedChargingEffectModel GetSetDockedChargingEffect
        {
            get
            {
                return objDockedChargingEffect;
            }
            set
            {
                if (this.objDockedChargingEffect != value)
                {
                    DockedChargingEffectModel oldValue = objDockedChargingEffect;
                    objDockedChargingEffect = value;
                    OnPropertyChanged("GetSetDockedChargingEffect", oldValue, value);
                }
            }

        }
        /// <summary>
        /// Scroll Wheel Model
        /// </summary>
        public BlinkScrollWheelLightModel GetSetBlinkScrollWheelLight
        {
            get
            {
                return objBlinkScrollWheelLight;
            }
            set
            {
                if (this.objBlinkScrollWheelLight != value)
                {
                    BlinkScrollWheelLightModel oldValue = objBlinkScrollWheelLight;
                    objBlinkScrollWheelLight = value;
                    OnPropertyChanged("GetSetBlinkScrollWheelLight", oldValue, value);
                }
            }

        }
        
        /// <summary>
        /// Mouse Sencitivity Model
        /// </summary>
        public MouseDPIModel GetSensitivity
        {
            get
            {
                return objSensitivity;
            }
            set
            {
                if (this.objSensitivity != value)
                {
                    MouseDPIModel oldValue = objSensitivity;
                    objSensitivity = value;
                    OnPropertyChanged("GetSensitivity", oldValue, value);
                }
            }
        }

        public SensitivityAccelarationModel GetSensitivityAccelaration
        {
            get
            {
                return objSensitivityAccelarationModel;
            }
            set
            {
                if (this.objSensitivityAccelarationModel != value)
                {
                    SensitivityAccelarationModel oldValue = objSensitivityAccelarationModel;
                    objSensitivityAccelarationModel = value;
                    OnPropertyChanged("GetSensitivityAccelaration", oldValue, value);
                }
            }
        }

        public SensitivityPollingRateModel GetSensitivityPollingRate
        {
            get
            {
                return objSensitivityPollingRateModel;
            }
            set
            {
                if (this.objSensitivityPollingRateModel != value)
                {
                    SensitivityPollingRateModel oldValue = objSensitivityPollingRateModel;
                    objSensitivityPollingRateModel = value;
                    OnPropertyChanged("GetSensitivityPollingRate", oldValue, value);
                }
            }
        }

        /// <summary>
        /// Mouse Lighting Model
        /// </summary>
        public LightingModel GetLighting
        {
            get
            {
                return objLightingModel;
            }
            set
            {
                if (this.objLightingModel != value)
                {
                    LightingModel oldValue = objLightingModel;
                    objLightingModel = value;
                    OnPropertyChanged("GetLighting", oldValue, value);
                }
            }
        }

        public BrightnessModel GetBrightness
        {
            get
            {
                return brightnessModel;
            }

            set
            {
                if (this.brightnessModel != value)
                {
                    BrightnessModel oldValue = brightnessModel;
                    brightnessModel = value;
                    OnPropertyChanged("GetBrightness", oldValue, value);
                }
            }
        }

        /// <summary>
        /// Property to Get/Set the Button Group List
        /// </summary>
        public ObservableCollection<ButtonGroup> GetSetButtonGroup
        {
            // Returns the collection parsed from ButtonAssignmentList_GabbieLite.txt in the
            // constructor, or the empty collection if that load failed, until a setter call
            // replaces it.
            get
            {
                return objButtonGroupList;
            }
            set
            {
                // Reference comparison: assigning another collection instance notifies even if its
                // items match, while item edits go through CollectionChanged.
                if (this.objButtonGroupList != value)
                {
                    ObservableCollection<ButtonGroup> oldValue = objButtonGroupList;
                    objButtonGroupList = value;
                    OnPropertyChanged("GetSetButtonGroup", oldValue, value);
                }
            }
        }

        /// <summary>
        /// IsDualMode enabled/disabled
        /// </summary>
        public Boolean IsDualMode
        {
            get
            {
                return isDualMode;
            }

            set
            {
                if (isDualMode != value)
                {
                    Boolean oldValue = isDualMode;
                    isDualMode = value;
                    OnPropertyChanged("IsDualMode", oldValue, value);
                }
            }
        }

        /// <summary>
        /// IsTopViewActive enabled/disabled
        /// </summary>
        public Boolean IsTopViewActive
        {
            get
            {
                return isTopViewActive;
            }

            set
            {
                if (isTopViewActive != value)
                {
                    Boolean oldValue = isTopViewActive;
                    isTopViewActive = value;
                    OnPropertyChanged("IsTopViewActive", oldValue, value);
                }
            }
        }
        #endregion
    }
    #endregion

    #region Gabbie Lite Stored Macros
    /// <summary>
    /// One stored macro entry: a name, a collection of profile names, a required memory figure and
    /// a support flag, each raising change notifications through the same compare-then-notify
    /// pattern.
    /// </summary>
    public class GabbieLiteStoredMacros : ObservableObjectModel
    {
        #region Private Members
        private string macroName;
        private ObservableCollection<string> profileNames;
        private double requiredMem;
        private bool isSupported;
        #endregion

        #region Constructor
        /// <summary>
        /// Defaults give an empty name, an empty profile name collection, zero required memory and
        /// IsSupported true, so a new entry counts as supported until a caller clears the flag.
        /// </summary>
        public GabbieLiteStoredMacros()
        {
            macroName = string.Empty;
            profileNames = new ObservableCollection<string>();
            requiredMem = 0;
            isSupported = true;
        }
        #endregion


        #region Public Members
        public string MacroName
        {
            get
            {
                return macroName;
            }
            set
            {
                if (macroName != value)
                {
                    string oldValue = macroName;
                    macroName = value;
                    OnPropertyChanged("MacroName", oldValue, value);
                }
            }
        }

        /// <summary>
        /// The getter returns the live collection, so callers can add or remove names directly,
        /// which is reported through CollectionChanged rather than through a ProfileNames change.
        /// </summary>
        public ObservableCollection<String> ProfileNames
        {
            get { return profileNames; }
            set
            {
                if (profileNames != value)
                {
                    ObservableCollection<String> oldValue = profileNames;
                    profileNames = value;
                    OnPropertyChanged("ProfileNames", oldValue, value);
                }

            }
        }

        public double RequiredMem
        {
            get
            {
                return requiredMem;
            }
            set
            {
                // Compared as doubles; a NaN value counts as a change on every assignment, as with
                // AvailableMem.
                if (requiredMem != value)
                {
                    double oldValue = requiredMem;
                    requiredMem = value;
                    OnPropertyChanged("RequiredMem", oldValue, value);
                }
            }
        }
        /// <summary>
        /// Starts true in the constructor and changes only when a caller assigns it.
        /// </summary>
        public bool IsSupported
        {
            get
            {
                return isSupported;
            }
            set
            {
                if (isSupported != value)
                {
                    bool oldValue = isSupported;
                    isSupported = value;
                    OnPropertyChanged("IsSupported", oldValue, value);
                }
            }
        }
        #endregion

    }
    #endregion
}
