/*
 * Keeps file streams in a static dictionary keyed by path. CreateAndLock passes the path to WCY.J
 * and gives OHY.J the dictionary, the path and the stream BHY.J returns for the path combined with
 * a StringTable entry; ReleaseAndDelete passes a stored stream to PCY.J and the key to CCY.J when
 * VCY.J finds it, then always calls HCY.J on the path.
 */
using System.IO;

namespace A
{
    internal static class DirectoryLocks
    {
        private static readonly System.Collections.Generic.Dictionary<string, System.IO.FileStream> lockStreams =
            new System.Collections.Generic.Dictionary<string, System.IO.FileStream>();

        public static void CreateAndLock(string path)
        {
            DirectoryInfo directory = WCY.J(path);

            OHY.J(lockStreams, path, (BHY.J(POJ.J(path, StringTable.Get(272)))));
        }

        public static void ReleaseAndDelete(string path)
        {
            if (VCY.J(lockStreams, path))
            {
                PCY.J(ACY.J(lockStreams, path));
                
                bool removed = CCY.J(lockStreams, path);
            }

            HCY.J(path, ConstantTable.ReadInt32(384) != 0);
        }
    }
}
