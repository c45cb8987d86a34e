/*
 * Serves a fixed table of 355 strings, each stored as a UTF-8 byte range inside one shared byte
 * array and turned into a string only on its first request. The array is produced by aow.bYY from
 * ɘ.fmK when the type initializes. Each accessor pairs a fixed cache slot with a fixed offset and
 * length. On a miss it calls Decode, which writes the result into that slot, so later calls return
 * the same string object without decoding again. The accessors share only the static data and
 * cache arrays and need no particular call order.
 */
using System.Runtime.InteropServices;
using System.Text;
using aov;
using ant;
using azv;
using baq;

namespace aou {
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal partial class atu {
        /// <summary>
        /// Built once by the static field initializer, before any accessor can run. The highest end
        /// position any accessor requests is 12691 (DV: 12676 + 15), so the array needs at least
        /// that many bytes. Otherwise Encoding.GetString throws ArgumentOutOfRangeException for
        /// ranges past its end. If aow.bYY throws here, the first use of atu fails with a
        /// TypeInitializationException instead.
        /// </summary>
        internal static byte[] data = aow.bYY(ɘ.fmK);
        /// <summary>
        /// One slot per accessor, indices 0 through 354. A null slot means the string has not been
        /// decoded yet, and nothing in this class clears a slot once it is written. The length must
        /// stay at least one more than the highest index used below. An accessor added at index 355
        /// without growing this array would throw IndexOutOfRangeException on its first call.
        /// </summary>
        internal static string[] cache = new string[355];

        /// <summary>
        /// Converts bytes offset through offset + length - 1 of data into a string and stores it in
        /// cache[index] before returning it, so the caller's null-coalescing check finds it next
        /// time. It never reads the cache itself, so a second call for the same index decodes again
        /// and replaces the slot. The length counts bytes, not characters. For example, three bytes
        /// forming one three-byte UTF-8 sequence yield a single char.
        /// </summary>
        private static string Decode(int index, int offset, int length) {
            // Encoding.UTF8 replaces malformed sequences with U+FFFD rather than throwing.
            // GetString does throw if offset or length is negative or if the range runs past
            // data.Length.
            var text = Encoding.UTF8.GetString(data, offset, length);
            // Writing the slot before returning means the string a caller receives is the same
            // object later calls read back. If two threads miss on the same slot at once, both
            // decode the same bytes and each stores an equal string; the later write replaces the
            // earlier one.
            cache[index] = text;
            return text;
        }

        /// <summary>
        /// Every accessor follows this pattern: return the cached slot if it is set, otherwise
        /// decode the slot's fixed byte range once. Slot 0 starts at offset 0 and spans 142 bytes,
        /// covering bytes 0 to 141.
        /// </summary>
        public static string A() => cache[0] ?? Decode(0, 0, 142);
        /// <summary>
        /// Regions sit back to back. This one starts at 142 (0 + 142, the end of A's range) and
        /// ends just before 239 (142 + 97), where B begins.
        /// </summary>
        public static string a() => cache[1] ?? Decode(1, 142, 97);
        public static string B() => cache[2] ?? Decode(2, 239, 102);
        public static string b() => cache[3] ?? Decode(3, 341, 5);
        public static string C() => cache[4] ?? Decode(4, 346, 20);
        /// <summary>
        /// Zero-length region. Offset 366 is the end of C's range (346 + 20), and D also starts at
        /// 366. Decode returns an empty string, which is not null, so the slot counts as filled and
        /// the ?? check skips decoding on later calls.
        /// </summary>
        public static string c() => cache[5] ?? Decode(5, 366, 0);
        /// <summary>
        /// A one-byte region like this decodes to a single char when the byte is below 0x80. A lone
        /// byte of 0x80 or above is not a complete UTF-8 sequence and comes back as U+FFFD.
        /// </summary>
        public static string D() => cache[6] ?? Decode(6, 366, 1);
        public static string d() => cache[7] ?? Decode(7, 367, 1);
        public static string E() => cache[8] ?? Decode(8, 368, 26);
        public static string e() => cache[9] ?? Decode(9, 394, 34);
        public static string F() => cache[10] ?? Decode(10, 428, 32);
        public static string f() => cache[11] ?? Decode(11, 460, 29);
        public static string G() => cache[12] ?? Decode(12, 489, 41);
        public static string g() => cache[13] ?? Decode(13, 530, 5);
        public static string H() => cache[14] ?? Decode(14, 535, 8);
        public static string h() => cache[15] ?? Decode(15, 543, 5);
        public static string I() => cache[16] ?? Decode(16, 548, 6);
        public static string i() => cache[17] ?? Decode(17, 554, 7);
        public static string J() => cache[18] ?? Decode(18, 561, 7);
        public static string j() => cache[19] ?? Decode(19, 568, 1);
        public static string K() => cache[20] ?? Decode(20, 569, 8);
        public static string k() => cache[21] ?? Decode(21, 577, 9);
        public static string L() => cache[22] ?? Decode(22, 586, 28);
        public static string l() => cache[23] ?? Decode(23, 614, 4);
        /// <summary>
        /// Five single-byte regions run in a row here, at offsets 618, 619, 620, 621 and 622, each
        /// starting one byte after the previous one.
        /// </summary>
        public static string M() => cache[24] ?? Decode(24, 618, 1);
        public static string m() => cache[25] ?? Decode(25, 619, 1);
        public static string N() => cache[26] ?? Decode(26, 620, 1);
        public static string n() => cache[27] ?? Decode(27, 621, 1);
        public static string O() => cache[28] ?? Decode(28, 622, 1);
        public static string o() => cache[29] ?? Decode(29, 623, 5);
        public static string P() => cache[30] ?? Decode(30, 628, 6);
        public static string p() => cache[31] ?? Decode(31, 634, 11);
        public static string Q() => cache[32] ?? Decode(32, 645, 8);
        public static string q() => cache[33] ?? Decode(33, 653, 18);
        public static string R() => cache[34] ?? Decode(34, 671, 15);
        public static string r() => cache[35] ?? Decode(35, 686, 17);
        public static string S() => cache[36] ?? Decode(36, 703, 3);
        public static string s() => cache[37] ?? Decode(37, 706, 7);
        public static string T() => cache[38] ?? Decode(38, 713, 4);
        public static string t() => cache[39] ?? Decode(39, 717, 2);
        public static string U() => cache[40] ?? Decode(40, 719, 2);
        public static string u() => cache[41] ?? Decode(41, 721, 3);
        public static string V() => cache[42] ?? Decode(42, 724, 3);
        public static string v() => cache[43] ?? Decode(43, 727, 3);
        public static string W() => cache[44] ?? Decode(44, 730, 4);
        public static string w() => cache[45] ?? Decode(45, 734, 4);
        public static string X() => cache[46] ?? Decode(46, 738, 4);
        public static string x() => cache[47] ?? Decode(47, 742, 5);
        public static string Y() => cache[48] ?? Decode(48, 747, 9);
        public static string y() => cache[49] ?? Decode(49, 756, 6);
        public static string Z() => cache[50] ?? Decode(50, 762, 4);
        public static string z() => cache[51] ?? Decode(51, 766, 4);
        /// <summary>
        /// From here the names take two-letter forms. Pairs such as aA and aa differ only by letter
        /// case, which C# treats as separate methods. The slot index and range, not the name,
        /// decide which bytes are read.
        /// </summary>
        public static string aA() => cache[52] ?? Decode(52, 770, 21);
        public static string aa() => cache[53] ?? Decode(53, 791, 7);
        public static string aB() => cache[54] ?? Decode(54, 798, 11);
        public static string ab() => cache[55] ?? Decode(55, 809, 11);
        public static string aC() => cache[56] ?? Decode(56, 820, 8);
        public static string ac() => cache[57] ?? Decode(57, 828, 15);
        public static string aD() => cache[58] ?? Decode(58, 843, 9);
        public static string ad() => cache[59] ?? Decode(59, 852, 1);
        public static string aE() => cache[60] ?? Decode(60, 853, 5);
        public static string ae() => cache[61] ?? Decode(61, 858, 7);
        public static string aF() => cache[62] ?? Decode(62, 865, 8);
        public static string af() => cache[63] ?? Decode(63, 873, 9);
        public static string aG() => cache[64] ?? Decode(64, 882, 10);
        public static string ag() => cache[65] ?? Decode(65, 892, 11);
        public static string aH() => cache[66] ?? Decode(66, 903, 12);
        public static string ah() => cache[67] ?? Decode(67, 915, 13);
        public static string aI() => cache[68] ?? Decode(68, 928, 14);
        public static string ai() => cache[69] ?? Decode(69, 942, 15);
        public static string aJ() => cache[70] ?? Decode(70, 957, 16);
        public static string aj() => cache[71] ?? Decode(71, 973, 17);
        public static string aK() => cache[72] ?? Decode(72, 990, 18);
        /// <summary>
        /// ak ends at 1012 (1008 + 4), and aL starts there. Only the offset and length arguments
        /// decide which bytes a slot covers.
        /// </summary>
        public static string ak() => cache[73] ?? Decode(73, 1008, 4);
        public static string aL() => cache[74] ?? Decode(74, 1012, 2);
        public static string al() => cache[75] ?? Decode(75, 1014, 10);
        public static string aM() => cache[76] ?? Decode(76, 1024, 19);
        public static string am() => cache[77] ?? Decode(77, 1043, 19);
        public static string aN() => cache[78] ?? Decode(78, 1062, 26);
        public static string an() => cache[79] ?? Decode(79, 1088, 5);
        public static string aO() => cache[80] ?? Decode(80, 1093, 8);
        public static string ao() => cache[81] ?? Decode(81, 1101, 1);
        public static string aP() => cache[82] ?? Decode(82, 1102, 4);
        public static string ap() => cache[83] ?? Decode(83, 1106, 9);
        public static string aQ() => cache[84] ?? Decode(84, 1115, 2);
        public static string aq() => cache[85] ?? Decode(85, 1117, 2);
        public static string aR() => cache[86] ?? Decode(86, 1119, 3);
        public static string ar() => cache[87] ?? Decode(87, 1122, 2);
        public static string aS() => cache[88] ?? Decode(88, 1124, 3);
        /// <summary>
        /// The @ prefix lets the C# keyword as serve as this method's name, so callers write
        /// atu.@as(). It reads a single byte at offset 1127.
        /// </summary>
        public static string @as() => cache[89] ?? Decode(89, 1127, 1);
        public static string aT() => cache[90] ?? Decode(90, 1128, 4);
        public static string at() => cache[91] ?? Decode(91, 1132, 2);
        public static string aU() => cache[92] ?? Decode(92, 1134, 2);
        public static string au() => cache[93] ?? Decode(93, 1136, 2);
        public static string aV() => cache[94] ?? Decode(94, 1138, 2);
        public static string av() => cache[95] ?? Decode(95, 1140, 2);
        public static string aW() => cache[96] ?? Decode(96, 1142, 10);
        public static string aw() => cache[97] ?? Decode(97, 1152, 38);
        public static string aX() => cache[98] ?? Decode(98, 1190, 5);
        public static string ax() => cache[99] ?? Decode(99, 1195, 2);
        public static string aY() => cache[100] ?? Decode(100, 1197, 12);
        /// <summary>
        /// ay spans 97 bytes, 1209 through 1305. The next region, aZ, starts at 1306 = 1209 + 97.
        /// </summary>
        public static string ay() => cache[101] ?? Decode(101, 1209, 97);
        public static string aZ() => cache[102] ?? Decode(102, 1306, 6);
        public static string az() => cache[103] ?? Decode(103, 1312, 4);
        public static string BA() => cache[104] ?? Decode(104, 1316, 40);
        public static string Ba() => cache[105] ?? Decode(105, 1356, 39);
        public static string BB() => cache[106] ?? Decode(106, 1395, 5);
        public static string Bb() => cache[107] ?? Decode(107, 1400, 5);
        public static string BC() => cache[108] ?? Decode(108, 1405, 6);
        public static string Bc() => cache[109] ?? Decode(109, 1411, 3);
        public static string BD() => cache[110] ?? Decode(110, 1414, 2);
        public static string Bd() => cache[111] ?? Decode(111, 1416, 1);
        public static string BE() => cache[112] ?? Decode(112, 1417, 8);
        public static string Be() => cache[113] ?? Decode(113, 1425, 1);
        public static string BF() => cache[114] ?? Decode(114, 1426, 23);
        public static string Bf() => cache[115] ?? Decode(115, 1449, 7);
        public static string BG() => cache[116] ?? Decode(116, 1456, 6);
        public static string Bg() => cache[117] ?? Decode(117, 1462, 1);
        public static string BH() => cache[118] ?? Decode(118, 1463, 1);
        public static string Bh() => cache[119] ?? Decode(119, 1464, 1);
        public static string BI() => cache[120] ?? Decode(120, 1465, 1);
        public static string Bi() => cache[121] ?? Decode(121, 1466, 2);
        public static string BJ() => cache[122] ?? Decode(122, 1468, 1);
        public static string Bj() => cache[123] ?? Decode(123, 1469, 1);
        public static string BK() => cache[124] ?? Decode(124, 1470, 1);
        public static string Bk() => cache[125] ?? Decode(125, 1471, 1);
        public static string BL() => cache[126] ?? Decode(126, 1472, 4);
        public static string Bl() => cache[127] ?? Decode(127, 1476, 10);
        /// <summary>
        /// Six single-byte regions follow at offsets 1486 through 1491. The run ends where BP
        /// begins at 1492 = 1491 + 1.
        /// </summary>
        public static string BM() => cache[128] ?? Decode(128, 1486, 1);
        public static string Bm() => cache[129] ?? Decode(129, 1487, 1);
        public static string BN() => cache[130] ?? Decode(130, 1488, 1);
        public static string Bn() => cache[131] ?? Decode(131, 1489, 1);
        public static string BO() => cache[132] ?? Decode(132, 1490, 1);
        public static string Bo() => cache[133] ?? Decode(133, 1491, 1);
        public static string BP() => cache[134] ?? Decode(134, 1492, 12);
        public static string Bp() => cache[135] ?? Decode(135, 1504, 51);
        public static string BQ() => cache[136] ?? Decode(136, 1555, 12);
        public static string Bq() => cache[137] ?? Decode(137, 1567, 50);
        public static string BR() => cache[138] ?? Decode(138, 1617, 5);
        public static string Br() => cache[139] ?? Decode(139, 1622, 10);
        public static string BS() => cache[140] ?? Decode(140, 1632, 4);
        public static string Bs() => cache[141] ?? Decode(141, 1636, 6);
        public static string BT() => cache[142] ?? Decode(142, 1642, 19);
        public static string Bt() => cache[143] ?? Decode(143, 1661, 1);
        public static string BU() => cache[144] ?? Decode(144, 1662, 1);
        public static string Bu() => cache[145] ?? Decode(145, 1663, 2);
        public static string BV() => cache[146] ?? Decode(146, 1665, 1);
        public static string Bv() => cache[147] ?? Decode(147, 1666, 4);
        public static string BW() => cache[148] ?? Decode(148, 1670, 17);
        public static string Bw() => cache[149] ?? Decode(149, 1687, 6);
        public static string BX() => cache[150] ?? Decode(150, 1693, 5);
        public static string Bx() => cache[151] ?? Decode(151, 1698, 2);
        public static string BY() => cache[152] ?? Decode(152, 1700, 6);
        public static string By() => cache[153] ?? Decode(153, 1706, 4);
        public static string BZ() => cache[154] ?? Decode(154, 1710, 6);
        public static string Bz() => cache[155] ?? Decode(155, 1716, 5);
        public static string bA() => cache[156] ?? Decode(156, 1721, 2);
        public static string ba() => cache[157] ?? Decode(157, 1723, 2);
        public static string bB() => cache[158] ?? Decode(158, 1725, 2);
        public static string bb() => cache[159] ?? Decode(159, 1727, 2);
        public static string bC() => cache[160] ?? Decode(160, 1729, 7);
        public static string bc() => cache[161] ?? Decode(161, 1736, 11);
        public static string bD() => cache[162] ?? Decode(162, 1747, 10);
        public static string bd() => cache[163] ?? Decode(163, 1757, 10);
        public static string bE() => cache[164] ?? Decode(164, 1767, 63);
        public static string be() => cache[165] ?? Decode(165, 1830, 58);
        public static string bF() => cache[166] ?? Decode(166, 1888, 50);
        public static string bf() => cache[167] ?? Decode(167, 1938, 5);
        public static string bG() => cache[168] ?? Decode(168, 1943, 34);
        public static string bg() => cache[169] ?? Decode(169, 1977, 74);
        /// <summary>
        /// bH spans 209 bytes, 2051 through 2259. bh starts right after it at 2260 = 2051 + 209 and
        /// takes 3 bytes.
        /// </summary>
        public static string bH() => cache[170] ?? Decode(170, 2051, 209);
        public static string bh() => cache[171] ?? Decode(171, 2260, 3);
        public static string bI() => cache[172] ?? Decode(172, 2263, 114);
        public static string bi() => cache[173] ?? Decode(173, 2377, 12);
        public static string bJ() => cache[174] ?? Decode(174, 2389, 40);
        public static string bj() => cache[175] ?? Decode(175, 2429, 12);
        public static string bK() => cache[176] ?? Decode(176, 2441, 5);
        public static string bk() => cache[177] ?? Decode(177, 2446, 2);
        public static string bL() => cache[178] ?? Decode(178, 2448, 2);
        public static string bl() => cache[179] ?? Decode(179, 2450, 7);
        public static string bM() => cache[180] ?? Decode(180, 2457, 120);
        public static string bm() => cache[181] ?? Decode(181, 2577, 3);
        public static string bN() => cache[182] ?? Decode(182, 2580, 40);
        public static string bn() => cache[183] ?? Decode(183, 2620, 18);
        public static string bO() => cache[184] ?? Decode(184, 2638, 27);
        public static string bo() => cache[185] ?? Decode(185, 2665, 11);
        public static string bP() => cache[186] ?? Decode(186, 2676, 39);
        public static string bp() => cache[187] ?? Decode(187, 2715, 21);
        public static string bQ() => cache[188] ?? Decode(188, 2736, 57);
        public static string bq() => cache[189] ?? Decode(189, 2793, 38);
        public static string bR() => cache[190] ?? Decode(190, 2831, 6);
        public static string br() => cache[191] ?? Decode(191, 2837, 63);
        public static string bS() => cache[192] ?? Decode(192, 2900, 46);
        public static string bs() => cache[193] ?? Decode(193, 2946, 108);
        public static string bT() => cache[194] ?? Decode(194, 3054, 24);
        public static string bt() => cache[195] ?? Decode(195, 3078, 45);
        public static string bU() => cache[196] ?? Decode(196, 3123, 45);
        public static string bu() => cache[197] ?? Decode(197, 3168, 80);
        public static string bV() => cache[198] ?? Decode(198, 3248, 60);
        public static string bv() => cache[199] ?? Decode(199, 3308, 43);
        public static string bW() => cache[200] ?? Decode(200, 3351, 114);
        public static string bw() => cache[201] ?? Decode(201, 3465, 103);
        public static string bX() => cache[202] ?? Decode(202, 3568, 17);
        public static string bx() => cache[203] ?? Decode(203, 3585, 7);
        public static string bY() => cache[204] ?? Decode(204, 3592, 54);
        public static string by() => cache[205] ?? Decode(205, 3646, 59);
        /// <summary>
        /// bZ covers 171 bytes starting at 3705. It ends before 3876, where bz begins (3705 + 171).
        /// </summary>
        public static string bZ() => cache[206] ?? Decode(206, 3705, 171);
        public static string bz() => cache[207] ?? Decode(207, 3876, 6);
        /// <summary>
        /// After bz the uppercase prefix moves to C. The lowercase c names begin at slot 260 and
        /// the D names at slot 312, still alternating an uppercase and a lowercase name for
        /// consecutive slots.
        /// </summary>
        public static string CA() => cache[208] ?? Decode(208, 3882, 7);
        public static string Ca() => cache[209] ?? Decode(209, 3889, 123);
        public static string CB() => cache[210] ?? Decode(210, 4012, 3);
        public static string Cb() => cache[211] ?? Decode(211, 4015, 30);
        public static string CC() => cache[212] ?? Decode(212, 4045, 11);
        public static string Cc() => cache[213] ?? Decode(213, 4056, 58);
        public static string CD() => cache[214] ?? Decode(214, 4114, 15);
        public static string Cd() => cache[215] ?? Decode(215, 4129, 15);
        public static string CE() => cache[216] ?? Decode(216, 4144, 60);
        public static string Ce() => cache[217] ?? Decode(217, 4204, 11);
        public static string CF() => cache[218] ?? Decode(218, 4215, 93);
        public static string Cf() => cache[219] ?? Decode(219, 4308, 9);
        public static string CG() => cache[220] ?? Decode(220, 4317, 15);
        public static string Cg() => cache[221] ?? Decode(221, 4332, 6);
        public static string CH() => cache[222] ?? Decode(222, 4338, 1);
        public static string Ch() => cache[223] ?? Decode(223, 4339, 54);
        public static string CI() => cache[224] ?? Decode(224, 4393, 2);
        public static string Ci() => cache[225] ?? Decode(225, 4395, 44);
        public static string CJ() => cache[226] ?? Decode(226, 4439, 54);
        public static string Cj() => cache[227] ?? Decode(227, 4493, 30);
        public static string CK() => cache[228] ?? Decode(228, 4523, 115);
        public static string Ck() => cache[229] ?? Decode(229, 4638, 17);
        public static string CL() => cache[230] ?? Decode(230, 4655, 6);
        public static string Cl() => cache[231] ?? Decode(231, 4661, 6);
        public static string CM() => cache[232] ?? Decode(232, 4667, 4);
        public static string Cm() => cache[233] ?? Decode(233, 4671, 1);
        public static string CN() => cache[234] ?? Decode(234, 4672, 4);
        public static string Cn() => cache[235] ?? Decode(235, 4676, 1);
        public static string CO() => cache[236] ?? Decode(236, 4677, 4);
        public static string Co() => cache[237] ?? Decode(237, 4681, 1);
        public static string CP() => cache[238] ?? Decode(238, 4682, 1);
        public static string Cp() => cache[239] ?? Decode(239, 4683, 5);
        public static string CQ() => cache[240] ?? Decode(240, 4688, 5);
        public static string Cq() => cache[241] ?? Decode(241, 4693, 27);
        public static string CR() => cache[242] ?? Decode(242, 4720, 26);
        public static string Cr() => cache[243] ?? Decode(243, 4746, 14);
        public static string CS() => cache[244] ?? Decode(244, 4760, 21);
        public static string Cs() => cache[245] ?? Decode(245, 4781, 6);
        public static string CT() => cache[246] ?? Decode(246, 4787, 20);
        public static string Ct() => cache[247] ?? Decode(247, 4807, 9);
        public static string CU() => cache[248] ?? Decode(248, 4816, 10);
        public static string Cu() => cache[249] ?? Decode(249, 4826, 6);
        public static string CV() => cache[250] ?? Decode(250, 4832, 4);
        public static string Cv() => cache[251] ?? Decode(251, 4836, 17);
        public static string CW() => cache[252] ?? Decode(252, 4853, 6);
        public static string Cw() => cache[253] ?? Decode(253, 4859, 10);
        public static string CX() => cache[254] ?? Decode(254, 4869, 13);
        public static string Cx() => cache[255] ?? Decode(255, 4882, 4);
        public static string CY() => cache[256] ?? Decode(256, 4886, 5);
        public static string Cy() => cache[257] ?? Decode(257, 4891, 5);
        public static string CZ() => cache[258] ?? Decode(258, 4896, 17);
        public static string Cz() => cache[259] ?? Decode(259, 4913, 9);
        public static string cA() => cache[260] ?? Decode(260, 4922, 10);
        public static string ca() => cache[261] ?? Decode(261, 4932, 10);
        public static string cB() => cache[262] ?? Decode(262, 4942, 1);
        public static string cb() => cache[263] ?? Decode(263, 4943, 3);
        public static string cC() => cache[264] ?? Decode(264, 4946, 66);
        public static string cc() => cache[265] ?? Decode(265, 5012, 7);
        public static string cD() => cache[266] ?? Decode(266, 5019, 4);
        public static string cd() => cache[267] ?? Decode(267, 5023, 12);
        public static string cE() => cache[268] ?? Decode(268, 5035, 12);
        public static string ce() => cache[269] ?? Decode(269, 5047, 8);
        public static string cF() => cache[270] ?? Decode(270, 5055, 15);
        public static string cf() => cache[271] ?? Decode(271, 5070, 7);
        public static string cG() => cache[272] ?? Decode(272, 5077, 8);
        public static string cg() => cache[273] ?? Decode(273, 5085, 8);
        public static string cH() => cache[274] ?? Decode(274, 5093, 30);
        public static string ch() => cache[275] ?? Decode(275, 5123, 13);
        public static string cI() => cache[276] ?? Decode(276, 5136, 10);
        public static string ci() => cache[277] ?? Decode(277, 5146, 12);
        public static string cJ() => cache[278] ?? Decode(278, 5158, 15);
        public static string cj() => cache[279] ?? Decode(279, 5173, 35);
        public static string cK() => cache[280] ?? Decode(280, 5208, 28);
        public static string ck() => cache[281] ?? Decode(281, 5236, 7);
        public static string cL() => cache[282] ?? Decode(282, 5243, 5);
        /// <summary>
        /// cl spans 343 bytes, 5248 + 343 = 5591, which is exactly where cM starts.
        /// </summary>
        public static string cl() => cache[283] ?? Decode(283, 5248, 343);
        public static string cM() => cache[284] ?? Decode(284, 5591, 11);
        public static string cm() => cache[285] ?? Decode(285, 5602, 3);
        /// <summary>
        /// cN covers 282 bytes from 5605 and ends before 5887, where cn begins (5605 + 282).
        /// </summary>
        public static string cN() => cache[286] ?? Decode(286, 5605, 282);
        public static string cn() => cache[287] ?? Decode(287, 5887, 5);
        public static string cO() => cache[288] ?? Decode(288, 5892, 37);
        public static string co() => cache[289] ?? Decode(289, 5929, 3);
        public static string cP() => cache[290] ?? Decode(290, 5932, 132);
        public static string cp() => cache[291] ?? Decode(291, 6064, 5);
        public static string cQ() => cache[292] ?? Decode(292, 6069, 23);
        public static string cq() => cache[293] ?? Decode(293, 6092, 74);
        public static string cR() => cache[294] ?? Decode(294, 6166, 39);
        public static string cr() => cache[295] ?? Decode(295, 6205, 18);
        public static string cS() => cache[296] ?? Decode(296, 6223, 34);
        public static string cs() => cache[297] ?? Decode(297, 6257, 18);
        public static string cT() => cache[298] ?? Decode(298, 6275, 27);
        public static string ct() => cache[299] ?? Decode(299, 6302, 2);
        public static string cU() => cache[300] ?? Decode(300, 6304, 58);
        public static string cu() => cache[301] ?? Decode(301, 6362, 49);
        public static string cV() => cache[302] ?? Decode(302, 6411, 7);
        public static string cv() => cache[303] ?? Decode(303, 6418, 6);
        public static string cW() => cache[304] ?? Decode(304, 6424, 79);
        public static string cw() => cache[305] ?? Decode(305, 6503, 14);
        public static string cX() => cache[306] ?? Decode(306, 6517, 13);
        public static string cx() => cache[307] ?? Decode(307, 6530, 3);
        public static string cY() => cache[308] ?? Decode(308, 6533, 5);
        public static string cy() => cache[309] ?? Decode(309, 6538, 13);
        public static string cZ() => cache[310] ?? Decode(310, 6551, 17);
        public static string cz() => cache[311] ?? Decode(311, 6568, 17);
        public static string DA() => cache[312] ?? Decode(312, 6585, 18);
        public static string Da() => cache[313] ?? Decode(313, 6603, 20);
        public static string DB() => cache[314] ?? Decode(314, 6623, 11);
        public static string Db() => cache[315] ?? Decode(315, 6634, 6);
        public static string DC() => cache[316] ?? Decode(316, 6640, 21);
        public static string Dc() => cache[317] ?? Decode(317, 6661, 16);
        public static string DD() => cache[318] ?? Decode(318, 6677, 16);
        public static string Dd() => cache[319] ?? Decode(319, 6693, 23);
        public static string DE() => cache[320] ?? Decode(320, 6716, 39);
        public static string De() => cache[321] ?? Decode(321, 6755, 5);
        public static string DF() => cache[322] ?? Decode(322, 6760, 20);
        public static string Df() => cache[323] ?? Decode(323, 6780, 15);
        public static string DG() => cache[324] ?? Decode(324, 6795, 37);
        public static string Dg() => cache[325] ?? Decode(325, 6832, 6);
        public static string DH() => cache[326] ?? Decode(326, 6838, 21);
        public static string Dh() => cache[327] ?? Decode(327, 6859, 16);
        public static string DI() => cache[328] ?? Decode(328, 6875, 24);
        public static string Di() => cache[329] ?? Decode(329, 6899, 21);
        public static string DJ() => cache[330] ?? Decode(330, 6920, 9);
        public static string Dj() => cache[331] ?? Decode(331, 6929, 82);
        public static string DK() => cache[332] ?? Decode(332, 7011, 20);
        public static string Dk() => cache[333] ?? Decode(333, 7031, 8);
        public static string DL() => cache[334] ?? Decode(334, 7039, 19);
        public static string Dl() => cache[335] ?? Decode(335, 7058, 15);
        public static string DM() => cache[336] ?? Decode(336, 7073, 60);
        /// <summary>
        /// Dm covers 1783 bytes, and 7133 + 1783 = 8916 is where DN starts. Its first call decodes
        /// the whole range at once. After that the slot holds the string for as long as the type
        /// stays loaded.
        /// </summary>
        public static string Dm() => cache[337] ?? Decode(337, 7133, 1783);
        public static string DN() => cache[338] ?? Decode(338, 8916, 34);
        public static string Dn() => cache[339] ?? Decode(339, 8950, 20);
        public static string DO() => cache[340] ?? Decode(340, 8970, 15);
        public static string Do() => cache[341] ?? Decode(341, 8985, 37);
        public static string DP() => cache[342] ?? Decode(342, 9022, 9);
        public static string Dp() => cache[343] ?? Decode(343, 9031, 4);
        public static string DQ() => cache[344] ?? Decode(344, 9035, 24);
        public static string Dq() => cache[345] ?? Decode(345, 9059, 141);
        public static string DR() => cache[346] ?? Decode(346, 9200, 125);
        /// <summary>
        /// Dr is the longest region in the table at 1871 bytes, running from 9325 through 11195. DS
        /// starts at 11196 = 9325 + 1871.
        /// </summary>
        public static string Dr() => cache[347] ?? Decode(347, 9325, 1871);
        public static string DS() => cache[348] ?? Decode(348, 11196, 84);
        /// <summary>
        /// Ds spans 1312 bytes, 11280 + 1312 = 12592, where DT begins.
        /// </summary>
        public static string Ds() => cache[349] ?? Decode(349, 11280, 1312);
        public static string DT() => cache[350] ?? Decode(350, 12592, 17);
        public static string Dt() => cache[351] ?? Decode(351, 12609, 53);
        public static string DU() => cache[352] ?? Decode(352, 12662, 10);
        public static string Du() => cache[353] ?? Decode(353, 12672, 4);
        /// <summary>
        /// Slot 354 is the last index that fits in the 355-element cache. Its range ends at 12691
        /// (12676 + 15), the highest byte position any accessor reads, which sets the minimum
        /// length of data.
        /// </summary>
        public static string DV() => cache[354] ?? Decode(354, 12676, 15);
    }
}
