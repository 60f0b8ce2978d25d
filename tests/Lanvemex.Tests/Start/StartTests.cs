using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Ionic.Zip;
using Lanvemex.Components.UI;
using Lanvemex.Components.UI.MainWindow;
using Lanvemex.Config;
using Xunit;

namespace Lanvemex.Tests.Start
{
    public class StartTests
    {
        [Fact]
        public void SettingsFileIsMadeWithItsDefaultsAndAWriteProtectedOneStopsTheStart()
        {
            File.Delete(AppSettings.FileName);

            Assert.True(AppSettings.InitializeSettingsFile(out string fileName));
            Assert.Equal(false, AppSettings.Current.TryGetValue("General.SoftwareOnlyRendering", typeof(bool)));
            Assert.Null(AppSettings.Current.TryGetValue("General.Unknown", typeof(bool)));

            File.SetAttributes(fileName, FileAttributes.ReadOnly);
            try
            {
                Assert.False(AppSettings.InitializeSettingsFile(out string shown));
                Assert.Equal(fileName, shown);
            }
            finally
            {
                File.SetAttributes(fileName, FileAttributes.Normal);
            }
        }

        [Fact]
        public void StartSwitchesReachTheControllersJobs()
        {
            var options = (Dictionary<StartOptions, string>)typeof(StartupArguments).GetField("options", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var controller = new RecordingController();
            try
            {
                typeof(StartupArguments).GetField("options", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<StartOptions, string> { [StartOptions.newgradingshape] = string.Empty, [StartOptions.Demo] = string.Empty });
                Assert.True(StartupArguments.Execute(controller));

                typeof(StartupArguments).GetField("options", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new Dictionary<StartOptions, string> { [StartOptions.sizestopattern] = "shape.telrozo" });
                Assert.True(StartupArguments.Execute(controller));

                typeof(StartupArguments).GetField("options", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                Assert.False(StartupArguments.Execute(controller));
            }
            finally
            {
                typeof(StartupArguments).GetField("options", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, options);
            }

            Assert.Equal(new[] { "NewShapeGradingDialog", "ConvertPatternAllSizes shape.telrozo" }, controller.Calls);
        }

        [Fact]
        public void CrashReportIsSavedWithItsTextAndAddedFiles()
        {
            var exception = new InvalidOperationException("broken");
            string backup = Path.GetTempFileName();
            string report = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".zip");
            File.WriteAllText(backup, "backup");
            try
            {
                ErrorReporting.Report(exception, "Fatal Error", "2.3.16");
                ErrorReporting.AddFile(exception, "Backup.telrozo", backup);
                ErrorReporting.SaveToFile(exception, report);

                using (var zip = ZipFile.Read(report))
                using (var reader = new StreamReader(zip["Report.txt"].OpenReader()))
                {
                    string text = reader.ReadToEnd();
                    Assert.StartsWith("Fatal Error", text);
                    Assert.Contains("broken", text);
                    Assert.Contains("Program: ", text);
                    Assert.True(zip.ContainsEntry("Backup.telrozo"));
                }
            }
            finally
            {
                File.Delete(backup);
                File.Delete(report);
            }
        }

        private sealed class RecordingController : IMainWindowController
        {
            public List<string> Calls { get; } = new List<string>();

            public bool HandleUpdate() => false;
            public void NewPatternUsingNewDialog() => this.Calls.Add(nameof(this.NewPatternUsingNewDialog));
            public void NewKnittingElement() => this.Calls.Add(nameof(this.NewKnittingElement));
            public void NewDrawingElement() => this.Calls.Add(nameof(this.NewDrawingElement));
            public void NewColorArrangement() => this.Calls.Add(nameof(this.NewColorArrangement));
            public void NewTechnicElement() => this.Calls.Add(nameof(this.NewTechnicElement));
            public void NewKnittingArrangement() => this.Calls.Add(nameof(this.NewKnittingArrangement));
            public void NewShape() => this.Calls.Add(nameof(this.NewShape));
            public void NewShapeGradingDialog() => this.Calls.Add(nameof(this.NewShapeGradingDialog));
            public void NewStartPageDialogTelrozo() => this.Calls.Add(nameof(this.NewStartPageDialogTelrozo));
            public void ConvertPatternAllSizes(string shapeFilePath) => this.Calls.Add(nameof(this.ConvertPatternAllSizes) + " " + shapeFilePath);
            public bool OpenFile(string filename) => false;
            public bool OpenKnittingElement(Guid id) => false;
            public void StartTimeTracking() => this.Calls.Add(nameof(this.StartTimeTracking));
            public void ApplicationMainWindowChanged() { }
            public bool ExecuteRecovery() => false;
            public void ExecuteShowApplicationHelpCommand() { }
            public void ExecuteCreatePatternGeneratorCommand() { }
            public bool ExecuteOpenCreateNewMachineStyleDataFile(string fileName) => false;
            public void ExecuteOpenCreateNewMachineStyleDataFileCommand() { }
            public void Cleanup() { }
        }
    }
}
