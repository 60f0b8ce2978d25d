namespace Lanvemex.Components.Data.Templates
{
    /// <summary>
    /// The resource values the basic-data template 78 reads its numbers, keys, kinds and texts from
    /// (<c>X.TelrozoTempMdlCsRes_...</c>, declared nowhere). The tree holds their values nowhere, so
    /// each is this tree's own plain default (0, false, an empty text or key), of the type its readers
    /// take.
    /// </summary>
    internal static class X
    {
        internal static readonly int TelrozoTempMdlCsRes_001 = 0;

        internal static readonly int TelrozoTempMdlCsRes_022 = 0;

        internal static readonly int TelrozoTempMdlCsRes_031 = 0;

        internal static readonly int TelrozoTempMdlCsRes_043 = 0;

        internal static readonly int TelrozoTempMdlCsRes_055 = 0;

        internal static readonly int TelrozoTempMdlCsRes_070 = 0;

        internal static readonly int TelrozoTempMdlCsRes_088 = 0;

        internal static readonly int TelrozoTempMdlCsRes_101 = 0;

        internal static readonly int TelrozoTempMdlCsRes_116 = 0;

        internal static readonly int TelrozoTempMdlCsRes_134 = 0;

        internal static readonly int TelrozoTempMdlCsRes_153 = 0;

        internal static readonly int TelrozoTempMdlCsRes_256 = 0;

        internal static readonly int TelrozoTempMdlCsRes_299 = 0;

        internal static readonly int TelrozoTempMdlCsRes_360 = 0;

        internal static readonly Key16 TelrozoTempMdlCsRes_428 = Key16.Empty;

        internal static readonly int TelrozoTempMdlCsRes_429 = 0;

        internal static readonly int TelrozoTempMdlCsRes_479 = 0;

        internal static readonly int TelrozoTempMdlCsRes_485 = 0;

        internal static readonly double TelrozoTempMdlCsRes_486 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_489 = 0;

        internal static readonly Key16 TelrozoTempMdlCsRes_495 = Key16.Empty;

        internal static readonly int TelrozoTempMdlCsRes_507 = 0;

        internal static readonly int TelrozoTempMdlCsRes_511 = 0;

        internal static readonly int TelrozoTempMdlCsRes_514 = 0;

        internal static readonly Key16 TelrozoTempMdlCsRes_583 = Key16.Empty;

        internal static readonly int TelrozoTempMdlCsRes_590 = 0;

        internal static readonly Key16 TelrozoTempMdlCsRes_593 = Key16.Empty;

        internal static readonly Key16 TelrozoTempMdlCsRes_599 = Key16.Empty;

        internal static readonly Key16 TelrozoTempMdlCsRes_602 = Key16.Empty;

        internal static readonly int TelrozoTempMdlCsRes_606 = 0;

        internal static readonly int TelrozoTempMdlCsRes_608 = 0;

        internal static readonly int TelrozoTempMdlCsRes_617 = 0;

        internal static readonly int TelrozoTempMdlCsRes_618 = 0;

        internal static readonly int TelrozoTempMdlCsRes_620 = 0;

        internal static readonly int TelrozoTempMdlCsRes_622 = 0;

        internal static readonly int TelrozoTempMdlCsRes_625 = 0;

        internal static readonly int TelrozoTempMdlCsRes_632 = 0;

        internal static readonly int TelrozoTempMdlCsRes_637 = 0;

        internal static readonly int TelrozoTempMdlCsRes_643 = 0;

        internal static readonly int TelrozoTempMdlCsRes_644 = 0;

        internal static readonly int TelrozoTempMdlCsRes_646 = 0;

        internal static readonly int TelrozoTempMdlCsRes_648 = 0;

        internal static readonly Key16 TelrozoTempMdlCsRes_649 = Key16.Empty;

        internal static readonly Key16 TelrozoTempMdlCsRes_656 = Key16.Empty;

        internal static readonly int TelrozoTempMdlCsRes_665 = 0;

        internal static readonly int TelrozoTempMdlCsRes_716 = 0;

        internal static readonly int TelrozoTempMdlCsRes_725 = 0;

        internal static readonly string TelrozoTempMdlCsRes_728 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_735 = 0;

        internal static readonly string TelrozoTempMdlCsRes_746 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_747 = 0;

        internal static readonly int TelrozoTempMdlCsRes_748 = 0;

        internal static readonly int TelrozoTempMdlCsRes_749 = 0;

        internal static readonly int TelrozoTempMdlCsRes_751 = 0;

        internal static readonly double TelrozoTempMdlCsRes_754 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_757 = 0;

        internal static readonly double TelrozoTempMdlCsRes_766 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_779 = 0;

        internal static readonly int TelrozoTempMdlCsRes_781 = 0;

        internal static readonly int TelrozoTempMdlCsRes_782 = 0;

        internal static readonly double TelrozoTempMdlCsRes_787 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_788 = 0;

        internal static readonly int TelrozoTempMdlCsRes_915 = 0;

        internal static readonly int TelrozoTempMdlCsRes_917 = 0;

        internal static readonly int TelrozoTempMdlCsRes_918 = 0;

        internal static readonly int TelrozoTempMdlCsRes_919 = 0;

        internal static readonly int TelrozoTempMdlCsRes_979 = 0;

        internal static readonly int TelrozoTempMdlCsRes_982 = 0;

        internal static readonly int TelrozoTempMdlCsRes_985 = 0;

        internal static readonly int TelrozoTempMdlCsRes_988 = 0;

        internal static readonly int TelrozoTempMdlCsRes_992 = 0;

        internal static readonly int TelrozoTempMdlCsRes_995 = 0;

        internal static readonly int TelrozoTempMdlCsRes_999 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1002 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1005 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1008 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1011 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1014 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1017 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1020 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1023 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1026 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1029 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1032 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1035 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1038 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1041 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1044 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1048 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1051 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1054 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1057 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1060 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1063 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1066 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1069 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1074 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1077 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1087 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1092 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1104 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1107 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1110 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1116 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1118 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1120 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1124 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1128 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1132 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1136 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1140 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1144 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1148 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1152 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1156 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1160 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1162 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1163 = string.Empty;

        internal static readonly double TelrozoTempMdlCsRes_1165 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1166 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1170 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1174 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1178 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1181 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1182 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1184 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1186 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1187 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1190 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1194 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1197 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1200 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1203 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1204 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1208 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1212 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1216 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1220 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1223 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1224 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1227 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1230 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1234 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1238 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1242 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1246 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1250 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1254 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1258 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1261 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1264 = 0;

        internal static readonly ushort TelrozoTempMdlCsRes_1268 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1288 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1291 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1305 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1309 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1313 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1317 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1325 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1333 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1337 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1340 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1344 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1348 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1352 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1356 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1364 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1372 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1376 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1379 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1381 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1382 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1385 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1386 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1389 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1393 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1395 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1399 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1403 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1407 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1411 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1415 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1419 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1422 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1425 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1429 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1433 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1437 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1441 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1445 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1449 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1453 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1456 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1459 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1463 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1467 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1471 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1475 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1479 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1483 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1486 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1489 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1493 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1497 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1501 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1505 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1509 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1513 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1517 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1520 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1523 = 0;

        internal static readonly ushort TelrozoTempMdlCsRes_1527 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1547 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1550 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1564 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1568 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1572 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1576 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1584 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1592 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1596 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1599 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1603 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1607 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1611 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1615 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1623 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1631 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1635 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1638 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1642 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1645 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1648 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1654 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1670 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1674 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1678 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1681 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1685 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1689 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1693 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1696 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1700 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1704 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1708 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1712 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1716 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1720 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1729 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1732 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1745 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1753 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1761 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1765 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1773 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1776 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1779 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1783 = 0;

        internal static readonly string TelrozoTempMdlCsRes_1787 = string.Empty;

        internal static readonly string TelrozoTempMdlCsRes_1788 = string.Empty;

        internal static readonly int TelrozoTempMdlCsRes_1789 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1791 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1795 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1798 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1802 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1806 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1810 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1813 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1817 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1821 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1824 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1828 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1832 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1836 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1839 = 0;

        internal static readonly ushort TelrozoTempMdlCsRes_1843 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1863 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1866 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1880 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1884 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1888 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1892 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1900 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1908 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1912 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1916 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1920 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1924 = 0;

        internal static readonly double TelrozoTempMdlCsRes_1928 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_1936 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_1944 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1948 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1952 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1955 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1958 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1964 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1978 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1980 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1984 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1987 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1991 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1995 = 0;

        internal static readonly int TelrozoTempMdlCsRes_1999 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2002 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2006 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2010 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2013 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2017 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2021 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2025 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2028 = 0;

        internal static readonly ushort TelrozoTempMdlCsRes_2032 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2052 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2055 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2069 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2073 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2077 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2081 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2089 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2097 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2101 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2105 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2109 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2113 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2117 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2125 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2133 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2137 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2141 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2145 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2148 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2149 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2152 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2153 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2156 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2160 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2164 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2166 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2170 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2174 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2178 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2182 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2186 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2190 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2193 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2197 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2201 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2205 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2209 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2213 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2217 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2220 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2224 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2228 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2232 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2236 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2240 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2243 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2247 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2251 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2255 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2259 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2263 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2267 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2270 = 0;

        internal static readonly ushort TelrozoTempMdlCsRes_2274 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2294 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2297 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2311 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2315 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2319 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2323 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2331 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2339 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2343 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2347 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2351 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2355 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2359 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2367 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2375 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2379 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2383 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2386 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2389 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2395 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2409 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2411 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2415 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2418 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2422 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2426 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2430 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2433 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2437 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2441 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2444 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2448 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2452 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2456 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2469 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2472 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2483 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2487 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2491 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2495 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2503 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2511 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2515 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2519 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2523 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2527 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2531 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2539 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2547 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2551 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2555 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2559 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2562 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2563 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2566 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2567 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2570 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2574 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2578 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2581 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2585 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2589 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2593 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2596 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2600 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2604 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2607 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2611 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2615 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2619 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2622 = 0;

        internal static readonly ushort TelrozoTempMdlCsRes_2626 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2757 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2760 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2774 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2778 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2782 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2786 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2794 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2802 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2806 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2810 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2814 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2818 = 0;

        internal static readonly double TelrozoTempMdlCsRes_2822 = 0.0;

        internal static readonly double TelrozoTempMdlCsRes_2830 = 0.0;

        internal static readonly int TelrozoTempMdlCsRes_2834 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2838 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2842 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2846 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2850 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2854 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2858 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2862 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2866 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2870 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2874 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2878 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2882 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2886 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2890 = 0;

        internal static readonly int TelrozoTempMdlCsRes_2894 = 0;
    }
}
