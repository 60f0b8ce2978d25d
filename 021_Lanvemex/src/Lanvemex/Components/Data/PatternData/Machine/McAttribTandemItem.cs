/*
 * Holds one coupling option of a tandem machine: an id, a coupling width and the needle bed area
 * that goes with it. The tandem attribute object fills a list of these from its database rows,
 * then looks up the area by matching the chosen coupling width against CouplingWidth.
 */
namespace Lanvemex.Components.Data.PatternData.Machine
{
    public class McAttribTandemItem : IMcAttribTandemItem
    {

        //******************************************************************************************
        // Data
        //******************************************************************************************

        #region Data
       
        private int couplngID;
        /// <summary>
        /// The tandem loader reads this from a floating-point column and casts it to int, which
        /// truncates, so 12.7 arrives as 12.
        /// </summary>
        private int couplngWidth;
        private double needleBedArea;

        #endregion

        //******************************************************************************************
        // Constructors
        //******************************************************************************************

        public McAttribTandemItem()
        { }

        //******************************************************************************************
        // Public
        //******************************************************************************************
        public int CouplingId
        {
            get { return this.couplngID; }
            set { couplngID = value; }
        }


        public int CouplingWidth
        {
            get { return this.couplngWidth; }
            set { couplngWidth = value; }
        }

        public double NeedleBedArea
        {
            get { return this.needleBedArea; }
            set { needleBedArea = value; }
        }


    }
}
