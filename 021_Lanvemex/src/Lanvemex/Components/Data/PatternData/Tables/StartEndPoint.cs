/*
 * Gives named access to a key pair, reading Start from the pair's Key and End from its Value. The
 * pair is stored once and this class never changes it.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public class StartEndPoint
    {
        KeyValuePair<Key16, Key16> _startEndPoint;

        public StartEndPoint(KeyValuePair<Key16, Key16> startEndPoint)
        {
            _startEndPoint = startEndPoint;
        }
        
        public Key16 Start { get { return _startEndPoint.Key; } }
        
        public Key16 End { get { return _startEndPoint.Value; } }
    }
}
