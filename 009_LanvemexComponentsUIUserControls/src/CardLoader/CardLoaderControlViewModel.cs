/*
 * Lets the user enter a charge code as nine groups of three four-character parts, checks it
 * through the card loader business service and charges the smart card with it. ChargeCode and
 * ChargeCodeGroups stay in sync both ways: setting the code splits it into the groups, and a
 * change in any group rebuilds the code. A guard flag keeps the groups' change events from feeding
 * back while the setter writes them. Every format check also writes VerificationResult, which
 * marks each group as valid, invalid or unmarked. The transfer command's can-execute check
 * refreshes card availability and balance, and running it charges the card.
 */
using Lanvemex.Components.UI.UserControls;
using Lanvemex.Components.UI.ComponentControls;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

using Lanvemex.Components.UI.BasicControls;
using ActiproSoftware.Windows.Controls.Ribbon.Input;

namespace Lanvemex.Components.UI.UserControls.CardLoader
{
    using Infrastructure;
    using UI;

    public class CardLoaderControlViewModel : ViewModelBase
    {
        #region BefehleCardLoader für Paste Code Command
        private ActionRibbonCommand pasteCodeCommand;
        public ActionRibbonCommand PasteCodeCommand
        {
            get
            {
                if (pasteCodeCommand == null)
                {
                    // Created once, on first access, and then reused; the label is looked up in
                    // Translation at that moment.
                    pasteCodeCommand = new ActionRibbonCommand(PasteCodeCommandExecute, PasteCodeCommandCanExecute)
                    {
                        Label = Translation["CardLoader_ContextMenu_PasteCode"].ToString()
                    };
                }

                return pasteCodeCommand;
            }
        }

        #endregion

        #region Anwendungslogik
        /// <summary>
        /// Business für den CardLoader
        /// </summary>
        private readonly Business.ICardLoader cardLoaderBusiness;

        public CardLoaderControlViewModel()
        {
            this.cardLoaderBusiness = DependencyInjectionFactory.GetInstance<Business.ICardLoader>();
            this.cardLoaderBusiness.CardChanged += CardLoaderBusiness_CardChanged;
            // Must follow the business assignment, because the setter verifies through it. The
            // stored code starts as null, so "" passes the equality check. It splits into one
            // empty part, fills no group, resets all nine groups and builds them on the way, so
            // chargeCodeParts is set from here on.
            ChargeCode= string.Empty;
        }

        /// <summary>
        /// Wird der Smartcardleser wird gerade für einen Cardswap benutz
        /// </summary>
        public bool CanUseSmartCard
        {
            get
            {
                return this.cardLoaderBusiness.IsAvailable;
            }
        }

        private string chargeCode;
        public string ChargeCode
        {
            get { return this.chargeCode; }
            set
            {
                // The comparison runs before trimming, so a value that differs only by surrounding
                // spaces still re-runs the split and verification.
                if (this.chargeCode == value)
                {
                    return;
                }
                this.chargeCode = value.Trim();

                int itemCount;
                string[] parts;
                // The validity result is ignored here; only the group count and parts are used,
                // and VerificationResult is updated as a side effect.
                this.CheckCodeFormatAndGetCodeParts(this.chargeCode, out itemCount, out parts);

                // While this flag is set, CodeGroupItem_Changed ignores any Changed events raised
                // by the part writes below, instead of rebuilding ChargeCode in the middle of the
                // update.
                this.isDisablesCodeGroupChange = true;
                int counter = 0;
                // itemCount is the number of full triples, so parts always holds enough entries.
                // Example: "AAAA-BBBB-CCCC-DDDD" gives 4 parts and itemCount 1; group 0 gets AAAA,
                // BBBB and CCCC, and DDDD is dropped.
                for (int i = 0; i < itemCount; i++)
                {
                    this.ChargeCodeGroups[i].Part1 = parts[counter++];
                    this.ChargeCodeGroups[i].Part2 = parts[counter++];
                    this.ChargeCodeGroups[i].Part3 = parts[counter++];
                }

                // Groups past the parsed count are reset, so a shorter code clears what a longer
                // one left behind.
                for (int i = itemCount; i < this.ChargeCodeGroups.Length; i++)
                {
                    this.ChargeCodeGroups[i].Reset();
                }

                this.isDisablesCodeGroupChange = false;

                // Only a non-empty code clears the last charge error, so clearing the code after a
                // successful charge keeps the success message visible.
                if (!string.IsNullOrEmpty(this.chargeCode))
                {
                    this.SmartcardChargeError = null;
                }

                this.OnAutoPropertyChanged();
            }
        }

