using System;
using System.Collections.Generic;
using System.IO;
using Ionic.Zip;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision
{
    /// <summary>
    /// Hands a region's machine files out of the pattern's working directory: its Sintral program
    /// and jacquard (the technic's, else the design's) and the program's setup beside it (".sin"
    /// turned into ".set", or ".setx" for the second setup type, as the main window opens it). A
    /// target ending in ".zip" gets them as entries of one zip file, any other is a folder they are
    /// copied into; files the region has none of are left out.
    /// </summary>
    internal sealed class McFileExtractor : IMcFileExtractor
    {
        public IEnumerable<string> ExtractMcFile(IDesignRegionData region, string targetFilename)
        {
            string workingDirectory = region.SourceState.Presenter.WorkingDirectory;
            string sintral = region.GetSintralFileName(workingDirectory, SintralScope.TechnicOrDesign);
            string jacquard = region.GetJacquardFileName(workingDirectory, SintralScope.TechnicOrDesign);
            string setup = string.Empty;
            if (!string.IsNullOrEmpty(sintral))
            {
                SetupType setupType = region.SourceState.FindMachineData().Attrib.Setup.Type;
                setup = setupType == SetupType.Setup1 ? sintral.Replace(".sin", ".set")
                    : setupType == SetupType.Setup2 ? sintral.Replace(".sin", ".setx") : string.Empty;
                if (!File.Exists(Path.Combine(workingDirectory, setup)))
                {
                    setup = string.Empty;
                }
            }

            List<string> produced = new List<string>();
            if (targetFilename.EndsWith(".zip", StringComparison.OrdinalIgnoreCase))
            {
                using (ZipFile zip = new ZipFile())
                {
                    foreach (string file in new[] { sintral, jacquard, setup })
                    {
                        if (!string.IsNullOrEmpty(file))
                        {
                            zip.AddFile(Path.Combine(workingDirectory, file), string.Empty);
                            produced.Add(Path.GetFileName(file));
                        }
                    }
                    if (produced.Count > 0)
                    {
                        zip.Save(targetFilename);
                    }
                }
                return produced;
            }

            if (!string.IsNullOrEmpty(sintral))
            {
                region.CopySintralFile(workingDirectory, SintralScope.TechnicOrDesign, Path.Combine(targetFilename, Path.GetFileName(sintral)));
                produced.Add(Path.Combine(targetFilename, Path.GetFileName(sintral)));
            }
            if (!string.IsNullOrEmpty(jacquard))
            {
                region.CopyJacquardFile(workingDirectory, SintralScope.TechnicOrDesign, Path.Combine(targetFilename, Path.GetFileName(jacquard)));
                produced.Add(Path.Combine(targetFilename, Path.GetFileName(jacquard)));
            }
            if (!string.IsNullOrEmpty(setup))
            {
                File.Copy(Path.Combine(workingDirectory, setup), Path.Combine(targetFilename, Path.GetFileName(setup)));
                produced.Add(Path.Combine(targetFilename, Path.GetFileName(setup)));
            }
            return produced;
        }
    }
}
