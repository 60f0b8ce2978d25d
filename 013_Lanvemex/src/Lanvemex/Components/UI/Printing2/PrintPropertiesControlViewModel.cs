/*
 * Defines the row types for the fabric piece, table and graphic drop-downs of the print dialog,
 * and a Simple MAPI helper that opens a mail dialog with file attachments. Each row builds its
 * shown parts from its Name once, at construction, and its kind is stored elsewhere by member
 * name. MapiMail copies the attachment list into unmanaged memory laid out as the native MAPI
 * structures and calls MAPISendMail with the subject and text.
 */
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.UI.Helpers;
using Lanvemex.Components.ViewModelFactory;
using static Lanvemex.ImageLibrary.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Media;

namespace Lanvemex.Components.UI.Printing2
{
    internal sealed partial class PrintPropertiesControlViewModel
    {
        // Fabric Piece Ids
        public sealed class FabricPieceItem : PopupConfigRowContainerItem
        {
            /// <summary>
            /// Stored by member name in the layout's LastSelectedFabricPiece, so renaming a member
            /// makes earlier stored choices unreadable.
            /// </summary>
            public enum ItemKind
            {
                FabricPiece = 0,
                All = 1,
                Userdefined = 2
            }

            private readonly ITableItemFabricPieceViewModel fabricPiece;
            private ItemKind kind;

            /// <summary>
            /// A FabricPiece row needs fabricpieceitem, because its Name reads the piece's
            /// Description; All and Userdefined rows pass null. The name text is copied into Parts
            /// and the alternative parts here, so changing Kind later changes Name but not the
            /// shown text.
            /// </summary>
            public FabricPieceItem(ItemKind kind, ITableItemFabricPieceViewModel fabricpieceitem = null)
            {
                Kind = kind;
                fabricPiece = fabricpieceitem;

                this.Alternative = new PopupConfigRowContainerItem();
                var popupConfigPartTextBlock = new PopupConfigPartTextBlock(Name);
                this.Parts.Add(popupConfigPartTextBlock);
                var part = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.PreviewDropdown, false));
                this.AlternativeParts.Add(part);
                popupConfigPartTextBlock = new PopupConfigPartTextBlock(Name);
                this.AlternativeParts.Add(popupConfigPartTextBlock);
            }

            public ITableItemFabricPieceViewModel FabricPiece
            {
                get
                {
                    return fabricPiece;
                }
            }

            public ItemKind Kind
            {
                get
                {
                    return kind;
                }
                set
                {
                    kind = value;
                }
            }

