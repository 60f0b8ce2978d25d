/*
 * Checks the knitting-element out-of-date verifier resolved from the dependency injection factory,
 * feeding it data presenters built by a proxy fake instead of real data. Fake<T> intercepts every
 * interface call through RealProxy and answers only the one getter named at construction, so each
 * test controls exactly what the verifier reads. One test gives an empty host list and the other
 * gives one host whose element id is null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Vision.Exceptions;
using Xunit;

namespace Lanvemex.Tests.Business
{
    public class KeOutOfDateVerifyTests
    {
        // The main window's check of the pattern's knitting elements against the database, resolved
        // through the binding as the main window controller resolves it.
        [Fact]
        public void APatternWithoutKnittingElementsHasNoneOutOfDate()
        {
            var verifier = DependencyInjectionFactory.GetInstance<IKeOutOfDateVerify>();
            // get_KnittingElementHosts is the getter method of the KnittingElementHosts property,
            // which is the name a remoting call message carries; an empty array stands for a
            // pattern with no elements.
            var presenter = Fake<IKnittingElementsDataPresenter>.Make("get_KnittingElementHosts", new IKnittingElementHost[0]);

            // With no hosts there is nothing to compare, so the begun check is expected to give
            // false and leave the out-of-date host list empty.
            Assert.False(verifier.BeginAreKnittingElementInDatabaseOutOfDate(presenter).Result);
            Assert.Empty(verifier.OutOfDateKnittingElementHosts);
        }

        [Fact]
        public void AHostWithoutAKnittingElementIdIsADataIntegrityFault()
        {
            var verifier = DependencyInjectionFactory.GetInstance<IKeOutOfDateVerify>();
            // A null element id stands for a host that never got one; the synchronous check is
            // expected to throw DataIntegrity rather than skip the host.
            var host = Fake<IKnittingElementHost>.Make("get_KnittingElementId", null);
            var presenter = Fake<IKnittingElementsDataPresenter>.Make("get_KnittingElementHosts", new[] { host });

            Assert.Throws<DataIntegrity>(() => verifier.AreKnittingElementInDatabaseOutOfDate(presenter));
        }

        // An interface whose one named member returns the given value.
        private sealed class Fake<T> : RealProxy
        {
            /// <summary>
            /// Method name the proxy answers, such as get_KnittingElementId; a call to any other
            /// member throws NotSupportedException naming that member.
            /// </summary>
            private readonly string _member;
            private readonly object _value;

            /// <summary>
            /// RealProxy is given the interface type so that GetTransparentProxy can return an
            /// object castable to T.
            /// </summary>
            private Fake(string member, object value) : base(typeof(T))
            {
                _member = member;
                _value = value;
            }

            public static T Make(string member, object value) => (T)new Fake<T>(member, value).GetTransparentProxy();

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                // Only the method name is compared, so every overload with that name would return
                // the same value.
                if (call.MethodName != _member)
                {
                    throw new NotSupportedException(call.MethodName);
                }
                // ReturnMessage hands _value back as the call's return value with no out arguments
                // (null, 0), keeping the caller's call context.
                return new ReturnMessage(_value, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
