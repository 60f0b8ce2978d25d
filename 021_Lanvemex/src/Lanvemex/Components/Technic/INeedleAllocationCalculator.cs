using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    /// <summary> Interface pour la class NeedleAllocationCalculator. </summary>
    [Guid("EA474D2E-5126-4620-9AA3-3FDA32B4EAAD")]
    public interface INeedleAllocationCalculator
    {
        /// <summary> Calculates de alloccation des aiguilles pour tous les rows. </summary>
        /// <param name="state"> L'état des données des aiguilles. </param>   
        /// <param name="mcHas4NB"> Le bool indicant si la machine est équipée avec le sinker. </param>
        /// <param name="additionalNbDevided"> Le flag indicant des connexions vers le mornage du moitié down. </param>
        /// <param name="calcNeighbors"> Le bool indiquant le processus d'optimisation pour les rows zéros. </param>
        void Calculate(IStateDataBase state, bool mcHas4NB, bool additionalNbDevided, bool calcNeighbors);

        /// <summary> Calculates de alloccation des aiguilles pour les rows selectionnées. </summary>
        /// <param name="state"> L'état des données des aiguilles. </param>   
        /// <param name="mcHas4NB"> Le bool indicant si la machine est équipée avec le sinker. </param>
        /// <param name="additionalNbDevided"> Le flag indicant des connexions vers le mornage du moitié down. </param>
        /// <param name="calcNeighbors"> Le bool indiquant le processus d'optimisation pour les rows zéros. </param>
        /// <param name="startRowIndex"> Le index du row de départ. </param>
        /// <param name="endRowIndex"> Le index du row de fin. </param>
        /// <param name="calcOnlyNeighbors"> Le bool indiquant le processus d'optimisation pour les rows zéros. </param>
        /// <return> Le number des rows sans définition. </return>
        int Calculate(IStateDataBase state, bool mcHas4NB, bool additionalNbDevided, bool calcNeighbors, int startRowIndex, int endRowIndex, bool calcOnlyNeighbors = false);

        /// <summary> Calculates de alloccation des aiguilles pour les rows selectionnées en forcant la allocation pour les eternal rows. </summary>
        /// <param name="state"> L'état des données des aiguilles. </param>   
        /// <param name="mcHas4NB"> Le bool indicant si la machine est équipée avec le sinker. </param>
        /// <param name="additionalNbDevided"> Le flag indicant des connexions vers le mornage du moitié down. </param>
        /// <param name="calcNeighbors"> Le bool indiquant le processus d'optimisation pour les rows zéros. </param>
        /// <param name="startRowIndex"> Le index du row de départ. </param>
        /// <param name="endRowIndex"> Le index du row de fin. </param>
        /// <param name="calcOnlyNeighbors"> Le bool indiquant le processus d'optimisation pour les rows zéros. </param>
        /// <remarks> For XPD enhancement 92.  </remarks>
        void CalculateForcedToEndRow(IStateDataBase state, bool mcHas4NB, bool additionalNbDevided, bool calcNeighbors, int startRowIndex, int endRowIndex, bool calcOnlyNeighbors = false);
    }
}
