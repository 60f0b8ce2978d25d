/*
 * Reports each MDV import as finished without reading the file: ImportMdv ignores its file name
 * and passes any Completed subscriber an ImportResult of kind Canceled, carrying no data or
 * exception.
 */
using System;

using Lanvemex.Components.Business.Importers.M1Import;

namespace M1PlusEmulator.App.Importers
{
    /// <summary>
    /// MDV Import.
    /// </summary>
    internal sealed class MdvImporter : IImportMDV
    {
        private string _temporarySPFM1File = "tempMdv.SPF";

        public string TemporarySPFM1File
        {
            get
            {
                return _temporarySPFM1File;
            }
        }

        public event EventHandler<ImportResult> Completed;

        public event EventHandler<MdvStateRequestEvent> MdvStateRequest;

        public void ImportMdv(string fileName)
        {
            // With no subscribers the event is null, and invoking it would throw a
            // NullReferenceException, so the call is skipped.
            if (Completed != null)
            {
                Completed(this, new ImportResult(ImportResultKind.Canceled));
            }
        }
    }
}
