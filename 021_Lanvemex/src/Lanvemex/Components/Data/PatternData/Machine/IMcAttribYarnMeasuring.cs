/*
 * Declares the yarn measuring settings, all of them settable: the Stixx option and type, the
 * fournisseur type and the mounting type.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public interface IMcAttribYarnMeasuring : IDataContract, IDataContractRef
    {
        bool StixxOption { get; set; }
        StixxExtensionType StixxTypeId { get; set; }
        FournisseurType FournisseurTypeId { get; set; }
        YarnMeasuringMountingType YarnMeasuringMountingTypeId { get; set; }
    }
}
