#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Lanvemex.Actions.OpenPattern;
using Lanvemex.Common;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Infrastructure;
using Lanvemex.ExtensionMethods;
using Lanvemex.Vision.Properties;

#endregion

namespace Lanvemex.Vision
{
    /// <summary>
    /// Internal class with information unique to each template group, i.e. for each unique set of template properties (machine type,
    /// 1x1 etc.) there is one instance of this class. TemplateViewModel map these out on an individual basis.
    /// </summary>
    internal sealed class TelrozoTemplateData
    {
        /// <summary>
        /// Prefix text used before 1x1 property in filenames.
        /// </summary>
        private const string TemplateType1x1Prefix = "Is1x1=";

        /// <summary>
        /// Prefix text used before 'IsWithoutClamp' property in filenames.
        /// </summary>
        private const string TemplateWithoutClampPrefix = "IsWithoutClamp=";

        /// <summary>
        /// Prefix text used before 'IsKw' property in filenames.
        /// </summary>
        private const string TemplateIsKwPrefix = "IsKw=";

        /// <summary>
        /// Prefix text used before selected GaugeId in 1x1 filenames. 
        /// </summary>
        private const string TemplateGaugeIdFor1x1Prefix = "GaugeIdFor1x1=";

        /// <summary>
        /// Prefix text used before DK with Gauge Ids in filenames.
        /// </summary>
        private const string TemplateGaugeIdsPerDkPrefix = "GaugeIdsPerDK=";

        /// <summary>
        /// Starting text in filename to indicate a template that is the default for a group.
        /// </summary>
        private const string TemplateDefaultFileNamePrefix = "Default";

        /// <summary>
        /// Starting text in filename to indicate a template that is the primary for a given group.
        /// </summary>
        private const string TemplatePrimaryFileNamePrefix = "Primary";

        private TelrozoTemplateData()
        {
        }

        public string FileName { get; set; }

        public McTemplateType McTemplateType { get; set; }

        public bool IsDefault { get; set; }

        public bool Is1x1 { get; set; }

        public bool IsWithoutClamp { get; set; }

        public bool IsKw { get; set; }

        public string GaugeIdFor1x1 { get; set; }

        public Dictionary<int, HashSet<string>> DkWithGaugeIds { get; set; }

        /// <summary>
        /// Returns a new <see cref="TelrozoTemplateData"/> object derived from a given filename. If this filename doesn't correspond to a proper template filename,
        /// null is returned.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="templateGroupFileNameSequence"></param>
        public static TelrozoTemplateData Create(string fileName, string templateGroupFileNameSequence)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            var telrozoTemplateData = new TelrozoTemplateData
                                  {
                                      FileName = fileName,
                                      IsDefault = fileName.Contains(TemplateDefaultFileNamePrefix),
                                      Is1x1 = fileName.Contains(TemplateType1x1Prefix),
                                      McTemplateType = McTemplateType.MC1
                                  };

            telrozoTemplateData.IsWithoutClamp = Zstring.Contains(fileName, TemplateWithoutClampPrefix);
            telrozoTemplateData.IsKw = Zstring.Contains(fileName, TemplateIsKwPrefix);

            ////Default equals Primary only in case of MC1/II/III
            ////so check if file is starting with Primary or has only 1 template in sequence
            if (!telrozoTemplateData.IsDefault &&
                (fileName.Contains(TemplatePrimaryFileNamePrefix) || templateGroupFileNameSequence.EndsWith("0")))
            {
                telrozoTemplateData.IsDefault = true;
            }

            // The first non-Unknown enum name found in the file name wins, in enum declaration
            // order; MC1 stays when none match.
            foreach (McTemplateType templateType in Enum.GetValues(typeof(McTemplateType)))
            {
                if (templateType != McTemplateType.unspecific)
                {
                    if (Zstring.Contains(fileName, templateType.ToString()))
                    {
                        telrozoTemplateData.McTemplateType = templateType;
                        break;
                    }
                }
            }

            //// Reset file name from OpenPattern command
            var baseFileName = fileName.Replace(TemplatePrimaryFileNamePrefix, string.Empty)
                .Replace(TemplateDefaultFileNamePrefix, string.Empty)
                .Replace(telrozoTemplateData.McTemplateType.ToString(), string.Empty)
                .Replace(TemplateType1x1Prefix, string.Empty)
                .Replace(TemplateWithoutClampPrefix, string.Empty)
                .Replace(TemplateIsKwPrefix, string.Empty)
                .Replace(OpenPatternCommand.TemplateGroupFileNameSequence, string.Empty);

            // Only the first element after trimming and splitting is checked for gauge-id
            // prefixes.
            var templateElements = baseFileName.Trim(new[] { ' ', '_' }).Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);

            if (templateElements.Any())
            {
                // Only KW templates read the per-section gauge ids, and a match returns at once,
                // so GaugeIdFor1x1 stays unset for them.
                if (telrozoTemplateData.IsKw)
                {
                    if (Zstring.Contains(templateElements.First(), TemplateGaugeIdsPerDkPrefix))
                    {
                        // The format is "dk-id+id;dk-id". For example "GaugeIdsPerDK=1-a+b;2-c"
                        // gives {1:{a,b}, 2:{c}}. A non-numeric section, or an entry without "-",
                        // throws, and a repeated section number throws on ToDictionary.
                        telrozoTemplateData.DkWithGaugeIds = templateElements.First().Replace(TemplateGaugeIdsPerDkPrefix, string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToDictionary(e => Int32.Parse(e.Split(new[] { '-' })[0]), e => new HashSet<string>(e.Split(new[] { '-' })[1].Split(new[] { '+' })));
                        return telrozoTemplateData;
                    }
                }

                if (Zstring.Contains(templateElements.First(), TemplateGaugeIdFor1x1Prefix))
                {
                    // The whole rest of the first element after the prefix becomes the gauge id,
                    // with no validation.
                    telrozoTemplateData.GaugeIdFor1x1 = templateElements.First().Replace(TemplateGaugeIdFor1x1Prefix, string.Empty);
                }
            }

            return telrozoTemplateData;
        }
    }
}
