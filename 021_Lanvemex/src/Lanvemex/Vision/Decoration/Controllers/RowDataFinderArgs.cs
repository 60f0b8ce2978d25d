/*
 * Holds the inputs of a row-data lookup, namely the control data, its kind and an inversion
 * switch, together with slots for the result rows and a default-row flag. Unlike the search
 * argument classes, it does not derive from SearchArgsBase and has no result bit arrays.
 */
using System.Collections.Generic;

using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Decoration.Controllers
{
    sealed class RowDataFinderArgs
    {
        private IControlDataBase controlData;
        private bool isInvers;
        ControlDataKind kind;
        /// <summary>
        /// This is false by default and changes only when a caller writes IsFoundInDefaultRow.
        /// </summary>
        bool isFoundInDefaultRow;
        /// <summary>
        /// This is null until assigned, so a caller has to set a list before adding rows to it.
        /// </summary>
        List<IRowData> resultRows;

        public RowDataFinderArgs()
        {
        }

        public IControlDataBase ControlData
        {
            get
            {
                return controlData;
            }

            set
            {
                controlData = value;
            }
        }

        public bool IsInvers
        {
            get
            {
                return isInvers;
            }

            set
            {
                isInvers = value;
            }
        }

        public ControlDataKind Kind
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

        public bool IsFoundInDefaultRow
        {
            get
            {
                return isFoundInDefaultRow;
            }

            set
            {
                isFoundInDefaultRow = value;
            }
        }

        public List<IRowData> ResultRows
        {
            get
            {
                return resultRows;
            }

            set
            {
                resultRows = value;
            }
        }

    }
}
