namespace Lanvemex.Components.Business {
    /// <summary>
    /// Holds the small and large icon names for a ribbon command, plus an optional extra parameter.
    /// </summary>
    public class LanvemexCommandTag {
        #region フィールド
        string imageNameSmall;
        string imageNameLarge;
        object param2;
        #endregion

        #region 構築/廃棄
        /// <summary>
        /// Default icon names, used when none are supplied.
        /// </summary>
        public LanvemexCommandTag() {
            ImageNameSmall = "new_sm";
            ImageNameLarge = "new_16";
        }

        public LanvemexCommandTag(string imageNameSmall, string imageNameLarge, object param2 = null) {
            ImageNameLarge = imageNameLarge;
            ImageNameSmall = imageNameSmall;

            // A null param2 leaves the field untouched; passing null has the same result as
            // leaving it out.
            if (param2 != null) {
               Param2 = param2;
            }
        }
        #endregion
        #region プロパティ
        public string ImageNameSmall {
            get { return imageNameSmall; }
            set { imageNameSmall = value; }
        }

        public string ImageNameLarge {
            get { return imageNameLarge; }
            set { imageNameLarge = value; }
        }
        public object Param2 {
            get { return param2; }
            set { param2 = value; }
        }

        /// <summary>
        /// The drawing tool (an IDrawing) the global status creates when the command becomes the
        /// active drawing tool; null for a command that is no drawing tool.
        /// </summary>
        public System.Type TypeToExecute { get; set; }
        #endregion
    }
}
