/*
 * Defines sealed EvidenceMessage types for outcomes of the yarn carrier track assignment, all in
 * the VisionConstants.MessageGroupVisionYCA group with YcaExceptionCode values. ExcInfo codes are
 * used for success, counts and ignored inputs, and ExcError codes for the failures. Each
 * constructor runs the same sequence: the base call, WhyArgs with the values matching the MESSAGE
 * placeholders, property assignment, an optional SetAffectedObject, a fixed IssueId, an optional
 * InitCause, and CheckArguments last. Instances keep only their constructor arguments and share no
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Messages
{
    /// <summary>
    /// Takes no arguments, yet WhyArgs is still called with no values, which keeps the constructor
    /// order used by every type here.
    /// </summary>
    public sealed class YCASuccessfull : EvidenceMessage
    {
        private const string MESSAGE = "Track Assignement was Successfull";
        public YCASuccessfull()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcInfoBksYCASucess)
        {
            /* Exception description: Track Assignment was Successfull
             */


            WhyArgs();


            IssueId("485882");


            CheckArguments();
        }
    }


    public sealed class YCANumbers : EvidenceMessage
    {
        private const string MESSAGE = "Number of Yarn Carriers needed {0}";

        /// <summary>
        /// numCarriersNeeded is passed unchanged to WhyArgs for {0} and to NumCarriersNeeded; for
        /// example, 6 gives NumCarriersNeeded == 6. No range is enforced here.
        /// </summary>
        public YCANumbers(int numCarriersNeeded)
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcInfoBksNumberOfYarnCarriers)
        {
            WhyArgs(numCarriersNeeded);
            this.NumCarriersNeeded = numCarriersNeeded;

            IssueId("485929");


            CheckArguments();
        }

        /// <summary>
        /// The Number of Yarn Carriers needed
        /// </summary>
        public int NumCarriersNeeded { get; private set; }
    }

    /// <summary>
    /// Parameterless failure; the reason is conveyed only by ExcErrorYCANoCoverage and the message
    /// text.
    /// </summary>
    public sealed class YCANoCoverage : EvidenceMessage
    {
        private const string MESSAGE = "The track assignment is not possible because no coverage of the tracks was found";
        public YCANoCoverage()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCANoCoverage)
        {
            WhyArgs();


            IssueId("488067");


            CheckArguments();
        }
    }
    /// <summary>
    /// Sibling of YCANoCoverage for a missing z ordering, with its own code and issue id.
    /// </summary>
    public sealed class YCANoZOrder : EvidenceMessage
    {
        private const string MESSAGE = "The track assignment is not possible because no z ordering was found";
        public YCANoZOrder()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCANoZOrder)
        {
            WhyArgs();


            IssueId("489504");


            CheckArguments();
        }
    }
    /// <summary>
    /// Distinct from YCAHasCircles below. This type is for z order information made up solely of
    /// circles, and the other is for information containing at least one circle; each has its own
    /// code and issue id.
    /// </summary>
    public sealed class YCAOnlyCircles : EvidenceMessage
    {
        private const string MESSAGE = "The Passed Z Order Information contains only circles";
        public YCAOnlyCircles()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCAOnlyCircles)
        {
            WhyArgs();


            IssueId("491380");


            CheckArguments();
        }
    }
    public sealed class YCAHasCircles : EvidenceMessage
    {
        private const string MESSAGE = "The passed Z Order Information Contains at least one circle";
        public YCAHasCircles()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCAHasCircles)
        {
            WhyArgs();


            IssueId("486769");


            CheckArguments();
        }
    }
    /// <summary>
    /// The limit of 8 appears only in the message text; nothing in this type checks a layer count.
    /// </summary>
    public sealed class YCAStackOverflow : EvidenceMessage
    {
        private const string MESSAGE = "There are more than 8 Z Layers required";
        public YCAStackOverflow()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCAStackOverflow)
        {
            WhyArgs();


            IssueId("191997");


            CheckArguments();
        }
    }

    /// <summary>
    /// Reports a z order that conflicts with the fixed track assignment, under
    /// ExcErrorYCACollisionBetweenSimple, and carries no data about which carriers are involved.
    /// </summary>
    public sealed class YCACollision : EvidenceMessage
    {
        private const string MESSAGE = "The Z Order Conflicts with the fixed Track Assignment";
        public YCACollision()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCACollisionBetweenSimple)
        {
            /* Exception description: Track overlapp while using the original assignment
             */


            WhyArgs();


            IssueId("489950");


            CheckArguments();
        }
    }

    /// <summary>
    /// The track bound 7 is stated only in the text. No track number or carrier is captured, so
    /// this message does not identify the offending carrier.
    /// </summary>
    public sealed class YCASimpleOverflow : EvidenceMessage
    {
        private const string MESSAGE = "A Yarn Carrier is assinged to a fixed track that is greater than 7";
        public YCASimpleOverflow()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCASimpleStackOverflow)
        {
            WhyArgs();


            IssueId("489806");


            CheckArguments();
        }
    }

    /// <summary>
    /// Carries no track or count; only ExcErrorYCALayersPerTrackExceeded and its issue id set it
    /// apart from YCAStackOverflow.
    /// </summary>
    public sealed class YCATooManyLayers : EvidenceMessage
    {
        private const string MESSAGE = "Too many yarn Carriers are assigned to the same track";
        public YCATooManyLayers()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCALayersPerTrackExceeded)
        {
            WhyArgs();


            IssueId("490914");


            CheckArguments();
        }
    }

    /// <summary>
    /// Parameterless, coded ExcErrorYCAYarnPos; no machine data is captured.
    /// </summary>
    public sealed class YCAYarnPosImpossible : EvidenceMessage
    {
        private const string MESSAGE = "The Yarn carrier configuration of the active Knitting Machine is currently not supported";
        public YCAYarnPosImpossible()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCAYarnPos)
        {
            WhyArgs();


            IssueId("486574");


            CheckArguments();
        }
    }

    public sealed class YCANumTracksNotSupported : EvidenceMessage
    {
        private const string MESSAGE = "The Number of Tracks of the active Knitting Machine is currently not supported. Supported Track Counts are 8, 10 and 16. The Number of Tracks on the active knitting Machine is {0}";

        /// <summary>
        /// The supported counts 8, 10 and 16 appear only in MESSAGE and are not checked here. With
        /// 12 tracks, both the {0} value and the property are 12. The this. prefix is required
        /// because the parameter shadows the lower-case property; without it the parameter would be
        /// assigned to itself and the property would stay 0.
        /// </summary>
        public YCANumTracksNotSupported(int numTracks)
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCANumTracksNotSupported)
        {
            WhyArgs(numTracks);
            this.numTracks = numTracks;

            IssueId("483877");


            CheckArguments();
        }

        /// <summary>
        /// The Number of Tracks of the active knitting machine
        /// </summary>
        public int numTracks { get; private set; }
    }

    public sealed class YCADiffTrackSettings : EvidenceMessage
    {
        private const string MESSAGE = "All Tracks must have the same arrangement of Yarn Carriers. The Arrangement on Track {0} differs from the arrangement on Track 0.";

        /// <summary>
        /// diffTrack is the {0} value, while track 0 is fixed in MESSAGE as the reference. As in
        /// YCANumTracksNotSupported, this. separates the property from the parameter of the same
        /// name.
        /// </summary>
        public YCADiffTrackSettings(int diffTrack)
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCADiffCarrierSettingsPerTrack)
        {
            WhyArgs(diffTrack);
            this.diffTrack = diffTrack;

            IssueId("485247");


            CheckArguments();
        }

        /// <summary>
        /// The Track whose arrangement differs from Track 0
        /// </summary>
        public int diffTrack { get; private set; }
    }

    public sealed class YCANotSupported : EvidenceMessage
    {
        private const string MESSAGE = "The Yarn Carrier {0} is not supported on the current knitting machine.";

        /// <summary>
        /// ycName is the only WhyArgs value and is kept in the ycName property. k goes to
        /// SetAffectedObject and the single string dc goes to InitCause, both before
        /// CheckArguments.
        /// </summary>
        public YCANotSupported(string ycName, object k, string dc)
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCAYCNotSupported)
        {
            WhyArgs(ycName);
            this.ycName = ycName;
            SetAffectedObject(k);
            IssueId("488053");
            this.InitCause(dc);

            CheckArguments();
        }

        /// <summary>
        /// The name of the unsupported Yarn carrier
        /// </summary>
        public string ycName { get; private set; }

        /// <summary>
        /// dc is copied with ToArray before InitCause, so the sequence is enumerated once during
        /// construction, and a null dc throws ArgumentNullException.
        /// </summary>
        public YCANotSupported(string ycName, object k, IEnumerable<string> dc)
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCAYCNotSupported)
        {
            WhyArgs(ycName);
            this.ycName = ycName;
            SetAffectedObject(k);
            IssueId("488053");
            this.InitCause(dc.ToArray());

            CheckArguments();
        }
    }

    /// <summary>
    /// Info-level (ExcInfoYCAForceSuccess) even though it reports that track blocking was ignored;
    /// no count of blocked tracks is carried.
    /// </summary>
    public sealed class YCAForceSuccess : EvidenceMessage
    {
        private const string MESSAGE = "Blocking of tracks had to be ignored. Yarn Carriers could not be positioned because to many tracks where blocked.";
        public YCAForceSuccess()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcInfoYCAForceSuccess)
        {
            WhyArgs();


            IssueId("493947");


            CheckArguments();
        }
    }

    public sealed class YCAIgnoreUserinput : EvidenceMessage
    {
        private const string MESSAGE = "The Existing Yarn Carrier Assigment had to be ignored.";
        public YCAIgnoreUserinput()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcInfoYCAIngoreUserInput)
        {
            WhyArgs();


            IssueId("193475");


            CheckArguments();
        }
    }
    /// <summary>
    /// YCAIgnoreUserinput, YCAIgnoreSafeThread and TPIgnoreUserinput all pass
    /// ExcInfoYCAIngoreUserInput; only their issue ids and MESSAGE texts tell them apart.
    /// </summary>
    public sealed class YCAIgnoreSafeThread : EvidenceMessage
    {
        private const string MESSAGE = "Die Anforderungen für die sichere Fadeneinlage mussten ignoriert werden";
        public YCAIgnoreSafeThread()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcInfoYCAIngoreUserInput)
        {
            WhyArgs();


            IssueId("193576");


            CheckArguments();
        }
    }
    /// <summary>
    /// Filed in the YCA group with the same info code as the carrier-assignment messages, although
    /// its text concerns a technic preset.
    /// </summary>
    public sealed class TPIgnoreUserinput : EvidenceMessage
    {
        private const string MESSAGE = "The Existing Technic Preset had to be ignored.";
        public TPIgnoreUserinput()
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcInfoYCAIngoreUserInput)
        {
            WhyArgs();


            IssueId("193782");


            CheckArguments();
        }
    }
    public sealed class YCATechPreCollision : EvidenceMessage
    {
        private const string MESSAGE = "Anwenden der Technikvorbelegung für Technikfarbe {0} nicht möglich da die Zielposition belegt ist.";


        /// <summary>
        /// techColorName fills the single placeholder and the techColorName property; no null or
        /// empty check is made in this constructor.
        /// </summary>
        public YCATechPreCollision(string techColorName)
            : base(VisionConstants.MessageGroupVisionYCA, YcaExceptionCode.ExcErrorYCAVorbelegungNichtMoeglich)
        {
            WhyArgs(techColorName);
            this.techColorName = techColorName;

            IssueId("488223");


            CheckArguments();
        }

        /// <summary>
        /// The name of the technique color whose preset could not be applied
        /// </summary>
        public string techColorName { get; private set; }
    }
}
