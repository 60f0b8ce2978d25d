/*
 * Import states with explicit codes 108 and 110 through 122; each Basic and Form member has a Kw
 * variant one code higher, so code order differs from declaration order.
 */
namespace Lanvemex.Components.Business.Importers.M1Import
{
    public enum M1States
    {
        YarnField = 108,

        DesignBasic = 110,
        DesignForm = 112,
        KwDesignBasic = 111,
        KwDesignForm = 113,

        ExpandedBasic = 114,
        ExpandedForm = 116,
        KwExpandedBasic = 115,
        KwExpandedForm = 117,      
        
        Preview = 118,

        TechnicFirst = 119,
        TechnicSecond = 120,

        TwoPartsFirst = 121,
        TwoPartsSecond = 122
    }
}