        private CodeGroupItemViewModel[] chargeCodeParts;
        public CodeGroupItemViewModel[] ChargeCodeGroups
        {
            get
            {
                if (this.chargeCodeParts == null)
                {
                    this.chargeCodeParts = new CodeGroupItemViewModel[9];
                    for (int i = 0; i < this.chargeCodeParts.Length; i++)
                    {
                        if (this.chargeCodeParts[i] == null)
                        {
                            // Goes through the property getter, which returns the same array
                            // because the field is already set.
                            this.ChargeCodeGroups[i] = new CodeGroupItemViewModel();
                            this.ChargeCodeGroups[i].Changed += CodeGroupItem_Changed;
                        }
                    }
                }

                return this.chargeCodeParts;
            }
        }
        private ICreditController creditController;
        public ICreditController CreditController
        {
            get
            {
                if (this.creditController == null)
                {
                    // Created lazily with its parameterless constructor on first access.
                    this.creditController = new CreditController();
                }
                return this.creditController;
            }
        }

        public string CurrentBalance
        {
            get
            {
                // Read anew on each get, so the view only updates when a change notification for
                // this property is raised, as after can-execute checks and charges.
                return this.cardLoaderBusiness.CoinsAvailable.ToString();
            }
        }

        /// <summary>
        /// Fehler, der aufgrund des Ergebnisses eines Ladevorgang entstanden ist.
        /// </summary>
        internal Business.SmartcardChargeError? SmartcardChargeError
        {
            get { return this.smartcardChargeError; }
            set
            {
                // Notifies both the error and its text only when the value actually changes.
                if (this.smartcardChargeError != value)
                {
                    this.smartcardChargeError = value;
                    this.OnAutoPropertyChanged();
                    this.OnPropertyChanged(() => this.SmartcardChargeErrorText);
                }
            }
        }

        private Business.SmartcardChargeError? smartcardChargeError;
        public string SmartcardChargeErrorText
        {
            get
            {
                // Each listed error maps to the translation key of the same name; null or any
                // other value gives an empty text.
                if (this.SmartcardChargeError != null)
                {
                    switch (this.SmartcardChargeError)
                    {
                        case Business.SmartcardChargeError.Success:
                            return Translation["CardLoader_SmartcardChargeError_Success"].ToString();
                        case Business.SmartcardChargeError.Internal:
                            return Translation["CardLoader_SmartcardChargeError_Internal"].ToString();
                        case Business.SmartcardChargeError.Connect:
                            return Translation["CardLoader_SmartcardChargeError_Connect"].ToString();
                        case Business.SmartcardChargeError.Signature:
                            return Translation["CardLoader_SmartcardChargeError_Signature"].ToString();
                        case Business.SmartcardChargeError.CardId:
                            return Translation["CardLoader_SmartcardChargeError_CardId"].ToString();
                        case Business.SmartcardChargeError.Used:
                            return Translation["CardLoader_SmartcardChargeError_Used"].ToString();
                        case Business.SmartcardChargeError.LessCoinCapacity:
                            return Translation["CardLoader_SmartcardChargeError_LessCoinCapacity"].ToString();
                        case Business.SmartcardChargeError.Blocked:
                            return Translation["CardLoader_SmartcardChargeError_Blocked"].ToString();
                        default:
                            return string.Empty;
                    }
                }
                else return string.Empty;

            }
        }

        #region TransferPaymentCommand

        private ActionRibbonCommand transferPaymentCommand;
        public ActionRibbonCommand TransferPaymentCommand
        {
            get
            {
                // Created lazily with a translation key rather than a fixed label; the setter can
                // replace it.
                return this.transferPaymentCommand ?? (this.transferPaymentCommand = new ActionRibbonCommand(this.TransferPaymentCommand_Executed, this.TransferPaymentCommand_CanExecute) { LabelTranslationKey = "CardLoaderControl_TransferPaymentCommand" });
            }
            set
            {
                this.transferPaymentCommand = value;
            }
        }
        #endregion

