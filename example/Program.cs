/*
 * Runs a small console walk-through of the settings models: it takes a device name and optional
 * profile names from the command line and prints every property change with its old and new value.
 * The shared ApplicationSetting gets its device before the model is built, each name becomes a
 * profile, the first profile is selected, and one stored macro's memory need is checked against
 * the available memory.
 */
using System;
using System.ComponentModel;
using Contract.Common;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;

// A settings screen's part: usage: dotnet run --project example -- "Device name" [profile ...]
if (args.Length == 0)
{
    Console.Error.WriteLine("usage: dotnet run --project example -- \"Device name\" [profile ...]");
    return 1;
}

// Must come before new GabbieLiteModel(); the tests show construction throws when CurrentDevice is
// null or not a Device.
ApplicationSetting.GetApplicationSettingInstance().CurrentDevice = new Device { Name = args[0] };
var model = new GabbieLiteModel();
Console.WriteLine($"Device: {model.DeviceName}");
// Subscribed after construction, so values set by the constructor are not printed.
model.PropertyChanged += Print;

foreach (string name in args[1..])
{
    var profile = new GabbieLiteProfile();
    // Subscribing before DeviceProfile is assigned makes that first assignment print.
    profile.PropertyChanged += Print;
    profile.DeviceProfile = new Profile { Name = name };
    model.GetProfileList.Add(profile);
    Console.WriteLine($"Profile {name}: {profile.GetSetButtonGroup.Count} button groups");
}
if (model.GetProfileList.Count > 0)
{
    // With no profile names the model keeps the SelectedProfile it was constructed with.
    model.SelectedProfile = model.GetProfileList[0];
}

var macro = new GabbieLiteStoredMacros();
macro.PropertyChanged += Print;
macro.MacroName = "Macro 1";
macro.RequiredMem = 512;
foreach (GabbieLiteProfile profile in model.GetProfileList)
{
    macro.ProfileNames.Add(profile.DeviceProfile.Name);
}
model.GabbieLiteStoredMacrosList.Add(macro);
model.AvailableMem = 256;
// With 512 required and 256 free, 512 <= 256 is false, so the line reports supported: False.
macro.IsSupported = macro.RequiredMem <= model.AvailableMem;
Console.WriteLine($"Macro {macro.MacroName} for {string.Join(", ", macro.ProfileNames)}: needs {macro.RequiredMem}, {model.AvailableMem} free, supported: {macro.IsSupported}");
return 0;

static void Print(object sender, PropertyChangedEventArgs e)
{
    // The cast holds for notifications raised through ObservableObjectModel.OnPropertyChanged,
    // which always passes the extended args.
    var change = (PropertyChangedExtendedEventArgs)e;
    Console.WriteLine($"  {sender.GetType().Name}.{change.PropertyName}: {Describe(change.OldValue)} -> {Describe(change.NewValue)}");
}

static string Describe(object value) => value switch
{
    null => "(none)",
    "" => "(empty)",
    GabbieLiteProfile profile => $"profile {profile.DeviceProfile.Name ?? "(blank)"}",
    Profile profile => $"profile {profile.Name ?? "(blank)"}",
    _ => value.ToString(),
};