            public string Name
            {
                get
                {
                    // LoadFabricPieces matches stored text against this Name. When two pieces
                    // share a description, the first matching row wins.
                    switch (Kind)
                    {
                        case ItemKind.FabricPiece:
                            return FabricPiece.Description;
                        case ItemKind.Userdefined:
                            return Strings.Text_FabricPieceIdsUserdefined.ToString();
                        case ItemKind.All:
                            return Strings.Text_FabricPieceIdsAll.ToString();
                    }
                    return string.Empty;
                }
            }
        }

        // Table Types
        public sealed class TableKindItem : PopupConfigRowContainerItem
        {
            /// <summary>
            /// Kinds are stored and parsed by member name through interProcessData, so renaming a
            /// member loses the stored choice.
            /// </summary>
            public enum TableKind
            {
                All = 0xFF,
                None = 0,
                Measurement = 1,
                StitchDensity = 2,
                Yarn = 0x4,
                KnittingRange = 0x8,
                Userdefined = 0xE0
            }

            private ITable table;
            private ITableRefBase tableRef;

            /// <summary>
            /// The two constructors differ only in whether Table or TableRef is set. A null
            /// argument must be cast to choose between them.
            /// </summary>
            public TableKindItem(TableKind kind, ITable table)
            {
                this.Kind = kind;
                Table = table;

                this.Alternative = new PopupConfigRowContainerItem();
                var popupConfigPartTextBlock = new PopupConfigPartTextBlock(this.Name);
                this.Parts.Add(popupConfigPartTextBlock);
                var popupConfigPartImage = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.PreviewDropdown, false));
                this.AlternativeParts.Add(popupConfigPartImage);
                popupConfigPartTextBlock = new PopupConfigPartTextBlock(this.Name);
                this.AlternativeParts.Add(popupConfigPartTextBlock);
            }

            public TableKindItem(TableKind kind, ITableRefBase tableRef)
            {
                this.Kind = kind;
                TableRef = tableRef;

                this.Alternative = new PopupConfigRowContainerItem();
                var popupConfigPartTextBlock = new PopupConfigPartTextBlock(this.Name);
                this.Parts.Add(popupConfigPartTextBlock);
                var popupConfigPartImage = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.PreviewDropdown, false));
                this.AlternativeParts.Add(popupConfigPartImage);
                popupConfigPartTextBlock = new PopupConfigPartTextBlock(this.Name);
                this.AlternativeParts.Add(popupConfigPartTextBlock);
            }

            public ITable Table
            {
                get
                {
                    return table;
                }
                private set
                {
                    table = value;
                }
            }

            public ITableRefBase TableRef
            {
                get
                {
                    return tableRef;
                }
                private set
                {
                    tableRef = value;
                }
            }

            public TableKind Kind { get; }

            public string Name
            {
                get
                {
                    switch (Kind)
                    {
                        case TableKind.Measurement:
                            return Strings.Text_Measurement.ToString();
                        case TableKind.StitchDensity:
                            return Strings.Text_Stitchdensity.ToString();
                        case TableKind.Yarn:
                            return Strings.Text_Yarn.ToString();
                        case TableKind.KnittingRange:
                            return Strings.Text_Knittedranges.ToString();
                        case TableKind.None:
                            return Strings.Text_TableTypesNone.ToString();
                        // Userdefined and All reuse the fabric piece texts, so the drop-downs show
                        // the same words for them.
                        case TableKind.Userdefined:
                            return Strings.Text_FabricPieceIdsUserdefined.ToString();
                        case TableKind.All:
                            return Strings.Text_FabricPieceIdsAll.ToString();
                    }
                    return string.Empty;
                }
            }
        }

        // Graphic Types
        public sealed class GraphicItem : PopupConfigRowContainerItem
        {
            /// <summary>
            /// Stored by member name in the layout's LastSelectedGraphic. Text that does not parse
            /// is read as Measurements.
            /// </summary>
            public enum GraphicKind
            {
                Measurements = 0,
                Userdefined = 1
            }

            private GraphicKind kind;

            /// <summary>
            /// Like the other rows, the shown text is taken from Name once, here.
            /// </summary>
            public GraphicItem(GraphicKind kind)
            {
                this.Kind = kind;

                this.Alternative = new PopupConfigRowContainerItem();
                var popupConfigPartTextBlock = new PopupConfigPartTextBlock(this.Name);
                this.Parts.Add(popupConfigPartTextBlock);
                var popupConfigPartImage = new PopupConfigPartImage(ImageResourceProvider.GetResource(AppImages.PreviewDropdown, false));
                this.AlternativeParts.Add(popupConfigPartImage);
                popupConfigPartTextBlock = new PopupConfigPartTextBlock(this.Name);
                this.AlternativeParts.Add(popupConfigPartTextBlock);
            }

            public GraphicKind Kind
            {
                get
                {
                    return kind;
                }
                private set
                {
                    kind = value;
                }
            }

            public string Name
            {
                get
                {
                    switch (Kind)
                    {
                        case GraphicKind.Measurements:
                            return Strings.Text_Measurements.ToString();
                        case GraphicKind.Userdefined:
                            return Strings.Text_FabricPieceIdsUserdefined.ToString();
                    }
                    return string.Empty;
                }
            }
        }

        // Mail
        internal sealed class MapiMail
        {
            /// <summary>
            /// Simple MAPI flags: MapiLogonUi lets MAPI show a logon prompt, and MapiDialog shows
            /// the send dialog. SendMailPopup passes both, 1 | 8 = 9.
            /// </summary>
            private const int MapiLogonUi = 1;
            private const int MapiDialog = 8;
            /// <summary>
            /// A list that is empty or longer than this is sent with no attachment list at all. For
            /// example, 21 files send none.
            /// </summary>
            private const int MaxAttachments = 20;

            /// <summary>
            /// Message texts indexed by the MAPISendMail return code, 0 to 26, read by
            /// GetLastError.
            /// </summary>
            private readonly string[] errors;
            private readonly List<MapiRecipientDescriptor> recipients;
            private readonly List<string> attachments;
            private int lastError;

            /// <summary>
            /// The arguments are a session handle, a parent window handle, the message, the flags
            /// and a reserved value. Zero handles mean no session and no owner window.
            /// </summary>
            [DllImport("MAPI32.DLL", EntryPoint = "MAPISendMail")]
            private static extern int MAPISendMail(IntPtr p0, IntPtr p1, MapiMessage p2, int p3, int p4);

            public MapiMail()
            {
                this.errors = new string[]
                {
                    "Success",
                    "User abort",
                    "(code 2)",
                    "Disk full",
                    "(code 4)",
                    "Access denied",
                    "(code 6)",
                    "(code 7)",
                    "Insufficient memory",
                    "Access denied",
                    "(code 10)",
                    "Too many sessions",
                    "Too many files were specified",
                    "Too many recipients were specified",
                    "(code 14)",
                    "Attachment not found",
                    "Attachment open failure",
                    "Attachment write failure",
                    "Unknown error",
                    "Bad recipient type",
                    "No messages",
                    "Invalid message",
                    "Text too large",
                    "Invalid session",
                    "Type not supported",
                    "A recipient did not appear on the address list",
                    "Attachment write failure"
                };
                this.recipients = new List<MapiRecipientDescriptor>();
                this.attachments = new List<string>();
            }

            public void AddAttachment(string d)
            {
                this.attachments.Add(d);
            }

            /// <summary>
            /// Opens the send dialog with subject d, text e and the attachments added so far. It
            /// returns the MAPI code, where 0 is success and 1 is user abort.
            /// </summary>
            public int SendMailPopup(string d, string e)
            {
                return this.SendMail(d, e, MapiLogonUi | MapiDialog);
            }

            /// <summary>
            /// Builds the message, fills the recipient and file arrays and their counts in
            /// unmanaged memory, and calls MAPI. For codes 0 and 1, Cleanup frees the arrays and
            /// clears both lists, so the object can be used again.
            /// </summary>
            private int SendMail(string d, string e, int o)
            {
                MapiMessage message = new MapiMessage();
                message.subject = d;
                message.noteText = e;
                message.recips = this.GetRecipients(out message.recipCount);
                message.files = this.GetAttachments(out message.fileCount);

                this.lastError = MapiMail.MAPISendMail(new IntPtr(0), new IntPtr(0), message, o, 0);

                if (this.lastError > 1)
                {
                    return this.lastError;
                }

                int code = this.lastError;
                this.Cleanup(ref message);

                return code;
            }

            /// <summary>
            /// Packs the recipients one after another in one unmanaged block, each Marshal.SizeOf
            /// bytes apart. An empty list gives a zero pointer and a count of 0.
            /// </summary>
            private IntPtr GetRecipients(out int d)
            {
                d = 0;

                if (this.recipients.Count == 0)
                {
                    return IntPtr.Zero;
                }

                int num = Marshal.SizeOf(typeof(MapiRecipientDescriptor));
                IntPtr intPtr = Marshal.AllocHGlobal(this.recipients.Count * num);

                int num2 = (int)intPtr;

                foreach (var current in this.recipients)
                {
                    Marshal.StructureToPtr(current, (IntPtr)num2, false);
                    num2 += num;
                }

                d = this.recipients.Count;

                return intPtr;
            }

            /// <summary>
            /// Packs one file descriptor per attachment into one block; the same managed descriptor
            /// is filled and copied into each slot. Three files give a block three descriptors long
            /// and a count of 3.
            /// </summary>
            private IntPtr GetAttachments(out int d)
            {
                d = 0;

                if (this.attachments == null)
                {
                    return IntPtr.Zero;
                }

                if (this.attachments.Count <= 0 || this.attachments.Count > MaxAttachments)
                {
                    return IntPtr.Zero;
                }

                int num = Marshal.SizeOf(typeof(MapiFileDescriptor));
                IntPtr intPtr = Marshal.AllocHGlobal(this.attachments.Count * num);

                MapiFileDescriptor attachC = new MapiFileDescriptor();
                // Position -1 tells MAPI not to place the attachment at any point in the message
                // text.
                attachC.position = -1;
                int num2 = (int)intPtr;

                foreach (var current in this.attachments)
                {
                    // name is the file name without folders, as shown to the user; path is the
                    // full location MAPI reads from.
                    attachC.name = Path.GetFileName(current);
                    attachC.path = current;
                    Marshal.StructureToPtr(attachC, (IntPtr)num2, false);
                    num2 += num;
                }

                d = this.attachments.Count;

                return intPtr;
            }

            /// <summary>
            /// DestroyStructure frees the strings marshalled into each slot before the block itself
            /// is freed. The lists and lastError are then reset.
            /// </summary>
            private void Cleanup(ref MapiMessage d)
            {
                int num = Marshal.SizeOf(typeof(MapiRecipientDescriptor));

                if (d.recips != IntPtr.Zero)
                {
                    int num2 = (int)d.recips;

                    for (int i = 0; i < d.recipCount; i++)
                    {
                        Marshal.DestroyStructure((IntPtr)num2, typeof(MapiRecipientDescriptor));
                        num2 += num;
                    }

                    Marshal.FreeHGlobal(d.recips);
                }

                if (d.files != IntPtr.Zero)
                {
                    num = Marshal.SizeOf(typeof(MapiFileDescriptor));
                    int num2 = (int)d.files;

                    for (int i = 0; i < d.fileCount; i++)
                    {
                        Marshal.DestroyStructure((IntPtr)num2, typeof(MapiFileDescriptor));
                        num2 += num;
                    }

                    Marshal.FreeHGlobal(d.files);
                }

                this.recipients.Clear();
                this.attachments.Clear();
                this.lastError = 0;
            }

            /// <summary>
            /// Codes 0 to 26 map to the constructor's texts; for example, 15 gives "Attachment not
            /// found", and larger codes give "(error code N)". After Cleanup, lastError is 0 and
            /// this returns "Success".
            /// </summary>
            public string GetLastError()
            {
                if (this.lastError <= 26)
                {
                    return this.errors[this.lastError];
                }

                return string.Concat("(error code ", this.lastError, ")");
            }

            /// <summary>
            /// Sequential layout keeps the fields in the order of the native message structure. As
            /// a class it is passed to MAPISendMail by reference, and its strings marshal as ANSI,
            /// the DllImport default.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal sealed class MapiMessage
            {
                public int reserved;
                public string subject;
                public string noteText;
                public string messageType;
                public string dateReceived;
                public string conversationID;
                public int flags;
                public IntPtr originator;
                public int recipCount;
                public IntPtr recips;
                public int fileCount;
                public IntPtr files;
            }

            /// <summary>
            /// Mirrors the native file descriptor. GetAttachments fills path, name and position,
            /// and leaves type as a zero pointer.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal sealed class MapiFileDescriptor
            {
                public int reserved;
                public int flags;
                public int position;
                public string path;
                public string name;
                public IntPtr type;
            }

            /// <summary>
            /// Mirrors the native recipient descriptor. Each one is copied by value into the block
            /// that GetRecipients allocates.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal sealed class MapiRecipientDescriptor
            {
                public int reserved;
                public int recipClass;
                public string name;
                public string address;
                public int eIDSize;
                public IntPtr entryID;
            }
        }
    }
}