        #region Command PasteCode
        private bool PasteCodeCommandCanExecute(object o)
        {
            // CheckCodeFormat also assigns VerificationResult, so the previous result is put back
            // afterwards and the groups keep the markers of the current code.
            if (System.Windows.Clipboard.ContainsData(DataFormats.Text))
            {
                string textToPaste = System.Windows.Clipboard.GetText();

                bool[] previousResult = this.VerificationResult;
                // True only when the clipboard text has exactly 27 four-character parts and the
                // business check accepts it.
                bool canPaste = this.CheckCodeFormat(textToPaste);
                this.VerificationResult = previousResult;
                return canPaste;
            }
            return false;
        }

        private void PasteCodeCommandExecute()
        {
            if (System.Windows.Clipboard.ContainsData(DataFormats.Text))
            {
                string textToPaste = Clipboard.GetText();
                // Goes through the ChargeCode setter, which trims the text and spreads it over the
                // groups.
                this.ChargeCode = textToPaste;
            }
        }
        #endregion
        
        /// <summary>
        /// Validiert die Voraussetzungen für die Ausführung des dazugehörigen Commands
        /// TransferPaymentCommand
        /// </summary>
        private bool TransferPaymentCommand_CanExecute(object obj)
        {
            ActiproSoftware.Windows.Controls.Ribbon.Input.ICheckableCommandParameter checkableCommandParams = obj as ActiproSoftware.Windows.Controls.Ribbon.Input.ICheckableCommandParameter;
            if (checkableCommandParams != null)
            {
                checkableCommandParams.Handled = true;
            }
            // Besides giving the result, this refreshes the group markers through
            // VerificationResult.
            bool canExeute = this.CheckCodeFormat(this.ChargeCode);
            // Each can-execute query also re-checks the card and then notifies CanUseSmartCard and
            // CurrentBalance, so those bindings read fresh values whenever the command state is
            // queried.
            this.cardLoaderBusiness.CheckIfCardAvailable();
            this.OnPropertyChanged(() => this.CanUseSmartCard);
            this.OnPropertyChanged(() => this.CurrentBalance);
            return canExeute;
        }

        /// <summary>
        /// Wird ausgeführt, wenn der Command TransferPaymentCommandaufgerufen wurde
        /// </summary>
        private void TransferPaymentCommand_Executed()
        {
            this.SmartcardChargeError = this.cardLoaderBusiness.Charge(this.ChargeCode);
            if (this.SmartcardChargeError.Value == Business.SmartcardChargeError.Success)
            {
                // Clearing resets all groups but keeps the success message, because the setter
                // clears the error only for a non-empty code.
                this.ChargeCode = string.Empty;
            }

            // The charge changes the coin count, so the balance binding is told to re-read it.
            this.OnPropertyChanged(() => this.CurrentBalance);
        }

        private bool[] verificationResult;
        public bool[] VerificationResult
        {
            get
            {
                return this.verificationResult;
            }

            set
            {
                // A reference comparison: assigning the same array instance again skips the marker
                // update.
                if (this.verificationResult == value)
                {
                    return;
                }

                this.verificationResult = value;

                // With no code entered, markers are set to null (unmarked) instead of showing
                // every empty group as invalid.
                if (string.IsNullOrEmpty(this.ChargeCode))
                {
                    // Falsche Eingaben werden nicht mehr markiert
                    for (int i = 0; i < this.verificationResult.Length; i++)
                    {
                        this.ChargeCodeGroups[i].IsInValid = null;
                    }
                }
                else
                {
                    for (int i = 0; i < this.verificationResult.Length; i++)
                    {
                        // Flag i goes to group i; true marks that group invalid.
                        this.ChargeCodeGroups[i].IsInValid = this.verificationResult[i];
                    }
                }
                this.OnAutoPropertyChanged();
            }
        }

        #region Methode
        /// <summary>
        /// Discards the parts, but still updates VerificationResult.
        /// </summary>
        private bool CheckCodeFormat(string code)
        {
            int itemCount;
            string[] parts;
            return this.CheckCodeFormatAndGetCodeParts(code, out itemCount, out parts);
        }

