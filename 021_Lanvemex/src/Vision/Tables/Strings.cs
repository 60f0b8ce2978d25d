namespace Vision.Tables
{
    /// <summary>
    /// The default descriptions of the tables' items.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// The description of a new colour item: its colour is chosen automatically.
        /// </summary>
        public static string vision_FED_FED_EDS_AutomaticColor4319
        {
            get { return "Automatic color"; }
        }

        /// <summary>
        /// The description of a new colour assignment: the colour already assigned is kept.
        /// </summary>
        public static string vision_FED_FED_EDS_KeepExistingColor2886
        {
            get { return "Keep existing color"; }
        }
        /// <summary>
        /// The name of the colour table's transparent flat colour preset.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor55818
        {
            get { return "Transparent"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 1.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor155845
        {
            get { return "Flat color 1"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 2.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor255868
        {
            get { return "Flat color 2"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 3.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor355909
        {
            get { return "Flat color 3"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 4.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor455952
        {
            get { return "Flat color 4"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 5.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor555999
        {
            get { return "Flat color 5"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 6.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor656044
        {
            get { return "Flat color 6"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 7.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor756077
        {
            get { return "Flat color 7"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 8.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor856126
        {
            get { return "Flat color 8"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 9.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor956169
        {
            get { return "Flat color 9"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 10.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1056230
        {
            get { return "Flat color 10"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 11.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1156275
        {
            get { return "Flat color 11"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 12.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1256314
        {
            get { return "Flat color 12"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 13.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1356375
        {
            get { return "Flat color 13"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 14.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1456418
        {
            get { return "Flat color 14"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 15.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1556461
        {
            get { return "Flat color 15"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 16.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1656504
        {
            get { return "Flat color 16"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 17.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1756551
        {
            get { return "Flat color 17"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 18.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1856586
        {
            get { return "Flat color 18"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 19.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor1956635
        {
            get { return "Flat color 19"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 20.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor2056686
        {
            get { return "Flat color 20"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 21.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor2156729
        {
            get { return "Flat color 21"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 22.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor2256790
        {
            get { return "Flat color 22"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 23.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor2356833
        {
            get { return "Flat color 23"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 24.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor2456918
        {
            get { return "Flat color 24"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 25.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor2556967
        {
            get { return "Flat color 25"; }
        }

        /// <summary>
        /// The name of the colour table's flat colour preset 26.
        /// </summary>
        public static string vision_FED_FED_EDS_IxdaviaFlatColor2657012
        {
            get { return "Flat color 26"; }
        }
    }
}
