/*
 * Lazily builds and caches 27 ribbon commands, each wrapped in a CommandTranslationReference and
 * exposed through its own static property. All getters share one static dictionary keyed by an
 * integer from 1 to 27. The first read of a property creates its command and stores it, and every
 * later read returns that same stored object. The commands come in groups of three, Pattern then
 * Ke then Shape, and each group uses one name suffix, so a property's key follows from its group
 * number. Apart from the name string, every command gets the same label, tooltip, icons and menu
 * path from the resource class. No call order is needed, because any property can be read first.
 */
using System.Collections.Generic;
using ActiproSoftware.Windows.Controls.Ribbon.Input;

namespace Lanvemex.Components.UI
{
    using Resources = Lanvemex.Components.UI.Properties.Resources;

    public partial class LanvemexCommands
    {
        /// <summary>
        /// Cache shared by all 27 getters. The int key is the only link between a property and its
        /// entry, so each property must keep a key that no other property uses. A duplicate key
        /// would make the second property return whatever the first had stored, for example a Shape
        /// command read through a Ke property. Entries are added on first read and never removed
        /// here, so the dictionary starts empty and these getters add at most 27 entries. The key
        /// for group n is 3*(n-1) plus 1 for Pattern, 2 for Ke and 3 for Shape.
        /// </summary>
        private static Dictionary<int, CommandTranslationReference> translationReferences = new Dictionary<int, CommandTranslationReference>();


        /// <summary>
        /// Key 1 is group 1, Pattern, with no name suffix: 3*(1-1)+1 = 1. The object is built the
        /// first time this getter runs, not when the class is loaded.
        /// </summary>
        public static CommandTranslationReference TestMethodPattern1
        {
            get
            {
                CommandTranslationReference value;
                // On a cache hit the stored object is returned at once, so the command is created
                // only once. Callers that hold it or compare it by reference keep seeing the same
                // instance.
                if (translationReferences.TryGetValue(1, out value)) return value;
                // Resource values are read here, once, when the entry is made, and whatever they
                // return at that moment stays in the cached command for as long as the entry stays
                // in the dictionary. The first constructor argument is the command's name and the
                // only setting that differs among the 27 commands. The second argument passes this
                // class as the command's owning type.
                translationReferences[1] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                // Reads back the entry just stored, which is the same object that was built above.
                // The key here must match the one used in TryGetValue and in the store. Otherwise
                // the getter would return a different command or throw KeyNotFoundException.
                return translationReferences[1];
            }
        }