        private bool CheckCodeFormatAndGetCodeParts(string code, out int codeGroupCount, out string[] codeParts)
        {
            const int PARTS_PER_BLOCK = 3;

            int maximumItemCount = this.ChargeCodeGroups.Length;
            bool validItemCount = false;
            bool validLength = true;

            // Parts are trimmed after splitting on '-', so the " - " separators written by
            // CodeGroupItem_Changed parse back cleanly.
            var codePart = code.Split('-');

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < codePart.Length; i++)
            {
                codePart[i] = codePart[i].Trim();
                // A part that is not exactly four characters makes the format invalid, but it
                // still goes into the test code.
                if (codePart[i].Length != 4)
                {
                    validLength = false;
                }

                // Short parts are padded to four characters so every part keeps a fixed
                // four-character slot; longer parts are not cut.
                sb.Append(codePart[i].PadRight(4));
            }

            // Only full triples count as groups. Example: 30 parts give 10, which the Min caps at
            // the nine available groups.
            codeGroupCount = codePart.Length / PARTS_PER_BLOCK;
            // Schutz für falscheingaben
            codeGroupCount = Math.Min(maximumItemCount, codeGroupCount);
            // The item count is valid only for exactly 9 × 3 = 27 parts.
            if (codePart.Length == maximumItemCount * PARTS_PER_BLOCK)
            {
                validItemCount = true;
            }

            // These are the trimmed parts, since the array was trimmed in place.
            codeParts = codePart;

            string testCode = sb.ToString();
            // Padding becomes 'X' before verification; for example the part "AB" becomes "AB  "
            // and then "ABXX". The test code has no separators.
            testCode = testCode.Replace(' ', 'X');
            bool[] itemValidityResult;
            // The business returns the overall result and one flag per block; storing the flags in
            // VerificationResult updates the group markers.
            bool invalid = this.cardLoaderBusiness.VerifyChargeCode(testCode, out itemValidityResult);
            this.VerificationResult = itemValidityResult;

            // All three checks must pass: the part count, every part's length and the business
            // verification.
            return validItemCount && validLength && invalid;
        }

        /// <summary>
        /// Set only by the ChargeCode setter while it writes the groups.
        /// </summary>
        bool isDisablesCodeGroupChange = false;

        private void CodeGroupItem_Changed(object sender, EventArgs e)
        {
            if (this.isDisablesCodeGroupChange)
            {
                return;
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            bool isEmpty = true;
            foreach (var itemParts in this.ChargeCodeGroups)
            {
                // isEmpty stays true only while every group seen so far has all three parts empty.
                if (isEmpty)
                {
                    if (!(string.IsNullOrEmpty(itemParts.Part1) && string.IsNullOrEmpty(itemParts.Part2) && string.IsNullOrEmpty(itemParts.Part3)))
                    {
                        isEmpty = false;
                    }
                }

                // Appends the group's string form, with " - " between groups but not after the
                // last one.
                sb.Append(itemParts);

                // Trennung vor dem letzten Element entfernen.
                if (itemParts != this.ChargeCodeGroups.Last())
                {
                    sb.Append(" - ");
                }
            }

            // When every group is empty the code becomes empty rather than a string made only of
            // separators.
            if (isEmpty)
            {
                this.ChargeCode = string.Empty;
            }
            else
            {
                // The rebuilt code goes through the setter, which splits it back into the groups
                // under the guard flag and re-verifies it.
                this.ChargeCode = sb.ToString();
            }
            // Raised even when the setter returned early because the rebuilt code equals the
            // stored one.
            this.OnPropertyChanged(() => this.ChargeCode);

        }

        #endregion

        #region Events des Business/Logik Teils

        /// <summary>
        /// Wird aufgerufen, wenn der Status der Chipkarte getauscht wurde.
        /// </summary>
        private void CardLoaderBusiness_CardChanged(object sender, EventArgs<int, int> e)
        {
            // Notify to the EventAggregator that the coin has changed
            // Siehe Aufgabe 9971
            EventAggregator.PublishCoinMsg(this.cardLoaderBusiness.CoinsAvailable);
        }
        #endregion

        public override void Cleanup()
        {
            // The field is already set here, because the constructor's ChargeCode assignment built
            // the groups.
            for (int i = 0; i < this.chargeCodeParts.Length; i++)
            {
                if (this.chargeCodeParts[i] != null)
                {
                    this.ChargeCodeGroups[i].Changed -= CodeGroupItem_Changed;
                }
            }
            base.Cleanup();
        }

        #endregion
    }
}
