/*
 * Keeps the PrecisionRight flag of every Yc table item in line with the configuration. For a Ygnf
 * configuration each item takes CommonInfo.ShawlRight; otherwise items with the flag set are
 * cleared. Each changed item is written back through Set.
 */
namespace Lanvemex.Components.Data
{
   using System.Linq;
   using PatternData.Config;
   using PatternData.Tables;

   public static class ConfigurationDependency
   {
      public static void UpdateYcTableForYgnf(IConfigurationData configuration, ITableYc tableYc)
      {
         // A null configuration or table leaves everything unchanged.
         if ((configuration == null)
            || (tableYc == null))
         {
            return;
         }

         if (configuration.IsYgnfConfiguration)
         {
            // Each changed item is passed back to Set while the table itself is being enumerated.
            foreach (ITableItemYcRw item in tableYc.Select(x => x))
            {
               item.PrecisionRight = configuration.CommonInfo.ShawlRight;
               tableYc.Set(item);
            }
         }
         else
         {
            // Only items currently flagged are visited, so items already false are not written
            // back.
            foreach (ITableItemYcRw item in tableYc.Where(x => x.PrecisionRight)
               .Select(x => x))
            {
               item.PrecisionRight = false;
               tableYc.Set(item);
            }
         }
      }
   }
}
