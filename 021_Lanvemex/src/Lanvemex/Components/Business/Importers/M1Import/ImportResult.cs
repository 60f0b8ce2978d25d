using System;
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.Business.Importers.M1Import
{
    /// <summary>
    /// Result of Import SPF*.M1.
    /// </summary>
    public sealed class ImportResult
    {
        /// <summary>
        /// At most one payload field is set per instance, chosen by the constructor; the others
        /// stay null.
        /// </summary>
        private readonly IEnumerable<IKnittingElementData> _knittingElementData;
        private readonly IPatternData _patternData;
        private readonly IShapeData _shapeData;
        private readonly ImportResultKind _resultKind;
        private readonly Exception _exception;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="resultKind">Import resultKind.</param>
        public ImportResult(ImportResultKind resultKind)
        {
            _resultKind = resultKind;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="resultKind">Import resultKind.</param>
        /// <param name="data">ImporeData for Pattern.</param>
        public ImportResult(ImportResultKind resultKind, IPatternData data)
        {
            _resultKind = resultKind;
            _patternData = data;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="resultKind">Import resultKind.</param>
        /// <param name="data">ImporeData for Shape.</param>
        public ImportResult(ImportResultKind resultKind, IShapeData data)
        {
            _resultKind = resultKind;
            _shapeData = data;
        }

        /// <summary>
        /// CConstructor.
        /// </summary>
        /// <param name="resultKind">Import resultKind.</param>
        /// <param name="exception">Exception details for error of Import.</param>
        public ImportResult(ImportResultKind resultKind, Exception exception)
        {
            _resultKind = resultKind;
            _exception = exception;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="resultKind">Import resultKind.</param>
        /// <param name="data">ImporeData for KnittingElement.</param>
        public ImportResult(ImportResultKind resultKind, IEnumerable<IKnittingElementData> data)
        {
            _resultKind = resultKind;
            _knittingElementData = data;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="exception">TMemory error details.</param>
        public ImportResult(Exception exception)
        {
            // Fixed kind, so callers can tell this result apart from ones built with an explicit
            // kind.
            _resultKind = ImportResultKind.ExceptionThrown;
            _exception = exception;
        }

        /// <summary>
        /// Gets a knitting element data.
        /// </summary>
        public IEnumerable<IKnittingElementData> KnittingElementData => _knittingElementData;

        /// <summary>
        /// Gets a pattern data.
        /// </summary>
        public IPatternData PatternData => _patternData;

        /// <summary>
        /// Gets a shape element data.
        /// </summary>
        public IShapeData ShapeData => _shapeData;

        /// <summary>
        /// Gets a import result kind.
        /// </summary>
        public ImportResultKind ResultKind => _resultKind;

        /// <summary>
        /// Gets a throw exception.
        /// </summary>
        public Exception Exception => _exception;
    }
}
