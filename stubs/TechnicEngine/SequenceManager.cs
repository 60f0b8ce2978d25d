// Stand-in for the technique engine's sequence manager (ISequenceManager): the sequence export in
// the setup file formats. It keeps the sequence's name and description, writes no file and answers
// that the export was not done.
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class SequenceManager : ISequenceManager
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public void AddSequenceElement(string sintralFilename, string jacquardFilename, string setupFilename, int pieceCounter = 1)
        {
        }

        public void AddMasterSetupSequenceElement(string setupFilename, string jacquardFilename)
        {
        }

        public void SaveSequenceAsSetup1(string filename)
        {
        }

        public void SaveSequenceAsSetup2(string filename)
        {
        }

        public bool ExportSequence(IPatternData patternData, Key16 orderKey, string targetname, ref string targetFolder)
        {
            return false;
        }

        public void SetInstanceIdentification(string identification)
        {
        }

        public void SetTargetDirectory(string targetDirectory)
        {
        }

        public void AddToScript(string filename, string colorCode)
        {
        }

        public void AddToScript(string filename, string colorCode, string name, string orderNumber)
        {
        }

        public void AddContentToScript(string sequenceDirectory, string sequenceVersion, string orderNumber, string extension)
        {
        }

        public bool ExtractOrder(string sequenceDirectory, string orderNumber, string orderDirectory, ref string targetDirectory)
        {
            return false;
        }
    }
}
