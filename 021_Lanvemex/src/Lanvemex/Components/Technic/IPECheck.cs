using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface de la class PECheck. </summary>
    [Guid("77C0B5C6-FEE9-4B5A-B650-8729AE8956F7")]
    public interface IPECheck
    {
        /// <summary> Set et get l'énoncé du knitting element. </summary>
        IPatternElementData PatternElement { get; set; }

        /// <summary> Execution de la vérification des erreurs.</summary>
        /// <param name="showMismatchMessages"> Le booléen indiquant si que les messages d'erreur connues sont affichés et si il affiche le tampon couleur en erreur.</param>
        /// <retuns> Retourne un valeur booléen pour savoir si le check est valide. </retuns>
        bool Check(bool showMismatchMessages = true);
    }
}
