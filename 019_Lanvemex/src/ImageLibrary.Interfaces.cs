/*
 * Declares the empty interfaces that the manager and item classes of ImageLibrary implement, plus
 * a third group that none of those classes implements. Each interface carries a
 * System.Runtime.InteropServices.Guid attribute, so Type.GUID returns that fixed value and not one
 * derived from the type's name, and an interface keeps its identity across a rename. None of them
 * declares a member, so implementing one obliges a class to nothing, and a value typed by one of
 * these interfaces offers only the members of object.
 */
namespace Lanvemex
{
    // Stand-in declarations of the types that the well-known table of DependencyInjectionFactory names
    // and that belong to the larger program: only what the table uses.
    using System.Runtime.InteropServices;

    public static partial class ImageLibrary
    {
        public static class Interfaces
        {
            /// <summary>
            /// The item interfaces start here and run through ITonesItem; each is implemented by
            /// the HierarchyItems class of the same name without the leading I.
            /// </summary>
            [Guid("26AD8074-736B-4DDF-9C7E-A8744F930EC2")]
            public interface IBrushItem { }

            /// <summary>
            /// Every Guid in this class must stay distinct, because two interfaces with one value
            /// would report the same Type.GUID and could not be told apart by it.
            /// </summary>
            [Guid("D9817C0F-52FD-462E-8E18-C921A29297F2")]
            public interface ICleaningPatternItem { }

            [Guid("EC004C7C-E3E3-46AD-87E9-7F0B703AB5D0")]
            public interface IColorTableHolder { }

            [Guid("4416F66C-BB06-4ECF-A079-0B27C74FBC9D")]
            public interface IFilterExpressionElement { }

            [Guid("87B83BEE-3B99-4044-BE30-DD23161C0315")]
            public interface IFilterExpressionGroup { }

            [Guid("278E9267-7D99-400F-B474-D2BB3ADCD7D3")]
            public interface IFilterExpressionItem { }

            [Guid("891B1D36-11A1-49ED-B86A-CCADB33E0BBF")]
            public interface IGobelinItem { }

            /// <summary>
            /// IHierarchicalItem is not a base of the other item interfaces: every interface here
            /// is declared on its own, with no inheritance between them.
            /// </summary>
            [Guid("DC3175A9-FB9C-4F11-8F5C-74AE430689AB")]
            public interface IHierarchicalItem { }

            [Guid("A7957DB9-BB9A-46A7-B8E4-88642FB77AB9")]
            public interface ILogosItem { }

            [Guid("142BE5FE-3B51-41AE-9865-21000ED40C73")]
            public interface IMultiTexturesItem { }

            [Guid("E84495C5-357D-4CE9-A039-3138BC49A168")]
            public interface IMultiTexturesFilterPatternsItem { }

            [Guid("F029E63B-BDF0-4E52-B914-63A51F9AA80A")]
            public interface INoiseItem { }

            [Guid("5AB9A5DC-4E3F-4915-A947-9F8E6FE1283B")]
            public interface IPaletteItem { }

            [Guid("9C72E9B5-DB38-4F55-A367-C1A15D31807B")]
            public interface IPatternItem { }

            [Guid("79123B14-CB98-4FD8-9038-A22BA289C1CE")]
            public interface IPolynomItem { }

            [Guid("AADBE3B9-A805-4409-B1F4-D8E875E7D064")]
            public interface IRecupItem { }

            [Guid("ED49C341-7E48-4294-B257-6DB77AC907C4")]
            public interface ISingleStuffingPatternItem { }

            [Guid("BD8D442C-2283-4184-B157-856DD27BD416")]
            public interface ISpecialPatternsItem { }

            /// <summary>
            /// IStuffingLibraryItem pairs with StuffingLibraryItem, which has no counterpart in
            /// GlobalManagers, unlike most item kinds.
            /// </summary>
            [Guid("DBFEFB43-28A7-4940-AE76-03F649379B6C")]
            public interface IStuffingLibraryItem { }

            [Guid("B274B123-0709-4105-AD00-AFBD8E5A3E0B")]
            public interface ISystemColorItem { }

            /// <summary>
            /// ISystemColorTableHolder and IColorTableHolder are separate interfaces with separate
            /// Guid values, and neither extends the other, so a holder of one type is not a holder
            /// of the other.
            /// </summary>
            [Guid("C21AB9A1-E899-43C8-87A3-782F34BC81A4")]
            public interface ISystemColorTableHolder { }

            [Guid("E46BCE9D-35C0-404E-812D-B7A501CD3361")]
            public interface ISystemPaletteItem { }

