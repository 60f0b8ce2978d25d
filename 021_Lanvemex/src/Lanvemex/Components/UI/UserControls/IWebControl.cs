/*
 * Web control that navigates to a default page, to an evidence message or to a help topic, and
 * joins the cleanup contract.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Runtime.InteropServices;

    [Guid ("BB0550D8-7CD0-418A-B046-2347F797652B")]
    public interface IWebControl : ICleanup
    {
        void Navigate2Default();
        void Navigate2Message (IEvidenceMessageBase evidenceMessageBase);
        /// <summary>
        /// Callers that leave out initial pass false.
        /// </summary>
        void Navigate2Topic (HelpTopicId helpTopicId, bool initial = false);
    }
}
