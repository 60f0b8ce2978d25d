/*
 * Dialog contract fed by Init with an image URI and a pattern elements presenter, and Init returns
 * a bool. The nullable ImportedPatternElementKey allows for there being no imported element key.
 */
using System;
using System.Runtime.InteropServices;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI.Dialogs
{
    [Guid("5F800C26-0208-4CFB-93C5-CBE572688459")]
    public interface IImageToPatternElementDialog : IDialog, ICleanup
    {
        bool Init(Uri imagePath, IPatternElementsDataPresenter patternElementsDataPresenter);
        Key16? ImportedPatternElementKey { get; }
    }
}
