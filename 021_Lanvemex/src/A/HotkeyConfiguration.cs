/*
 * Maps WPF key events to HotkeyActions using an XML document loaded once in the constructor.
 * GetHotKey reduces the event's modifiers to HotkeyModifiers flags and passes the document root,
 * the sender and its type to FindHotkeyAction. FindHotkeyAction walks child elements recursively:
 * some elements act as scopes that are entered only when the sender's type matches them, and the
 * others are matched on key name and exact modifier set. A matching element yields either an
 * action parsed from an attribute or, through a command attribute, runs a command on the sender.
 * HotkeyActions.Empty means no match, so the search goes on in later siblings.
 */
namespace A
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.Native;
    using Lanvemex.Components.UI;
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using System.Xml.Linq;

    internal sealed class HotkeyConfiguration : IHotkeyConfiguration
    {
        /// <summary>
        /// Read-only after construction; every lookup walks this same tree from its root.
        /// </summary>
        private readonly XDocument hotkeyDocument;

        public bool IsRootValid => XCY.J(NCY.J(NXR.J(this.hotkeyDocument))) == HUJ.J(57795);

        public HotkeyConfiguration()
        {
            // The using block disposes the stream once parsing has finished, so the document has
            // to be fully loaded by then.
            using (Stream stream = CVY.J(WPY.J(), HUJ.J(57970)))
            {
                this.hotkeyDocument = HVY.J(stream);
            }
        }

        public HotkeyActions GetHotKey(object sender, KeyEventArgs e)
        {
            Key key = FXR.J(e);
            // One key code, and a contiguous range of codes, return a fixed action at once without
            // consulting the document.
            if (((int) key == CUJ.J(33716)) || (((int) key >= CUJ.J(33720)) && ((int) key <= CUJ.J(33720) + CUJ.J(33724))))
            {
                return (HotkeyActions) CUJ.J(33728);
            }
            // Each check tests two keys and sets one flag, so either key of a pair is enough to
            // set it.
            HotkeyModifiers modifiers = (HotkeyModifiers) CUJ.J(33732);
            if (ZXR.J(EXR.J(e), (Key) CUJ.J(33736)) || ZXR.J(EXR.J(e), (Key) CUJ.J(33740)))
            {
                modifiers |= (HotkeyModifiers) CUJ.J(33744);
            }
            if (ZXR.J(EXR.J(e), (Key) CUJ.J(33748)) || ZXR.J(EXR.J(e), (Key) CUJ.J(33752)))
            {
                modifiers |= (HotkeyModifiers) CUJ.J(33756);
            }
            if (ZXR.J(EXR.J(e), (Key) CUJ.J(33760)) || ZXR.J(EXR.J(e), (Key) CUJ.J(33764)))
            {
                modifiers |= (HotkeyModifiers) CUJ.J(33768);
            }
            return this.FindHotkeyAction(NXR.J(this.hotkeyDocument), sender, LWY.J(sender), e, modifiers);
        }

        /// <summary>
        /// Builds flags from an element's attributes. A recognized attribute sets its flag only
        /// when its value passes the test. Unknown attributes are ignored, and a repeated attribute
        /// just ORs the same bit again.
        /// </summary>
        private static HotkeyModifiers ParseModifiers(XElement element)
        {
            HotkeyModifiers modifiers = (HotkeyModifiers) CUJ.J(33772);
            foreach (XAttribute attribute in NVY.J(element))
            {
                string str = XCY.J(RVY.J(attribute));
                if (str == HUJ.J(57810))
                {
                    if (SXR.J(ECY.J(attribute)))
                    {
                        modifiers |= (HotkeyModifiers) CUJ.J(33776);
                    }
                }
                else if (str == HUJ.J(57821))
                {
                    if (SXR.J(ECY.J(attribute)))
                    {
                        modifiers |= (HotkeyModifiers) CUJ.J(33780);
                    }
                }
                else if (str == HUJ.J(57830))
                {
                    if (SXR.J(ECY.J(attribute)))
                    {
                        modifiers |= (HotkeyModifiers) CUJ.J(33784);
                    }
                }
            }
            return modifiers;
        }

        private HotkeyActions FindHotkeyAction(XElement parent, object sender, Type senderType, KeyEventArgs e, HotkeyModifiers modifiers)
        {
            foreach (XElement element in FVY.J(parent))
            {
                HotkeyActions action;
                if (HPY.J(XCY.J(NCY.J(element)), HUJ.J(57837)))
                {
                    // A scope is entered when either of two tests relating senderType to the
                    // element's name passes. If the nested search returns Empty, the loop
                    // continues with the next sibling instead of returning.
                    if ((OXR.J(senderType, XCY.J(NCY.J(element))) != null) || YVY.J(HUY.J(senderType), XCY.J(NCY.J(element))))
                    {
                        action = this.FindHotkeyAction(element, sender, senderType, e, modifiers);
                        if (action != HotkeyActions.Empty)
                        {
                            return action;
                        }
                    }
                    continue;
                }
                // The text compared with the key attribute comes from one of two event properties,
                // chosen by whether the key equals one specific code.
                string str = ((int) FXR.J(e) == CUJ.J(33788)) ? GXR.J(e).ToString() : FXR.J(e).ToString();
                XAttribute keyAttribute = FCY.J(element, JCY.J(HUJ.J(57850)));
                // Modifiers must be equal, not merely contained: an element declaring only Ctrl
                // does not match an event with Ctrl and Shift (2 versus 3).
                if (((keyAttribute != null) && (KXR.J(ECY.J(keyAttribute), str, (StringComparison) CUJ.J(33792)) == 0)) && (modifiers == ParseModifiers(element)))
                {
                    XAttribute actionAttribute = FCY.J(element, JCY.J(HUJ.J(57857)));
                    if (actionAttribute != null)
                    {
                        // An action attribute takes precedence over a command attribute on the
                        // same element.
                        return (HotkeyActions) MXR.J(FOJ.J(typeof(HotkeyActions).TypeHandle), ECY.J(actionAttribute), CUJ.J(33796) != 0);
                    }
                    XAttribute commandAttribute = FCY.J(element, JCY.J(HUJ.J(57870)));
                    if (commandAttribute != null)
                    {
                        Type enumerationType = FOJ.J(typeof(LanvemexCommands).TypeHandle);
                        string name = ECY.J(commandAttribute);
                        // The part of the attribute value that follows the found separator
                        // position, shifted by a constant offset, is looked up as a member of
                        // LanvemexCommands, and that member's value is used as the
                        // CommandTranslationReference.
                        int index = MVY.J(name, HUJ.J(10501), (StringComparison) CUJ.J(33800));
                        CommandTranslationReference reference = (CommandTranslationReference) LXR.J(IXR.J(QXR.J(enumerationType, QVY.J(name, index + CUJ.J(33804)))), null, null);
                        IInputElement inputElement = sender as IInputElement;
                        // A command can only be routed to an IInputElement sender; any other
                        // sender yields a message and a different action code.
                        if (inputElement != null)
                        {
                            NOY.J(PTR.J(reference), null, inputElement);
                            return (HotkeyActions) CUJ.J(33808);
                        }
                        QAY.J(HUJ.J(57885));
                        return (HotkeyActions) CUJ.J(33812);
                    }
                }
            }
            return (HotkeyActions) CUJ.J(33816);
        }

        /// <summary>
        /// The values are single bits, so they combine freely: Shift with Ctrl gives 3, and all
        /// three give 7.
        /// </summary>
        [Flags]
        private enum HotkeyModifiers
        {
            Shift = 1,
            Ctrl = 2,
            Alt = 4
        }
    }
}
