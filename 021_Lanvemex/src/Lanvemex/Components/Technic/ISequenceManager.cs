using System.Runtime.InteropServices;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Components.Technic
{
    /// <summary>Interface du sequenceManager.</summary>
    [Guid("5085788F-F7A8-4E29-A23E-E803C0EB5678")]
    public interface ISequenceManager
    {
        /// <summary>Nom de la sequence</summary>
        string Name { get; set; }

        /// <summary>Description de la sequence</summary>
        string Description { get; set; }

        /// <summary> Add an element to the sequence</summary>
        /// <param name="sintralFilename">Nom du fichier Sintral à ajouter</param>
        /// <param name="jacquardFilename">Nom du fichier jacquard à ajouter</param>
        /// <param name="setupFilename">Nom du fichier setup à ajouter</param>
        /// <param name="pieceCounter">Nombre de pièce à fabriquer pour cet élément</param>
        void AddSequenceElement(string sintralFilename, string jacquardFilename, string setupFilename, int pieceCounter = 1);

        /// <summary> Add an masterSetup to the sequence</summary>
        /// <param name="setupFilename">Nom du fichier Setup à ajouter</param>
        /// <param name="jacquardFilename">Nom du fichier jacquard à ajouter</param>
        void AddMasterSetupSequenceElement(string setupFilename, string jacquardFilename);

        /// <summary> Sauvegarde le fichier de sequence de type Setup 1</summary>
        /// <param name="filename">le nom du fichier de sequence à sauvegarder</param>
        void SaveSequenceAsSetup1(string filename);

        /// <summary> Sauvegarde le fichier de sequence de type Setup 2</summary>
        /// <param name="filename">le nom du fichier de sequence à sauvegarder</param>
        void SaveSequenceAsSetup2(string filename);

        /// <summary> Exportation du fichier sequence à partir du mode de production</summary>
        /// <param name="patternData"> Les patternDatas qui respecteront l'ordre de fabrication. </param>
        /// <param name="orderKey"> la clef de la commande en cours </param>
        /// <param name="targetName"> le nom des fichiers workflow avec lesquels on a initialisé le setupManager </param>
        /// <param name="targetFolder"> le dosser contenant les fichiers workflow </param>
        bool ExportSequence(IPatternData patternData, Key16 orderKey, string targetname, ref string targetFolder);

        /// <summary>Names the instance that builds the script (shown in its messages).</summary>
        void SetInstanceIdentification(string identification);

        /// <summary>Sets the folder the script is written to.</summary>
        void SetTargetDirectory(string targetDirectory);

        /// <summary>Adds a sequence file with its colour code to the script.</summary>
        void AddToScript(string filename, string colorCode);

        /// <summary>Adds a sequence file of an order with its colour code and its name in the script.</summary>
        void AddToScript(string filename, string colorCode, string name, string orderNumber);

        /// <summary>Adds the content of the sequence folder of an order to the script.</summary>
        void AddContentToScript(string sequenceDirectory, string sequenceVersion, string orderNumber, string extension);

        /// <summary>Extracts an order from the sequence folder into the order folder; the target folder may change.</summary>
        bool ExtractOrder(string sequenceDirectory, string orderNumber, string orderDirectory, ref string targetDirectory);
    }
}