        /// <summary>
        /// Key 2 is group 1, Ke: 3*0+2 = 2. It is named "Test Method Ke" with no suffix and shares
        /// every other setting with TestMethodPattern1, so the name alone separates the two.
        /// </summary>
        public static CommandTranslationReference TestMethodKe1
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(2, out value)) return value;
                // Label and MenuPath both take Resources.Design, and the small and large images
                // take the 16 and 32 icon resources, as in every other getter here. Changing them
                // in one getter leaves the other 26 commands as they are.
                translationReferences[2] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[2];
            }
        }

        /// <summary>
        /// Key 3 closes group 1: 3*0+3 = 3. The next key, 4, is taken by TestMethodPattern2.
        /// </summary>
        public static CommandTranslationReference TestMethodShape1
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(3, out value)) return value;
                // The store uses the indexer, which would replace an existing entry rather than
                // throw as Add would. Because the miss was checked just above, the key is always
                // new at this point.
                translationReferences[3] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[3];
            }
        }

        /// <summary>
        /// Group 2 starts at key 4 (3*1+1). Its names are the group-1 names with " PP" appended.
        /// </summary>
        public static CommandTranslationReference TestMethodPattern2
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(4, out value)) return value;
                translationReferences[4] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[4];
            }
        }

        /// <summary>
        /// Key 5 = 3*1+2. Reading this property before TestMethodKe1 is fine, because each key is
        /// filled on its own and read order never changes which key a property uses.
        /// </summary>
        public static CommandTranslationReference TestMethodKe2
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(5, out value)) return value;
                translationReferences[5] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[5];
            }
        }

        /// <summary>
        /// Key 6 = 3*1+3, the last key in group 2. Its name is "Test Method Shape PP".
        /// </summary>
        public static CommandTranslationReference TestMethodShape2
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(6, out value)) return value;
                translationReferences[6] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[6];
            }
        }


        /// <summary>
        /// Group 3 starts at key 7 (3*2+1) and uses the suffix " 8.8".
        /// </summary>
        public static CommandTranslationReference TestMethodPattern3
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(7, out value)) return value;
                translationReferences[7] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern 8.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[7];
            }
        }

        /// <summary>
        /// Key 8 = 3*2+2. The command is named "Test Method Ke 8.8".
        /// </summary>
        public static CommandTranslationReference TestMethodKe3
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(8, out value)) return value;
                translationReferences[8] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke 8.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[8];
            }
        }

        /// <summary>
        /// Key 9 = 3*2+3, closing group 3.
        /// </summary>
        public static CommandTranslationReference TestMethodShape3
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(9, out value)) return value;
                translationReferences[9] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape 8.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[9];
            }
        }

        /// <summary>
        /// Group 4 starts at key 10 (3*3+1). Its suffix is " 8.8 PP", which is group 3's suffix
        /// with " PP" appended, the same way group 2 extends group 1.
        /// </summary>
        public static CommandTranslationReference TestMethodPattern4
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(10, out value)) return value;
                translationReferences[10] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern 8.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[10];
            }
        }

        /// <summary>
        /// Key 11 = 3*3+2. The command is named "Test Method Ke 8.8 PP".
        /// </summary>
        public static CommandTranslationReference TestMethodKe4
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(11, out value)) return value;
                translationReferences[11] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke 8.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[11];
            }
        }

        /// <summary>
        /// Key 12 = 3*3+3, the last key in group 4.
        /// </summary>
        public static CommandTranslationReference TestMethodShape4
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(12, out value)) return value;
                translationReferences[12] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape 8.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[12];
            }
        }


        /// <summary>
        /// Group 5 starts at key 13 (3*4+1) and uses the suffix " 24.8".
        /// </summary>
        public static CommandTranslationReference TestMethodPattern5
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(13, out value)) return value;
                translationReferences[13] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern 24.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[13];
            }
        }

        /// <summary>
        /// Key 14 = 3*4+2. The command is named "Test Method Ke 24.8".
        /// </summary>
        public static CommandTranslationReference TestMethodKe5
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(14, out value)) return value;
                translationReferences[14] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke 24.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[14];
            }
        }

        /// <summary>
        /// Key 15, traced for n = 5 and Shape: 3*(5-1)+3 = 12+3 = 15.
        /// </summary>
        public static CommandTranslationReference TestMethodShape5
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(15, out value)) return value;
                translationReferences[15] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape 24.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[15];
            }
        }

        /// <summary>
        /// Group 6 starts at key 16 (3*5+1). It uses " 24.8 PP", which is group 5's suffix with "
        /// PP" appended.
        /// </summary>
        public static CommandTranslationReference TestMethodPattern6
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(16, out value)) return value;
                translationReferences[16] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern 24.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[16];
            }
        }

        /// <summary>
        /// Key 17 = 3*5+2. The command is named "Test Method Ke 24.8 PP".
        /// </summary>
        public static CommandTranslationReference TestMethodKe6
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(17, out value)) return value;
                translationReferences[17] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke 24.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[17];
            }
        }

        /// <summary>
        /// Key 18 = 3*5+3, closing group 6.
        /// </summary>
        public static CommandTranslationReference TestMethodShape6
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(18, out value)) return value;
                translationReferences[18] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape 24.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[18];
            }
        }


        /// <summary>
        /// Group 7 starts at key 19 (3*6+1) and uses the suffix " 28.8".
        /// </summary>
        public static CommandTranslationReference TestMethodPattern7
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(19, out value)) return value;
                translationReferences[19] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern 28.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[19];
            }
        }

        /// <summary>
        /// Key 20 = 3*6+2. The command is named "Test Method Ke 28.8".
        /// </summary>
        public static CommandTranslationReference TestMethodKe7
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(20, out value)) return value;
                translationReferences[20] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke 28.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[20];
            }
        }

        /// <summary>
        /// Key 21 = 3*6+3, the last key in group 7.
        /// </summary>
        public static CommandTranslationReference TestMethodShape7
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(21, out value)) return value;
                translationReferences[21] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape 28.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[21];
            }
        }

        /// <summary>
        /// Group 8 starts at key 22 (3*7+1). It uses " 28.8 PP", which is group 7's suffix with "
        /// PP" appended.
        /// </summary>
        public static CommandTranslationReference TestMethodPattern8
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(22, out value)) return value;
                translationReferences[22] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern 28.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[22];
            }
        }

        /// <summary>
        /// Key 23 = 3*7+2. The command is named "Test Method Ke 28.8 PP".
        /// </summary>
        public static CommandTranslationReference TestMethodKe8
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(23, out value)) return value;
                translationReferences[23] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke 28.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[23];
            }
        }

        /// <summary>
        /// Key 24 = 3*7+3, closing group 8.
        /// </summary>
        public static CommandTranslationReference TestMethodShape8
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(24, out value)) return value;
                translationReferences[24] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape 28.8 PP", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[24];
            }
        }


        /// <summary>
        /// Group 9 starts at key 25 (3*8+1) and uses the suffix " 32.8". It is the last group, so a
        /// command added after it would take key 28, the first key no getter here uses.
        /// </summary>
        public static CommandTranslationReference TestMethodPattern9
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(25, out value)) return value;
                translationReferences[25] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Pattern 32.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[25];
            }
        }

        /// <summary>
        /// Key 26 = 3*8+2. The command is named "Test Method Ke 32.8".
        /// </summary>
        public static CommandTranslationReference TestMethodKe9
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(26, out value)) return value;
                translationReferences[26] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Ke 32.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[26];
            }
        }

        /// <summary>
        /// Key 27 = 3*8+3, the highest key any getter here uses. Once all 27 properties have been
        /// read, the dictionary holds 27 entries and further reads create nothing new.
        /// </summary>
        public static CommandTranslationReference TestMethodShape9
        {
            get
            {
                CommandTranslationReference value;
                if (translationReferences.TryGetValue(27, out value)) return value;
                translationReferences[27] = new CommandTranslationReference()
                {
                    Command = new RibbonCommand("Test Method Shape 32.8", typeof(LanvemexCommands))
                    {
                        Label = Resources.Design,
                        Description = Resources.CreatesADesignTooltip,
                        ImageSourceSmall = Resources.icon_16_add,
                        ImageSourceLarge = Resources.icon_32_add,
                        MenuPath = Resources.Design
                    }
                };
                return translationReferences[27];
            }
        }
    }
}
