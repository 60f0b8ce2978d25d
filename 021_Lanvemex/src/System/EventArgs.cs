namespace System
{
    /// <summary>
    /// Event data carrying one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T argument)
        {
            this.Argument = argument;
        }

        public T Argument { get; }
    }

    /// <summary>
    /// Event data carrying two values, mostly a change kind and the item it concerns.
    /// </summary>
    public class EventArgs<T1, T2> : EventArgs
    {
        public EventArgs(T1 firstArgument, T2 secondArgument)
        {
            this.FirstArgument = firstArgument;
            this.SecondArgument = secondArgument;
        }

        public T1 FirstArgument { get; }

        public T2 SecondArgument { get; }
    }

    /// <summary>
    /// Event data carrying three values.
    /// </summary>
    public class EventArgs<T1, T2, T3> : EventArgs
    {
        public EventArgs(T1 value1, T2 value2, T3 value3)
        {
            this.Value1 = value1;
            this.Value2 = value2;
            this.Value3 = value3;
        }

        public T1 Value1 { get; }

        public T2 Value2 { get; }

        public T3 Value3 { get; }
    }

    /// <summary>
    /// Event data carrying four values.
    /// </summary>
    public class EventArgs<T1, T2, T3, T4> : EventArgs
    {
        public EventArgs(T1 value1, T2 value2, T3 value3, T4 value4)
        {
            this.Value1 = value1;
            this.Value2 = value2;
            this.Value3 = value3;
            this.Value4 = value4;
        }

        public T1 Value1 { get; }

        public T2 Value2 { get; }

        public T3 Value3 { get; }

        public T4 Value4 { get; }
    }
}
