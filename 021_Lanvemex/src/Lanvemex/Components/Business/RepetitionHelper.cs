namespace Lanvemex.Components.Business;

using System.Collections.Generic;

using Lanvemex.Components.Data;

/// <summary>
/// Places the copies of an increasing repetition: the first copy (range A) at the destination,
/// each further copy one step (the offset from A to B) beyond the one before.
/// </summary>
internal sealed class RepetitionHelper
{
    private readonly CartesianRectangle sourceRange;

    private readonly CartesianRectangle targetRange;

    private readonly List<Position<int>> positions = new List<Position<int>>();

    private Position<int> destination;

    public RepetitionHelper(CartesianRectangle sourceRange, CartesianRectangle targetRange)
    {
        this.sourceRange = sourceRange;
        this.targetRange = targetRange;
        this.Update();
    }

    /// <summary>
    /// The offset from range A to range B; negative where B lies left of or below A.
    /// </summary>
    public Dimension<int> StepSize { get; private set; }

    /// <summary>
    /// The position of the first copy, as of the last Calculate.
    /// </summary>
    public Position<int> TargetPosition { get; private set; }

    /// <summary>
    /// The positions of all copies of the last Calculate, the first copy's at index 0.
    /// </summary>
    public IReadOnlyList<Position<int>> Positions => this.positions;

    /// <summary>
    /// Takes the step from the ranges again and puts the destination back on range A.
    /// </summary>
    public void Update()
    {
        this.StepSize = new Dimension<int>(
            this.targetRange.Left - this.sourceRange.Left,
            this.targetRange.Bottom - this.sourceRange.Bottom);
        this.destination = new Position<int>(this.sourceRange.Left, this.sourceRange.Bottom);
        this.positions.Clear();
    }

    /// <summary>
    /// Shifts the destination to the right and upwards by the given distances.
    /// </summary>
    public void MoveDestinationArea(int leftDistance, int bottomDistance)
    {
        this.destination = new Position<int>(this.destination.X + leftDistance, this.destination.Y + bottomDistance);
    }

    /// <summary>
    /// Places count copies from the destination on, one step apart.
    /// </summary>
    public void Calculate(int count)
    {
        this.positions.Clear();
        for (int copy = 0; copy < count; copy++)
        {
            this.positions.Add(new Position<int>(
                this.destination.X + (copy * this.StepSize.Width),
                this.destination.Y + (copy * this.StepSize.Height)));
        }

        this.TargetPosition = this.destination;
    }
}
