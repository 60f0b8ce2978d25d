/*
 * Holds four ushort side keys and an isInside flag. IsValid is false only when all four keys are
 * zero, and isInside plays no part in that test.
 */
using System.Linq;
using System.Text;

using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;

namespace A
{
    internal struct ShapeLineKeyArea
    {
        public ushort leftKey;   //左Key
        public ushort rightKey;  //右Key
        public ushort topKey;    //上Key
        public ushort bottomKey; //下Key
        public bool isInside; //是否是内放

        /// <summary>
        /// check if this area is validate.
        /// </summary>
        public bool IsValid
        {
            get { return !(this.leftKey == 0 && this.rightKey == 0 && this.topKey == 0 && this.bottomKey == 0); }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // All four Append calls write into one builder, so labels appear in left, top, right,
            // bottom order. Left 2 and bottom 5 give 左Key下Key, and all-zero keys give an empty
            // string.
            StringBuilder leftString = sb.Append(this.leftKey > 0 ? "左Key" : "");
            StringBuilder topString = sb.Append(this.topKey > 0 ? "上Key" : "");
            StringBuilder rightString = sb.Append(this.rightKey > 0 ? "右Key" : "");
            StringBuilder bottomString = sb.Append(this.bottomKey > 0 ? "下Key" : "");

            return sb.ToString();
        }
    }
}
