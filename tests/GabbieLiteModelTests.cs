/*
 * Tests with xUnit how the settings models take the shared current device, report property changes
 * and build their parts. Record hooks a model's PropertyChanged and collects each notification as
 * extended args, so AssertOnlyChange can check the exact name, old value and new value. NewModel
 * stores a device in the shared ApplicationSetting before constructing, because the model reads it
 * there. The tests cover the model's starting values, construction without a usable device,
 * notification only on a real change, a profile remembering the name it replaced, a stored macro's
 * support flag, and each new profile loading the shipped button list into its own sub-models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Contract.Common;
using Ixtelin.Synapse3.Common;
using Ixtelin.Synapse3.Model;
using Xunit;

namespace GabbieLite.Tests
{
    // ApplicationSetting is shared: the tests that set CurrentDevice share one collection, so they
    // never run in parallel with each other.
    [Collection("CurrentDevice")]
    public class GabbieLiteModelTests
    {
        /// <summary>
        /// The returned list keeps filling as events arrive, and the cast fails the test if a
        /// notification is not the extended type.
        /// </summary>
        private static List<PropertyChangedExtendedEventArgs> Record(INotifyPropertyChanged model)
        {
            var changes = new List<PropertyChangedExtendedEventArgs>();
            model.PropertyChanged += (sender, e) => changes.Add((PropertyChangedExtendedEventArgs)e);
            return changes;
        }

        /// <summary>
        /// Assert.Single fails on zero or on several notifications, so this also proves that
        /// repeated or extra sets raised nothing.
        /// </summary>
        private static void AssertOnlyChange(List<PropertyChangedExtendedEventArgs> changes, string name, object oldValue, object newValue)
        {
            var change = Assert.Single(changes);
            Assert.Equal(name, change.PropertyName);
            Assert.Equal(oldValue, change.OldValue);
            Assert.Equal(newValue, change.NewValue);
        }

        /// <summary>
        /// Writes to the shared singleton, which is why this class sits in the CurrentDevice
        /// collection.
        /// </summary>
        private static GabbieLiteModel NewModel(string deviceName)
        {
            ApplicationSetting.GetApplicationSettingInstance().CurrentDevice = new Device { Name = deviceName };
            return new GabbieLiteModel();
        }

        [Fact]
        public void NewModelTakesTheCurrentDeviceAndStartsBlank()
        {
            GabbieLiteModel model = NewModel("Mouse A");

            Assert.Equal("Mouse A", model.DeviceName);
            Assert.NotNull(model.SelectedProfile);
            // The starting SelectedProfile is a separate object and is not an entry of the empty
            // profile list.
            Assert.DoesNotContain(model.SelectedProfile, model.GetProfileList);
            Assert.Empty(model.GetProfileList);
            Assert.Empty(model.GabbieLiteStoredMacrosList);
            Assert.True(model.IsRightHanded);
            Assert.True(model.IsCallFromUI);
            Assert.Equal(0, model.AvailableMem);
        }

        [Fact]
        public void ConstructionThrowsWithoutACurrentDevice()
        {
            ApplicationSetting setting = ApplicationSetting.GetApplicationSettingInstance();
            setting.CurrentDevice = null;
            // A null device gives NullReferenceException, and a string in its place gives
            // InvalidCastException.
            Assert.Throws<NullReferenceException>(() => new GabbieLiteModel());
            setting.CurrentDevice = "not a device";
            Assert.Throws<InvalidCastException>(() => new GabbieLiteModel());
        }

        [Fact]
        public void SetterNotifiesOnceWithOldAndNewValueOnlyOnChange()
        {
            GabbieLiteModel model = NewModel("Mouse A");
            var changes = Record(model);

            model.DeviceName = "Mouse B";
            // Assigning the same value again must raise no second notification.
            model.DeviceName = "Mouse B";

            AssertOnlyChange(changes, "DeviceName", "Mouse A", "Mouse B");
        }

        [Fact]
        public void SwitchingDeviceProfileKeepsTheOutgoingName()
        {
            var profile = new GabbieLiteProfile();
            var work = new Profile { Name = "Work" };
            var gaming = new Profile { Name = "Gaming" };
            profile.DeviceProfile = work;
            var changes = Record(profile);

            // ProfileNameLocal is expected to hold "Work", the outgoing profile's name, and not
            // "Gaming".
            profile.DeviceProfile = gaming;

            Assert.Equal("Work", profile.ProfileNameLocal);
            AssertOnlyChange(changes, "DeviceProfile", work, gaming);
        }

        [Fact]
        public void StoredMacroIsKeptAndNotifies()
        {
            GabbieLiteModel model = NewModel("Mouse A");
            var macro = new GabbieLiteStoredMacros { MacroName = "Burst", RequiredMem = 512 };
            macro.ProfileNames.Add("Work");
            model.GabbieLiteStoredMacrosList.Add(macro);
            model.AvailableMem = 256;
            // Recording starts after setup, so only the IsSupported change is counted.
            var changes = Record(macro);

            // 512 <= 256 is false, and the expected old value true is the flag's value before this
            // assignment.
            macro.IsSupported = macro.RequiredMem <= model.AvailableMem;

            Assert.Same(macro, Assert.Single(model.GabbieLiteStoredMacrosList));
            Assert.Equal(new[] { "Work" }, macro.ProfileNames);
            AssertOnlyChange(changes, "IsSupported", true, false);
        }

        [Fact]
        public void NewProfileReadsTheShippedButtonListIntoItsOwnModels()
        {
            // The list is read from the directory above the test output folder; it is a JSON array
            // with one element per button group.
            string shipped = System.IO.File.ReadAllText(System.IO.Path.Combine(AppContext.BaseDirectory, "..", "ButtonAssignmentList_GabbieLite.txt"));
            int groups = Newtonsoft.Json.Linq.JArray.Parse(shipped).Count;

            var first = new GabbieLiteProfile();
            var second = new GabbieLiteProfile();

            Assert.NotEqual(0, groups);
            Assert.Equal(groups, first.GetSetButtonGroup.Count);
            // Each profile must own separate instances, so editing one profile cannot change
            // another.
            Assert.NotSame(first.GetSetButtonGroup, second.GetSetButtonGroup);
            Assert.NotSame(first.GetSetDockedChargingEffect, second.GetSetDockedChargingEffect);
            Assert.NotSame(first.GetSetBlinkScrollWheelLight, second.GetSetBlinkScrollWheelLight);
            Assert.NotSame(first.GetSensitivity, second.GetSensitivity);
            Assert.NotSame(first.GetSensitivityAccelaration, second.GetSensitivityAccelaration);
            Assert.NotSame(first.GetSensitivityPollingRate, second.GetSensitivityPollingRate);
            Assert.NotSame(first.GetLighting, second.GetLighting);
            Assert.NotSame(first.GetBrightness, second.GetBrightness);
            Assert.NotSame(first.DeviceProfile, second.DeviceProfile);
        }
    }
}
