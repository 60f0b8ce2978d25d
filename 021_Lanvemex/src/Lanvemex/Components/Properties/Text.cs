namespace Lanvemex.Components.Properties
{
    /// <summary>
    /// The text keys of the shape service's messages: it reads them through the translation only
    /// (<c>GlobalizationHelper.GetTranslatedString(Text.X)</c>), so each is valued with its own
    /// name, the key the translation looks up.
    /// </summary>
    internal static class Text
    {
        internal const string msgbx_err_one_only = nameof(msgbx_err_one_only);
        internal const string msgbx_wrn_one_only = nameof(msgbx_wrn_one_only);
        internal const string ShapeService_ImportShape3 = nameof(ShapeService_ImportShape3);
        internal const string ShapeService_ImportShape4 = nameof(ShapeService_ImportShape4);
        internal const string sintral_err_number = nameof(sintral_err_number);
    }
}
