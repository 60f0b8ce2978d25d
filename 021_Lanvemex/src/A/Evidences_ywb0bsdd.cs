/*
 * Defines sealed EvidenceMessage subclasses, each tied to one machine, configuration or
 * needle-action condition that its DefaultText constant states in English or German. Every
 * constructor calls the base constructor with HUJ.J(221054), a CUJ.J result cast to MAJ, and null.
 * It then passes this instance to WNWH.J with an object array, to GXWH.J with an HUJ.J value that
 * both overloads of a class share, and to KXWH.J with a bool formed by comparing a CUJ.J result to
 * zero. Most classes have two constructors that take a related action object plus either one
 * message string or a sequence of strings; the object is wrapped in a WeakReference before MXWH.J
 * receives it. Four classes take typed values instead, store them through their own helper calls,
 * and expose them as properties whose accessors go through Invoke calls on other helper types.
 */
namespace A
{
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    /// <summary>
    /// Reports the clamp setting named in DefaultText; its only constructor takes no arguments, so
    /// no action object and no message text are attached.
    /// </summary>
    public sealed class ClampSettingNotAllowedEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "The clamp setting in configuration is not allowed, because this machine is not able to clamp";
        
        /// <summary>
        /// The base constructor runs before the body, so the three helper calls below all act on an
        /// already constructed EvidenceMessage.
        /// </summary>
        public ClampSettingNotAllowedEvidence(): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430528), null)
        {
            // The array length comes from CUJ.J, and every slot stays null because nothing is
            // written into this array before it is handed on.
            WNWH.J(this, new Object[CUJ.J(430532)]);
            GXWH.J(this, HUJ.J(223186));
            // The flag is the result of a comparison with zero: a CUJ.J result of 0 gives false,
            // and any other value, such as 1 or 7, gives true.
            KXWH.J(this, CUJ.J(430536) != 0);
        }
    }
    
    /// <summary>
    /// Built for a movement action; its two constructors differ in how the message text arrives and
    /// in the CUJ.J arguments they pass.
    /// </summary>
    public sealed class AutarkicCarriageDirectionWithoutAutarkicMachineEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Autarkic carriage direction found, but no autarkic machine used";
        
        /// <summary>
        /// The single-string overload passes message to QXWH.J exactly as given, with no check for
        /// null or empty text in this constructor.
        /// </summary>
        public AutarkicCarriageDirectionWithoutAutarkicMachineEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430540), null)
        {
            WNWH.J(this, new Object[CUJ.J(430544)]);
            GXWH.J(this, HUJ.J(223372));
            KXWH.J(this, CUJ.J(430548) != 0);
            // The action object is held only weakly. If the caller drops every other reference to
            // it, the garbage collector may reclaim it, and TryGetTarget on this reference then
            // returns false, so later readers must be ready for a missing target.
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        /// <summary>
        /// The sequence overload calls ToArray on message. ToArray enumerates the sequence once and
        /// throws ArgumentNullException when message is null, so a lazy query runs right here.
        /// </summary>
        public AutarkicCarriageDirectionWithoutAutarkicMachineEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430552), null)
        {
            WNWH.J(this, new Object[CUJ.J(430556)]);
            GXWH.J(this, HUJ.J(223372));
            KXWH.J(this, CUJ.J(430560) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            // ToArray returns a new array, so a list of two strings becomes a two-element array,
            // and later changes to the caller's list do not reach what HNWH.J received.
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Same two-constructor pattern as the carriage class above, except that the first parameter is
    /// named for a needle action and both overloads pass HUJ.J(223499) to GXWH.J.
    /// </summary>
    public sealed class AutarkicSystemWithoutAutarkicMachineEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Autarkic system found, but no autarkic machine used";
        
        /// <summary>
        /// With this overload a null message still goes to QXWH.J, while the sequence overload
        /// below fails inside ToArray on a null argument.
        /// </summary>
        public AutarkicSystemWithoutAutarkicMachineEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430564), null)
        {
            WNWH.J(this, new Object[CUJ.J(430568)]);
            GXWH.J(this, HUJ.J(223499));
            KXWH.J(this, CUJ.J(430572) != 0);
            // Weak wrapping keeps this evidence from extending the lifetime of the needle-action
            // object it points to.
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public AutarkicSystemWithoutAutarkicMachineEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430576), null)
        {
            WNWH.J(this, new Object[CUJ.J(430580)]);
            GXWH.J(this, HUJ.J(223499));
            KXWH.J(this, CUJ.J(430584) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Both constructors pass HUJ.J(223602) to GXWH.J; only the CUJ.J arguments differ between
    /// them.
    /// </summary>
    public sealed class SystemNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System not available";
        
        public SystemNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430588), null)
        {
            WNWH.J(this, new Object[CUJ.J(430592)]);
            GXWH.J(this, HUJ.J(223602));
            KXWH.J(this, CUJ.J(430596) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        /// <summary>
        /// Passing an empty sequence is allowed: ToArray yields an empty array, which HNWH.J
        /// receives instead of an exception being raised.
        /// </summary>
        public SystemNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430600), null)
        {
            WNWH.J(this, new Object[CUJ.J(430604)]);
            GXWH.J(this, HUJ.J(223602));
            KXWH.J(this, CUJ.J(430608) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Stitch counterpart among the system-function classes that follow; each of them differs from
    /// its neighbours only in DefaultText and in the HUJ.J and CUJ.J arguments.
    /// </summary>
    public sealed class StitchSystemFunctionNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System function for stitch not available";
        
        public StitchSystemFunctionNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430612), null)
        {
            WNWH.J(this, new Object[CUJ.J(430616)]);
            GXWH.J(this, HUJ.J(223643));
            KXWH.J(this, CUJ.J(430620) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        /// <summary>
        /// A sequence that is expensive to produce is evaluated fully here, once, because ToArray
        /// must reach its end before the array exists.
        /// </summary>
        public StitchSystemFunctionNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430624), null)
        {
            WNWH.J(this, new Object[CUJ.J(430628)]);
            GXWH.J(this, HUJ.J(223643));
            KXWH.J(this, CUJ.J(430632) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Tuck counterpart of the system-function classes, with HUJ.J(223724) passed to GXWH.J in both
    /// constructors.
    /// </summary>
    public sealed class TuckSystemFunctionNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System function for tuck not available";
        
        public TuckSystemFunctionNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430636), null)
        {
            WNWH.J(this, new Object[CUJ.J(430640)]);
            GXWH.J(this, HUJ.J(223724));
            KXWH.J(this, CUJ.J(430644) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public TuckSystemFunctionNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430648), null)
        {
            WNWH.J(this, new Object[CUJ.J(430652)]);
            GXWH.J(this, HUJ.J(223724));
            KXWH.J(this, CUJ.J(430656) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Loopsinking counterpart of the system-function classes; its constructors mirror the stitch
    /// class above line for line.
    /// </summary>
    public sealed class LoopsinkingSystemFunctionNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System function for loopsinking not available";
        
        public LoopsinkingSystemFunctionNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430660), null)
        {
            WNWH.J(this, new Object[CUJ.J(430664)]);
            GXWH.J(this, HUJ.J(223801));
            KXWH.J(this, CUJ.J(430668) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public LoopsinkingSystemFunctionNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430672), null)
        {
            WNWH.J(this, new Object[CUJ.J(430676)]);
            GXWH.J(this, HUJ.J(223801));
            KXWH.J(this, CUJ.J(430680) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Split counterpart of the system-function classes, using HUJ.J(223892) for GXWH.J in both
    /// overloads.
    /// </summary>
    public sealed class SplitSystemFunctionNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System function for split not available";
        
        public SplitSystemFunctionNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430684), null)
        {
            WNWH.J(this, new Object[CUJ.J(430688)]);
            GXWH.J(this, HUJ.J(223892));
            KXWH.J(this, CUJ.J(430692) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public SplitSystemFunctionNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430696), null)
        {
            WNWH.J(this, new Object[CUJ.J(430700)]);
            GXWH.J(this, HUJ.J(223892));
            KXWH.J(this, CUJ.J(430704) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Covers giving to the needle bed; like the other pairs, both constructors run the same call
    /// order: WNWH.J, GXWH.J, KXWH.J, MXWH.J, then the message call.
    /// </summary>
    public sealed class GiveToNeedleBedSystemFunctionNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System function for give to needle bed not available";
        
        public GiveToNeedleBedSystemFunctionNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430708), null)
        {
            WNWH.J(this, new Object[CUJ.J(430712)]);
            GXWH.J(this, HUJ.J(223971));
            KXWH.J(this, CUJ.J(430716) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public GiveToNeedleBedSystemFunctionNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430720), null)
        {
            WNWH.J(this, new Object[CUJ.J(430724)]);
            GXWH.J(this, HUJ.J(223971));
            KXWH.J(this, CUJ.J(430728) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Per DefaultText, needle actions for additional needle beds were found while those beds are
    /// unavailable.
    /// </summary>
    public sealed class AdditionalNeedleBedsNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Needle actions for additional needle beds found, but additional needle beds are not available";
        
        /// <summary>
        /// The needle-action object can itself be null; it is wrapped as is, and the WeakReference
        /// then has no target from the start.
        /// </summary>
        public AdditionalNeedleBedsNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430732), null)
        {
            WNWH.J(this, new Object[CUJ.J(430736)]);
            GXWH.J(this, HUJ.J(224076));
            KXWH.J(this, CUJ.J(430740) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public AdditionalNeedleBedsNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430744), null)
        {
            WNWH.J(this, new Object[CUJ.J(430748)]);
            GXWH.J(this, HUJ.J(224076));
            KXWH.J(this, CUJ.J(430752) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Covers giving from an additional needle bed; it pairs with the give-to class that follows,
    /// and the two differ only in their constants.
    /// </summary>
    public sealed class GiveFromAdditionalNeedleBedNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System function for give from additional needle bed not available";
        
        public GiveFromAdditionalNeedleBedNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430756), null)
        {
            WNWH.J(this, new Object[CUJ.J(430760)]);
            GXWH.J(this, HUJ.J(224264));
            KXWH.J(this, CUJ.J(430764) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public GiveFromAdditionalNeedleBedNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430768), null)
        {
            WNWH.J(this, new Object[CUJ.J(430772)]);
            GXWH.J(this, HUJ.J(224264));
            KXWH.J(this, CUJ.J(430776) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Covers giving to an additional needle bed, using HUJ.J(224396) for GXWH.J in both overloads.
    /// </summary>
    public sealed class GiveToAdditionalNeedleBedNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "System function for give to additional needle bed not available";
        
        public GiveToAdditionalNeedleBedNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430780), null)
        {
            WNWH.J(this, new Object[CUJ.J(430784)]);
            GXWH.J(this, HUJ.J(224396));
            KXWH.J(this, CUJ.J(430788) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public GiveToAdditionalNeedleBedNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430792), null)
        {
            WNWH.J(this, new Object[CUJ.J(430796)]);
            GXWH.J(this, HUJ.J(224396));
            KXWH.J(this, CUJ.J(430800) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Per DefaultText, a second stitch length was found but is unavailable.
    /// </summary>
    public sealed class SecondStitchLengthNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Second stitch length found, but second stitch length is not available";
        
        public SecondStitchLengthNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430804), null)
        {
            WNWH.J(this, new Object[CUJ.J(430808)]);
            GXWH.J(this, HUJ.J(224523));
            KXWH.J(this, CUJ.J(430812) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public SecondStitchLengthNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430816), null)
        {
            WNWH.J(this, new Object[CUJ.J(430820)]);
            GXWH.J(this, HUJ.J(224523));
            KXWH.J(this, CUJ.J(430824) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Per DefaultText, reclaiming was found but is unavailable.
    /// </summary>
    public sealed class ReclaimingNotAvailableEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Reclaiming found, but reclaiming is not available";
        
        public ReclaimingNotAvailableEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430828), null)
        {
            WNWH.J(this, new Object[CUJ.J(430832)]);
            GXWH.J(this, HUJ.J(224663));
            KXWH.J(this, CUJ.J(430836) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public ReclaimingNotAvailableEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430840), null)
        {
            WNWH.J(this, new Object[CUJ.J(430844)]);
            GXWH.J(this, HUJ.J(224663));
            KXWH.J(this, CUJ.J(430848) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Unlike its neighbours, DefaultText here only states that a design symbol was found, with no
    /// "not available" wording.
    /// </summary>
    public sealed class DesignSymbolFoundEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Design symbol found";
        
        public DesignSymbolFoundEvidence(Object nadelAktionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430852), null)
        {
            WNWH.J(this, new Object[CUJ.J(430856)]);
            GXWH.J(this, HUJ.J(224762));
            KXWH.J(this, CUJ.J(430860) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            QXWH.J(this, message);
        }
        
        public DesignSymbolFoundEvidence(Object nadelAktionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430864), null)
        {
            WNWH.J(this, new Object[CUJ.J(430868)]);
            GXWH.J(this, HUJ.J(224762));
            KXWH.J(this, CUJ.J(430872) != 0);
            MXWH.J(this, new System.WeakReference<object>(nadelAktionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// DefaultText, in German, says that per yarn carrier only one main or sub color is allowed in
    /// a row; the constructors take a movement-action object.
    /// </summary>
    public sealed class OneColorPerYarnCarrierEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Pro Fadenführer ist in einer Reihe nur eine Haupt- oder Unterfarbe erlaubt";
        
        public OneColorPerYarnCarrierEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430876), null)
        {
            WNWH.J(this, new Object[CUJ.J(430880)]);
            GXWH.J(this, HUJ.J(224801));
            KXWH.J(this, CUJ.J(430884) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        /// <summary>
        /// Several messages for the same carrier conflict can be passed at once through this
        /// overload and arrive at HNWH.J as one array.
        /// </summary>
        public OneColorPerYarnCarrierEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430888), null)
        {
            WNWH.J(this, new Object[CUJ.J(430892)]);
            GXWH.J(this, HUJ.J(224801));
            KXWH.J(this, CUJ.J(430896) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Per DefaultText, a color must have knitting needles assigned.
    /// </summary>
    public sealed class ColorWithoutKnittingNeedlesEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "A color must have knitting needles assigned";
        
        public ColorWithoutKnittingNeedlesEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430900), null)
        {
            WNWH.J(this, new Object[CUJ.J(430904)]);
            GXWH.J(this, HUJ.J(224951));
            KXWH.J(this, CUJ.J(430908) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        public ColorWithoutKnittingNeedlesEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430912), null)
        {
            WNWH.J(this, new Object[CUJ.J(430916)]);
            GXWH.J(this, HUJ.J(224951));
            KXWH.J(this, CUJ.J(430920) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// DefaultText, in German, names a track as {0} and the incompatible yarn carrier types as {1}.
    /// This class takes an int and a string rather than an action object and a message, so no
    /// WeakReference is created.
    /// </summary>
    public sealed class IncompatibleYarnCarrierTypesOnTrackEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Die folgenden Fadenführertypen auf Schiene {0} sind nicht kompatibel: {1}";
        
        private Int32 track;
        
        private String ycTypes;
        
        /// <summary>
        /// The argument array's length and both slot indices come from CUJ.J. Each index must fall
        /// inside that length, or the assignment throws IndexOutOfRangeException before any helper
        /// call runs.
        /// </summary>
        public IncompatibleYarnCarrierTypesOnTrackEvidence(Int32 trackCount, String ycTypes): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430924), null)
        {
            Object[] arguments = new Object[CUJ.J(430928)];
            // trackCount is an int, so putting it into the Object array boxes it; ycTypes is a
            // reference and goes in unchanged, null included.
            arguments[CUJ.J(430932)] = trackCount;
            arguments[CUJ.J(430936)] = ycTypes;
            WNWH.J(this, arguments);
            // The typed values are handed on after WNWH.J and before GXWH.J and KXWH.J, the same
            // relative order the other classes use.
            XNWH.J(this, trackCount);
            TNWH.J(this, ycTypes);
            GXWH.J(this, HUJ.J(225038));
            KXWH.J(this, CUJ.J(430940) != 0);
        }
        
        /// <summary>
        /// Anyone can read Track, but its setter is private, so only code inside this class can
        /// assign it; the getter returns whatever BIHH.J.Invoke yields for this instance.
        /// </summary>
        public Int32 Track
        {
            get
            {
                return BIHH.J.Invoke(this);
            }
            private set
            {
                WQHH.J.Invoke(this, value);
            }
        }
        
        /// <summary>
        /// Reads go through HQHH.J.Invoke and writes through CQHH.J.Invoke, each called with this
        /// instance.
        /// </summary>
        public String YcTypes
        {
            get
            {
                return HQHH.J.Invoke(this);
            }
            private set
            {
                CQHH.J.Invoke(this, value);
            }
        }
    }
    
    /// <summary>
    /// DefaultText, in German, says the yarn carrier types listed as {0} are not allowed for the
    /// machine.
    /// </summary>
    public sealed class YarnCarrierTypesNotAllowedEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Die folgenden Fadenführertypen sind für die Maschine nicht erlaubt: {0}";
        
        private String ycTypes;
        
        /// <summary>
        /// The argument array's length and its one slot index both come from CUJ.J, and ycTypes is
        /// stored into that slot before the array is handed to WNWH.J.
        /// </summary>
        public YarnCarrierTypesNotAllowedEvidence(String ycTypes): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430944), null)
        {
            Object[] arguments = new Object[CUJ.J(430948)];
            arguments[CUJ.J(430952)] = ycTypes;
            WNWH.J(this, arguments);
            NNWH.J(this, ycTypes);
            GXWH.J(this, HUJ.J(225186));
            KXWH.J(this, CUJ.J(430956) != 0);
        }
        
        /// <summary>
        /// A public getter with a private setter: outside code can read the carrier types but
        /// cannot replace them.
        /// </summary>
        public String YcTypes
        {
            get
            {
                return PQHH.J.Invoke(this);
            }
            private set
            {
                AQHH.J.Invoke(this, value);
            }
        }
    }
    
    /// <summary>
    /// DefaultText, in German, limits the weft-yarn and float-transfer needle actions to ADF
    /// machines.
    /// </summary>
    public sealed class WeftYarnActionsRequireAdfMachineEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Nadelaktionen \'Schussfaden / Umhängen nach hinten/vorne mit Flottung\' nur bei ADF-Maschinen erlaubt";
        
        public WeftYarnActionsRequireAdfMachineEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430960), null)
        {
            WNWH.J(this, new Object[CUJ.J(430964)]);
            GXWH.J(this, HUJ.J(225330));
            KXWH.J(this, CUJ.J(430968) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        public WeftYarnActionsRequireAdfMachineEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430972), null)
        {
            WNWH.J(this, new Object[CUJ.J(430976)]);
            GXWH.J(this, HUJ.J(225330));
            KXWH.J(this, CUJ.J(430980) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// DefaultText, in German, reports invalid needle-selection combinations, giving transfer and
    /// knitting in one row as an example.
    /// </summary>
    public sealed class InvalidNeedleSelectionCombinationEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Die Nadelauswahl beinhaltet ungültige Kombinationen (z.B. Umhängen und Stricken in einer Reihe)";
        
        public InvalidNeedleSelectionCombinationEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430984), null)
        {
            WNWH.J(this, new Object[CUJ.J(430988)]);
            GXWH.J(this, HUJ.J(225530));
            KXWH.J(this, CUJ.J(430992) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        public InvalidNeedleSelectionCombinationEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(430996), null)
        {
            WNWH.J(this, new Object[CUJ.J(431000)]);
            GXWH.J(this, HUJ.J(225530));
            KXWH.J(this, CUJ.J(431004) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// DefaultText, in German, reports additional-bed needle actions on a machine that has only two
    /// needle beds.
    /// </summary>
    public sealed class AdditionalNeedleBedActionsOnTwoBedMachineEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Nadelaktionen für Zusatznadelbetten gefunden, obwohl die ausgewählte Maschine nur 2 Nadelbetten hat";
        
        public AdditionalNeedleBedActionsOnTwoBedMachineEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431008), null)
        {
            WNWH.J(this, new Object[CUJ.J(431012)]);
            GXWH.J(this, HUJ.J(225722));
            KXWH.J(this, CUJ.J(431016) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        public AdditionalNeedleBedActionsOnTwoBedMachineEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431020), null)
        {
            WNWH.J(this, new Object[CUJ.J(431024)]);
            GXWH.J(this, HUJ.J(225722));
            KXWH.J(this, CUJ.J(431028) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// DefaultText, in German, reports that the maximum number of system functions per row was
    /// exceeded; the limit itself does not appear in this class.
    /// </summary>
    public sealed class MaxSystemFunctionsPerRowExceededEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Maximale Anzahl der Systemfunktionen pro Reihe überschritten";
        
        public MaxSystemFunctionsPerRowExceededEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431032), null)
        {
            WNWH.J(this, new Object[CUJ.J(431036)]);
            GXWH.J(this, HUJ.J(225922));
            KXWH.J(this, CUJ.J(431040) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        public MaxSystemFunctionsPerRowExceededEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431044), null)
        {
            WNWH.J(this, new Object[CUJ.J(431048)]);
            GXWH.J(this, HUJ.J(225922));
            KXWH.J(this, CUJ.J(431052) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Configuration evidence with no arguments. DefaultText, in German, says that while the
    /// knit-in clamp-disable setting is off, the knit-in module must not contain the two commands
    /// it lists.
    /// </summary>
    public sealed class KnitInModuleMustNotContainClampCommandsEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Konfiguration: Falsches Modul für \'Einstricken vor Anfang\' zugewiesen. Bei deaktivierter Einstellung \'Klemmen nach Einstricken der Fadenführer deaktivieren\' darf das Einstrickmodul folgende Sintralbefehle nicht enthalten: Y-CR0L Y-CR0R.";
        
        public KnitInModuleMustNotContainClampCommandsEvidence(): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431056), null)
        {
            WNWH.J(this, new Object[CUJ.J(431060)]);
            GXWH.J(this, HUJ.J(226043));
            KXWH.J(this, CUJ.J(431064) != 0);
        }
    }
    
    /// <summary>
    /// Counterpart of the class above: DefaultText says that with that setting in place, the
    /// knit-in module must contain the same two commands. Both classes take no arguments.
    /// </summary>
    public sealed class KnitInModuleMustContainClampCommandsEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Konfiguration: Falsches Modul für \'Einstricken vor Anfang\' zugewiesen. Bei der Einstellung \'Klemmen nach Einstricken der Fadenführer deaktivieren\' muss das Einstrickmodul folgende Sintralbefehle enthalten: Y-CR0L Y-CR0R.";
        
        public KnitInModuleMustContainClampCommandsEvidence(): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431068), null)
        {
            WNWH.J(this, new Object[CUJ.J(431072)]);
            GXWH.J(this, HUJ.J(226517));
            KXWH.J(this, CUJ.J(431076) != 0);
        }
    }
    
    /// <summary>
    /// DefaultText, in German, reports a yarn carrier moving into the clamp while clamping is
    /// deactivated.
    /// </summary>
    public sealed class YarnCarrierEntersDisabledClampEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "Fadenführer fährt in die Klemme obwohl Klemmen deaktiviert ist.";
        
        public YarnCarrierEntersDisabledClampEvidence(Object movementActionObject, String message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431080), null)
        {
            WNWH.J(this, new Object[CUJ.J(431084)]);
            GXWH.J(this, HUJ.J(226959));
            KXWH.J(this, CUJ.J(431088) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            QXWH.J(this, message);
        }
        
        /// <summary>
        /// Like the other sequence overloads, this one throws from ToArray on a null message before
        /// MXWH.J or HNWH.J runs, although the earlier helper calls have already run.
        /// </summary>
        public YarnCarrierEntersDisabledClampEvidence(Object movementActionObject, IEnumerable<String> message): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431092), null)
        {
            WNWH.J(this, new Object[CUJ.J(431096)]);
            GXWH.J(this, HUJ.J(226959));
            KXWH.J(this, CUJ.J(431100) != 0);
            MXWH.J(this, new System.WeakReference<object>(movementActionObject));
            HNWH.J(this, message.ToArray());
        }
    }
    
    /// <summary>
    /// Names a table and a duplicated index through DefaultText's {0} and {1}, and exposes both
    /// values as properties.
    /// </summary>
    public sealed class DuplicateTableIndexEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "There are more than one entries in the table {0} with index {1}";
        
        private String table;
        
        /// <summary>
        /// As a UInt16 the index covers 0 to 65535. A caller holding an int such as 70000 must
        /// cast, and an unchecked cast wraps it to 70000 − 65536 = 4464.
        /// </summary>
        private System.UInt16 index;
        
        public DuplicateTableIndexEvidence(String tableName, System.UInt16 index): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431104), null)
        {
            // Both slot indices come from CUJ.J and must fit the array length that CUJ.J also
            // supplies, or an IndexOutOfRangeException is thrown.
            Object[] arguments = new Object[CUJ.J(431108)];
            arguments[CUJ.J(431112)] = tableName;
            arguments[CUJ.J(431116)] = index;
            WNWH.J(this, arguments);
            // tableName is passed to ENWH.J and index to ZNWH.J; the index is boxed as a UInt16
            // when it goes into the argument array.
            ENWH.J(this, tableName);
            ZNWH.J(this, index);
            GXWH.J(this, HUJ.J(227086));
            KXWH.J(this, CUJ.J(431120) != 0);
        }
        
        public String Table
        {
            get
            {
                return VQHH.J.Invoke(this);
            }
            private set
            {
                DQHH.J.Invoke(this, value);
            }
        }
        
        /// <summary>
        /// The getter returns the UInt16 produced by JQHH.J.Invoke for this instance; the private
        /// setter goes through YQHH.J.Invoke.
        /// </summary>
        public System.UInt16 Index
        {
            get
            {
                return JQHH.J.Invoke(this);
            }
            private set
            {
                YQHH.J.Invoke(this, value);
            }
        }
    }
    
    /// <summary>
    /// Names a table and a duplicated counter; unlike the index class, the counter is a string, and
    /// only the counter is exposed as a property.
    /// </summary>
    public sealed class DuplicateTableCounterEvidence : EvidenceMessage
    {
        
        private const String DefaultText = "There are more than one entries in the table {0} with counter {1}";
        
        private String counter;
        
        public DuplicateTableCounterEvidence(String tableName, String counter): 
                base(HUJ.J(221054), (MAJ)CUJ.J(431124), null)
        {
            Object[] arguments = new Object[CUJ.J(431128)];
            arguments[CUJ.J(431132)] = tableName;
            // counter goes into slot 1 by a literal index, while tableName's slot comes from
            // CUJ.J, so the array that CUJ.J sizes must hold at least two elements.
            arguments[1] = counter;
            WNWH.J(this, arguments);
            // Only counter is passed to a storing helper here; tableName reaches this instance
            // only through the argument array given to WNWH.J.
            FNWH.J(this, counter);
            GXWH.J(this, HUJ.J(227213));
            KXWH.J(this, CUJ.J(431136) != 0);
        }
        
        /// <summary>
        /// The getter returns what RQHH.J.Invoke yields for this instance; the private setter keeps
        /// assignment inside the class.
        /// </summary>
        public String Counter
        {
            get
            {
                return RQHH.J.Invoke(this);
            }
            private set
            {
                TQHH.J.Invoke(this, value);
            }
        }
    }
}
