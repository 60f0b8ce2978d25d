/*
 * Bindable grading configuration over an IGradingConfiguration, with a settable fabric type, fill
 * element and shape id. The body, collar-and-blend and sleeve start data references are each
 * exposed both as a NotNull IStartDataRef and as a view model. ShapeTypeControlValues yields Guid
 * pairs and is also NotNull. ItemChanged reports changes typed by GradingConfigurationProperties.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Grading;
using Lanvemex.Components.Data.PatternData.Start;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IGradingConfigurationViewModel : IRepositoryBindingBase
    {
        FabricType FabricType { get; set; }

        UnionKeyOrId FillElement { get; set; }

        IGradingConfiguration GradingConfiguration { get; }

        Guid ShapeId { get; set; }

        [NotNull]
        IEnumerable<KeyValuePair<Guid, Guid>> ShapeTypeControlValues { get; }

        [NotNull]
        IStartDataRef StartDataBodyRef { get; }

        IStartDataRefViewModel StartDataBodyRefViewModel { get; }

        [NotNull]
        IStartDataRef StartDataCollarAndBlendRef { get; }

        IStartDataRefViewModel StartDataCollarAndBlendRefViewModel { get; }

        [NotNull]
        IStartDataRef StartDataSleeveRef { get; }

        IStartDataRefViewModel StartDataSleeveRefViewModel { get; }

        event EventHandler<EventArgs<GradingConfigurationProperties>> ItemChanged;
    }
}
