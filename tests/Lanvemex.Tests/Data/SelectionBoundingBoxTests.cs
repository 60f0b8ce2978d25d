using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Xunit;

namespace Lanvemex.Tests.Data
{
    public class SelectionBoundingBoxTests
    {
        // The box of the last selected object, clicked in row 0 of a state whose row list also
        // holds an empty (null) entry, as the rows of a region that reaches past the pattern do.
        [Fact]
        public void ANullRowBesideTheClickedRowIsSkipped()
        {
            var box = (ISelectionBoundingBox)Activator.CreateInstance(typeof(ISelectionBoundingBox).Assembly.GetType("Lanvemex.Components.Data.SelectionBoundingBox"), true);
            var selection = Fake<INeedleDataSelection>.Make(new Dictionary<string, object>
            {
                { "GetAt", SelectionKind.LastObject },
                { "Contains", true },
                { "IndexOf", 2 },
                { "LastIndexOf", 4 },
            });
            var row = Fake<IRowData>.Make(new Dictionary<string, object> { { "GetOrDefault", selection }, { "get_RowIndex", 0 } });

            Assert.Equal(new Rectangle(2, 0, 3, 1), box.GetBoundingBox(new[] { row, null }, new Position<int>(3, 0), 0, false));
        }

        // An interface whose named members return the given values.
        private sealed class Fake<T> : RealProxy
        {
            private readonly Dictionary<string, object> _values;

            private Fake(Dictionary<string, object> values) : base(typeof(T))
            {
                _values = values;
            }

            public static T Make(Dictionary<string, object> values) => (T)new Fake<T>(values).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object value;
                if (!_values.TryGetValue(call.MethodName, out value))
                {
                    throw new NotSupportedException(call.MethodName);
                }
                return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
