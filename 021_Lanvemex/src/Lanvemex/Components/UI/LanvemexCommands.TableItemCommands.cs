using System.Collections.Generic;

namespace Lanvemex.Components.UI
{
    public partial class LanvemexCommands
    {
        /// <summary>
        /// Gets the show search and replace.
        /// </summary>
        /// <value>The show search and replace.</value>
        public static CommandTranslationReference ShowSearchAndReplace
        {
            // Returns the entry stored under key 0x81, building it on the first call that finds
            // nothing there. Any other getter that used 0x81 would receive whichever entry was
            // stored first instead of its own.
            get
            {
                // On a miss this keeps whatever TryGetValue wrote to the out parameter, which is
                // why it is reassigned from J further down before it is returned.
                CommandTranslationReference searchresult;
                // A hit skips the whole initializer, so nothing below runs again on later calls,
                // including the help path lookup and the creation of the RibbonCommand objects.
                if (!J.TryGetValue( 0x81, out searchresult))
                {
                    // The object initializer sets every property and fills the tooltip list before
                    // the assignment to J takes place, so the entry is complete by the time it is
                    // stored under 0x81.
                    J[0x81] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.SearchAndReplace,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.SearchAndReplaceShortHand,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.ShowSearchAndReplaceGroupHint,
                        ToDo="SearchAndReplace",
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>()
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "SearchAndReplace",typeof(LanvemexCommands))
                            {
                                // This first tooltip is the help entry. File is whatever
                                // PathToStartingWith returns for "Help" and "SearchReplace.html",
                                // computed once, when the entry is first built. Anchor, the help
                                // image, the tooltip media and the FocusSearchBox alternate text
                                // travel with it. The description tooltip and the app-bar tooltip
                                // follow in that order.
                                File=Lanvemex.Logic.Application.PathToStartingWith("Help","SearchReplace.html"),
                                Anchor= @"BKMK_greifen", ImageId=Lanvemex.Translation.TranslationCommandIds.ImageHelp, ToolTipMediaUri = Lanvemex.Translation.TranslationCommandIds.ToolTipMedia01,
                                TextLocalIdAlternate = Lanvemex.Translation.TranslationCommandIds.FocusSearchBox,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "SearchAndReplace",typeof(LanvemexCommands))
                            {
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionOfFindAndReplace,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };

                    // Reads the value just stored back into searchresult. Without this line the
                    // getter would return the value TryGetValue left on the miss rather than the
                    // new entry.
                    searchresult = J[0x81];
                }
                // Both paths meet here. A hit returns the entry built by an earlier call, and a
                // miss returns the one just created, so repeated reads give the same instance for
                // as long as it stays in J.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the select all.
        /// </summary>
        /// <value>The select all.</value>
        public static CommandTranslationReference SelectAll
        {
            get
            {
                // This variable starts unassigned and is filled either by TryGetValue on a hit or
                // by the read-back after the entry is built.
                CommandTranslationReference searchresult;
                // Keys 0x71 and 0x72 are neighbours but distinct, so SelectAll and DeselectAll
                // never share an entry even though their help tooltips point at the same page.
                if (!J.TryGetValue(0x71, out searchresult))
                {
                    // ImageId, ShortHand and ShortGroupHint take three separate SelectAll ids,
                    // unlike the table getters further down, which repeat one id for all three.
                    J[0x71] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.SelectAll,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.SelectAllShortHand,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.SelectAllGroupHint,
                        ToDo = "AllPoints",
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AllPoints",typeof(LanvemexCommands))
                            {
                                // This entry points at "SelectDeselect.html" with the shared
                                // anchor string. GotoHelp is the alternate text here, where
                                // ShowSearchAndReplace uses FocusSearchBox.
                                File=Lanvemex.Logic.Application.PathToStartingWith("Help","SelectDeselect.html"),
                                Anchor= @"BKMK_greifen", ImageId=Lanvemex.Translation.TranslationCommandIds.ImageHelp, ToolTipMediaUri = Lanvemex.Translation.TranslationCommandIds.ToolTipMedia01,
                                TextLocalIdAlternate = Lanvemex.Translation.TranslationCommandIds.GotoHelp,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AllPoints",typeof(LanvemexCommands))
                            {
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionOfSelectAll,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // Fills searchresult from J so that the freshly built entry, not the miss
                    // result, is what the caller receives.
                    searchresult = J[0x71];
                }
                // On every call after the first this returns the entry found under 0x71 without
                // building anything.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the deselect all.
        /// </summary>
        /// <value>The deselect all.</value>
        public static CommandTranslationReference DeselectAll
        {
            get
            {
                // The value is set either by a successful lookup or by the read-back after the
                // store below.
                CommandTranslationReference searchresult;
                // Only a miss under 0x72 leads to construction, so the help path below is resolved
                // at most once for each stored entry.
                if (!J.TryGetValue(0x72, out searchresult))
                {
                    // This entry gets its own RibbonCommand objects, so it shares the help page
                    // and anchor strings with SelectAll but not any tooltip instances.
                    J[0x72] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.DeselectAll,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.DeselectAllShortHand,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.DeselectAllGroupHint,
                        ToDo = "DeselectAllPoints",
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "DeselectAllPoints",typeof(LanvemexCommands))
                            {
                                // This is the same page and anchor as the SelectAll help tooltip.
                                // Changing the page name here does not affect SelectAll, which
                                // resolves its own path.
                                File=Lanvemex.Logic.Application.PathToStartingWith("Help","SelectDeselect.html"),
                                Anchor= @"BKMK_greifen", ImageId=Lanvemex.Translation.TranslationCommandIds.ImageHelp, ToolTipMediaUri = Lanvemex.Translation.TranslationCommandIds.ToolTipMedia01,
                                TextLocalIdAlternate = Lanvemex.Translation.TranslationCommandIds.GotoHelp,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "DeselectAllPoints",typeof(LanvemexCommands))
                            {
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionOfDeselectAll,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // Reads back the entry just stored under 0x72 so the return below hands out
                    // that instance.
                    searchresult = J[0x72];
                }
                // This returns either the entry found on lookup or the one built on this call.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the region selector.
        /// </summary>
        /// <value>The region selector.</value>
        public static CommandTranslationReference RegionSelector
        {
            get
            {
                // The variable is filled on a hit by TryGetValue, and on a miss by the read-back
                // from J under the same position.
                CommandTranslationReference searchresult;
                // Unlike the getters above, the key is kept in a local variable, written in
                // decimal as 200, and used for the lookup, the store and the read-back alike.
                // Changing this one assignment moves all three together.
                int position = 200;
                // A hit under 200 returns the stored entry as it was first built.
                if (!J.TryGetValue(position, out searchresult))
                {
                    // The new entry is stored under position before it is read back, so the
                    // read-back cannot miss.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.AddRegionArea,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.AddRegionArea,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.AddRegionArea,
                        ToDo = "AddPoint",
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // The help tooltip resolves "RegionSelector.html" once, at first
                                // build. Besides this getter, only the first three and
                                // ShowRasterizedShape add a help entry. The item-table getters
                                // that follow list only a description and the app-bar text.
                                File=Lanvemex.Logic.Application.PathToStartingWith("Help","RegionSelector.html"),
                                Anchor= @"BKMK_greifen", ImageId=Lanvemex.Translation.TranslationCommandIds.ImageHelp, ToolTipMediaUri = Lanvemex.Translation.TranslationCommandIds.ToolTipMedia01,
                                TextLocalIdAlternate = Lanvemex.Translation.TranslationCommandIds.GotoHelp,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionOfRegionSelector,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // Without this read-back the getter would return the miss result instead of
                    // the entry just created.
                    searchresult = J[position];
                }
                // Later reads return the entry stored under 200 without rebuilding it.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the add direct item table.
        /// </summary>
        /// <value>The add direct item table.</value>
        public static CommandTranslationReference AddDirectItemTable
        {
            get
            {
                // It is filled either by the lookup or by the read-back after construction.
                CommandTranslationReference searchresult;
                // The next table getter uses 0x450, so a getter inserted into this run needs a key
                // no other getter already uses.
                int position = 0x44c;
                // A miss is the only path that creates this entry.
                if (!J.TryGetValue(position, out searchresult))
                {
                    // The same AddNewItemSameLevel id serves as image, short text and group hint.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.AddNewItemSameLevel,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.AddNewItemSameLevel,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.AddNewItemSameLevel,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>
                        {                            
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // The description tooltip is created under the name "AddPoint", as
                                // in every table getter. Only TextLocalId tells these descriptions
                                // apart.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofAddDirectItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // Reading back from J returns the stored instance rather than the miss result.
                    searchresult = J[position];
                }
                // Repeated reads return the entry stored under 0x44c.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the add sub item table.
        /// </summary>
        /// <value>The add sub item table.</value>
        public static CommandTranslationReference AddSubItemTable
        {
            // This getter uses key 0x450 and the same two-tooltip layout. AddNewItemLowerLevel
            // supplies the image, short text and group hint.
            get
            {
                CommandTranslationReference searchresult;
                // This key sits 4 above AddDirectItemTable's and 4 below AddMainItemTable's.
                int position = 0x450;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // This entry is built only when the lookup under 0x450 misses.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.AddNewItemLowerLevel,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.AddNewItemLowerLevel,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.AddNewItemLowerLevel,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>
                        {                            
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofAddSubItem is the only text that differs from the
                                // other table descriptions in this run.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofAddSubItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // The read-back makes the returned value the stored entry.
                    searchresult = J[position];
                }
                // The entry found or just built under 0x450 is returned here.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the add main item table.
        /// </summary>
        /// <value>The add main item table.</value>
        public static CommandTranslationReference AddMainItemTable
        {
            // This getter uses key 0x454, with AddNewItemUpperLevel for all three translation ids
            // and a two-entry tooltip list.
            get
            {
                CommandTranslationReference searchresult;
                // This key follows 0x450 in the run of table keys.
                int position = 0x454;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // It is constructed only on a miss, and the lookup afterwards returns the same
                    // stored instance.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.AddNewItemUpperLevel,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.AddNewItemUpperLevel,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.AddNewItemUpperLevel,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>
                        {                            
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofAddMainItem is the description text. The app-bar
                                // entry after it is the same kind of tooltip every getter in the
                                // file adds last.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofAddMainItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This copies the stored entry into the variable that is returned.
                    searchresult = J[position];
                }
                // The entry under 0x454 is returned here.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the add selected sub item table.
        /// </summary>
        /// <value>The add selected sub item table.</value>
        public static CommandTranslationReference AddSelectedSubItemTable
        {
            // This getter uses key 0x458, and AddNewItemAppendToThisItem fills the image, short
            // text and group hint.
            get
            {
                CommandTranslationReference searchresult;
                // This key lies between AddMainItemTable at 0x454 and RemoveItemTable at 0x45c.
                int position = 0x458;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // Built only when 0x458 is absent, it holds its two tooltips in
                    // description-then-app-bar order.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.AddNewItemAppendToThisItem,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.AddNewItemAppendToThisItem,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.AddNewItemAppendToThisItem,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofAddSelectedSubItem is the only description that
                                // differs from the neighbouring getters.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofAddSelectedSubItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // The read-back ensures the new entry rather than the miss result is returned.
                    searchresult = J[position];
                }
                // This returns the entry kept under 0x458.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the remove item table.
        /// </summary>
        /// <value>The remove item table.</value>
        public static CommandTranslationReference RemoveItemTable
        {
            // This getter uses key 0x45c, with RemoveItem used for the image, short text and group
            // hint.
            get
            {
                CommandTranslationReference searchresult;
                // The step of 4 from 0x458 keeps this key distinct from both neighbours.
                int position = 0x45c;
                if (!J.TryGetValue( position, out searchresult))
                {
                    // A miss under 0x45c builds and stores this entry, and a hit returns it
                    // unchanged.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.RemoveItem,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.RemoveItem,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.RemoveItem,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofRemoveItem is set on a tooltip that, like the other
                                // table descriptions, is named "AddPoint".
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofRemoveItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This reads the just-stored entry back under position.
                    searchresult = J[position];
                }
                // The entry under 0x45c is returned.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the copy item table.
        /// </summary>
        /// <value>The copy item table.</value>
        public static CommandTranslationReference CopyItemTable
        {
            // This getter uses key 0x460, with CopyItem for all three translation ids.
            get
            {
                CommandTranslationReference searchresult;
                // It is the next key after RemoveItemTable's 0x45c.
                int position = 0x460;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // The entry is built once under 0x460 and reused by later reads.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.CopyItem,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.CopyItem,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.CopyItem,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofCopyItem gives this entry its description text.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofCopyItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // Without this line the caller would get the miss result, not the entry stored
                    // above.
                    searchresult = J[position];
                }
                // This returns the entry held under 0x460.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the paste item table.
        /// </summary>
        /// <value>The paste item table.</value>
        public static CommandTranslationReference PasteItemTable
        {
            // This getter uses key 0x464, with PasteItem for the image, short text and group hint.
            get
            {
                CommandTranslationReference searchresult;
                // This key sits between CopyItemTable at 0x460 and CutItemTable at 0x468.
                int position = 0x464;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // It is created only on a miss, and its two tooltips follow the table layout.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.PasteItem,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.PasteItem,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.PasteItem,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                                "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofPasteItem is the description text for this entry.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofPasteItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                                "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This reads back the stored instance for the return.
                    searchresult = J[position];
                }
                // The entry under 0x464 is returned.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the cut item table.
        /// </summary>
        /// <value>The cut item table.</value>
        public static CommandTranslationReference CutItemTable
        {
            // This getter uses key 0x468, with CutItem for all three translation ids.
            get
            {
                CommandTranslationReference searchresult;
                // It is the next key after PasteItemTable's 0x464.
                int position = 0x468;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // The entry is built on the first miss under 0x468, and later reads find it.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.CutItem,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.CutItem,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.CutItem,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofCutItem is the description text.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofCutItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This fills the returned variable from J after the store.
                    searchresult = J[position];
                }
                // This returns the entry under 0x468.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the paste new item table.
        /// </summary>
        /// <value>The paste new item table.</value>
        public static CommandTranslationReference PasteNewItemTable
        {
            // This getter uses key 0x46c, with PasteItemsNew as the image, short text and group
            // hint.
            get
            {
                CommandTranslationReference searchresult;
                // 0x46c is a different key from CreateKeRegionAllNeedle's 0x46c4 at the end of the
                // file, so the two entries never collide.
                int position = 0x46c;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // The entry is constructed only when 0x46c is missing.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.PasteItemsNew,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.PasteItemsNew,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.PasteItemsNew,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofPasteNewItem is the description text.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofPasteNewItem,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // The read-back returns the stored entry rather than the miss result.
                    searchresult = J[position];
                }
                // The entry under 0x46c is returned.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the paste new sub item table.
        /// </summary>
        /// <value>The paste new sub item table.</value>
        public static CommandTranslationReference PasteNewSubItemTable
        {
            // This getter uses key 0x470, the last in the table run. ImageId uses PasteItem1 while
            // the short text and group hint use PasteItemNewSubObects, so here the icon id differs
            // from the text ids.
            get
            {
                CommandTranslationReference searchresult;
                // No key in this file falls between this one and UndoTable's 0x498.
                int position = 0x470;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // It is built once under 0x470 and returned unchanged by later reads.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.PasteItem1,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.PasteItemNewSubObects,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.PasteItemNewSubObects,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                                "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofPasteNewItemSubItems is the description text.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofPasteNewItemSubItems,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This copies the stored entry into searchresult before returning.
                    searchresult = J[position];
                }
                // The entry under 0x470 is returned.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the undo table.
        /// </summary>
        /// <value>The undo table.</value>
        public static CommandTranslationReference UndoTable
        {
            get
            {
                CommandTranslationReference searchresult;
                // RedoTable uses 0x49c, the next key after this one.
                int position = 0x498;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // The entry is created only on a miss under 0x498.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.UndoAction,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.UndoAction,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.UndoActionGroupHint,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofUndo is the description text.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofUndo,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This reads back the entry just stored.
                    searchresult = J[position];
                }
                // The entry under 0x498 is returned.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the redo table.
        /// </summary>
        /// <value>The redo table.</value>
        public static CommandTranslationReference RedoTable
        {
            // This getter uses key 0x49c and mirrors UndoTable, with RedoAction for the image and
            // short text and RedoActionGroupHint for the group hint.
            get
            {
                CommandTranslationReference searchresult;
                // This key is 4 above UndoTable's.
                int position = 0x49c;
                if (!J.TryGetValue(position, out searchresult))
                {
                    // It is built on the first miss and reused afterwards.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.RedoAction,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.RedoAction,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.RedoActionGroupHint,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand> 
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "AddPoint",typeof(LanvemexCommands))
                            {
                                // DescriptionofRedo is the description text.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionofRedo,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This fills the returned variable from J.
                    searchresult = J[position];
                }
                // The entry under 0x49c is returned.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the show rasterized shape.
        /// </summary>
        /// <value>The show rasterized shape.</value>
        public static CommandTranslationReference ShowRasterizedShape
        {
            get
            {
                CommandTranslationReference searchresult;
                // This key is 4 above RedoTable's.
                int position = 0x4a0;
                // A hit returns the entry along with the Command object created when it was first
                // built.
                if (!J.TryGetValue(position, out searchresult))
                {
                    // Command and every tooltip are new objects created only on this first build,
                    // so later reads share them.
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.ShowRasterizedRegionArea,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.ShowRasterizedRegionArea,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.ShowRasterizedRegionAreaGroupHint,
                        ToDo = "ActivateOrDeactivateRasterizedShapeHighlighting",
                        Command = new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand("ShowRasterizedShape", typeof(LanvemexCommands)),
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>
                        {
                           new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "ActivateOrDeactivateRasterizedShapeHighlighting",typeof(LanvemexCommands))
                            {
                                   // The help entry resolves "ShowRasterizedArea.html" once. It
                                   // sets the same properties as the other help entries, only in a
                                   // different order, which does not change the result.
                                   File= Lanvemex.Logic.Application.PathToStartingWith("Help", "ShowRasterizedArea.html"),
                                Anchor= @"BKMK_greifen", ImageId=Lanvemex.Translation.TranslationCommandIds.ImageHelp, 
                                                     TextLocalIdAlternate = Lanvemex.Translation.TranslationCommandIds.GotoHelp,
                                ToolTipMediaUri = Lanvemex.Translation.TranslationCommandIds.ToolTipMedia01,
                            },
                           new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "ActivateOrDeactivateRasterizedShapeHighlighting",typeof(LanvemexCommands))
                            {
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionOfRasterizedShape,
                            },
                          new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                       }
                    };
                    // The read-back hands out the stored entry, Command included.
                    searchresult = J[position];
                }
                // The entry under 0x4a0 is returned.
                return searchresult;
            }
        }

        /// <summary>
        /// Gets the create ke region all needle.
        /// </summary>
        /// <value>The create ke region all needle.</value>
        public static CommandTranslationReference CreateKeRegionAllNeedle
        {
            // The image, short text and group hint ids here are the same ones SelectAll uses.
            // Because the key differs, reading one property never creates or returns the other's
            // entry.
            get
            {
                // The variable is filled by the lookup or by the read-back.
                CommandTranslationReference searchresult;
                // 0x46c4 has one more hex digit than PasteNewItemTable's 0x46c, so the two keys
                // stay distinct.
                int position = 0x46c4;

                // Only a miss under 0x46c4 leads to construction.
                if (!J.TryGetValue(position, out searchresult))
                {
                    J[position] = new CommandTranslationReference()
                    {
                        ImageId = Lanvemex.Translation.TranslationCommandIds.SelectAll,
                        ShortHand = Lanvemex.Translation.TranslationCommandIds.SelectAllShortHand,
                        ShortGroupHint = Lanvemex.Translation.TranslationCommandIds.SelectAllGroupHint,
                        Tooltips = new List<ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand>
                        {
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "CreateKEConvexHull",typeof(LanvemexCommands))
                            {
                                // DescriptionOfCreateKEConvexHull is the description text for this
                                // entry.
                                TextLocalId =  Lanvemex.Translation.TranslationCommandIds.DescriptionOfCreateKEConvexHull,
                            },
                            new ActiproSoftware.Windows.Controls.Ribbon.Input.RibbonCommand(
                        "HowToOpenAppBar",typeof(LanvemexCommands))
                            { TextLocalId = Lanvemex.Translation.TranslationCommandIds.HowToCloseAppBar  }
                        }
                    };
                    // This reads the stored entry back so the new instance is returned.
                    searchresult = J[position];
                }
                // The entry under 0x46c4 is returned, whether it was found or just built.
                return searchresult;
            }
        }

    }
}
