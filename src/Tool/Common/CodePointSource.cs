namespace Tool.Common
{
    /// <summary>
    /// TextCache 各项的数字序列（每项按 TextCache 中各自的偏移与除数还原）；无人读取的项为空
    /// </summary>
    internal class CodePointSource
    {
        private static readonly int[] None = new int[0];

        internal int[] Wj() => new[] { 189245, 346526, 181785, 276513, 180142, 237425, 234745, 233381, 273084, 247451, 189180, 314304, 331207, 219045, 587658, 317437, 189180, 237715, 237236, 234318 };
        internal int[] Uq() => new[] { 592, 501, 582, 528, 521, 592, 321, 186, 490, 502, 553, 497, 566, 548, 184 };
        internal int[] Nd() => new[] { 68, 105, 40, 112, 122, 109, 110, 69, 42, 131, 58, 133, 42, 131, 57, 133, 70, 131, 56, 133, 68, 55, 105, 70 };
        internal int[] Ej() => new[] { 800, 630, 1291, 1466, 1319, 1589, 827 };
        internal int[] Fi() => new[] { 537, 1329, 1138, 1103, 538, 1036, 1121, 499, 465, 712, 667, 1021, 1094, 523, 1366, 1047, 1377, 578, 1401, 1073, 477, 713, 537, 463, 719, 700, 1164, 1295, 1299, 1261, 1293, 722, 664, 540, 542, 480 };
        internal int[] At() => new[] { 195, 481, 412, 399, 194, 373, 408, 177, 166, 259, 238, 370, 396, 188, 496, 377, 498, 208, 508, 387, 170, 260, 195, 168, 259, 252, 422, 470, 469, 454, 466, 258, 238, 193, 196, 170 };
        internal int[] Gc() => new[] { 367, 371, 369, 190, 236, 171, 255, 138, 241, 252, 500, 372, 484, 196, 193, 184, 372, 481, 198, 409, 374 };
        internal int[] Mx() => new[] { 1329, 1296, 1617, 599, 1415, 1364, 1631, 1364, 827, 1282, 1330, 623, 1313, 603, 832, 1379, 1377, 1619, 1429, 768, 736, 632 };
        internal int[] Vr() => new[] { 838, 817, 777, 782, 699, 801, 332 };
        internal int[] Jw() => new[] { 558, 558, 762 };
        internal int[] Si() => new[] { 1350, 750, 1007, 1009, 2570, 2533, 1299 };
        internal int[] Gl() => new[] { 266, 380, 391, 256, 265, 388, 187, 257 };
        internal int[] Sw() => new[] { 1398, 1446, 924, 964, 1431, 672 };
        internal int[] We() => new[] { 371, 374, 463, 374, 447, 374, 470, 378 };
        internal int[] Iv() => new[] { 312, 175, 235, 238, 242, 221, 324, 234, 236, 322, 631, 310, 588, 506, 582, 536, 571, 589, 470, 499, 240, 222, 325, 311, 245, 587, 508, 583, 534, 572, 591, 319, 629, 312, 585, 592, 615, 552, 516, 469, 502, 242, 222, 324, 310, 245, 585, 589, 615, 553, 517, 320 };
        internal int[] Eb() => new[] { 498, 896, 901, 933, 803, 923, 852, 909, 945, 750, 798, 379, 351, 518, 495, 390, 896, 903, 937, 805, 923, 856, 914, 945, 509 };
        internal int[] Uf() => new[] { 860, 1638, 1434, 1700, 1636, 1383, 1615, 1438, 1372, 1309, 1384, 668, 612, 896, 854, 672, 1643, 1435, 1703, 1637, 1378, 1608, 1431, 1380, 888 };
        internal int[] Xy() => new[] { 1103, 744, 2038, 2062, 1842, 2240, 1796, 2011, 1815, 1826, 748, 1679, 1785, 852, 763, 1143, 1101, 863, 1679, 905, 1129 };
        internal int[] Ou() => new[] { 2192, 2038, 2340, 1961 };
        internal int[] Oa() => new[] { 2666, 2355, 2634, 2457 };
        internal int[] Dj() => new[] { 2373, 2233, 2682, 2627, 2459, 2515, 2216, 2536 };
        internal int[] Hq() => new[] { 225, 227, 255, 222, 252, 235, 248, 256, 235, 246, 244 };
        internal int[] Xi() => new[] { 109, 121, 120, 126, 111, 120, 126 };
        internal int[] Bq() => None;
        internal int[] Tt() => None;
        internal int[] Jb() => None;
        internal int[] Lj() => None;
        internal int[] Ji() => None;
        internal int[] Bf() => None;
        internal int[] Lr() => None;
        internal int[] Cs() => None;
        internal int[] Ke() => None;
        internal int[] Mh() => None;
        internal int[] Ah() => None;
        internal int[] Iu() => None;
        internal int[] Aa() => None;
        internal int[] Eh() => None;
        internal int[] Hd() => None;
        internal int[] Gy() => None;
        internal int[] Nl() => None;
        internal int[] Nm() => None;
        internal int[] Yj() => None;
        internal int[] Wg() => new[] { 3429, 3819, 3798, 3674, 1942, 1607, 1605, 1665, 1702, 1848, 1570, 1632, 1553, 1635, 1549, 1665 };
        internal int[] Rc() => None;
        internal int[] Ib() => None;
        internal int[] Sr() => None;
        internal int[] Hp() => None;
        internal int[] Kg() => None;
        internal int[] Bk() => None;
        internal int[] Lh() => None;
        internal int[] Uu() => None;
        internal int[] Pl() => None;
        internal int[] Qb() => None;
        internal int[] Hb() => None;
        internal int[] Ed() => None;
        internal int[] Nw() => None;
        internal int[] Up() => None;
        internal int[] Vq() => None;
        internal int[] Gs() => None;
        internal int[] Fb() => None;
        internal int[] Et() => None;
        internal int[] Sq() => None;
        internal int[] Ha() => None;
        internal int[] Ae() => None;
        internal int[] Nc() => None;
        internal int[] Iy() => None;
        internal int[] Sg() => None;
        internal int[] Rd() => None;
        internal int[] Re() => None;
        internal int[] Ye() => None;
        internal int[] Qc() => None;
        internal int[] Pp() => None;
        internal int[] Ay() => None;
        internal int[] Ki() => None;
        internal int[] Zw() => None;
        internal int[] Yl() => None;
        internal int[] Zs() => None;
        internal int[] Ik() => None;
        internal int[] Mg() => None;
        internal int[] Cq() => None;
        internal int[] Yq() => None;
        internal int[] Ho() => None;
        internal int[] Xr() => None;
        internal int[] De() => None;
        internal int[] Ru() => None;
        internal int[] Rk() => None;
        internal int[] By() => None;
        internal int[] Qs() => None;
        internal int[] Dy() => new[] { 1238799, 2277541, 1453126, 1556559, 4049039 };
        internal int[] Jf() => new[] { 1649545, 1338802, 1609054, 1595920, 1443079, 1198833, 2204045, 1820468, 1559579, 1212951 };
        internal int[] Nx() => new[] { 2721660, 2208923, 1977953, 3636622, 6465350 };
        internal int[] Aj() => new[] { 1580894, 1494267, 1298758, 2387750, 4245033 };
    }

    /// <summary>
    /// KeyLoader 的数字序列；不含任何授权码
    /// </summary>
    internal static class CodeSource
    {
        internal static int[] Z1() => new int[0];
        internal static int[] Z2() => new int[0];
    }
}
