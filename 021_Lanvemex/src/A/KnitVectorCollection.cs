/*
 * Keeps one process-wide set of vector items keyed by SymbolId, shared by every instance through a
 * static dictionary. Constructing an instance fills that set once from a stock file of records,
 * each a two-byte little-endian id followed by the item's own data. If the stock file is absent,
 * the parameterless constructor instead builds a default item for every id. GetSymbol hands out
 * items and adds a missing one on demand, Save writes the set back in the same record layout, and
 * All returns a snapshot of the items. Loading and adding happen under a lock on the dictionary.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.Vectors;
using Lanvemex.Components.Data.PatternData;

namespace A
{
   sealed partial class KnitVectorCollection : IKnitVectorCollection
   {
      /// <summary>
      /// Loading runs only while the shared set is empty, so later instances reuse what the first
      /// one filled.
      /// </summary>
      public KnitVectorCollection()
      {
         #region Creation
         // When J runs from here, GetSymbol takes this same lock again; C# locks are re-entrant,
         // so the thread does not block itself.
         lock(beh)
         {
            if (beh.Count == 0)
            {
               if (File.Exists(StockFile))
               {
                  Stream fs = new FileStream(StockFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                  do
                  {

                     // The key is two bytes, low first: bytes 0x02 then 0x01 give 0x02 | 0x01 << 8
                     // = 0x0102, the order Save writes them in.
                     ushort kvkey = (ushort)((ushort)fs.ReadByte() | (ushort)fs.ReadByte() << 8);
                     VectorItem kv = new VectorItem();
                     // WH is handed the stream after the key; the loop below relies on the stream
                     // position having moved to the next record.
                     kv.WH(fs);
                     beh.Add((SymbolId)kvkey, kv);
                  } while (fs.Position != fs.Length);
                  fs.Close();
               }
               else
               {
                  // Without a stock file, every id gets a default item instead.
                  J();
               }
            }
         }
         #endregion
      }
      /// <summary>
      /// Unlike the parameterless constructor, this one does not check that the stock file exists
      /// and has no fallback to default items; with cr false it leaves the set as it is.
      /// </summary>
      public KnitVectorCollection(bool cr)
      {
         #region Create Read Only Trident KnitVectorSet
         if (cr)
         lock(beh)
         {
            if (beh.Count == 0)
            {
               Stream fs = new FileStream(StockFile, FileMode.Open, FileAccess.Read, FileShare.Read);
               do
               {
                  ushort kvkey = (ushort)((ushort)fs.ReadByte() | (ushort)fs.ReadByte() << 8);
                  VectorItem kv = new VectorItem();
                  kv.WH(fs);
                  beh.Add((SymbolId)kvkey, kv);
               } while (fs.Position != fs.Length);
               fs.Close();
            }
         }
         #endregion
      }
      #region Members
      /// <summary>
      /// Static, so every instance reads and fills the same set; it is also the lock object for
      /// loading and for additions.
      /// </summary>
      private static readonly Dictionary<SymbolId, VectorItem> beh = new Dictionary<SymbolId, VectorItem>();

      /// <summary>
      /// The stock file of the knit vector set, which the constructors read and Save writes by
      /// default: a file beside the program.
      /// </summary>
      private static string StockFile
      {
         get { return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "KnitVectors.bin"); }
      }

      /// <summary>
      /// Fills the set with a symbol of every id it lacks, each made as GetSymbol makes a missing one.
      /// </summary>
      private void J()
      {
         foreach (SymbolId ix in System.Enum.GetValues(typeof(SymbolId)))
         {
            GetSymbol(ix);
         }
      }

      /// <summary>
      /// Records go out in the dictionary's enumeration order; the reader does not depend on that
      /// order, since each record carries its own key.
      /// </summary>
      public void Save(string file)
      {
         // Filling first makes the file hold an item for every SymbolId value, plus any ids
         // already in the set.
         J();
         // FileMode.Create replaces the contents of an existing file.
         Stream fs = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Write);
         foreach (KeyValuePair<SymbolId,VectorItem> kvp in beh)
         {
            // Low byte then high byte, matching the constructors' decoding.
            fs.WriteByte((byte)((ushort)kvp.Key & 0x00FF));
            fs.WriteByte((byte)(((ushort)kvp.Key & 0xFF00) >> 8));
            kvp.Value.J(fs);
         }
         fs.Close();
      }

      #endregion
      /// <summary>
      /// Returns a copy, so later additions to the set do not show up in an array already handed
      /// out.
      /// </summary>
      public IVectorItem[] All
      {
         get
         {
            return beh.Values.ToArray();
         }
      }
      public IVectorItem GetSymbol(SymbolId ix)
      {
         // The check outside the lock lets lookups of ids already present skip locking; it is
         // repeated inside the lock so two callers cannot both add the same id, which
         // Dictionary.Add would reject.
         if (!beh.ContainsKey(ix))
         {
            lock(beh)
            {
               // Symbols missing from the set are created here with a width chosen by their id.
               // The ids in the last group, and any unlisted id, keep VectorItem's own default width.
               if (!beh.ContainsKey(ix))
               switch (ix)
               {
                  case SymbolId.FFlatStep:
                  case SymbolId.FInrontOrFlatCableLeft:
                  case SymbolId.FKnitCableLeft:
                  case SymbolId.FFlatInterloopStep:
                  {
                     beh.Add(ix, new VectorItem(ix) { Width = 26 });
                     break;
                  }
                  case SymbolId.FInrontOrFlatCableMiddle:
                  case SymbolId.FKnitCableMiddle:
                  case SymbolId.FInrontOrFlatCommentLeft:
                  case SymbolId.FKnitCommentLeft:
                  {
                     beh.Add(ix, new VectorItem(ix) { Width = 20 });
                     break;
                  }
                  case SymbolId.FInrontOrFlatCableRight:
                  case SymbolId.FKnitCableRight:
                  case SymbolId.FInrontOrFlatCommentMiddle:
                  case SymbolId.FKnitCommentMiddle:
                  {
                     beh.Add(ix, new VectorItem(ix) { Width = 10 });
                     break;
                  }
                  case SymbolId.FFlatStop:
                  case SymbolId.FFlatTubular:
                  case SymbolId.FFlatWaste:
                  case SymbolId.FSlaveMedian:
                  case SymbolId.FInrontOrFlatCommentRight:
                  case SymbolId.FInrontOrFlatCommentSpacerMiddle:
                  case SymbolId.FKnitCommentRight:
                  case SymbolId.FKnitCommentSpacerMiddle:
                  default:
                  {
                     beh.Add(ix, new VectorItem(ix));
                     break;
                  }
               }
            }
         }
         // By here the id is always present, either loaded earlier or added just above.
         return beh[ix];
      }
   }
}