            [Guid("D0EECF6F-F37D-4FEF-AC04-93EBB0C6F669")]
            public interface ITextureItem { }

            [Guid("47E9A3C3-145D-4FAB-BF96-3B758517DDDD")]
            public interface ITonesItem { }

            /// <summary>
            /// The manager interfaces start here and run through ITonesManager; each is implemented
            /// by the GlobalManagers class of the matching name.
            /// </summary>
            [Guid("6432D207-535E-42E6-BB9C-42C32F7909BA")]
            public interface IBrushManager { }

            /// <summary>
            /// This name has a single t in Patern, unlike the CleaningPatternItem types, and the
            /// GlobalManagers class CleaningPatternManager implements it with this spelling.
            /// </summary>
            [Guid("62628219-64BB-4394-B207-CF301CF1A519")]
            public interface ICleaningPaternManager { }

            [Guid("9D859881-FE51-48C1-914F-2DB9A23D95B7")]
            public interface IColorManager { }

            [Guid("5E2960C8-B0C8-46F9-8CE1-BAD3E2D3920F")]
            public interface IFilterExpressionManager { }

            [Guid("A4500858-3570-4103-B4BB-9E04851754BE")]
            public interface IGobelinManager { }

            [Guid("1200CF51-E557-4649-949E-2FC1294EAC4D")]
            public interface ILogosManager { }

            [Guid("EE50802F-7AAB-4FBC-B281-8527234EE252")]
            public interface IMultiTexturesManager { }

            [Guid("565A0039-5939-4C38-A49D-019895FF7E75")]
            public interface IMultiTexturesFilterPatternsManager { }

            [Guid("870E4455-66B9-4505-90FA-6C6241563101")]
            public interface INoiseManager { }

            [Guid("A2E30A43-6958-4985-91B8-E21E67E3D1F6")]
            public interface IPaletteManager { }

            [Guid("0B71B186-3365-4A64-877B-F5E70DE094C0")]
            public interface IPatternManager { }

            [Guid("A587AEA9-8CE0-4574-83BB-FC448F3EC92D")]
            public interface IPolynomManager { }

            [Guid("7CC7A1D1-41A5-42E6-A5D3-9430CAA02313")]
            public interface IRecupManager { }

            [Guid("99F1D027-946B-4070-A1BC-5084C6661BA4")]
            public interface ISingleStuffingPatternManager { }

            [Guid("ACB5A3A2-A7CF-41A3-854B-2A9D21C484AC")]
            public interface ISpecialPatternsManager { }

            [Guid("F78E6249-E7A7-4E04-9509-BA058C13604B")]
            public interface ISystemColorManager { }

            [Guid("AA6B0ACE-C3DD-4E2A-9FAA-8DADB1D74CDA")]
            public interface ISystemPaletteManager { }

            [Guid("F8D84F3C-1D7E-44D9-B120-26D81786B8AF")]
            public interface ITextureManager { }

            [Guid("96448FBB-A930-4BE0-AB05-F0E65F7F4A4E")]
            public interface ITonesManager { }

            /// <summary>
            /// IGobelin through ITones form a third group, named after item kinds but implemented
            /// by neither a GlobalManagers class nor a HierarchyItems class.
            /// </summary>
            [Guid("D57F2BB5-4E06-4072-904D-295A72952FD7")]
            public interface IGobelin { }

            [Guid("FF546A3C-FAC2-4BA2-9217-B0AA30EDF7CA")]
            public interface ILogos { }

            [Guid("5FC6D97F-6471-4AC3-A6FB-F280B5D70D46")]
            public interface IMultiTextures { }

            [Guid("CDF3DC26-94C6-451A-B639-B79D46A2A5EF")]
            public interface IMultiTexturesFilterPatterns { }

            [Guid("11D0A243-9354-4801-84DE-2A2798D41D7E")]
            public interface INoise { }

            [Guid("55F45525-7743-4E8A-AEE3-732033D9F7D3")]
            public interface IPattern { }

            [Guid("B86217E9-8F94-4FAC-9DCF-D33010B27F30")]
            public interface IPolynom { }

            [Guid("36FD76D1-4C36-47B2-BFD5-5D7C1016DD02")]
            public interface IRecup { }

            [Guid("34CAF9E0-CC4B-4039-A5F8-E347B48A3569")]
            public interface ISingleStuffingPattern { }

            [Guid("36EB1461-FB82-442A-ACFB-987DBB4CB696")]
            public interface ITexture { }

            [Guid("7F54E644-51F3-4375-A518-7F54E33C7F44")]
            public interface ITones { }
        }
    }
}
