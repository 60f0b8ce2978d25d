using System;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// What changed on a fabric piece, handed to the update of its shapes in every size: each flag
    /// names the values copied to them (name, shape kind, density, start data, position, symmetry,
    /// default shape line value, comment, the protection rows' two knitting element choices and
    /// their use); All, after a piece is made, copies them all.
    /// </summary>
    [Flags]
    internal enum FabricPieceRelationDataChangeKind
    {
        Name = 1,
        ShapeKind = 2,
        Density = 4,
        StartData = 8,
        Position = 16,
        Symmetry = 32,
        DefaultShapeLineValue = 64,
        Comment = 128,
        WithCombKnittingElementOrNeedleAction = 256,
        WithoutCombKnittingElementOrNeedleAction = 512,
        IsUsed = 1024,
        All = 2047
    }
}
