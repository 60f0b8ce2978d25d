/*
 * Fixed keys for row range marks, stored as ushort; each group takes its own hundred, for instance
 * StartElasticYarn 200 and DefaultElasticYarn 201.
 */
namespace Lanvemex.Components.UI.UserControls
{
    public enum RowRangeMarkFixedKeys : ushort
    {
        StartQuantityofSystems = 100,
        DefaultQuantityofSystems = 101,
        StartElasticYarn = 200,
        DefaultElasticYarn = 201,
        StartProtection = 300,
        DefaultProtection = 302,
        StartTransition = 400,
        DefaultTransition = 401,
        LastFixedEntry = 500,
    }
}
