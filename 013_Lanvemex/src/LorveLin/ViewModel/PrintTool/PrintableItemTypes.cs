namespace LorveLin.ViewModel.PrintTool
{
    /// <summary>
    /// The printable item types whose layouts a print tool line can be copied to
    /// (PrintChildControlPreviewViewModel.AddArrowsToPrintableType). The members are those the
    /// line element names.
    /// </summary>
    internal enum PrintableItemTypes
    {
        PrintableBitmapInfo,
        PrintableBitmapDescription,
        PrintableCustomizableBitmap,
        PrintableBitmapPerColorways,
        PrintableTextInputField1,
        PrintableTextInputField2,
        PrintableTextInputField3,
        PrintableTextInputField4,
        PrintableTextInputField5,
        PrintableTextInputField6,
        PrintableTextInputField7,
        PrintableTextInputField8,
        PrintableTextInputField9,
        PrintableTextInputField10,
        PrintableLogo,
        PrintableInfo
    }
}
