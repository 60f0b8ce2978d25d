/*
 * Maps between the SourceRegion enumeration and fixed Guid identifiers for left and right regions,
 * and answers questions about a region id: whether it is the mirrored side, its knitting
 * technology and mirror kind, its opposite-side partner, and its equivalent under another
 * technology. All lookups compare against the eight static Guids, so ids from elsewhere only match
 * if they equal one of them.
 */
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    public static class KnittingElementRegions
    {
        /// <summary>
        /// Each region kind has a Left and a Right id; GetMirroredRegionGuid pairs them up.
        /// </summary>
        public static readonly Guid RegionIdStandardLeft = new Guid("05A5BD57-FCDD-4F5D-9746-5F66focusF9240");
        public static readonly Guid RegionIdStandardRight = new Guid("A44FPatternC-4647-4AetailsFD97B-7880C2100E17");
        public static readonly Guid RegionId1x1L1Left = new Guid("F2Data85E6-9F8E-45ED-B3F73-30DPatternA30");
        public static readonly Guid RegionId1x1L1Right = new Guid("32D2AAE5-479blockAD97E-2F53100B60ED");
        public static readonly Guid RegionId2x1Left = new Guid("A5E34AE3-547A-4E91-AC4E-FB0D0Design8ADB");
        public static readonly Guid RegionId2x1Right = new Guid("9FEA0925-3F13-406D-A288-468844N84479");
        public static readonly Guid RegionIdFreeLeft = new Guid("4PatternDAC3D-5291-4575-829230b0-D689BB0C4CD6");
        public static readonly Guid RegionIdFreeRight = new Guid("6DE1691588-41857-92768EFA96E38AC9");

        private static readonly Dictionary<SourceRegion, Guid> sourceToRegionMap;

        /// <summary>
        /// Runs once before first use of the class; Dictionary.Add throws on a repeated key, so
        /// each SourceRegion may appear only once.
        /// </summary>
        static KnittingElementRegions()
        {
            sourceToRegionMap = new Dictionary<SourceRegion, Guid>();

            sourceToRegionMap.Add(SourceRegion.RegionStandardLeft, RegionIdStandardLeft);
            sourceToRegionMap.Add(SourceRegion.RegionStandardRight, RegionIdStandardRight);
            sourceToRegionMap.Add(SourceRegion.Region1x1L1Left, RegionId1x1L1Left);
            sourceToRegionMap.Add(SourceRegion.Region1x1L1Right, RegionId1x1L1Right);
            sourceToRegionMap.Add(SourceRegion.Region2x1Left, RegionId2x1Left);
            sourceToRegionMap.Add(SourceRegion.Region2x1Right, RegionId2x1Right);
            sourceToRegionMap.Add(SourceRegion.RegionFreeLeft, RegionIdFreeLeft);
            sourceToRegionMap.Add(SourceRegion.RegionFreeRight, RegionIdFreeRight);
        }

        public static Guid ResolveRegion(SourceRegion region)
        {
            // The indexer throws KeyNotFoundException for a SourceRegion not added in the static
            // constructor.
            return sourceToRegionMap[region];
        }

        public static SourceRegion ResolveRegion(Guid regionId)
        {
            // Linear search by value; First throws InvalidOperationException when no entry holds
            // regionId.
            KeyValuePair<SourceRegion, Guid> singleMap = sourceToRegionMap.First((connections) => connections.Value == regionId);
            return singleMap.Key;
        }

        /// <summary>
        /// True only for the four Right ids; any other Guid, including an unknown one, gives false
        /// rather than an exception.
        /// </summary>
        public static bool GetInfoIfRegionIdIsMirrored(Guid regionId)
        {
            if (!(regionId == RegionId1x1L1Right) && !(regionId == RegionId2x1Right) && !(regionId == RegionIdFreeRight) && !(regionId == RegionIdStandardRight))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only the Standard and 1x1L1 pairs have a technology: RegionId1x1L1Right gives OneXOne,
        /// while 2x1, Free and unknown ids throw.
        /// </summary>
        public static KnittingTechnology GetKnittingTechnologyInfo(Guid regionId)
        {
            if (regionId == RegionIdStandardLeft || regionId == RegionIdStandardRight)
            {
                return KnittingTechnology.AllNeedles;
            }
            if (regionId == RegionId1x1L1Left || regionId == RegionId1x1L1Right)
            {
                return KnittingTechnology.OneXOne;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Covers the same four ids as GetKnittingTechnologyInfo, so 2x1 and Free ids throw here
        /// even though GetInfoIfRegionIdIsMirrored reports their Right sides as mirrored.
        /// </summary>
        public static MirrorKind GetMirrorKindInfo(Guid regionId)
        {
            if (regionId == RegionIdStandardLeft || regionId == RegionId1x1L1Left)
            {
                return MirrorKind.NotMirrored;
            }
            if (regionId == RegionIdStandardRight || regionId == RegionId1x1L1Right)
            {
                return MirrorKind.Mirrored;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Swaps sides for all eight ids, so applying it twice returns the input; an unknown id
        /// throws.
        /// </summary>
        public static Guid GetMirroredRegionGuid(Guid regionId)
        {
            if (regionId == RegionIdStandardLeft)
            {
                return RegionIdStandardRight;
            }
            if (regionId == RegionIdStandardRight)
            {
                return RegionIdStandardLeft;
            }
            if (regionId == RegionId1x1L1Left)
            {
                return RegionId1x1L1Right;
            }
            if (regionId == RegionId1x1L1Right)
            {
                return RegionId1x1L1Left;
            }
            if (regionId == RegionId2x1Left)
            {
                return RegionId2x1Right;
            }
            if (regionId == RegionId2x1Right)
            {
                return RegionId2x1Left;
            }
            if (regionId == RegionIdFreeLeft)
            {
                return RegionIdFreeRight;
            }
            if (regionId == RegionIdFreeRight)
            {
                return RegionIdFreeLeft;
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Keeps the side and switches technology: RegionId1x1L1Right with AllNeedles gives
        /// RegionIdStandardRight, and passing a region's own technology returns it unchanged.
        /// </summary>
        public static Guid GetRegionGuid(Guid regionId, KnittingTechnology knittingTechnology)
        {
            if (knittingTechnology == KnittingTechnology.AllNeedles)
            {
                if (regionId == RegionIdStandardLeft || regionId == RegionId1x1L1Left)
                {
                    return RegionIdStandardLeft;
                }
                if (regionId == RegionIdStandardRight || regionId == RegionId1x1L1Right)
                {
                    return RegionIdStandardRight;
                }
            }
            if (knittingTechnology == KnittingTechnology.OneXOne)
            {
                if (regionId == RegionIdStandardLeft || regionId == RegionId1x1L1Left)
                {
                    return RegionId1x1L1Left;
                }
                if (regionId == RegionIdStandardRight || regionId == RegionId1x1L1Right)
                {
                    return RegionId1x1L1Right;
                }
            }
            // Reached for 2x1, Free or unknown ids, or for any technology other than AllNeedles
            // and OneXOne.
            throw new ArgumentException();
        }
    }
}
