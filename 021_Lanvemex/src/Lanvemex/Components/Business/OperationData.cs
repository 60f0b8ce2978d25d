using System;
using System.Diagnostics;
using A;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// The operator of a rasterizing run (the rasterized shape lines' <c>OperationData</c>): its
    /// view (whether quadratic rasterizing is on, the tables of the active configuration's shape
    /// data), how the lines' steps are handed on, the resolution, and the floating form the lines'
    /// marks are rasterized into. Warnings go to <see cref="WarningHandler"/>, the trace by default.
    /// </summary>
    internal sealed class OperationData
    {
        public OperationData(OperationView vm, TransferMode transferMode, bool isHighResolution, FloatingFormContext floatingForm)
        {
            VM = vm;
            TransferMode = transferMode;
            IsHighResolution = isHighResolution;
            FloatingForm = floatingForm;
        }

        public static Action<string> WarningHandler { get; set; } = message => Trace.TraceWarning(message);

        public OperationView VM { get; }

        public TransferMode TransferMode { get; }

        public bool IsHighResolution { get; }

        public FloatingFormContext FloatingForm { get; }
    }

    /// <summary>
    /// The view a rasterizing run works for: whether it rasterizes quadratic, and its production
    /// list.
    /// </summary>
    internal sealed class OperationView
    {
        public OperationView(bool isQuadraticRasterEnabled, ProductionList productionList)
        {
            IsQuadraticRasterEnabled = isQuadraticRasterEnabled;
            ProductionList = productionList;
        }

        public bool IsQuadraticRasterEnabled { get; }

        public ProductionList ProductionList { get; }
    }

    /// <summary>
    /// The production list of a rasterizing run: its active configuration.
    /// </summary>
    internal sealed class ProductionList
    {
        public ProductionList(ProductionConfiguration activeConfiguration)
        {
            ActiveConfiguration = activeConfiguration;
        }

        public ProductionConfiguration ActiveConfiguration { get; }
    }

    /// <summary>
    /// A production configuration: the tables of the shape data it rasterizes.
    /// </summary>
    internal sealed class ProductionConfiguration
    {
        public ProductionConfiguration(ITableData currentShapeData)
        {
            CurrentShapeData = currentShapeData;
        }

        public ITableData CurrentShapeData { get; }
    }
}
