/*
 * Serves a fixed set of strings from one packed byte array. The static constructor reverses a
 * per-byte XOR over the whole array once. After that, each numbered accessor turns its own slice
 * into a string on first use and caches it. Every accessor, Text0 through Text434, passes its slot
 * index, a byte offset and a byte length to Decode. Decode reads that slice as UTF-8 and stores
 * the result in CachedStrings at that index, so later calls find the slot non-null and skip
 * decoding. The slices lie end to end in index order, each offset being the previous offset plus
 * the previous length, covering bytes 0 to 6609.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Localization
{
    /// <summary>
    /// Holds no instance state, so the type is used only through its static accessors and the two
    /// shared arrays. The accessors depend on three things agreeing. The slot index each one passes
    /// must equal the number in its name and stay below the 435 slots of CachedStrings. Each offset
    /// and length must match where its bytes sit in EncodedData. If two accessors shared one index,
    /// both would return whichever string was cached first.
    /// </summary>
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    internal class StringTable
    {
        /// <summary>
        /// Runs once per application domain, before the first access to any static member, so every
        /// accessor sees the array already restored. C# runs static field initializers before this
        /// body wherever the fields appear in the file. That is why EncodedData is already filled
        /// here even though it is declared at the end of the class.
        /// </summary>
        static StringTable()
        {
            // Walks every byte of the array in place, replacing the stored bytes with their
            // decoded form, so the masked form is gone after this loop. XOR undoes itself, so
            // running this loop a second time would mask the bytes again, and every accessor
            // decoding afterwards would get wrong text.
            for (int position = 0; position < StringTable.EncodedData.Length; position++)
            {
                // The mask depends on the position. The int expression is cast to byte, so only
                // the low eight bits of position ^ 170 count and the mask repeats every 256
                // positions. For example, position 0 uses 170, position 2 uses 168, and position
                // 300 (low byte 44) uses 44 ^ 170 = 134, the same as position 44. Bytes appended
                // to the table must be masked for the position they will occupy.
                StringTable.EncodedData[position] = (byte)(StringTable.EncodedData[position] ^ position ^ 170);
            }
        }

        /// <summary>
        /// Shared by every accessor: turns one slice into a string and records it, so the caller's
        /// null check hits the cache on the next call. Index, offset and length are not checked
        /// here. A slice running past the end of EncodedData makes Encoding.GetString throw
        /// ArgumentOutOfRangeException, and an index of 435 or more makes the store throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static string Decode(int index, int offset, int length)
        {
            // The length counts bytes, not characters. A character that takes two to four bytes in
            // UTF-8 makes the string shorter than the length passed in, so a slice never yields
            // more characters than bytes. A byte sequence that is not valid UTF-8 comes out as the
            // replacement character U+FFFD. A length of zero yields an empty string.
            string text = Encoding.UTF8.GetString(StringTable.EncodedData, offset, length);
            // Stores the string before returning it, with no lock. Two threads calling the same
            // accessor for the first time may both decode the slice, and the slot ends up holding
            // whichever of the two equal strings was written last. An empty string is non-null, so
            // it is cached like any other result.
            StringTable.CachedStrings[index] = text;
            // Returns the object just stored, so a first caller and later callers share one string
            // instance unless a concurrent first call replaced the slot in between.
            return text;
        }

        /// <summary>
        /// First slot and first slice: bytes 0 to 33, 34 bytes long, which puts the start of Text1
        /// at 34. On a repeat call slot 0 is non-null and Decode is skipped.
        /// </summary>
        public static string Text0()
        {
            return StringTable.CachedStrings[0] ?? StringTable.Decode(0, 0, 34);
        }

        /// <summary>
        /// Bytes 34 through 74. 34 plus 41 gives 75, where Text2 begins; this is how each offset is
        /// the running sum of the lengths before it.
        /// </summary>
        public static string Text1()
        {
            return StringTable.CachedStrings[1] ?? StringTable.Decode(1, 34, 41);
        }

        /// <summary>
        /// Covers 75 to 101, 27 bytes; the slice for Text3 starts at 102.
        /// </summary>
        public static string Text2()
        {
            return StringTable.CachedStrings[2] ?? StringTable.Decode(2, 75, 27);
        }

        /// <summary>
        /// One of the longer entries: 54 bytes from 102 to 155, followed by Text4 at 156.
        /// </summary>
        public static string Text3()
        {
            return StringTable.CachedStrings[3] ?? StringTable.Decode(3, 102, 54);
        }

        /// <summary>
        /// A 3-byte slice, 156 to 158, so the string holds at most three characters; Text5 follows
        /// at 159.
        /// </summary>
        public static string Text4()
        {
            return StringTable.CachedStrings[4] ?? StringTable.Decode(4, 156, 3);
        }

        /// <summary>
        /// Reads 159 to 187 and caches the result in slot 5; Text6 picks up at 188.
        /// </summary>
        public static string Text5()
        {
            return StringTable.CachedStrings[5] ?? StringTable.Decode(5, 159, 29);
        }

        /// <summary>
        /// 32 bytes from 188 to 219, ending one position before Text7 at 220.
        /// </summary>
        public static string Text6()
        {
            return StringTable.CachedStrings[6] ?? StringTable.Decode(6, 188, 32);
        }

        public static string Text7()
        {
            return StringTable.CachedStrings[7] ?? StringTable.Decode(7, 220, 28);
        }

        /// <summary>
        /// 25 bytes from 248 to 272. This slice crosses position 256, where the constructor's mask
        /// starts repeating the values it used from position 0.
        /// </summary>
        public static string Text8()
        {
            return StringTable.CachedStrings[8] ?? StringTable.Decode(8, 248, 25);
        }

        /// <summary>
        /// Seven bytes, 273 to 279, ending right before Text10 at 280.
        /// </summary>
        public static string Text9()
        {
            return StringTable.CachedStrings[9] ?? StringTable.Decode(9, 273, 7);
        }

        /// <summary>
        /// Slice 280 to 306. Slot 10 stays null until the first call, which is the only time these
        /// 27 bytes are decoded.
        /// </summary>
        public static string Text10()
        {
            return StringTable.CachedStrings[10] ?? StringTable.Decode(10, 280, 27);
        }

        /// <summary>
        /// 39 bytes from 307 up to 345, so Text12 begins at 346.
        /// </summary>
        public static string Text11()
        {
            return StringTable.CachedStrings[11] ?? StringTable.Decode(11, 307, 39);
        }

        /// <summary>
        /// Reads 346 through 364; the sum 346 + 19 = 365 is the offset Text13 uses.
        /// </summary>
        public static string Text12()
        {
            return StringTable.CachedStrings[12] ?? StringTable.Decode(12, 346, 19);
        }

        /// <summary>
        /// 24 bytes from 365 to 388; Text14 begins at 389.
        /// </summary>
        public static string Text13()
        {
            return StringTable.CachedStrings[13] ?? StringTable.Decode(13, 365, 24);
        }

        /// <summary>
        /// Eight bytes at 389 to 396, next to Text15 at 397.
        /// </summary>
        public static string Text14()
        {
            return StringTable.CachedStrings[14] ?? StringTable.Decode(14, 389, 8);
        }

        /// <summary>
        /// Ten bytes, 397 to 406; Text16 starts at 407.
        /// </summary>
        public static string Text15()
        {
            return StringTable.CachedStrings[15] ?? StringTable.Decode(15, 397, 10);
        }

        /// <summary>
        /// 25 bytes, 407 to 431. A change to this length would move the offsets of Text17 and every
        /// accessor after it.
        /// </summary>
        public static string Text16()
        {
            return StringTable.CachedStrings[16] ?? StringTable.Decode(16, 407, 25);
        }

        /// <summary>
        /// Only 3 bytes, 432 to 434, which still fill a slot of their own in CachedStrings.
        /// </summary>
        public static string Text17()
        {
            return StringTable.CachedStrings[17] ?? StringTable.Decode(17, 432, 3);
        }

        /// <summary>
        /// Five bytes from 435 to 439; Text19 continues at 440.
        /// </summary>
        public static string Text18()
        {
            return StringTable.CachedStrings[18] ?? StringTable.Decode(18, 435, 5);
        }

        /// <summary>
        /// Eleven bytes from 440 to 450; Text20 begins at 451.
        /// </summary>
        public static string Text19()
        {
            return StringTable.CachedStrings[19] ?? StringTable.Decode(19, 440, 11);
        }

        /// <summary>
        /// Bytes 451 to 455 in slot 20; the following accessor reads from 456.
        /// </summary>
        public static string Text20()
        {
            return StringTable.CachedStrings[20] ?? StringTable.Decode(20, 451, 5);
        }

        /// <summary>
        /// Eight bytes, 456 to 463; Text22 starts at 464.
        /// </summary>
        public static string Text21()
        {
            return StringTable.CachedStrings[21] ?? StringTable.Decode(21, 456, 8);
        }

        /// <summary>
        /// Seven bytes, 464 to 470, the same length as Text23, which follows at 471.
        /// </summary>
        public static string Text22()
        {
            return StringTable.CachedStrings[22] ?? StringTable.Decode(22, 464, 7);
        }

        /// <summary>
        /// Seven bytes from 471 to 477; Text24 begins at 478.
        /// </summary>
        public static string Text23()
        {
            return StringTable.CachedStrings[23] ?? StringTable.Decode(23, 471, 7);
        }

        /// <summary>
        /// Fifteen bytes from 478 to 492; Text25 starts at 493.
        /// </summary>
        public static string Text24()
        {
            return StringTable.CachedStrings[24] ?? StringTable.Decode(24, 478, 15);
        }

        /// <summary>
        /// Two bytes, 493 and 494, so the string has at most two characters.
        /// </summary>
        public static string Text25()
        {
            return StringTable.CachedStrings[25] ?? StringTable.Decode(25, 493, 2);
        }

        /// <summary>
        /// Bytes 495 to 499; slot 26 caches them after the first call.
        /// </summary>
        public static string Text26()
        {
            return StringTable.CachedStrings[26] ?? StringTable.Decode(26, 495, 5);
        }

        /// <summary>
        /// Eleven bytes, 500 to 510; Text28 starts at 511.
        /// </summary>
        public static string Text27()
        {
            return StringTable.CachedStrings[27] ?? StringTable.Decode(27, 500, 11);
        }

        /// <summary>
        /// Four bytes, 511 to 514, right before the one-byte slice of Text29.
        /// </summary>
        public static string Text28()
        {
            return StringTable.CachedStrings[28] ?? StringTable.Decode(28, 511, 4);
        }

        /// <summary>
        /// A single byte at 515, giving a one-character string; Text30 starts at 516.
        /// </summary>
        public static string Text29()
        {
            return StringTable.CachedStrings[29] ?? StringTable.Decode(29, 515, 1);
        }

        /// <summary>
        /// Seven bytes from 516 to 522; Text31 begins at 523.
        /// </summary>
        public static string Text30()
        {
            return StringTable.CachedStrings[30] ?? StringTable.Decode(30, 516, 7);
        }

        /// <summary>
        /// Three bytes from 523 to 525; Text32 is also three bytes.
        /// </summary>
        public static string Text31()
        {
            return StringTable.CachedStrings[31] ?? StringTable.Decode(31, 523, 3);
        }

        /// <summary>
        /// Three bytes, 526 to 528, the same size as the Text31 slice just before it.
        /// </summary>
        public static string Text32()
        {
            return StringTable.CachedStrings[32] ?? StringTable.Decode(32, 526, 3);
        }

        /// <summary>
        /// Fourteen bytes, 529 to 542; Text34 begins at 543.
        /// </summary>
        public static string Text33()
        {
            return StringTable.CachedStrings[33] ?? StringTable.Decode(33, 529, 14);
        }

        /// <summary>
        /// Reads 543 through 555, thirteen bytes, leaving 556 for Text35.
        /// </summary>
        public static string Text34()
        {
            return StringTable.CachedStrings[34] ?? StringTable.Decode(34, 543, 13);
        }

        /// <summary>
        /// Nine bytes from 556 to 564; Text36 starts at 565.
        /// </summary>
        public static string Text35()
        {
            return StringTable.CachedStrings[35] ?? StringTable.Decode(35, 556, 9);
        }

        /// <summary>
        /// Six bytes at 565 to 570; the next slice starts at 571.
        /// </summary>
        public static string Text36()
        {
            return StringTable.CachedStrings[36] ?? StringTable.Decode(36, 565, 6);
        }

        /// <summary>
        /// Five bytes, 571 to 575; Text38 reads two bytes from 576.
        /// </summary>
        public static string Text37()
        {
            return StringTable.CachedStrings[37] ?? StringTable.Decode(37, 571, 5);
        }

        /// <summary>
        /// Two bytes, 576 and 577, so at most two characters come back.
        /// </summary>
        public static string Text38()
        {
            return StringTable.CachedStrings[38] ?? StringTable.Decode(38, 576, 2);
        }

        /// <summary>
        /// Four bytes from 578 to 581; Text40 begins at 582.
        /// </summary>
        public static string Text39()
        {
            return StringTable.CachedStrings[39] ?? StringTable.Decode(39, 578, 4);
        }

        /// <summary>
        /// Twelve bytes from 582 to 593; Text41 follows at 594.
        /// </summary>
        public static string Text40()
        {
            return StringTable.CachedStrings[40] ?? StringTable.Decode(40, 582, 12);
        }

        /// <summary>
        /// Three bytes, 594 to 596; Text42 starts at 597.
        /// </summary>
        public static string Text41()
        {
            return StringTable.CachedStrings[41] ?? StringTable.Decode(41, 594, 3);
        }

        /// <summary>
        /// Sixteen bytes, 597 to 612; 597 + 16 = 613 is where Text43 reads.
        /// </summary>
        public static string Text42()
        {
            return StringTable.CachedStrings[42] ?? StringTable.Decode(42, 597, 16);
        }

        /// <summary>
        /// Eight bytes from 613 to 620; Text44 begins at 621.
        /// </summary>
        public static string Text43()
        {
            return StringTable.CachedStrings[43] ?? StringTable.Decode(43, 613, 8);
        }

        /// <summary>
        /// Ten bytes at 621 to 630, just before the 54-byte slice of Text45.
        /// </summary>
        public static string Text44()
        {
            return StringTable.CachedStrings[44] ?? StringTable.Decode(44, 621, 10);
        }

        /// <summary>
        /// 54 bytes from 631 to 684. A long slice costs one UTF-8 pass on first use and nothing
        /// after that.
        /// </summary>
        public static string Text45()
        {
            return StringTable.CachedStrings[45] ?? StringTable.Decode(45, 631, 54);
        }

        /// <summary>
        /// 34 bytes, 685 to 718; Text47 starts at 719.
        /// </summary>
        public static string Text46()
        {
            return StringTable.CachedStrings[46] ?? StringTable.Decode(46, 685, 34);
        }

        /// <summary>
        /// Five bytes, 719 to 723; Text48 starts at 724.
        /// </summary>
        public static string Text47()
        {
            return StringTable.CachedStrings[47] ?? StringTable.Decode(47, 719, 5);
        }

        /// <summary>
        /// Six bytes from 724 to 729; Text49 continues at 730.
        /// </summary>
        public static string Text48()
        {
            return StringTable.CachedStrings[48] ?? StringTable.Decode(48, 724, 6);
        }

        /// <summary>
        /// Ten bytes from 730 to 739, just before the 99-byte slice of Text50.
        /// </summary>
        public static string Text49()
        {
            return StringTable.CachedStrings[49] ?? StringTable.Decode(49, 730, 10);
        }

        /// <summary>
        /// The longest slice in the table at 99 bytes, 740 to 838; Text51 picks up at 839.
        /// </summary>
        public static string Text50()
        {
            return StringTable.CachedStrings[50] ?? StringTable.Decode(50, 740, 99);
        }

        /// <summary>
        /// Eight bytes, 839 to 846, ahead of the one-byte slice at 847.
        /// </summary>
        public static string Text51()
        {
            return StringTable.CachedStrings[51] ?? StringTable.Decode(51, 839, 8);
        }

        /// <summary>
        /// A one-byte slice at 847, so the string it returns has one character.
        /// </summary>
        public static string Text52()
        {
            return StringTable.CachedStrings[52] ?? StringTable.Decode(52, 847, 1);
        }

        /// <summary>
        /// Five bytes from 848 to 852; Text54 begins at 853.
        /// </summary>
        public static string Text53()
        {
            return StringTable.CachedStrings[53] ?? StringTable.Decode(53, 848, 5);
        }

        /// <summary>
        /// Four bytes, 853 to 856; Text55 reads from 857.
        /// </summary>
        public static string Text54()
        {
            return StringTable.CachedStrings[54] ?? StringTable.Decode(54, 853, 4);
        }

        /// <summary>
        /// 21 bytes from 857 to 877, matched in length by Text56 right after it.
        /// </summary>
        public static string Text55()
        {
            return StringTable.CachedStrings[55] ?? StringTable.Decode(55, 857, 21);
        }

        /// <summary>
        /// Bytes 878 to 898; Text57 starts at 899.
        /// </summary>
        public static string Text56()
        {
            return StringTable.CachedStrings[56] ?? StringTable.Decode(56, 878, 21);
        }

        /// <summary>
        /// Five bytes, 899 to 903; Text58 starts at 904.
        /// </summary>
        public static string Text57()
        {
            return StringTable.CachedStrings[57] ?? StringTable.Decode(57, 899, 5);
        }

        /// <summary>
        /// Eight bytes, 904 to 911, followed by Text59 at 912.
        /// </summary>
        public static string Text58()
        {
            return StringTable.CachedStrings[58] ?? StringTable.Decode(58, 904, 8);
        }

        /// <summary>
        /// Fifteen bytes from 912 to 926; Text60 begins at 927.
        /// </summary>
        public static string Text59()
        {
            return StringTable.CachedStrings[59] ?? StringTable.Decode(59, 912, 15);
        }

        /// <summary>
        /// Eight bytes from 927 to 934; the following accessor reads at 935.
        /// </summary>
        public static string Text60()
        {
            return StringTable.CachedStrings[60] ?? StringTable.Decode(60, 927, 8);
        }

        /// <summary>
        /// Three bytes, 935 to 937; Text62 starts at 938.
        /// </summary>
        public static string Text61()
        {
            return StringTable.CachedStrings[61] ?? StringTable.Decode(61, 935, 3);
        }

        /// <summary>
        /// Seven bytes, 938 to 944, stored in slot 62 once decoded.
        /// </summary>
        public static string Text62()
        {
            return StringTable.CachedStrings[62] ?? StringTable.Decode(62, 938, 7);
        }

        /// <summary>
        /// Four bytes from 945 to 948; Text64 begins at 949.
        /// </summary>
        public static string Text63()
        {
            return StringTable.CachedStrings[63] ?? StringTable.Decode(63, 945, 4);
        }

        /// <summary>
        /// 27 bytes from 949 to 975; Text65 begins at 976.
        /// </summary>
        public static string Text64()
        {
            return StringTable.CachedStrings[64] ?? StringTable.Decode(64, 949, 27);
        }

        /// <summary>
        /// 33 bytes, 976 to 1008; the next offset, 1009, equals 976 + 33.
        /// </summary>
        public static string Text65()
        {
            return StringTable.CachedStrings[65] ?? StringTable.Decode(65, 976, 33);
        }

        /// <summary>
        /// Fourteen bytes at 1009 to 1022; Text67 starts at 1023.
        /// </summary>
        public static string Text66()
        {
            return StringTable.CachedStrings[66] ?? StringTable.Decode(66, 1009, 14);
        }

        /// <summary>
        /// Five bytes, 1023 to 1027; Text68 is five bytes as well.
        /// </summary>
        public static string Text67()
        {
            return StringTable.CachedStrings[67] ?? StringTable.Decode(67, 1023, 5);
        }

        /// <summary>
        /// Five bytes from 1028 to 1032, just before the one-byte slice at 1033.
        /// </summary>
        public static string Text68()
        {
            return StringTable.CachedStrings[68] ?? StringTable.Decode(68, 1028, 5);
        }

        /// <summary>
        /// A single byte at position 1033. 1033 has low byte 9, so the constructor unmasked it with
        /// 9 ^ 170 = 163.
        /// </summary>
        public static string Text69()
        {
            return StringTable.CachedStrings[69] ?? StringTable.Decode(69, 1033, 1);
        }

        /// <summary>
        /// 36 bytes, 1034 to 1069; Text71 takes over at 1070.
        /// </summary>
        public static string Text70()
        {
            return StringTable.CachedStrings[70] ?? StringTable.Decode(70, 1034, 36);
        }

        /// <summary>
        /// Forty bytes from 1070 to 1109; Text72 begins at 1110.
        /// </summary>
        public static string Text71()
        {
            return StringTable.CachedStrings[71] ?? StringTable.Decode(71, 1070, 40);
        }

        /// <summary>
        /// Thirteen bytes from 1110 to 1122, ahead of the single byte Text73 reads at 1123.
        /// </summary>
        public static string Text72()
        {
            return StringTable.CachedStrings[72] ?? StringTable.Decode(72, 1110, 13);
        }

        /// <summary>
        /// One byte at 1123 makes a one-character string; Text74 begins at 1124.
        /// </summary>
        public static string Text73()
        {
            return StringTable.CachedStrings[73] ?? StringTable.Decode(73, 1123, 1);
        }

        /// <summary>
        /// 42 bytes, 1124 to 1165; Text75 begins at 1166.
        /// </summary>
        public static string Text74()
        {
            return StringTable.CachedStrings[74] ?? StringTable.Decode(74, 1124, 42);
        }

        /// <summary>
        /// 44 bytes, 1166 to 1209; Text76 starts at 1210.
        /// </summary>
        public static string Text75()
        {
            return StringTable.CachedStrings[75] ?? StringTable.Decode(75, 1166, 44);
        }

        /// <summary>
        /// 39 bytes from 1210 to 1248; the next slice starts at 1249.
        /// </summary>
        public static string Text76()
        {
            return StringTable.CachedStrings[76] ?? StringTable.Decode(76, 1210, 39);
        }

        /// <summary>
        /// 37 bytes from 1249 to 1285; Text78 begins at 1286.
        /// </summary>
        public static string Text77()
        {
            return StringTable.CachedStrings[77] ?? StringTable.Decode(77, 1249, 37);
        }

        /// <summary>
        /// 30 bytes, 1286 to 1315; Text79 continues at 1316.
        /// </summary>
        public static string Text78()
        {
            return StringTable.CachedStrings[78] ?? StringTable.Decode(78, 1286, 30);
        }

        /// <summary>
        /// Forty bytes, 1316 to 1355; Text80 starts at 1356.
        /// </summary>
        public static string Text79()
        {
            return StringTable.CachedStrings[79] ?? StringTable.Decode(79, 1316, 40);
        }

        /// <summary>
        /// Twenty bytes from 1356 to 1375; Text81 reads the next six.
        /// </summary>
        public static string Text80()
        {
            return StringTable.CachedStrings[80] ?? StringTable.Decode(80, 1356, 20);
        }

        /// <summary>
        /// Six bytes, 1376 to 1381; the next position, 1382, is the offset of both Text82 and
        /// Text83.
        /// </summary>
        public static string Text81()
        {
            return StringTable.CachedStrings[81] ?? StringTable.Decode(81, 1376, 6);
        }

        /// <summary>
        /// Length zero, so Decode reads no bytes and returns an empty string. The empty string is
        /// non-null, so slot 82 is filled on the first call and Decode is not called again. The
        /// offset 1382 is also where Text83 begins, which is why two accessors name the same offset
        /// without overlapping.
        /// </summary>
        public static string Text82()
        {
            return StringTable.CachedStrings[82] ?? StringTable.Decode(82, 1382, 0);
        }

        /// <summary>
        /// 87 bytes from 1382 to 1468. It starts at the same offset as Text82 because that slice is
        /// empty.
        /// </summary>
        public static string Text83()
        {
            return StringTable.CachedStrings[83] ?? StringTable.Decode(83, 1382, 87);
        }

        /// <summary>
        /// 22 bytes, 1469 to 1490; Text85 starts at 1491.
        /// </summary>
        public static string Text84()
        {
            return StringTable.CachedStrings[84] ?? StringTable.Decode(84, 1469, 22);
        }

        /// <summary>
        /// Two bytes at 1491 and 1492, placed between two longer slices.
        /// </summary>
        public static string Text85()
        {
            return StringTable.CachedStrings[85] ?? StringTable.Decode(85, 1491, 2);
        }

        /// <summary>
        /// 97 bytes from 1493 to 1589, the second-longest slice after Text50; Text87 begins at
        /// 1590.
        /// </summary>
        public static string Text86()
        {
            return StringTable.CachedStrings[86] ?? StringTable.Decode(86, 1493, 97);
        }

        /// <summary>
        /// Nine bytes from 1590 to 1598; Text88 begins at 1599.
        /// </summary>
        public static string Text87()
        {
            return StringTable.CachedStrings[87] ?? StringTable.Decode(87, 1590, 9);
        }

        /// <summary>
        /// Nine bytes, 1599 to 1607, the same length as Text87 before it.
        /// </summary>
        public static string Text88()
        {
            return StringTable.CachedStrings[88] ?? StringTable.Decode(88, 1599, 9);
        }

        /// <summary>
        /// Twelve bytes, 1608 to 1619; Text90 starts at 1620.
        /// </summary>
        public static string Text89()
        {
            return StringTable.CachedStrings[89] ?? StringTable.Decode(89, 1608, 12);
        }

        /// <summary>
        /// Six bytes from 1620 to 1625; Text91 reads from 1626.
        /// </summary>
        public static string Text90()
        {
            return StringTable.CachedStrings[90] ?? StringTable.Decode(90, 1620, 6);
        }

        /// <summary>
        /// Twelve bytes from 1626 to 1637; Text92 begins at 1638.
        /// </summary>
        public static string Text91()
        {
            return StringTable.CachedStrings[91] ?? StringTable.Decode(91, 1626, 12);
        }

        /// <summary>
        /// Twelve bytes, 1638 to 1649, equal in size to Text91.
        /// </summary>
        public static string Text92()
        {
            return StringTable.CachedStrings[92] ?? StringTable.Decode(92, 1638, 12);
        }

        /// <summary>
        /// Fifteen bytes, 1650 to 1664; Text94 starts at 1665.
        /// </summary>
        public static string Text93()
        {
            return StringTable.CachedStrings[93] ?? StringTable.Decode(93, 1650, 15);
        }

        /// <summary>
        /// Sixteen bytes, 1665 to 1680; Text95 starts at 1681.
        /// </summary>
        public static string Text94()
        {
            return StringTable.CachedStrings[94] ?? StringTable.Decode(94, 1665, 16);
        }

        /// <summary>
        /// Fourteen bytes from 1681 to 1694; Text96 begins at 1695.
        /// </summary>
        public static string Text95()
        {
            return StringTable.CachedStrings[95] ?? StringTable.Decode(95, 1681, 14);
        }

        /// <summary>
        /// Three bytes at 1695 to 1697, so at most three characters come back.
        /// </summary>
        public static string Text96()
        {
            return StringTable.CachedStrings[96] ?? StringTable.Decode(96, 1695, 3);
        }

        /// <summary>
        /// 22 bytes, 1698 to 1719; Text98 starts at 1720.
        /// </summary>
        public static string Text97()
        {
            return StringTable.CachedStrings[97] ?? StringTable.Decode(97, 1698, 22);
        }

        /// <summary>
        /// Thirteen bytes, 1720 to 1732; Text99 begins at 1733.
        /// </summary>
        public static string Text98()
        {
            return StringTable.CachedStrings[98] ?? StringTable.Decode(98, 1720, 13);
        }

        /// <summary>
        /// Four bytes from 1733 to 1736, the first of a run of slices of one to eight bytes that
        /// ends at 1816.
        /// </summary>
        public static string Text99()
        {
            return StringTable.CachedStrings[99] ?? StringTable.Decode(99, 1733, 4);
        }

        /// <summary>
        /// Three bytes from 1737 to 1739; Text101 is also three bytes, from 1740.
        /// </summary>
        public static string Text100()
        {
            return StringTable.CachedStrings[100] ?? StringTable.Decode(100, 1737, 3);
        }

        /// <summary>
        /// Three bytes, 1740 to 1742; Text102 begins at 1743.
        /// </summary>
        public static string Text101()
        {
            return StringTable.CachedStrings[101] ?? StringTable.Decode(101, 1740, 3);
        }

        /// <summary>
        /// Six bytes, 1743 to 1748; Text103 has the same length and follows at 1749.
        /// </summary>
        public static string Text102()
        {
            return StringTable.CachedStrings[102] ?? StringTable.Decode(102, 1743, 6);
        }

        public static string Text103()
        {
            return StringTable.CachedStrings[103] ?? StringTable.Decode(103, 1749, 6);
        }

        /// <summary>
        /// Three bytes from 1755 to 1757; Text105 starts at 1758.
        /// </summary>
        public static string Text104()
        {
            return StringTable.CachedStrings[104] ?? StringTable.Decode(104, 1755, 3);
        }

        public static string Text105()
        {
            return StringTable.CachedStrings[105] ?? StringTable.Decode(105, 1758, 4);
        }

        /// <summary>
        /// Four bytes, 1762 to 1765, the same size as its neighbours Text105 and Text107.
        /// </summary>
        public static string Text106()
        {
            return StringTable.CachedStrings[106] ?? StringTable.Decode(106, 1762, 4);
        }

        public static string Text107()
        {
            return StringTable.CachedStrings[107] ?? StringTable.Decode(107, 1766, 4);
        }

        /// <summary>
        /// Three bytes from 1770 to 1772; the following offset is 1773.
        /// </summary>
        public static string Text108()
        {
            return StringTable.CachedStrings[108] ?? StringTable.Decode(108, 1770, 3);
        }

        public static string Text109()
        {
            return StringTable.CachedStrings[109] ?? StringTable.Decode(109, 1773, 4);
        }

        /// <summary>
        /// Four bytes, 1777 to 1780; Text111 begins at 1781.
        /// </summary>
        public static string Text110()
        {
            return StringTable.CachedStrings[110] ?? StringTable.Decode(110, 1777, 4);
        }

        public static string Text111()
        {
            return StringTable.CachedStrings[111] ?? StringTable.Decode(111, 1781, 8);
        }

        /// <summary>
        /// Eight bytes from 1789 to 1796; Text113 reads at 1797.
        /// </summary>
        public static string Text112()
        {
            return StringTable.CachedStrings[112] ?? StringTable.Decode(112, 1789, 8);
        }

        public static string Text113()
        {
            return StringTable.CachedStrings[113] ?? StringTable.Decode(113, 1797, 4);
        }

        /// <summary>
        /// A single byte at 1801. 1801 has low byte 9, the same as position 1033, so both bytes
        /// were unmasked with 163.
        /// </summary>
        public static string Text114()
        {
            return StringTable.CachedStrings[114] ?? StringTable.Decode(114, 1801, 1);
        }

        public static string Text115()
        {
            return StringTable.CachedStrings[115] ?? StringTable.Decode(115, 1802, 3);
        }

        /// <summary>
        /// Four bytes, 1805 to 1808; Text117 and Text118, which follow, are also four bytes each.
        /// </summary>
        public static string Text116()
        {
            return StringTable.CachedStrings[116] ?? StringTable.Decode(116, 1805, 4);
        }

        public static string Text117()
        {
            return StringTable.CachedStrings[117] ?? StringTable.Decode(117, 1809, 4);
        }

        /// <summary>
        /// Four bytes from 1813 to 1816, ending the run of short slices before Text119.
        /// </summary>
        public static string Text118()
        {
            return StringTable.CachedStrings[118] ?? StringTable.Decode(118, 1813, 4);
        }

        /// <summary>
        /// 25 bytes, 1817 to 1841; Text120 starts at 1842.
        /// </summary>
        public static string Text119()
        {
            return StringTable.CachedStrings[119] ?? StringTable.Decode(119, 1817, 25);
        }

        /// <summary>
        /// 22 bytes from 1842 to 1863; Text121 has the same length and starts at 1864.
        /// </summary>
        public static string Text120()
        {
            return StringTable.CachedStrings[120] ?? StringTable.Decode(120, 1842, 22);
        }

        public static string Text121()
        {
            return StringTable.CachedStrings[121] ?? StringTable.Decode(121, 1864, 22);
        }

        /// <summary>
        /// 30 bytes, 1886 to 1915; the next slice begins at 1916.
        /// </summary>
        public static string Text122()
        {
            return StringTable.CachedStrings[122] ?? StringTable.Decode(122, 1886, 30);
        }

        /// <summary>
        /// Twenty bytes from 1916 to 1935; Text124 starts at 1936.
        /// </summary>
        public static string Text123()
        {
            return StringTable.CachedStrings[123] ?? StringTable.Decode(123, 1916, 20);
        }

        /// <summary>
        /// Sixteen bytes, 1936 to 1951, ahead of the single byte at 1952.
        /// </summary>
        public static string Text124()
        {
            return StringTable.CachedStrings[124] ?? StringTable.Decode(124, 1936, 16);
        }

        /// <summary>
        /// One byte at 1952; Text126 continues at 1953.
        /// </summary>
        public static string Text125()
        {
            return StringTable.CachedStrings[125] ?? StringTable.Decode(125, 1952, 1);
        }

        public static string Text126()
        {
            return StringTable.CachedStrings[126] ?? StringTable.Decode(126, 1953, 8);
        }

        /// <summary>
        /// Another one-byte slice, at 1961, between eight bytes for Text126 and fourteen for
        /// Text128.
        /// </summary>
        public static string Text127()
        {
            return StringTable.CachedStrings[127] ?? StringTable.Decode(127, 1961, 1);
        }

        /// <summary>
        /// Fourteen bytes, 1962 to 1975; Text129 starts at 1976.
        /// </summary>
        public static string Text128()
        {
            return StringTable.CachedStrings[128] ?? StringTable.Decode(128, 1962, 14);
        }

        /// <summary>
        /// 22 bytes, 1976 to 1997; Text130 begins at 1998.
        /// </summary>
        public static string Text129()
        {
            return StringTable.CachedStrings[129] ?? StringTable.Decode(129, 1976, 22);
        }

        /// <summary>
        /// 31 bytes from 1998 to 2028; Text131 begins at 2029.
        /// </summary>
        public static string Text130()
        {
            return StringTable.CachedStrings[130] ?? StringTable.Decode(130, 1998, 31);
        }

        /// <summary>
        /// Four bytes from 2029 to 2032; Text132 starts at 2033.
        /// </summary>
        public static string Text131()
        {
            return StringTable.CachedStrings[131] ?? StringTable.Decode(131, 2029, 4);
        }

        /// <summary>
        /// Five bytes, 2033 to 2037; a cluster of one- and two-byte slices follows from 2038 to
        /// 2043.
        /// </summary>
        public static string Text132()
        {
            return StringTable.CachedStrings[132] ?? StringTable.Decode(132, 2033, 5);
        }

        /// <summary>
        /// One byte at 2038, so the returned string has a single character.
        /// </summary>
        public static string Text133()
        {
            return StringTable.CachedStrings[133] ?? StringTable.Decode(133, 2038, 1);
        }

        /// <summary>
        /// Two bytes, 2039 and 2040; Text135 takes the next two.
        /// </summary>
        public static string Text134()
        {
            return StringTable.CachedStrings[134] ?? StringTable.Decode(134, 2039, 2);
        }

        /// <summary>
        /// Two bytes, 2041 and 2042; Text136 reads the single byte at 2043.
        /// </summary>
        public static string Text135()
        {
            return StringTable.CachedStrings[135] ?? StringTable.Decode(135, 2041, 2);
        }

        /// <summary>
        /// One byte at 2043; Text137 resumes at 2044 with ten bytes.
        /// </summary>
        public static string Text136()
        {
            return StringTable.CachedStrings[136] ?? StringTable.Decode(136, 2043, 1);
        }

        /// <summary>
        /// Ten bytes from 2044 to 2053; Text138 begins at 2054.
        /// </summary>
        public static string Text137()
        {
            return StringTable.CachedStrings[137] ?? StringTable.Decode(137, 2044, 10);
        }

        /// <summary>
        /// Eight bytes, 2054 to 2061, the same length as Text139 after it.
        /// </summary>
        public static string Text138()
        {
            return StringTable.CachedStrings[138] ?? StringTable.Decode(138, 2054, 8);
        }

        public static string Text139()
        {
            return StringTable.CachedStrings[139] ?? StringTable.Decode(139, 2062, 8);
        }

        /// <summary>
        /// Nine bytes from 2070 to 2078; Text141 starts at 2079.
        /// </summary>
        public static string Text140()
        {
            return StringTable.CachedStrings[140] ?? StringTable.Decode(140, 2070, 9);
        }

        public static string Text141()
        {
            return StringTable.CachedStrings[141] ?? StringTable.Decode(141, 2079, 11);
        }

        /// <summary>
        /// Six bytes, 2090 to 2095; Text143 is six bytes too.
        /// </summary>
        public static string Text142()
        {
            return StringTable.CachedStrings[142] ?? StringTable.Decode(142, 2090, 6);
        }

        public static string Text143()
        {
            return StringTable.CachedStrings[143] ?? StringTable.Decode(143, 2096, 6);
        }

        /// <summary>
        /// Seven bytes, 2102 to 2108; Text145 begins at 2109.
        /// </summary>
        public static string Text144()
        {
            return StringTable.CachedStrings[144] ?? StringTable.Decode(144, 2102, 7);
        }

        public static string Text145()
        {
            return StringTable.CachedStrings[145] ?? StringTable.Decode(145, 2109, 6);
        }

        /// <summary>
        /// Ten bytes from 2115 to 2124; the next slice starts at 2125.
        /// </summary>
        public static string Text146()
        {
            return StringTable.CachedStrings[146] ?? StringTable.Decode(146, 2115, 10);
        }

        public static string Text147()
        {
            return StringTable.CachedStrings[147] ?? StringTable.Decode(147, 2125, 8);
        }

        /// <summary>
        /// Ten bytes, 2133 to 2142; Text149 reads from 2143.
        /// </summary>
        public static string Text148()
        {
            return StringTable.CachedStrings[148] ?? StringTable.Decode(148, 2133, 10);
        }

        public static string Text149()
        {
            return StringTable.CachedStrings[149] ?? StringTable.Decode(149, 2143, 13);
        }

        /// <summary>
        /// Eight bytes, 2156 to 2163; Text151 continues at 2164.
        /// </summary>
        public static string Text150()
        {
            return StringTable.CachedStrings[150] ?? StringTable.Decode(150, 2156, 8);
        }

        /// <summary>
        /// Eighteen bytes, 2164 to 2181; Text152 starts at 2182.
        /// </summary>
        public static string Text151()
        {
            return StringTable.CachedStrings[151] ?? StringTable.Decode(151, 2164, 18);
        }

        /// <summary>
        /// Eight bytes from 2182 to 2189; the following accessor starts at 2190.
        /// </summary>
        public static string Text152()
        {
            return StringTable.CachedStrings[152] ?? StringTable.Decode(152, 2182, 8);
        }

        public static string Text153()
        {
            return StringTable.CachedStrings[153] ?? StringTable.Decode(153, 2190, 9);
        }

        /// <summary>
        /// Thirteen bytes, 2199 to 2211; Text155 begins at 2212.
        /// </summary>
        public static string Text154()
        {
            return StringTable.CachedStrings[154] ?? StringTable.Decode(154, 2199, 13);
        }

        /// <summary>
        /// 26 bytes from 2212 to 2237; Text156 starts at 2238.
        /// </summary>
        public static string Text155()
        {
            return StringTable.CachedStrings[155] ?? StringTable.Decode(155, 2212, 26);
        }

        /// <summary>
        /// Thirteen bytes, 2238 to 2250; slot 156 holds the result after the first call.
        /// </summary>
        public static string Text156()
        {
            return StringTable.CachedStrings[156] ?? StringTable.Decode(156, 2238, 13);
        }

        /// <summary>
        /// Ten bytes from 2251 to 2260; Text158 begins at 2261.
        /// </summary>
        public static string Text157()
        {
            return StringTable.CachedStrings[157] ?? StringTable.Decode(157, 2251, 10);
        }

        /// <summary>
        /// Fourteen bytes from 2261 to 2274; Text159 reads at 2275.
        /// </summary>
        public static string Text158()
        {
            return StringTable.CachedStrings[158] ?? StringTable.Decode(158, 2261, 14);
        }

        public static string Text159()
        {
            return StringTable.CachedStrings[159] ?? StringTable.Decode(159, 2275, 11);
        }

        /// <summary>
        /// Fifteen bytes, 2286 to 2300, the same length as Text161 at 2301.
        /// </summary>
        public static string Text160()
        {
            return StringTable.CachedStrings[160] ?? StringTable.Decode(160, 2286, 15);
        }

        public static string Text161()
        {
            return StringTable.CachedStrings[161] ?? StringTable.Decode(161, 2301, 15);
        }

        /// <summary>
        /// Twelve bytes, 2316 to 2327; Text163 begins at 2328.
        /// </summary>
        public static string Text162()
        {
            return StringTable.CachedStrings[162] ?? StringTable.Decode(162, 2316, 12);
        }

        public static string Text163()
        {
            return StringTable.CachedStrings[163] ?? StringTable.Decode(163, 2328, 7);
        }

        /// <summary>
        /// Ten bytes from 2335 to 2344; the next offset is 2345.
        /// </summary>
        public static string Text164()
        {
            return StringTable.CachedStrings[164] ?? StringTable.Decode(164, 2335, 10);
        }

        public static string Text165()
        {
            return StringTable.CachedStrings[165] ?? StringTable.Decode(165, 2345, 8);
        }

        /// <summary>
        /// Fourteen bytes, 2353 to 2366; Text167 starts at 2367.
        /// </summary>
        public static string Text166()
        {
            return StringTable.CachedStrings[166] ?? StringTable.Decode(166, 2353, 14);
        }

        public static string Text167()
        {
            return StringTable.CachedStrings[167] ?? StringTable.Decode(167, 2367, 11);
        }

        /// <summary>
        /// Eleven bytes from 2378 to 2388, the same size as Text167 before it.
        /// </summary>
        public static string Text168()
        {
            return StringTable.CachedStrings[168] ?? StringTable.Decode(168, 2378, 11);
        }

        public static string Text169()
        {
            return StringTable.CachedStrings[169] ?? StringTable.Decode(169, 2389, 15);
        }

        /// <summary>
        /// Ten bytes, 2404 to 2413; Text171 reads from 2414.
        /// </summary>
        public static string Text170()
        {
            return StringTable.CachedStrings[170] ?? StringTable.Decode(170, 2404, 10);
        }

        public static string Text171()
        {
            return StringTable.CachedStrings[171] ?? StringTable.Decode(171, 2414, 19);
        }

        /// <summary>
        /// 22 bytes, 2433 to 2454; Text173 begins at 2455.
        /// </summary>
        public static string Text172()
        {
            return StringTable.CachedStrings[172] ?? StringTable.Decode(172, 2433, 22);
        }

        /// <summary>
        /// 29 bytes, 2455 to 2483; Text174 starts at 2484.
        /// </summary>
        public static string Text173()
        {
            return StringTable.CachedStrings[173] ?? StringTable.Decode(173, 2455, 29);
        }

        /// <summary>
        /// 25 bytes from 2484 to 2508; Text175 starts at 2509.
        /// </summary>
        public static string Text174()
        {
            return StringTable.CachedStrings[174] ?? StringTable.Decode(174, 2484, 25);
        }

        public static string Text175()
        {
            return StringTable.CachedStrings[175] ?? StringTable.Decode(175, 2509, 3);
        }

        /// <summary>
        /// Nine bytes, 2512 to 2520; Text177 follows at 2521.
        /// </summary>
        public static string Text176()
        {
            return StringTable.CachedStrings[176] ?? StringTable.Decode(176, 2512, 9);
        }

        public static string Text177()
        {
            return StringTable.CachedStrings[177] ?? StringTable.Decode(177, 2521, 5);
        }

        /// <summary>
        /// Nineteen bytes from 2526 to 2544, the same length as Text179 at 2545.
        /// </summary>
        public static string Text178()
        {
            return StringTable.CachedStrings[178] ?? StringTable.Decode(178, 2526, 19);
        }

        public static string Text179()
        {
            return StringTable.CachedStrings[179] ?? StringTable.Decode(179, 2545, 19);
        }

        /// <summary>
        /// Seven bytes, 2564 to 2570; the next slice starts at 2571.
        /// </summary>
        public static string Text180()
        {
            return StringTable.CachedStrings[180] ?? StringTable.Decode(180, 2564, 7);
        }

        public static string Text181()
        {
            return StringTable.CachedStrings[181] ?? StringTable.Decode(181, 2571, 6);
        }

        /// <summary>
        /// Twelve bytes from 2577 to 2588; Text183 begins at 2589.
        /// </summary>
        public static string Text182()
        {
            return StringTable.CachedStrings[182] ?? StringTable.Decode(182, 2577, 12);
        }

        public static string Text183()
        {
            return StringTable.CachedStrings[183] ?? StringTable.Decode(183, 2589, 16);
        }

        /// <summary>
        /// Twenty bytes, 2605 to 2624; Text185 starts at 2625.
        /// </summary>
        public static string Text184()
        {
            return StringTable.CachedStrings[184] ?? StringTable.Decode(184, 2605, 20);
        }

        public static string Text185()
        {
            return StringTable.CachedStrings[185] ?? StringTable.Decode(185, 2625, 12);
        }

        /// <summary>
        /// Fourteen bytes from 2637 to 2650; the following accessor reads at 2651.
        /// </summary>
        public static string Text186()
        {
            return StringTable.CachedStrings[186] ?? StringTable.Decode(186, 2637, 14);
        }

        public static string Text187()
        {
            return StringTable.CachedStrings[187] ?? StringTable.Decode(187, 2651, 10);
        }

        /// <summary>
        /// Twenty bytes, 2661 to 2680; Text189 begins at 2681.
        /// </summary>
        public static string Text188()
        {
            return StringTable.CachedStrings[188] ?? StringTable.Decode(188, 2661, 20);
        }

        public static string Text189()
        {
            return StringTable.CachedStrings[189] ?? StringTable.Decode(189, 2681, 13);
        }

        /// <summary>
        /// Nineteen bytes from 2694 to 2712; Text191 starts at 2713.
        /// </summary>
        public static string Text190()
        {
            return StringTable.CachedStrings[190] ?? StringTable.Decode(190, 2694, 19);
        }

        /// <summary>
        /// 24 bytes from 2713 to 2736; Text192 begins at 2737.
        /// </summary>
        public static string Text191()
        {
            return StringTable.CachedStrings[191] ?? StringTable.Decode(191, 2713, 24);
        }

        /// <summary>
        /// Eighteen bytes, 2737 to 2754, equal in length to Text193.
        /// </summary>
        public static string Text192()
        {
            return StringTable.CachedStrings[192] ?? StringTable.Decode(192, 2737, 18);
        }

        public static string Text193()
        {
            return StringTable.CachedStrings[193] ?? StringTable.Decode(193, 2755, 18);
        }

        /// <summary>
        /// Eleven bytes from 2773 to 2783; Text195 begins at 2784.
        /// </summary>
        public static string Text194()
        {
            return StringTable.CachedStrings[194] ?? StringTable.Decode(194, 2773, 11);
        }

        public static string Text195()
        {
            return StringTable.CachedStrings[195] ?? StringTable.Decode(195, 2784, 13);
        }

        /// <summary>
        /// Four bytes, 2797 to 2800; Text197 starts at 2801.
        /// </summary>
        public static string Text196()
        {
            return StringTable.CachedStrings[196] ?? StringTable.Decode(196, 2797, 4);
        }

        public static string Text197()
        {
            return StringTable.CachedStrings[197] ?? StringTable.Decode(197, 2801, 8);
        }

        /// <summary>
        /// Nine bytes from 2809 to 2817; the next slice is at 2818.
        /// </summary>
        public static string Text198()
        {
            return StringTable.CachedStrings[198] ?? StringTable.Decode(198, 2809, 9);
        }

        public static string Text199()
        {
            return StringTable.CachedStrings[199] ?? StringTable.Decode(199, 2818, 7);
        }

        /// <summary>
        /// Three bytes, 2825 to 2827; Text201 continues at 2828.
        /// </summary>
        public static string Text200()
        {
            return StringTable.CachedStrings[200] ?? StringTable.Decode(200, 2825, 3);
        }

        public static string Text201()
        {
            return StringTable.CachedStrings[201] ?? StringTable.Decode(201, 2828, 9);
        }

        /// <summary>
        /// Seventeen bytes from 2837 to 2853; Text203 begins at 2854.
        /// </summary>
        public static string Text202()
        {
            return StringTable.CachedStrings[202] ?? StringTable.Decode(202, 2837, 17);
        }

        public static string Text203()
        {
            return StringTable.CachedStrings[203] ?? StringTable.Decode(203, 2854, 10);
        }

        /// <summary>
        /// Five bytes, 2864 to 2868, matched by five more for Text205.
        /// </summary>
        public static string Text204()
        {
            return StringTable.CachedStrings[204] ?? StringTable.Decode(204, 2864, 5);
        }

        public static string Text205()
        {
            return StringTable.CachedStrings[205] ?? StringTable.Decode(205, 2869, 5);
        }

        /// <summary>
        /// Twelve bytes from 2874 to 2885; Text207 starts at 2886.
        /// </summary>
        public static string Text206()
        {
            return StringTable.CachedStrings[206] ?? StringTable.Decode(206, 2874, 12);
        }

        public static string Text207()
        {
            return StringTable.CachedStrings[207] ?? StringTable.Decode(207, 2886, 16);
        }

        /// <summary>
        /// Sixteen bytes, 2902 to 2917, the same size as Text207.
        /// </summary>
        public static string Text208()
        {
            return StringTable.CachedStrings[208] ?? StringTable.Decode(208, 2902, 16);
        }

        public static string Text209()
        {
            return StringTable.CachedStrings[209] ?? StringTable.Decode(209, 2918, 18);
        }

        /// <summary>
        /// Eighteen bytes from 2936 to 2953; Text211 begins at 2954.
        /// </summary>
        public static string Text210()
        {
            return StringTable.CachedStrings[210] ?? StringTable.Decode(210, 2936, 18);
        }

        public static string Text211()
        {
            return StringTable.CachedStrings[211] ?? StringTable.Decode(211, 2954, 22);
        }

        /// <summary>
        /// Fourteen bytes, 2976 to 2989; Text213 is also fourteen bytes, from 2990.
        /// </summary>
        public static string Text212()
        {
            return StringTable.CachedStrings[212] ?? StringTable.Decode(212, 2976, 14);
        }

        public static string Text213()
        {
            return StringTable.CachedStrings[213] ?? StringTable.Decode(213, 2990, 14);
        }

        /// <summary>
        /// 22 bytes from 3004 to 3025; Text215 starts at 3026.
        /// </summary>
        public static string Text214()
        {
            return StringTable.CachedStrings[214] ?? StringTable.Decode(214, 3004, 22);
        }

        public static string Text215()
        {
            return StringTable.CachedStrings[215] ?? StringTable.Decode(215, 3026, 6);
        }

        /// <summary>
        /// Seventeen bytes, 3032 to 3048; Text217 begins at 3049.
        /// </summary>
        public static string Text216()
        {
            return StringTable.CachedStrings[216] ?? StringTable.Decode(216, 3032, 17);
        }

        public static string Text217()
        {
            return StringTable.CachedStrings[217] ?? StringTable.Decode(217, 3049, 19);
        }

        /// <summary>
        /// Eleven bytes from 3068 to 3078; the next offset is 3079.
        /// </summary>
        public static string Text218()
        {
            return StringTable.CachedStrings[218] ?? StringTable.Decode(218, 3068, 11);
        }

        public static string Text219()
        {
            return StringTable.CachedStrings[219] ?? StringTable.Decode(219, 3079, 6);
        }

        /// <summary>
        /// Four bytes, 3085 to 3088; Text221 continues at 3089.
        /// </summary>
        public static string Text220()
        {
            return StringTable.CachedStrings[220] ?? StringTable.Decode(220, 3085, 4);
        }

        public static string Text221()
        {
            return StringTable.CachedStrings[221] ?? StringTable.Decode(221, 3089, 7);
        }

        /// <summary>
        /// Nine bytes from 3096 to 3104; Text223 begins at 3105.
        /// </summary>
        public static string Text222()
        {
            return StringTable.CachedStrings[222] ?? StringTable.Decode(222, 3096, 9);
        }

        public static string Text223()
        {
            return StringTable.CachedStrings[223] ?? StringTable.Decode(223, 3105, 17);
        }

        /// <summary>
        /// A one-byte slice at 3122. 3122 has low byte 50, so its mask was 50 ^ 170 = 152.
        /// </summary>
        public static string Text224()
        {
            return StringTable.CachedStrings[224] ?? StringTable.Decode(224, 3122, 1);
        }

        /// <summary>
        /// 22 bytes, 3123 to 3144; Text226 starts at 3145.
        /// </summary>
        public static string Text225()
        {
            return StringTable.CachedStrings[225] ?? StringTable.Decode(225, 3123, 22);
        }

        /// <summary>
        /// Seven bytes, 3145 to 3151, before the two-byte slice of Text227.
        /// </summary>
        public static string Text226()
        {
            return StringTable.CachedStrings[226] ?? StringTable.Decode(226, 3145, 7);
        }

        /// <summary>
        /// Two bytes at 3152 and 3153; Text228 starts at 3154.
        /// </summary>
        public static string Text227()
        {
            return StringTable.CachedStrings[227] ?? StringTable.Decode(227, 3152, 2);
        }

        /// <summary>
        /// 24 bytes from 3154 to 3177; Text229 begins at 3178.
        /// </summary>
        public static string Text228()
        {
            return StringTable.CachedStrings[228] ?? StringTable.Decode(228, 3154, 24);
        }

        public static string Text229()
        {
            return StringTable.CachedStrings[229] ?? StringTable.Decode(229, 3178, 6);
        }

        /// <summary>
        /// Eleven bytes, 3184 to 3194; the following accessor reads at 3195.
        /// </summary>
        public static string Text230()
        {
            return StringTable.CachedStrings[230] ?? StringTable.Decode(230, 3184, 11);
        }

        public static string Text231()
        {
            return StringTable.CachedStrings[231] ?? StringTable.Decode(231, 3195, 7);
        }

        /// <summary>
        /// Nine bytes from 3202 to 3210; Text233 starts at 3211.
        /// </summary>
        public static string Text232()
        {
            return StringTable.CachedStrings[232] ?? StringTable.Decode(232, 3202, 9);
        }

        /// <summary>
        /// 28 bytes from 3211 to 3238; Text234 begins at 3239.
        /// </summary>
        public static string Text233()
        {
            return StringTable.CachedStrings[233] ?? StringTable.Decode(233, 3211, 28);
        }

        /// <summary>
        /// 25 bytes, 3239 to 3263; Text235 begins at 3264.
        /// </summary>
        public static string Text234()
        {
            return StringTable.CachedStrings[234] ?? StringTable.Decode(234, 3239, 25);
        }

        public static string Text235()
        {
            return StringTable.CachedStrings[235] ?? StringTable.Decode(235, 3264, 17);
        }

        /// <summary>
        /// Sixteen bytes from 3281 to 3296; Text237 starts at 3297.
        /// </summary>
        public static string Text236()
        {
            return StringTable.CachedStrings[236] ?? StringTable.Decode(236, 3281, 16);
        }

        public static string Text237()
        {
            return StringTable.CachedStrings[237] ?? StringTable.Decode(237, 3297, 4);
        }

        /// <summary>
        /// Twelve bytes, 3301 to 3312; Text239 continues at 3313.
        /// </summary>
        public static string Text238()
        {
            return StringTable.CachedStrings[238] ?? StringTable.Decode(238, 3301, 12);
        }

        public static string Text239()
        {
            return StringTable.CachedStrings[239] ?? StringTable.Decode(239, 3313, 14);
        }

        /// <summary>
        /// 24 bytes from 3327 to 3350; Text241 begins at 3351.
        /// </summary>
        public static string Text240()
        {
            return StringTable.CachedStrings[240] ?? StringTable.Decode(240, 3327, 24);
        }

        public static string Text241()
        {
            return StringTable.CachedStrings[241] ?? StringTable.Decode(241, 3351, 18);
        }

        /// <summary>
        /// 34 bytes, 3369 to 3402; Text243 starts at 3403.
        /// </summary>
        public static string Text242()
        {
            return StringTable.CachedStrings[242] ?? StringTable.Decode(242, 3369, 34);
        }

        /// <summary>
        /// 26 bytes, 3403 to 3428; Text244 starts at 3429.
        /// </summary>
        public static string Text243()
        {
            return StringTable.CachedStrings[243] ?? StringTable.Decode(243, 3403, 26);
        }

        /// <summary>
        /// Ten bytes from 3429 to 3438, between two longer slices.
        /// </summary>
        public static string Text244()
        {
            return StringTable.CachedStrings[244] ?? StringTable.Decode(244, 3429, 10);
        }

        /// <summary>
        /// 54 bytes, 3439 to 3492; Text246 begins at 3493.
        /// </summary>
        public static string Text245()
        {
            return StringTable.CachedStrings[245] ?? StringTable.Decode(245, 3439, 54);
        }

        /// <summary>
        /// Sixty bytes from 3493 to 3552; Text247 starts at 3553.
        /// </summary>
        public static string Text246()
        {
            return StringTable.CachedStrings[246] ?? StringTable.Decode(246, 3493, 60);
        }

        public static string Text247()
        {
            return StringTable.CachedStrings[247] ?? StringTable.Decode(247, 3553, 16);
        }

        /// <summary>
        /// 22 bytes, 3569 to 3590; Text249 begins at 3591.
        /// </summary>
        public static string Text248()
        {
            return StringTable.CachedStrings[248] ?? StringTable.Decode(248, 3569, 22);
        }

        /// <summary>
        /// 55 bytes from 3591 to 3645; the following slice starts at 3646.
        /// </summary>
        public static string Text249()
        {
            return StringTable.CachedStrings[249] ?? StringTable.Decode(249, 3591, 55);
        }

        /// <summary>
        /// Twenty bytes, 3646 to 3665; Text251 reads from 3666.
        /// </summary>
        public static string Text250()
        {
            return StringTable.CachedStrings[250] ?? StringTable.Decode(250, 3646, 20);
        }

        /// <summary>
        /// 36 bytes from 3666 to 3701; Text252 begins at 3702.
        /// </summary>
        public static string Text251()
        {
            return StringTable.CachedStrings[251] ?? StringTable.Decode(251, 3666, 36);
        }

        /// <summary>
        /// Thirty bytes from 3702 to 3731; Text253 begins at 3732.
        /// </summary>
        public static string Text252()
        {
            return StringTable.CachedStrings[252] ?? StringTable.Decode(252, 3702, 30);
        }

        /// <summary>
        /// 33 bytes, 3732 to 3764; Text254 starts at 3765.
        /// </summary>
        public static string Text253()
        {
            return StringTable.CachedStrings[253] ?? StringTable.Decode(253, 3732, 33);
        }

        /// <summary>
        /// Three bytes, 3765 to 3767, between two slices of over thirty bytes.
        /// </summary>
        public static string Text254()
        {
            return StringTable.CachedStrings[254] ?? StringTable.Decode(254, 3765, 3);
        }

        /// <summary>
        /// 36 bytes from 3768 to 3803; Text256 begins at 3804.
        /// </summary>
        public static string Text255()
        {
            return StringTable.CachedStrings[255] ?? StringTable.Decode(255, 3768, 36);
        }

        /// <summary>
        /// 33 bytes from 3804 to 3836; Text257 starts at 3837.
        /// </summary>
        public static string Text256()
        {
            return StringTable.CachedStrings[256] ?? StringTable.Decode(256, 3804, 33);
        }

        public static string Text257()
        {
            return StringTable.CachedStrings[257] ?? StringTable.Decode(257, 3837, 4);
        }

        /// <summary>
        /// 36 bytes, 3841 to 3876; Text259 begins at 3877.
        /// </summary>
        public static string Text258()
        {
            return StringTable.CachedStrings[258] ?? StringTable.Decode(258, 3841, 36);
        }

        /// <summary>
        /// 42 bytes, 3877 to 3918; Text260 starts at 3919.
        /// </summary>
        public static string Text259()
        {
            return StringTable.CachedStrings[259] ?? StringTable.Decode(259, 3877, 42);
        }

        /// <summary>
        /// Six bytes from 3919 to 3924; Text261 reads the next two.
        /// </summary>
        public static string Text260()
        {
            return StringTable.CachedStrings[260] ?? StringTable.Decode(260, 3919, 6);
        }

        /// <summary>
        /// Two bytes, 3925 and 3926; Text262 starts at 3927.
        /// </summary>
        public static string Text261()
        {
            return StringTable.CachedStrings[261] ?? StringTable.Decode(261, 3925, 2);
        }

        /// <summary>
        /// Nine bytes from 3927 to 3935; the next offset is 3936.
        /// </summary>
        public static string Text262()
        {
            return StringTable.CachedStrings[262] ?? StringTable.Decode(262, 3927, 9);
        }

        public static string Text263()
        {
            return StringTable.CachedStrings[263] ?? StringTable.Decode(263, 3936, 5);
        }

        /// <summary>
        /// Eight bytes, 3941 to 3948; Text265 begins at 3949.
        /// </summary>
        public static string Text264()
        {
            return StringTable.CachedStrings[264] ?? StringTable.Decode(264, 3941, 8);
        }

        public static string Text265()
        {
            return StringTable.CachedStrings[265] ?? StringTable.Decode(265, 3949, 10);
        }

        /// <summary>
        /// Seven bytes from 3959 to 3965; Text267 starts at 3966.
        /// </summary>
        public static string Text266()
        {
            return StringTable.CachedStrings[266] ?? StringTable.Decode(266, 3959, 7);
        }

        public static string Text267()
        {
            return StringTable.CachedStrings[267] ?? StringTable.Decode(267, 3966, 8);
        }

        /// <summary>
        /// Eleven bytes, 3974 to 3984; Text269 reads two bytes from 3985.
        /// </summary>
        public static string Text268()
        {
            return StringTable.CachedStrings[268] ?? StringTable.Decode(268, 3974, 11);
        }

        /// <summary>
        /// Two bytes, 3985 and 3986; Text270 begins at 3987.
        /// </summary>
        public static string Text269()
        {
            return StringTable.CachedStrings[269] ?? StringTable.Decode(269, 3985, 2);
        }

        /// <summary>
        /// Five bytes from 3987 to 3991; Text271 begins at 3992.
        /// </summary>
        public static string Text270()
        {
            return StringTable.CachedStrings[270] ?? StringTable.Decode(270, 3987, 5);
        }

        public static string Text271()
        {
            return StringTable.CachedStrings[271] ?? StringTable.Decode(271, 3992, 13);
        }

        /// <summary>
        /// Fifteen bytes, 4005 to 4019; Text273 starts at 4020.
        /// </summary>
        public static string Text272()
        {
            return StringTable.CachedStrings[272] ?? StringTable.Decode(272, 4005, 15);
        }

        public static string Text273()
        {
            return StringTable.CachedStrings[273] ?? StringTable.Decode(273, 4020, 3);
        }

        /// <summary>
        /// 34 bytes from 4023 to 4056; Text275 begins at 4057.
        /// </summary>
        public static string Text274()
        {
            return StringTable.CachedStrings[274] ?? StringTable.Decode(274, 4023, 34);
        }

        public static string Text275()
        {
            return StringTable.CachedStrings[275] ?? StringTable.Decode(275, 4057, 9);
        }

        /// <summary>
        /// Six bytes, 4066 to 4071; Text277 continues at 4072.
        /// </summary>
        public static string Text276()
        {
            return StringTable.CachedStrings[276] ?? StringTable.Decode(276, 4066, 6);
        }

        public static string Text277()
        {
            return StringTable.CachedStrings[277] ?? StringTable.Decode(277, 4072, 8);
        }

        /// <summary>
        /// 29 bytes from 4080 to 4108; Text279 starts at 4109.
        /// </summary>
        public static string Text278()
        {
            return StringTable.CachedStrings[278] ?? StringTable.Decode(278, 4080, 29);
        }

        public static string Text279()
        {
            return StringTable.CachedStrings[279] ?? StringTable.Decode(279, 4109, 19);
        }

        /// <summary>
        /// Twelve bytes, 4128 to 4139; Text281 begins at 4140.
        /// </summary>
        public static string Text280()
        {
            return StringTable.CachedStrings[280] ?? StringTable.Decode(280, 4128, 12);
        }

        public static string Text281()
        {
            return StringTable.CachedStrings[281] ?? StringTable.Decode(281, 4140, 11);
        }

        /// <summary>
        /// Fourteen bytes from 4151 to 4164; Text283 starts at 4165.
        /// </summary>
        public static string Text282()
        {
            return StringTable.CachedStrings[282] ?? StringTable.Decode(282, 4151, 14);
        }

        public static string Text283()
        {
            return StringTable.CachedStrings[283] ?? StringTable.Decode(283, 4165, 10);
        }

        /// <summary>
        /// One byte at 4175. 4175 has low byte 79, so its mask was 79 ^ 170 = 229.
        /// </summary>
        public static string Text284()
        {
            return StringTable.CachedStrings[284] ?? StringTable.Decode(284, 4175, 1);
        }

        public static string Text285()
        {
            return StringTable.CachedStrings[285] ?? StringTable.Decode(285, 4176, 11);
        }

        /// <summary>
        /// Eleven bytes, 4187 to 4197, the same length as Text285 before it.
        /// </summary>
        public static string Text286()
        {
            return StringTable.CachedStrings[286] ?? StringTable.Decode(286, 4187, 11);
        }

        public static string Text287()
        {
            return StringTable.CachedStrings[287] ?? StringTable.Decode(287, 4198, 7);
        }

        /// <summary>
        /// Thirteen bytes from 4205 to 4217; Text289 begins at 4218.
        /// </summary>
        public static string Text288()
        {
            return StringTable.CachedStrings[288] ?? StringTable.Decode(288, 4205, 13);
        }

        public static string Text289()
        {
            return StringTable.CachedStrings[289] ?? StringTable.Decode(289, 4218, 20);
        }

        /// <summary>
        /// 22 bytes, 4238 to 4259. This opens a run of nine slices of 22 bytes or more, ending at
        /// 4607.
        /// </summary>
        public static string Text290()
        {
            return StringTable.CachedStrings[290] ?? StringTable.Decode(290, 4238, 22);
        }

        /// <summary>
        /// 39 bytes from 4260 to 4298; Text292 starts at 4299.
        /// </summary>
        public static string Text291()
        {
            return StringTable.CachedStrings[291] ?? StringTable.Decode(291, 4260, 39);
        }

        /// <summary>
        /// 44 bytes from 4299 to 4342; Text293 begins at 4343.
        /// </summary>
        public static string Text292()
        {
            return StringTable.CachedStrings[292] ?? StringTable.Decode(292, 4299, 44);
        }

        /// <summary>
        /// 51 bytes, 4343 to 4393; Text294 starts at 4394.
        /// </summary>
        public static string Text293()
        {
            return StringTable.CachedStrings[293] ?? StringTable.Decode(293, 4343, 51);
        }

        /// <summary>
        /// 45 bytes from 4394 to 4438; Text295 begins at 4439.
        /// </summary>
        public static string Text294()
        {
            return StringTable.CachedStrings[294] ?? StringTable.Decode(294, 4394, 45);
        }

        /// <summary>
        /// 33 bytes, 4439 to 4471; Text296 begins at 4472.
        /// </summary>
        public static string Text295()
        {
            return StringTable.CachedStrings[295] ?? StringTable.Decode(295, 4439, 33);
        }

        /// <summary>
        /// 35 bytes, 4472 to 4506; Text297 starts at 4507.
        /// </summary>
        public static string Text296()
        {
            return StringTable.CachedStrings[296] ?? StringTable.Decode(296, 4472, 35);
        }

        /// <summary>
        /// 45 bytes from 4507 to 4551; Text298 starts at 4552.
        /// </summary>
        public static string Text297()
        {
            return StringTable.CachedStrings[297] ?? StringTable.Decode(297, 4507, 45);
        }

        /// <summary>
        /// 56 bytes from 4552 to 4607, the last of the long run; Text299 begins at 4608.
        /// </summary>
        public static string Text298()
        {
            return StringTable.CachedStrings[298] ?? StringTable.Decode(298, 4552, 56);
        }

        public static string Text299()
        {
            return StringTable.CachedStrings[299] ?? StringTable.Decode(299, 4608, 7);
        }

        /// <summary>
        /// Seven bytes, 4615 to 4621, the same size as Text299.
        /// </summary>
        public static string Text300()
        {
            return StringTable.CachedStrings[300] ?? StringTable.Decode(300, 4615, 7);
        }

        public static string Text301()
        {
            return StringTable.CachedStrings[301] ?? StringTable.Decode(301, 4622, 9);
        }

        /// <summary>
        /// Ten bytes from 4631 to 4640; Text303 starts at 4641.
        /// </summary>
        public static string Text302()
        {
            return StringTable.CachedStrings[302] ?? StringTable.Decode(302, 4631, 10);
        }

        public static string Text303()
        {
            return StringTable.CachedStrings[303] ?? StringTable.Decode(303, 4641, 14);
        }

        /// <summary>
        /// Fourteen bytes, 4655 to 4668, matching Text303 in length.
        /// </summary>
        public static string Text304()
        {
            return StringTable.CachedStrings[304] ?? StringTable.Decode(304, 4655, 14);
        }

        public static string Text305()
        {
            return StringTable.CachedStrings[305] ?? StringTable.Decode(305, 4669, 10);
        }

        /// <summary>
        /// Nine bytes from 4679 to 4687; Text307 begins at 4688.
        /// </summary>
        public static string Text306()
        {
            return StringTable.CachedStrings[306] ?? StringTable.Decode(306, 4679, 9);
        }

        public static string Text307()
        {
            return StringTable.CachedStrings[307] ?? StringTable.Decode(307, 4688, 7);
        }

        /// <summary>
        /// 57 bytes, 4695 to 4751; Text309 has the same length and starts at 4752.
        /// </summary>
        public static string Text308()
        {
            return StringTable.CachedStrings[308] ?? StringTable.Decode(308, 4695, 57);
        }

        /// <summary>
        /// 57 bytes, 4752 to 4808; Text310 begins at 4809.
        /// </summary>
        public static string Text309()
        {
            return StringTable.CachedStrings[309] ?? StringTable.Decode(309, 4752, 57);
        }

        /// <summary>
        /// Five bytes from 4809 to 4813; Text311 begins at 4814.
        /// </summary>
        public static string Text310()
        {
            return StringTable.CachedStrings[310] ?? StringTable.Decode(310, 4809, 5);
        }

        public static string Text311()
        {
            return StringTable.CachedStrings[311] ?? StringTable.Decode(311, 4814, 15);
        }

        /// <summary>
        /// One byte at 4829, followed by another one-byte slice at 4830 for Text313.
        /// </summary>
        public static string Text312()
        {
            return StringTable.CachedStrings[312] ?? StringTable.Decode(312, 4829, 1);
        }

        /// <summary>
        /// One byte at 4830. The adjacent positions 4829 and 4830 get different masks because the
        /// low byte of the position differs.
        /// </summary>
        public static string Text313()
        {
            return StringTable.CachedStrings[313] ?? StringTable.Decode(313, 4830, 1);
        }

        /// <summary>
        /// Nine bytes, 4831 to 4839; Text315 starts at 4840.
        /// </summary>
        public static string Text314()
        {
            return StringTable.CachedStrings[314] ?? StringTable.Decode(314, 4831, 9);
        }

        public static string Text315()
        {
            return StringTable.CachedStrings[315] ?? StringTable.Decode(315, 4840, 8);
        }

        /// <summary>
        /// 21 bytes from 4848 to 4868; Text317 begins at 4869.
        /// </summary>
        public static string Text316()
        {
            return StringTable.CachedStrings[316] ?? StringTable.Decode(316, 4848, 21);
        }

        /// <summary>
        /// 34 bytes from 4869 to 4902; Text318 starts at 4903.
        /// </summary>
        public static string Text317()
        {
            return StringTable.CachedStrings[317] ?? StringTable.Decode(317, 4869, 34);
        }

        /// <summary>
        /// Ten bytes, 4903 to 4912; Text319 starts at 4913.
        /// </summary>
        public static string Text318()
        {
            return StringTable.CachedStrings[318] ?? StringTable.Decode(318, 4903, 10);
        }

        public static string Text319()
        {
            return StringTable.CachedStrings[319] ?? StringTable.Decode(319, 4913, 4);
        }

        /// <summary>
        /// Ten bytes from 4917 to 4926, equal to Text321 after it.
        /// </summary>
        public static string Text320()
        {
            return StringTable.CachedStrings[320] ?? StringTable.Decode(320, 4917, 10);
        }

        public static string Text321()
        {
            return StringTable.CachedStrings[321] ?? StringTable.Decode(321, 4927, 10);
        }

        /// <summary>
        /// Five bytes, 4937 to 4941; Text323 begins at 4942.
        /// </summary>
        public static string Text322()
        {
            return StringTable.CachedStrings[322] ?? StringTable.Decode(322, 4937, 5);
        }

        public static string Text323()
        {
            return StringTable.CachedStrings[323] ?? StringTable.Decode(323, 4942, 10);
        }

        /// <summary>
        /// Ten bytes from 4952 to 4961; Text325 starts at 4962.
        /// </summary>
        public static string Text324()
        {
            return StringTable.CachedStrings[324] ?? StringTable.Decode(324, 4952, 10);
        }

        public static string Text325()
        {
            return StringTable.CachedStrings[325] ?? StringTable.Decode(325, 4962, 15);
        }

        /// <summary>
        /// Sixteen bytes, 4977 to 4992; Text327 begins at 4993.
        /// </summary>
        public static string Text326()
        {
            return StringTable.CachedStrings[326] ?? StringTable.Decode(326, 4977, 16);
        }

        public static string Text327()
        {
            return StringTable.CachedStrings[327] ?? StringTable.Decode(327, 4993, 13);
        }

        /// <summary>
        /// Five bytes from 5006 to 5010; Text329 starts at 5011.
        /// </summary>
        public static string Text328()
        {
            return StringTable.CachedStrings[328] ?? StringTable.Decode(328, 5006, 5);
        }

        public static string Text329()
        {
            return StringTable.CachedStrings[329] ?? StringTable.Decode(329, 5011, 15);
        }

        /// <summary>
        /// Twenty bytes, 5026 to 5045; Text331 begins at 5046.
        /// </summary>
        public static string Text330()
        {
            return StringTable.CachedStrings[330] ?? StringTable.Decode(330, 5026, 20);
        }

        public static string Text331()
        {
            return StringTable.CachedStrings[331] ?? StringTable.Decode(331, 5046, 14);
        }

        /// <summary>
        /// Thirteen bytes from 5060 to 5072; Text333 starts at 5073.
        /// </summary>
        public static string Text332()
        {
            return StringTable.CachedStrings[332] ?? StringTable.Decode(332, 5060, 13);
        }

        /// <summary>
        /// 31 bytes, 5073 to 5103; Text334 begins at 5104.
        /// </summary>
        public static string Text333()
        {
            return StringTable.CachedStrings[333] ?? StringTable.Decode(333, 5073, 31);
        }

        /// <summary>
        /// 24 bytes, 5104 to 5127; Text335 begins at 5128.
        /// </summary>
        public static string Text334()
        {
            return StringTable.CachedStrings[334] ?? StringTable.Decode(334, 5104, 24);
        }

        public static string Text335()
        {
            return StringTable.CachedStrings[335] ?? StringTable.Decode(335, 5128, 21);
        }

        /// <summary>
        /// Nineteen bytes from 5149 to 5167; Text337 starts at 5168.
        /// </summary>
        public static string Text336()
        {
            return StringTable.CachedStrings[336] ?? StringTable.Decode(336, 5149, 19);
        }

        public static string Text337()
        {
            return StringTable.CachedStrings[337] ?? StringTable.Decode(337, 5168, 9);
        }

        /// <summary>
        /// Eighteen bytes, 5177 to 5194; Text339 begins at 5195.
        /// </summary>
        public static string Text338()
        {
            return StringTable.CachedStrings[338] ?? StringTable.Decode(338, 5177, 18);
        }

        public static string Text339()
        {
            return StringTable.CachedStrings[339] ?? StringTable.Decode(339, 5195, 13);
        }

        /// <summary>
        /// Ten bytes from 5208 to 5217; Text341 starts at 5218.
        /// </summary>
        public static string Text340()
        {
            return StringTable.CachedStrings[340] ?? StringTable.Decode(340, 5208, 10);
        }

        public static string Text341()
        {
            return StringTable.CachedStrings[341] ?? StringTable.Decode(341, 5218, 19);
        }

        /// <summary>
        /// Eleven bytes, 5237 to 5247; Text343 begins at 5248.
        /// </summary>
        public static string Text342()
        {
            return StringTable.CachedStrings[342] ?? StringTable.Decode(342, 5237, 11);
        }

        public static string Text343()
        {
            return StringTable.CachedStrings[343] ?? StringTable.Decode(343, 5248, 19);
        }

        /// <summary>
        /// Three bytes from 5267 to 5269, ahead of two bytes for Text345.
        /// </summary>
        public static string Text344()
        {
            return StringTable.CachedStrings[344] ?? StringTable.Decode(344, 5267, 3);
        }

        /// <summary>
        /// Two bytes, 5270 and 5271; Text346 starts at 5272.
        /// </summary>
        public static string Text345()
        {
            return StringTable.CachedStrings[345] ?? StringTable.Decode(345, 5270, 2);
        }

        /// <summary>
        /// Ten bytes, 5272 to 5281; Text347 starts at 5282.
        /// </summary>
        public static string Text346()
        {
            return StringTable.CachedStrings[346] ?? StringTable.Decode(346, 5272, 10);
        }

        public static string Text347()
        {
            return StringTable.CachedStrings[347] ?? StringTable.Decode(347, 5282, 4);
        }

        /// <summary>
        /// Five bytes from 5286 to 5290, the same length as Text349.
        /// </summary>
        public static string Text348()
        {
            return StringTable.CachedStrings[348] ?? StringTable.Decode(348, 5286, 5);
        }

        public static string Text349()
        {
            return StringTable.CachedStrings[349] ?? StringTable.Decode(349, 5291, 5);
        }

        /// <summary>
        /// Six bytes, 5296 to 5301; Text351 also takes six, from 5302.
        /// </summary>
        public static string Text350()
        {
            return StringTable.CachedStrings[350] ?? StringTable.Decode(350, 5296, 6);
        }

        public static string Text351()
        {
            return StringTable.CachedStrings[351] ?? StringTable.Decode(351, 5302, 6);
        }

        /// <summary>
        /// Nine bytes from 5308 to 5316; Text353 begins at 5317.
        /// </summary>
        public static string Text352()
        {
            return StringTable.CachedStrings[352] ?? StringTable.Decode(352, 5308, 9);
        }

        public static string Text353()
        {
            return StringTable.CachedStrings[353] ?? StringTable.Decode(353, 5317, 8);
        }

        /// <summary>
        /// 63 bytes, 5325 to 5387; Text355 begins at 5388.
        /// </summary>
        public static string Text354()
        {
            return StringTable.CachedStrings[354] ?? StringTable.Decode(354, 5325, 63);
        }

        /// <summary>
        /// Fifty bytes from 5388 to 5437; Text356 starts at 5438.
        /// </summary>
        public static string Text355()
        {
            return StringTable.CachedStrings[355] ?? StringTable.Decode(355, 5388, 50);
        }

        /// <summary>
        /// Eleven bytes, 5438 to 5448; Text357 begins at 5449.
        /// </summary>
        public static string Text356()
        {
            return StringTable.CachedStrings[356] ?? StringTable.Decode(356, 5438, 11);
        }

        public static string Text357()
        {
            return StringTable.CachedStrings[357] ?? StringTable.Decode(357, 5449, 4);
        }

        /// <summary>
        /// Seven bytes from 5453 to 5459; Text359 starts at 5460.
        /// </summary>
        public static string Text358()
        {
            return StringTable.CachedStrings[358] ?? StringTable.Decode(358, 5453, 7);
        }

        public static string Text359()
        {
            return StringTable.CachedStrings[359] ?? StringTable.Decode(359, 5460, 9);
        }

        /// <summary>
        /// Eight bytes, 5469 to 5476, ahead of the single byte at 5477.
        /// </summary>
        public static string Text360()
        {
            return StringTable.CachedStrings[360] ?? StringTable.Decode(360, 5469, 8);
        }

        /// <summary>
        /// One byte at 5477. 5477 has low byte 101, which gives the mask 101 ^ 170 = 207.
        /// </summary>
        public static string Text361()
        {
            return StringTable.CachedStrings[361] ?? StringTable.Decode(361, 5477, 1);
        }

        /// <summary>
        /// Eight bytes from 5478 to 5485, the same length as Text363.
        /// </summary>
        public static string Text362()
        {
            return StringTable.CachedStrings[362] ?? StringTable.Decode(362, 5478, 8);
        }

        public static string Text363()
        {
            return StringTable.CachedStrings[363] ?? StringTable.Decode(363, 5486, 8);
        }

        /// <summary>
        /// Thirteen bytes, 5494 to 5506; Text365 begins at 5507.
        /// </summary>
        public static string Text364()
        {
            return StringTable.CachedStrings[364] ?? StringTable.Decode(364, 5494, 13);
        }

        public static string Text365()
        {
            return StringTable.CachedStrings[365] ?? StringTable.Decode(365, 5507, 10);
        }

        /// <summary>
        /// Two bytes at 5517 and 5518; Text367 starts at 5519.
        /// </summary>
        public static string Text366()
        {
            return StringTable.CachedStrings[366] ?? StringTable.Decode(366, 5517, 2);
        }

        public static string Text367()
        {
            return StringTable.CachedStrings[367] ?? StringTable.Decode(367, 5519, 10);
        }

        /// <summary>
        /// Twelve bytes from 5529 to 5540; Text369 reads two bytes from 5541.
        /// </summary>
        public static string Text368()
        {
            return StringTable.CachedStrings[368] ?? StringTable.Decode(368, 5529, 12);
        }

        public static string Text369()
        {
            return StringTable.CachedStrings[369] ?? StringTable.Decode(369, 5541, 2);
        }

        /// <summary>
        /// Nine bytes, 5543 to 5551; Text371 begins at 5552.
        /// </summary>
        public static string Text370()
        {
            return StringTable.CachedStrings[370] ?? StringTable.Decode(370, 5543, 9);
        }

        public static string Text371()
        {
            return StringTable.CachedStrings[371] ?? StringTable.Decode(371, 5552, 12);
        }

        /// <summary>
        /// Seven bytes from 5564 to 5570; Text373 starts at 5571.
        /// </summary>
        public static string Text372()
        {
            return StringTable.CachedStrings[372] ?? StringTable.Decode(372, 5564, 7);
        }

        public static string Text373()
        {
            return StringTable.CachedStrings[373] ?? StringTable.Decode(373, 5571, 11);
        }

        /// <summary>
        /// Thirteen bytes, 5582 to 5594; Text375 begins at 5595.
        /// </summary>
        public static string Text374()
        {
            return StringTable.CachedStrings[374] ?? StringTable.Decode(374, 5582, 13);
        }

        public static string Text375()
        {
            return StringTable.CachedStrings[375] ?? StringTable.Decode(375, 5595, 11);
        }

        /// <summary>
        /// 29 bytes from 5606 to 5634; Text377 starts at 5635.
        /// </summary>
        public static string Text376()
        {
            return StringTable.CachedStrings[376] ?? StringTable.Decode(376, 5606, 29);
        }

        public static string Text377()
        {
            return StringTable.CachedStrings[377] ?? StringTable.Decode(377, 5635, 14);
        }

        /// <summary>
        /// Six bytes, 5649 to 5654; Text379 begins at 5655.
        /// </summary>
        public static string Text378()
        {
            return StringTable.CachedStrings[378] ?? StringTable.Decode(378, 5649, 6);
        }

        public static string Text379()
        {
            return StringTable.CachedStrings[379] ?? StringTable.Decode(379, 5655, 9);
        }

        /// <summary>
        /// 26 bytes from 5664 to 5689; Text381 starts at 5690.
        /// </summary>
        public static string Text380()
        {
            return StringTable.CachedStrings[380] ?? StringTable.Decode(380, 5664, 26);
        }

        public static string Text381()
        {
            return StringTable.CachedStrings[381] ?? StringTable.Decode(381, 5690, 6);
        }

        /// <summary>
        /// Nine bytes, 5696 to 5704; Text383 reads two bytes from 5705.
        /// </summary>
        public static string Text382()
        {
            return StringTable.CachedStrings[382] ?? StringTable.Decode(382, 5696, 9);
        }

        public static string Text383()
        {
            return StringTable.CachedStrings[383] ?? StringTable.Decode(383, 5705, 2);
        }

        /// <summary>
        /// Nine bytes from 5707 to 5715, between the two-byte slices of Text383 and Text385.
        /// </summary>
        public static string Text384()
        {
            return StringTable.CachedStrings[384] ?? StringTable.Decode(384, 5707, 9);
        }

        public static string Text385()
        {
            return StringTable.CachedStrings[385] ?? StringTable.Decode(385, 5716, 2);
        }

        /// <summary>
        /// 36 bytes, 5718 to 5753. The nine slices from here through Text394 all exceed 17 bytes
        /// and end at 6052.
        /// </summary>
        public static string Text386()
        {
            return StringTable.CachedStrings[386] ?? StringTable.Decode(386, 5718, 36);
        }

        /// <summary>
        /// Forty bytes from 5754 to 5793; Text388 begins at 5794.
        /// </summary>
        public static string Text387()
        {
            return StringTable.CachedStrings[387] ?? StringTable.Decode(387, 5754, 40);
        }

        /// <summary>
        /// 42 bytes from 5794 to 5835; Text389 begins at 5836.
        /// </summary>
        public static string Text388()
        {
            return StringTable.CachedStrings[388] ?? StringTable.Decode(388, 5794, 42);
        }

        /// <summary>
        /// Eighteen bytes, 5836 to 5853; Text390 starts at 5854.
        /// </summary>
        public static string Text389()
        {
            return StringTable.CachedStrings[389] ?? StringTable.Decode(389, 5836, 18);
        }

        /// <summary>
        /// 47 bytes, 5854 to 5900; Text391 starts at 5901.
        /// </summary>
        public static string Text390()
        {
            return StringTable.CachedStrings[390] ?? StringTable.Decode(390, 5854, 47);
        }

        /// <summary>
        /// 22 bytes from 5901 to 5922; Text392 begins at 5923.
        /// </summary>
        public static string Text391()
        {
            return StringTable.CachedStrings[391] ?? StringTable.Decode(391, 5901, 22);
        }

        /// <summary>
        /// 44 bytes from 5923 to 5966; Text393 begins at 5967.
        /// </summary>
        public static string Text392()
        {
            return StringTable.CachedStrings[392] ?? StringTable.Decode(392, 5923, 44);
        }

        /// <summary>
        /// 54 bytes, 5967 to 6020; Text394 starts at 6021.
        /// </summary>
        public static string Text393()
        {
            return StringTable.CachedStrings[393] ?? StringTable.Decode(393, 5967, 54);
        }

        /// <summary>
        /// 32 bytes from 6021 to 6052; Text395 begins at 6053.
        /// </summary>
        public static string Text394()
        {
            return StringTable.CachedStrings[394] ?? StringTable.Decode(394, 6021, 32);
        }

        public static string Text395()
        {
            return StringTable.CachedStrings[395] ?? StringTable.Decode(395, 6053, 11);
        }

        /// <summary>
        /// Two bytes, 6064 and 6065; Text397 starts at 6066.
        /// </summary>
        public static string Text396()
        {
            return StringTable.CachedStrings[396] ?? StringTable.Decode(396, 6064, 2);
        }

        /// <summary>
        /// 32 bytes, 6066 to 6097; Text398 starts at 6098.
        /// </summary>
        public static string Text397()
        {
            return StringTable.CachedStrings[397] ?? StringTable.Decode(397, 6066, 32);
        }

        /// <summary>
        /// Six bytes from 6098 to 6103, ahead of two one-byte slices.
        /// </summary>
        public static string Text398()
        {
            return StringTable.CachedStrings[398] ?? StringTable.Decode(398, 6098, 6);
        }

        /// <summary>
        /// One byte at 6104. 6104 has low byte 216, so its mask was 216 ^ 170 = 114.
        /// </summary>
        public static string Text399()
        {
            return StringTable.CachedStrings[399] ?? StringTable.Decode(399, 6104, 1);
        }

        /// <summary>
        /// One byte at 6105. Its mask is 115 because the low byte of the position is one higher
        /// than for Text399.
        /// </summary>
        public static string Text400()
        {
            return StringTable.CachedStrings[400] ?? StringTable.Decode(400, 6105, 1);
        }

        public static string Text401()
        {
            return StringTable.CachedStrings[401] ?? StringTable.Decode(401, 6106, 4);
        }

        /// <summary>
        /// Ten bytes from 6110 to 6119; Text403 begins at 6120.
        /// </summary>
        public static string Text402()
        {
            return StringTable.CachedStrings[402] ?? StringTable.Decode(402, 6110, 10);
        }

        public static string Text403()
        {
            return StringTable.CachedStrings[403] ?? StringTable.Decode(403, 6120, 14);
        }

        /// <summary>
        /// Four bytes, 6134 to 6137; Text405 starts at 6138.
        /// </summary>
        public static string Text404()
        {
            return StringTable.CachedStrings[404] ?? StringTable.Decode(404, 6134, 4);
        }

        public static string Text405()
        {
            return StringTable.CachedStrings[405] ?? StringTable.Decode(405, 6138, 5);
        }

        /// <summary>
        /// Three bytes from 6143 to 6145; Text407 begins at 6146.
        /// </summary>
        public static string Text406()
        {
            return StringTable.CachedStrings[406] ?? StringTable.Decode(406, 6143, 3);
        }

        public static string Text407()
        {
            return StringTable.CachedStrings[407] ?? StringTable.Decode(407, 6146, 9);
        }

        /// <summary>
        /// 27 bytes, 6155 to 6181; Text409 starts at 6182.
        /// </summary>
        public static string Text408()
        {
            return StringTable.CachedStrings[408] ?? StringTable.Decode(408, 6155, 27);
        }

        /// <summary>
        /// Thirty bytes from 6182 to 6211; Text410 begins at 6212.
        /// </summary>
        public static string Text409()
        {
            return StringTable.CachedStrings[409] ?? StringTable.Decode(409, 6182, 30);
        }

        /// <summary>
        /// Nine bytes from 6212 to 6220; Text411 begins at 6221.
        /// </summary>
        public static string Text410()
        {
            return StringTable.CachedStrings[410] ?? StringTable.Decode(410, 6212, 9);
        }

        public static string Text411()
        {
            return StringTable.CachedStrings[411] ?? StringTable.Decode(411, 6221, 11);
        }

        /// <summary>
        /// 54 bytes, 6232 to 6285; Text413 takes the next 55.
        /// </summary>
        public static string Text412()
        {
            return StringTable.CachedStrings[412] ?? StringTable.Decode(412, 6232, 54);
        }

        /// <summary>
        /// 55 bytes from 6286 to 6340; Text414 starts at 6341.
        /// </summary>
        public static string Text413()
        {
            return StringTable.CachedStrings[413] ?? StringTable.Decode(413, 6286, 55);
        }

        /// <summary>
        /// Eleven bytes, 6341 to 6351; Text415 reads two bytes from 6352.
        /// </summary>
        public static string Text414()
        {
            return StringTable.CachedStrings[414] ?? StringTable.Decode(414, 6341, 11);
        }

        public static string Text415()
        {
            return StringTable.CachedStrings[415] ?? StringTable.Decode(415, 6352, 2);
        }

        /// <summary>
        /// Six bytes from 6354 to 6359; Text417 begins at 6360.
        /// </summary>
        public static string Text416()
        {
            return StringTable.CachedStrings[416] ?? StringTable.Decode(416, 6354, 6);
        }

        public static string Text417()
        {
            return StringTable.CachedStrings[417] ?? StringTable.Decode(417, 6360, 5);
        }

        /// <summary>
        /// One byte at 6365; Text419 starts at 6366.
        /// </summary>
        public static string Text418()
        {
            return StringTable.CachedStrings[418] ?? StringTable.Decode(418, 6365, 1);
        }

        /// <summary>
        /// 21 bytes, 6366 to 6386; Text420 starts at 6387.
        /// </summary>
        public static string Text419()
        {
            return StringTable.CachedStrings[419] ?? StringTable.Decode(419, 6366, 21);
        }

        /// <summary>
        /// 22 bytes from 6387 to 6408; Text421 begins at 6409.
        /// </summary>
        public static string Text420()
        {
            return StringTable.CachedStrings[420] ?? StringTable.Decode(420, 6387, 22);
        }

        public static string Text421()
        {
            return StringTable.CachedStrings[421] ?? StringTable.Decode(421, 6409, 3);
        }

        /// <summary>
        /// Three bytes, 6412 to 6414, the same length as Text421.
        /// </summary>
        public static string Text422()
        {
            return StringTable.CachedStrings[422] ?? StringTable.Decode(422, 6412, 3);
        }

        public static string Text423()
        {
            return StringTable.CachedStrings[423] ?? StringTable.Decode(423, 6415, 7);
        }

        /// <summary>
        /// Eight bytes from 6422 to 6429; Text425 reads two bytes from 6430.
        /// </summary>
        public static string Text424()
        {
            return StringTable.CachedStrings[424] ?? StringTable.Decode(424, 6422, 8);
        }

        /// <summary>
        /// Two bytes, 6430 and 6431; Text426 begins at 6432.
        /// </summary>
        public static string Text425()
        {
            return StringTable.CachedStrings[425] ?? StringTable.Decode(425, 6430, 2);
        }

        /// <summary>
        /// Seven bytes, 6432 to 6438; Text427 starts at 6439.
        /// </summary>
        public static string Text426()
        {
            return StringTable.CachedStrings[426] ?? StringTable.Decode(426, 6432, 7);
        }

        /// <summary>
        /// Two bytes, 6439 and 6440; Text428 starts at 6441.
        /// </summary>
        public static string Text427()
        {
            return StringTable.CachedStrings[427] ?? StringTable.Decode(427, 6439, 2);
        }

        /// <summary>
        /// Four bytes from 6441 to 6444; Text429 begins at 6445.
        /// </summary>
        public static string Text428()
        {
            return StringTable.CachedStrings[428] ?? StringTable.Decode(428, 6441, 4);
        }

        /// <summary>
        /// 57 bytes, 6445 to 6501; Text430 starts at 6502.
        /// </summary>
        public static string Text429()
        {
            return StringTable.CachedStrings[429] ?? StringTable.Decode(429, 6445, 57);
        }

        /// <summary>
        /// 71 bytes from 6502 to 6572, the longest slice after those of Text50, Text83 and Text86.
        /// </summary>
        public static string Text430()
        {
            return StringTable.CachedStrings[430] ?? StringTable.Decode(430, 6502, 71);
        }

        /// <summary>
        /// Five bytes, 6573 to 6577; Text432 begins at 6578.
        /// </summary>
        public static string Text431()
        {
            return StringTable.CachedStrings[431] ?? StringTable.Decode(431, 6573, 5);
        }

        /// <summary>
        /// Nine bytes from 6578 to 6586; Text433 starts at 6587.
        /// </summary>
        public static string Text432()
        {
            return StringTable.CachedStrings[432] ?? StringTable.Decode(432, 6578, 9);
        }

        /// <summary>
        /// Five bytes, 6587 to 6591; the last accessor starts at 6592.
        /// </summary>
        public static string Text433()
        {
            return StringTable.CachedStrings[433] ?? StringTable.Decode(433, 6587, 5);
        }

        /// <summary>
        /// Last accessor: eighteen bytes from 6592 to 6609, stored in slot 434, the highest index
        /// the 435-slot CachedStrings array allows. An accessor added after it would need slot 435,
        /// a larger array and an offset of 6610.
        /// </summary>
        public static string Text434()
        {
            return StringTable.CachedStrings[434] ?? StringTable.Decode(434, 6592, 18);
        }

        /// <summary>
        /// One slot per accessor, Text0 through Text434, so the 435 here must grow whenever an
        /// accessor is added. Every slot starts null, which the accessors read as not yet decoded.
        /// The field is internal and writable, so code in the assembly that stores a string in a
        /// slot changes what the matching accessor returns without touching EncodedData.
        /// </summary>
        internal static string[] CachedStrings = new string[435];

        /// <summary>
        /// Holds all the strings back to back in index order, masked byte by byte until the static
        /// constructor restores them in place. The slices claimed by the accessors tile positions 0
        /// through 6609 with no gaps or overlaps. Inserting bytes anywhere but the end would shift
        /// every later offset and change the mask each later byte needs.
        /// </summary>
        internal static byte[] EncodedData = new byte[]
        {
            222, 194, 197, 204, 147, 135, 240, 201, 217, 145,
            221, 155, 250, 195, 223, 151, 199, 129, 228, 221,
            197, 141, 193, 149, 141, 137, 236, 159, 234, 211,
            159, 156, 181, 162, 204, 252, 252, 238, 248, 228,
            237, 237, 186, 221, 245, 173, 172, 217, 254, 224,
            170, 228, 164, 195, 248, 230, 160, 238, 170, 205,
            242, 236, 166, 232, 194, 212, 210, 181, 192, 179,
            136, 198, 203, 220, 201, 179, 163, 160, 161, 189,
            165, 191, 189, 191, 191, 170, 176, 169, 173, 190,
            177, 165, 181, 191, 171, 161, 131, 134, 141, 134,
            155, 155, 141, 136, 145, 227, 37, 110, 64, 46,
            86, 96, 63, 100, 93, 48, 127, 100, 56, 101,
            104, 243, 225, 231, 53, 87, 85, 231, 30, 11,
            206, 161, 184, 15, 31, 31, 2, 199, 152, 139,
            6, 114, 112, 99, 23, 3, 24, 220, 147, 168,
            212, 183, 176, 208, 176, 179, 93, 82, 77, 116,
            79, 88, 37, 78, 77, 66, 44, 232, 173, 133,
            230, 151, 129, 238, 145, 186, 255, 161, 190, 255,
            137, 191, 250, 136, 154, 240, 144, 147, 117, 127,
            97, 121, 3, 30, 3, 12, 4, 6, 7, 24,
            3, 10, 3, 20, 8, 13, 5, 1, 19, 20,
            22, 31, 31, 20, 13, 20, 23, 29, 29, 11,
            30, 3, 0, 5, 57, 113, 103, 102, 57, 56,
            59, 99, 41, 54, 33, 40, 37, 50, 42, 41,
            51, 53, 51, 119, 61, 48, 49, 114, 51, 35,
            57, 126, 35, 36, 49, 39, 133, 216, 205, 199,
            202, 128, 218, 200, 208, 202, 198, 216, 137, 196,
            203, 193, 223, 218, 219, 218, 209, 202, 210, 201,
            90, 28, 7, 89, 8, 36, 81, 48, 47, 109,
            1, 2, 104, 19, 54, 104, 13, 52, 102, 9,
            16, 110, 6, 43, 125, 53, 41, 201, 242, 250,
            253, 238, 247, 179, 245, 255, 226, 242, 230, 181,
            147, 132, 157, 155, 206, 159, 132, 130, 140, 134,
            192, 143, 147, 138, 134, 128, 136, 219, 151, 139,
            222, 154, 145, 156, 155, 159, 145, 129, 159, 216,
            129, 134, 175, 185, 231, 160, 160, 169, 163, 226,
            179, 182, 165, 179, 191, 166, 180, 172, 245, 190,
            160, 173, 172, 190, 191, 169, 253, 161, 181, 178,
            185, 165, 176, 250, 91, 94, 77, 91, 87, 95,
            77, 74, 71, 112, 73, 91, 67, 87, 69, 66,
            95, 117, 77, 84, 92, 90, 78, 92, 66, 90,
            31, 84, 78, 67, 70, 84, 105, 127, 39, 123,
            107, 108, 99, 127, 102, 44, 100, 100, 106, 98,
            112, 96, 115, 127, 107, 77, 113, 116, 121, 115,
            83, 99, 96, 60, 64, 114, 102, 102, 3, 4,
            6, 88, 64, 95, 66, 94, 50, 15, 1, 21,
            0, 8, 22, 8, 45, 18, 22, 29, 17, 8,
            15, 62, 26, 18, 30, 31, 19, 27, 53, 22,
            41, 46, 56, 61, 99, 3, 45, 35, 37, 54,
            33, 38, 35, 34, 42, 63, 50, 118, 27, 23,
            59, 49, 63, 47, 43, 35, 36, 21, 55, 35,
            53, 54, 197, 207, 205, 133, 146, 202, 193, 221,
            214, 218, 158, 143, 136, 137, 142, 143, 144, 240,
            205, 216, 215, 252, 201, 211, 229, 218, 222, 213,
            217, 192, 199, 198, 239, 255, 252, 224, 224, 232,
            255, 163, 232, 240, 239, 239, 194, 232, 243, 235,
            246, 244, 249, 253, 237, 122, 35, 54, 119, 62,
            8, 244, 248, 186, 193, 198, 144, 131, 198, 157,
            131, 159, 168, 130, 149, 141, 140, 142, 135, 131,
            180, 137, 155, 149, 216, 130, 222, 187, 147, 138,
            156, 159, 159, 144, 146, 167, 134, 154, 173, 185,
            173, 186, 189, 159, 164, 172, 177, 166, 224, 252,
            230, 235, 228, 147, 187, 183, 173, 188, 254, 226,
            252, 59, 91, 83, 57, 81, 95, 63, 97, 81,
            204, 145, 184, 204, 159, 177, 200, 151, 172, 199,
            156, 187, 195, 182, 188, 195, 167, 184, 223, 162,
            180, 208, 128, 177, 218, 156, 135, 212, 179, 191,
            209, 137, 138, 226, 136, 147, 234, 179, 150, 232,
            147, 155, 227, 129, 132, 83, 108, 108, 105, 59,
            106, 124, 109, 112, 105, 111, 113, 118, 48, 99,
            115, 102, 97, 124, 24, 14, 27, 73, 56, 38,
            60, 77, 3, 0, 3, 4, 21, 20, 74, 49,
            21, 20, 20, 10, 24, 25, 17, 13, 23, 20,
            22, 23, 27, 7, 17, 18, 100, 46, 48, 44,
            168, 253, 237, 171, 222, 202, 166, 200, 248, 162,
            204, 245, 122, 61, 62, 52, 46, 58, 59, 115,
            55, 43, 53, 178, 214, 213, 188, 250, 29, 78,
            52, 1, 70, 1, 18, 74, 31, 13, 73, 0,
            19, 78, 36, 44, 92, 48, 17, 153, 248, 249,
            209, 205, 215, 212, 95, 13, 58, 81, 60, 35,
            111, 59, 14, 108, 32, 12, 106, 25, 60, 102,
            5, 36, 166, 211, 235, 234, 246, 232, 196, 255,
            248, 242, 236, 248, 245, 207, 246, 247, 251, 231,
            241, 242, 196, 142, 144, 140, 13, 111, 110, 192,
            148, 134, 146, 146, 143, 136, 138, 239, 146, 143,
            140, 137, 141, 151, 136, 137, 130, 23, 72, 122,
            30, 74, 73, 16, 86, 123, 45, 84, 78, 41,
            91, 109, 36, 86, 72, 34, 70, 69, 141, 171,
            172, 186, 180, 176, 186, 255, 184, 178, 165, 189,
            188, 190, 183, 179, 244, 128, 120, 103, 6, 123,
            79, 65, 75, 72, 107, 69, 13, 115, 71, 73,
            67, 64, 123, 88, 91, 92, 78, 75, 17, 120,
            92, 80, 95, 85, 95, 89, 83, 92, 110, 110,
            102, 125, 103, 123, 117, 111, 107, 109, 35, 100,
            126, 115, 105, 54, 111, 39, 117, 105, 122, 249,
            134, 159, 246, 171, 157, 247, 130, 184, 242, 153,
            235, 75, 44, 40, 61, 39, 76, 139, 218, 230,
            133, 236, 243, 132, 228, 231, 62, 58, 43, 49,
            94, 18, 29, 19, 27, 21, 21, 2, 2, 4,
            84, 20, 56, 46, 104, 39, 33, 59, 108, 62,
            55, 51, 48, 46, 52, 51, 33, 33, 116, 103,
            121, 61, 49, 60, 40, 36, 34, 54, 112, 57,
            34, 58, 56, 105, 194, 223, 197, 197, 146, 144,
            212, 192, 206, 216, 68, 25, 45, 79, 25, 24,
            95, 39, 8, 92, 35, 63, 84, 2, 38, 86,
            43, 47, 82, 13, 50, 92, 30, 18, 96, 38,
            33, 102, 45, 56, 107, 30, 34, 98, 6, 5,
            208, 237, 255, 187, 252, 246, 233, 241, 240, 242,
            243, 247, 176, 196, 196, 219, 180, 231, 143, 159,
            157, 155, 128, 138, 136, 205, 131, 141, 192, 132,
            148, 149, 139, 151, 218, 139, 153, 158, 155, 209,
            184, 146, 133, 157, 156, 158, 151, 147, 183, 148,
            169, 163, 173, 135, 42, 119, 71, 37, 127, 126,
            40, 126, 93, 47, 101, 73, 62, 99, 117, 54,
            98, 83, 52, 114, 101, 52, 120, 92, 51, 71,
            90, 51, 146, 174, 207, 185, 168, 200, 144, 190,
            199, 142, 184, 194, 166, 165, 101, 5, 94, 84,
            79, 87, 82, 80, 93, 89, 18, 90, 67, 17,
            87, 84, 64, 92, 124, 110, 38, 41, 77, 99,
            105, 108, 112, 35, 116, 105, 99, 39, 103, 100,
            121, 115, 125, 57, 114, 126, 104, 120, 96, 61,
            247, 173, 133, 242, 185, 141, 141, 240, 198, 140,
            211, 250, 137, 225, 231, 134, 240, 202, 128, 241,
            227, 129, 193, 205, 159, 202, 197, 152, 199, 226,
            155, 224, 206, 151, 248, 210, 151, 245, 200, 31,
            32, 44, 110, 44, 45, 46, 42, 38, 96, 34,
            41, 41, 48, 36, 51, 53, 43, 121, 63, 127,
            58, 52, 62, 54, 35, 40, 37, 35, 49, 56,
            138, 199, 193, 199, 197, 129, 72, 21, 41, 75,
            29, 28, 64, 49, 35, 65, 1, 13, 95, 5,
            4, 90, 24, 12, 84, 59, 38, 85, 14, 13,
            83, 28, 48, 104, 8, 11, 218, 231, 233, 173,
            230, 236, 247, 239, 234, 232, 229, 225, 255, 255,
            184, 255, 247, 243, 249, 189, 251, 224, 176, 252,
            255, 228, 231, 252, 132, 140, 200, 134, 156, 207,
            137, 128, 146, 151, 153, 207, 14, 72, 83, 3,
            75, 121, 29, 93, 79, 23, 72, 88, 29, 79,
            120, 185, 162, 163, 164, 213, 37, 119, 65, 42,
            78, 77, 42, 81, 79, 38, 74, 96, 35, 94,
            108, 35, 81, 73, 63, 98, 67, 59, 102, 91,
            55, 110, 67, 52, 95, 90, 48, 109, 161, 195,
            149, 148, 203, 179, 156, 200, 191, 163, 207, 157,
            189, 194, 171, 138, 211, 188, 181, 209, 145, 170,
            211, 129, 190, 213, 184, 167, 211, 184, 162, 211,
            188, 131, 237, 153, 128, 230, 139, 128, 228, 149,
            176, 231, 137, 151, 225, 138, 140, 254, 150, 134,
            247, 140, 162, 251, 156, 182, 243, 145, 148, 55,
            102, 112, 27, 30, 13, 26, 26, 79, 10, 12,
            11, 15, 5, 5, 70, 79, 44, 49, 46, 43,
            88, 80, 80, 95, 40, 21, 23, 83, 3, 20,
            4, 1, 17, 7, 106, 57, 45, 35, 43, 44,
            56, 40, 38, 99, 52, 41, 47, 52, 100, 33,
            53, 44, 54, 53, 49, 62, 56, 125, 51, 55,
            52, 35, 51, 36, 39, 123, 138, 249, 205, 221,
            220, 214, 128, 141, 205, 209, 128, 194, 199, 201,
            199, 192, 214, 155, 217, 215, 218, 159, 217, 197,
            198, 193, 209, 210, 194, 151, 192, 221, 239, 171,
            231, 251, 231, 232, 229, 227, 227, 239, 160, 237,
            239, 233, 239, 165, 251, 252, 249, 240, 240, 177,
            120, 37, 41, 117, 40, 20, 115, 26, 1, 112,
            71, 123, 14, 81, 107, 10, 97, 120, 11, 124,
            83, 9, 91, 79, 2, 93, 127, 30, 117, 108,
            27, 80, 122, 20, 96, 86, 21, 121, 107, 18,
            83, 126, 47, 71, 94, 47, 96, 122, 41, 103,
            80, 39, 125, 82, 35, 79, 66, 34, 83, 92,
            149, 184, 173, 171, 185, 175, 242, 163, 188, 176,
            175, 187, 189, 166, 94, 125, 73, 91, 71, 78,
            66, 89, 2, 83, 76, 64, 95, 75, 77, 86,
            78, 122, 77, 93, 87, 80, 28, 77, 94, 82,
            73, 93, 95, 68, 64, 126, 111, 114, 65, 103,
            103, 123, 101, 108, 110, 106, 122, 96, 114, 110,
            107, 107, 58, 104, 125, 126, 115, 122, 114, 105,
            95, 118, 116, 120, 119, 55, 103, 112, 13, 6,
            13, 7, 26, 79, 5, 9, 95, 9, 16, 6,
            22, 9, 3, 34, 51, 61, 64, 78, 31, 56,
            53, 59, 74, 74, 17, 22, 31, 17, 38, 60,
            12, 13, 31, 12, 12, 31, 59, 40, 32, 51,
            9, 8, 108, 10, 9, 69, 112, 47, 49, 63,
            56, 57, 40, 36, 34, 59, 53, 56, 53, 49,
            32, 44, 218, 195, 205, 192, 214, 199, 201, 196,
            193, 223, 142, 213, 213, 137, 201, 145, 201, 149,
            213, 201, 138, 145, 215, 216, 203, 144, 245, 233,
            226, 250, 135, 224, 128, 168, 205, 209, 218, 162,
            212, 160, 212, 198, 210, 210, 207, 200, 202, 191,
            173, 145, 187, 220, 198, 203, 177, 197, 191, 199,
            209, 195, 209, 210, 192, 209, 191, 185, 169, 189,
            167, 160, 162, 215, 193, 166, 184, 181, 203, 191,
            201, 168, 191, 191, 177, 184, 211, 172, 185, 172,
            167, 182, 190, 178, 179, 205, 215, 176, 146, 159,
            229, 145, 227, 139, 133, 158, 129, 140, 142, 149,
            143, 137, 145, 140, 142, 130, 245, 138, 155, 142,
            137, 152, 156, 144, 149, 235, 245, 146, 140, 129,
            7, 115, 5, 109, 103, 124, 111, 98, 108, 119,
            105, 111, 115, 110, 112, 124, 25, 126, 96, 109,
            19, 103, 17, 112, 115, 99, 10, 100, 100, 126,
            9, 23, 40, 40, 77, 81, 90, 70, 66, 75,
            56, 81, 35, 68, 94, 83, 41, 93, 55, 94,
            86, 93, 82, 86, 79, 73, 49, 86, 72, 69,
            59, 79, 57, 94, 47, 50, 82, 36, 43, 59,
            36, 34, 38, 94, 46, 46, 40, 34, 71, 32,
            34, 47, 85, 33, 83, 52, 57, 36, 72, 62,
            53, 37, 62, 56, 48, 72, 11, 14, 27, 100,
            127, 125, 116, 97, 23, 17, 9, 124, 100, 107,
            13, 19, 103, 19, 12, 13, 14, 112, 0, 1,
            14, 15, 114, 92, 5, 50, 32, 120, 233, 196,
            199, 194, 199, 202, 224, 194, 193, 194, 212, 200,
            201, 201, 236, 201, 201, 233, 217, 215, 217, 218,
            243, 219, 212, 192, 213, 197, 150, 138, 148, 153,
            170, 199, 237, 231, 233, 251, 228, 173, 191, 163,
            200, 237, 245, 204, 225, 252, 207, 233, 244, 185,
            163, 191, 176, 189, 219, 229, 176, 172, 182, 223,
            248, 230, 167, 138, 152, 197, 206, 189, 141, 131,
            133, 134, 192, 220, 198, 203, 196, 174, 159, 130,
            216, 196, 222, 183, 144, 142, 161, 150, 151, 156,
            147, 153, 128, 217, 234, 143, 189, 187, 175, 187,
            165, 162, 172, 227, 253, 225, 234, 231, 137, 164,
            170, 251, 229, 249, 242, 255, 152, 180, 161, 176,
            191, 191, 162, 190, 186, 160, 67, 95, 81, 9,
            19, 15, 100, 65, 81, 110, 69, 69, 79, 70,
            112, 68, 72, 92, 93, 77, 30, 2, 28, 17,
            18, 96, 85, 64, 67, 82, 90, 86, 111, 43,
            53, 41, 34, 47, 72, 100, 113, 96, 111, 111,
            114, 110, 106, 112, 115, 111, 97, 74, 123, 110,
            105, 120, 124, 112, 117, 49, 43, 55, 56, 53,
            57, 14, 15, 4, 11, 1, 24, 30, 66, 94,
            64, 41, 10, 20, 50, 4, 8, 18, 25, 23,
            10, 83, 92, 63, 19, 29, 20, 6, 31, 19,
            0, 29, 106, 118, 104, 101, 110, 7, 41, 36,
            37, 43, 52, 97, 123, 103, 104, 101, 27, 46,
            60, 48, 49, 24, 46, 50, 39, 35, 112, 108,
            118, 123, 116, 3, 195, 207, 205, 198, 233, 221,
            195, 216, 210, 131, 157, 129, 238, 203, 215, 247,
            223, 213, 220, 208, 202, 214, 211, 211, 230, 202,
            192, 212, 150, 138, 148, 153, 170, 204, 250, 230,
            251, 255, 172, 176, 162, 175, 160, 212, 244, 235,
            164, 184, 186, 183, 184, 208, 237, 219, 249, 251,
            243, 230, 252, 229, 182, 170, 180, 221, 134, 152,
            184, 133, 143, 150, 128, 132, 145, 151, 182, 128,
            148, 142, 133, 139, 142, 136, 216, 196, 222, 211,
            220, 175, 151, 157, 148, 152, 130, 158, 155, 155,
            185, 235, 245, 233, 226, 239, 129, 168, 166, 170,
            161, 225, 251, 231, 140, 137, 137, 251, 62, 97,
            91, 58, 81, 72, 52, 68, 112, 55, 67, 95,
            59, 105, 176, 98, 70, 95, 79, 67, 69, 73,
            2, 107, 108, 114, 6, 87, 72, 68, 67, 87,
            81, 74, 74, 5, 28, 219, 168, 177, 212, 137,
            187, 209, 160, 154, 236, 135, 137, 239, 163, 171,
            44, 69, 78, 80, 32, 230, 143, 190, 226, 133,
            189, 244, 164, 131, 75, 113, 111, 104, 98, 99,
            127, 99, 98, 114, 112, 53, 34, 39, 59, 73,
            8, 10, 13, 25, 23, 17, 5, 91, 70, 50,
            54, 44, 27, 15, 12, 11, 23, 29, 9, 9,
            23, 2, 5, 30, 2, 18, 16, 0, 58, 39,
            33, 42, 47, 59, 41, 109, 35, 55, 52, 51,
            47, 37, 49, 49, 63, 58, 44, 45, 44, 54,
            62, 40, 38, 54, 112, 34, 51, 39, 53, 39,
            203, 223, 199, 219, 141, 234, 244, 249, 239, 144,
            245, 228, 254, 243, 233, 150, 239, 152, 253, 225,
            234, 146, 228, 144, 226, 242, 226, 229, 140, 148,
            241, 237, 222, 166, 208, 164, 222, 206, 222, 217,
            175, 202, 206, 199, 188, 164, 193, 221, 206, 182,
            192, 180, 206, 205, 217, 209, 221, 210, 212, 188,
            222, 222, 218, 193, 208, 200, 173, 177, 186, 194,
            180, 192, 177, 168, 169, 177, 220, 196, 161, 189,
            174, 214, 160, 212, 186, 186, 186, 180, 188, 182,
            202, 210, 179, 175, 160, 216, 146, 230, 143, 136,
            158, 236, 137, 149, 150, 238, 152, 236, 143, 234,
            130, 151, 155, 150, 157, 138, 243, 144, 146, 145,
            139, 240, 149, 137, 130, 250, 140, 248, 121, 127,
            105, 123, 122, 21, 15, 104, 122, 119, 13, 121,
            11, 116, 97, 118, 105, 114, 119, 119, 19, 116,
            121, 100, 8, 16, 117, 105, 98, 26, 108, 24,
            73, 68, 70, 93, 75, 65, 88, 32, 81, 87,
            69, 68, 84, 78, 74, 66, 32, 118, 113, 97,
            123, 123, 60, 112, 115, 96, 100, 116, 100, 56,
            121, 112, 14, 2, 9, 74, 43, 55, 56, 64,
            58, 78, 51, 53, 52, 34, 37, 40, 87, 50,
            54, 63, 68, 9, 29, 15, 27, 18, 30, 5,
            86, 34, 38, 60, 105, 14, 16, 29, 99, 23,
            97, 0, 7, 7, 9, 0, 124, 19, 29, 21,
            31, 28, 10, 22, 11, 15, 113, 20, 22, 33,
            53, 63, 50, 62, 32, 60, 197, 197, 236, 236,
            232, 238, 249, 225, 246, 250, 229, 242, 228, 230,
            234, 225, 237, 242, 252, 237, 246, 201, 221, 207,
            219, 210, 222, 197, 150, 213, 213, 219, 238, 252,
            225, 237, 250, 231, 222, 200, 209, 204, 204, 212,
            210, 206, 203, 203, 219, 206, 220, 208, 209, 201,
            213, 217, 215, 220, 245, 252, 230, 227, 237, 181,
            135, 138, 155, 157, 139, 157, 174, 180, 182, 166,
            178, 160, 168, 160, 161, 197, 150, 158, 150, 158,
            138, 151, 190, 164, 166, 182, 162, 176, 184, 176,
            177, 213, 165, 173, 174, 186, 171, 187, 165, 160,
            178, 175, 169, 162, 175, 179, 228, 135, 131, 143,
            157, 139, 159, 145, 155, 152, 144, 138, 132, 148,
            132, 150, 154, 146, 111, 11, 71, 95, 75, 93,
            74, 65, 77, 84, 108, 104, 112, 98, 4, 10,
            26, 86, 81, 74, 77, 86, 82, 90, 18, 118,
            126, 117, 122, 126, 103, 97, 94, 74, 90, 78,
            75, 91, 72, 88, 80, 66, 84, 72, 73, 73,
            73, 64, 94, 82, 89, 52, 77, 90, 77, 72,
            87, 93, 83, 84, 82, 94, 71, 86, 37, 37,
            60, 32, 32, 58, 37, 57, 59, 78, 51, 36,
            55, 50, 33, 43, 57, 62, 61, 33, 42, 54,
            50, 59, 81, 54, 40, 37, 91, 47, 89, 55,
            19, 31, 13, 27, 15, 1, 11, 8, 120, 39,
            53, 49, 42, 46, 39, 36, 46, 62, 120, 27,
            7, 11, 25, 15, 19, 29, 23, 20, 117, 18,
            12, 1, 135, 243, 133, 226, 235, 246, 150, 224,
            231, 247, 232, 238, 226, 233, 235, 235, 255, 250,
            253, 234, 147, 142, 142, 133, 249, 246, 233, 247,
            249, 229, 249, 244, 222, 192, 205, 208, 200, 192,
            222, 192, 195, 215, 214, 196, 212, 212, 205, 202,
            212, 200, 169, 210, 219, 198, 188, 208, 215, 199,
            216, 222, 210, 183, 187, 181, 161, 174, 177, 175,
            161, 189, 161, 172, 182, 168, 165, 184, 198, 178,
            182, 172, 179, 173, 166, 201, 165, 135, 164, 160,
            169, 195, 221, 200, 151, 218, 146, 180, 231, 141,
            149, 178, 255, 227, 255, 255, 191, 231, 139, 132,
            159, 231, 141, 147, 249, 158, 128, 141, 243, 135,
            241, 144, 147, 131, 234, 156, 151, 135, 244, 128,
            120, 98, 106, 112, 122, 106, 126, 108, 108, 100,
            101, 68, 72, 68, 86, 92, 74, 79, 93, 93,
            30, 114, 125, 109, 18, 122, 102, 17, 25, 23,
            118, 108, 94, 78, 90, 72, 64, 72, 73, 126,
            103, 100, 109, 100, 104, 115, 36, 118, 127, 106,
            109, 124, 112, 124, 121, 50, 118, 102, 98, 112,
            98, 126, 123, 123, 43, 46, 59, 68, 95, 93,
            84, 77, 32, 58, 52, 36, 52, 38, 42, 34,
            63, 18, 22, 26, 17, 18, 12, 17, 23, 7,
            21, 81, 27, 18, 16, 28, 43, 39, 33, 39,
            37, 44, 35, 56, 44, 55, 50, 56, 25, 36,
            43, 33, 63, 58, 40, 48, 113, 58, 36, 41,
            32, 50, 51, 37, 121, 33, 102, 52, 218, 194,
            135, 223, 203, 221, 223, 196, 205, 205, 143, 212,
            214, 195, 197, 209, 223, 148, 201, 204, 219, 205,
            197, 85, 29, 4, 88, 15, 37, 82, 49, 16,
            99, 33, 4, 97, 33, 14, 107, 45, 3, 211,
            236, 228, 231, 244, 225, 165, 255, 245, 236, 252,
            236, 191, 232, 245, 247, 179, 230, 244, 228, 254,
            242, 252, 137, 138, 156, 128, 129, 129, 204, 142,
            141, 135, 133, 128, 150, 142, 203, 144, 137, 158,
            138, 214, 146, 144, 155, 148, 156, 220, 134, 148,
            132, 158, 146, 140, 229, 168, 167, 173, 171, 185,
            169, 191, 171, 165, 185, 130, 169, 163, 161, 34,
            67, 96, 61, 100, 75, 58, 120, 108, 58, 103,
            117, 62, 106, 77, 50, 73, 128, 195, 151, 189,
            203, 180, 178, 203, 190, 170, 198, 180, 174, 192,
            189, 158, 223, 134, 173, 220, 185, 146, 212, 146,
            179, 220, 140, 189, 222, 152, 131, 220, 141, 134,
            224, 166, 155, 67, 99, 106, 107, 109, 32, 103,
            103, 110, 104, 96, 126, 33, 56, 119, 113, 63,
            106, 124, 126, 122, 116, 49, 98, 120, 127, 112,
            4, 75, 31, 8, 29, 79, 30, 8, 22, 22,
            18, 15, 3, 3, 74, 69, 42, 23, 29, 24,
            13, 26, 92, 9, 0, 10, 80, 16, 17, 22,
            29, 27, 100, 42, 56, 57, 34, 38, 47, 44,
            54, 42, 47, 47, 105, 45, 55, 42, 52, 58,
            40, 48, 113, 42, 47, 56, 32, 124, 36, 62,
            61, 50, 58, 122, 216, 206, 206, 219, 203, 220,
            196, 72, 42, 20, 70, 55, 22, 135, 240, 202,
            209, 222, 214, 153, 88, 55, 44, 88, 56, 44,
            95, 13, 58, 83, 9, 51, 111, 24, 5, 108,
            52, 27, 104, 53, 47, 101, 50, 32, 96, 27,
            13, 99, 6, 18, 126, 12, 22, 191, 200, 242,
            249, 246, 254, 114, 22, 21, 220, 193, 190, 187,
            200, 1, 65, 88, 10, 92, 96, 6, 68, 80,
            14, 83, 65, 10, 70, 97, 30, 101, 115, 26,
            118, 92, 23, 106, 88, 20, 101, 122, 17, 79,
            94, 44, 116, 115, 43, 127, 93, 237, 167, 173,
            163, 179, 191, 183, 176, 129, 187, 175, 185, 58,
            94, 93, 58, 65, 95, 54, 90, 112, 51, 78,
            124, 48, 185, 166, 205, 147, 186, 201, 140, 145,
            199, 159, 175, 200, 178, 190, 204, 138, 149, 216,
            184, 187, 216, 163, 177, 216, 184, 146, 213, 168,
            158, 210, 167, 184, 239, 177, 156, 238, 178, 181,
            233, 189, 147, 228, 138, 183, 224, 135, 133, 226,
            186, 154, 251, 153, 156, 114, 111, 122, 244, 143,
            157, 244, 156, 182, 241, 140, 194, 142, 251, 228,
            139, 213, 248, 138, 222, 217, 133, 209, 247, 129,
            235, 245, 157, 223, 194, 157, 193, 222, 154, 252,
            221, 144, 240, 243, 144, 228, 249, 145, 247, 215,
            173, 237, 255, 167, 248, 232, 173, 255, 204, 169,
            233, 240, 163, 237, 215, 190, 200, 215, 183, 216,
            209, 181, 253, 198, 179, 209, 212, 51, 53, 33,
            203, 77, 52, 36, 75, 37, 13, 72, 59, 11,
            69, 50, 43, 66, 30, 49, 93, 7, 2, 92,
            14, 46, 88, 5, 40, 86, 58, 16, 80, 34,
            4, 83, 7, 37, 107, 9, 12, 104, 5, 5,
            100, 31, 44, 105, 57, 0, 96, 56, 20, 116,
            36, 21, 118, 48, 43, 123, 9, 39, 118, 7,
            38, 127, 19, 38, 12, 119, 104, 15, 120, 95,
            11, 100, 106, 5, 124, 77, 9, 91, 101, 161,
            147, 137, 157, 154, 138, 211, 220, 187, 157, 129,
            157, 144, 130, 215, 201, 213, 135, 174, 186, 174,
            171, 153, 165, 169, 167, 172, 224, 252, 230, 235,
            228, 132, 175, 191, 177, 182, 254, 226, 252, 152,
            188, 167, 162, 184, 179, 164, 157, 161, 79, 70,
            91, 9, 19, 15, 74, 75, 82, 81, 79, 67,
            67, 9, 65, 93, 95, 22, 78, 92, 76, 77,
            83, 79, 31, 64, 88, 94, 65, 104, 81, 91,
            126, 121, 97, 108, 125, 105, 99, 127, 111, 98,
            116, 60, 98, 114, 118, 100, 110, 114, 119, 119,
            51, 112, 122, 121, 119, 117, 113, 100, 122, 99,
            41, 123, 5, 27, 26, 0, 0, 27, 51, 26,
            16, 2, 16, 17, 3, 21, 23, 88, 75, 65,
            22, 22, 21, 26, 5, 64, 67, 94, 0, 3,
            25, 16, 6, 16, 57, 56, 56, 32, 62, 42,
            118, 127, 111, 45, 47, 50, 50, 38, 48, 54,
            188, 204, 248, 191, 237, 202, 185, 205, 253, 182,
            218, 249, 118, 17, 18, 56, 218, 206, 207, 137,
            70, 16, 55, 74, 10, 40, 67, 33, 36, 225,
            226, 200, 202, 222, 223, 153, 87, 63, 60, 88,
            53, 9, 87, 17, 55, 88, 8, 47, 216, 238,
            251, 252, 227, 234, 222, 232, 225, 236, 242, 229,
            207, 227, 225, 235, 238, 242, 236, 224, 190, 162,
            188, 177, 178, 197, 241, 253, 255, 243, 245, 225,
            133, 153, 200, 212, 206, 195, 204, 185, 141, 151,
            129, 141, 198, 218, 196, 223, 136, 158, 139, 140,
            147, 154, 210, 151, 129, 156, 158, 130, 153, 130,
            134, 150, 175, 229, 184, 168, 188, 187, 191, 162,
            183, 177, 163, 164, 232, 164, 171, 168, 170, 183,
            189, 173, 187, 241, 182, 174, 189, 189, 52, 105,
            93, 63, 105, 104, 207, 143, 153, 193, 154, 138,
            195, 145, 184, 107, 116, 117, 118, 7, 96, 74,
            77, 85, 84, 86, 95, 91, 28, 91, 83, 90,
            92, 84, 82, 13, 20, 125, 94, 95, 88, 41,
            232, 147, 129, 232, 136, 162, 229, 152, 174, 239,
            187, 145, 255, 128, 134, 254, 132, 155, 250, 139,
            191, 244, 146, 168, 254, 155, 151, 240, 241, 223,
            142, 254, 206, 137, 249, 229, 129, 227, 226, 53,
            14, 2, 68, 22, 31, 9, 14, 28, 12, 95,
            14, 24, 6, 6, 2, 31, 19, 19, 84, 20,
            36, 107, 33, 39, 56, 46, 32, 36, 38, 99,
            50, 36, 53, 50, 41, 32, 122, 41, 57, 55,
            57, 58, 114, 185, 234, 216, 184, 236, 235, 190,
            193, 234, 79, 17, 14, 77, 22, 33, 74, 49,
            47, 70, 42, 0, 67, 62, 12, 64, 25, 11,
            94, 33, 48, 91, 4, 48, 85, 31, 22, 94,
            10, 59, 81, 58, 37, 98, 15, 4, 102, 32,
            25, 110, 2, 1, 196, 238, 241, 233, 232, 234,
            251, 255, 184, 245, 251, 241, 251, 233, 250, 179,
            253, 248, 229, 250, 245, 225, 137, 131, 198, 201,
            188, 138, 152, 159, 155, 195, 137, 146, 198, 134,
            146, 132, 147, 151, 153, 155, 146, 154, 210, 25,
            74, 120, 24, 76, 75, 31, 75, 107, 44, 69,
            109, 44, 79, 83, 42, 118, 92, 44, 124, 77,
            46, 104, 115, 44, 93, 86, 48, 118, 75, 60,
            92, 95, 134, 187, 181, 241, 178, 184, 163, 187,
            70, 68, 73, 77, 14, 92, 88, 76, 78, 79,
            69, 69, 8, 7, 116, 73, 95, 90, 75, 92,
            30, 77, 89, 73, 64, 74, 30, 215, 170, 186,
            209, 191, 171, 238, 145, 161, 232, 152, 172, 235,
            177, 150, 230, 128, 164, 226, 160, 136, 252, 182,
            188, 253, 166, 148, 244, 160, 175, 252, 172, 157,
            254, 184, 163, 252, 237, 230, 128, 198, 251, 140,
            236, 239, 54, 11, 5, 65, 21, 2, 22, 19,
            31, 9, 88, 26, 17, 10, 16, 25, 82, 29,
            31, 5, 86, 5, 17, 6, 63, 38, 45, 105,
            58, 39, 37, 62, 98, 39, 47, 54, 40, 43,
            43, 36, 62, 117, 120, 9, 50, 58, 61, 46,
            55, 115, 34, 52, 34, 37, 45, 123, 248, 206,
            203, 204, 199, 223, 216, 227, 195, 206, 197, 129,
            155, 135, 136, 133, 233, 210, 194, 220, 158, 130,
            156, 238, 211, 197, 213, 227, 211, 212, 219, 199,
            238, 207, 237, 250, 250, 230, 226, 236, 246, 234,
            239, 239, 166, 186, 164, 169, 186, 207, 253, 244,
            238, 240, 238, 252, 224, 234, 176, 172, 182, 187,
            180, 198, 158, 138, 156, 140, 206, 210, 204, 158,
            131, 149, 133, 207, 140, 148, 139, 139, 153, 148,
            136, 128, 151, 145, 155, 24, 69, 65, 22, 109,
            127, 19, 75, 104, 47, 102, 80, 46, 117, 92,
            42, 83, 94, 38, 79, 80, 33, 83, 91, 32,
            85, 67, 61, 85, 72, 48, 96, 81, 58, 124,
            103, 55, 117, 87, 50, 74, 143, 204, 179, 135,
            200, 143, 171, 203, 180, 164, 196, 154, 144, 196,
            164, 167, 110, 83, 93, 25, 78, 77, 89, 75,
            91, 92, 69, 66, 22, 68, 85, 67, 111, 111,
            40, 123, 107, 124, 121, 97, 118, 35, 99, 105,
            103, 105, 99, 96, 126, 53, 56, 90, 118, 122,
            127, 118, 50, 103, 120, 116, 54, 115, 113, 102,
            30, 2, 6, 8, 26, 6, 3, 3, 76, 16,
            1, 23, 3, 3, 29, 28, 3, 2, 53, 52,
            26, 27, 35, 53, 58, 30, 29, 2, 5, 40,
            90, 91, 33, 62, 41, 32, 45, 58, 34, 96,
            108, 51, 33, 51, 50, 46, 37, 41, 190, 228,
            197, 188, 243, 199, 186, 253, 243, 186, 250, 221,
            179, 243, 229, 189, 30, 14, 75, 41, 44, 252,
            205, 219, 199, 199, 128, 199, 207, 203, 193, 133,
            201, 210, 194, 220, 158, 201, 221, 209, 219, 215,
            209, 197, 223, 216, 218, 149, 236, 234, 225, 229,
            235, 235, 162, 238, 237, 238, 237, 232, 242, 243,
            237, 235, 253, 203, 244, 248, 240, 201, 249, 239,
            225, 250, 255, 255, 182, 170, 180, 185, 202, 189,
            129, 141, 139, 128, 204, 208, 194, 162, 147, 146,
            131, 147, 200, 197, 179, 136, 179, 156, 135, 223,
            193, 221, 222, 211, 185, 130, 187, 150, 132, 213,
            247, 235, 228, 233, 135, 188, 138, 191, 163, 164,
            173, 164, 168, 179, 228, 248, 250, 247, 248, 144,
            173, 154, 178, 190, 160, 170, 160, 165, 179, 179,
            244, 232, 10, 104, 71, 71, 90, 74, 66, 89,
            15, 113, 65, 79, 65, 66, 10, 85, 91, 73,
            76, 75, 91, 76, 76, 82, 92, 64, 85, 17,
            90, 82, 90, 82, 126, 99, 120, 101, 111, 118,
            96, 100, 113, 119, 32, 98, 127, 100, 104, 96,
            53, 127, 125, 105, 106, 119, 108, 113, 115, 106,
            124, 120, 101, 99, 52, 118, 19, 8, 4, 12,
            30, 3, 13, 20, 14, 10, 19, 21, 70, 20,
            13, 31, 31, 8, 29, 21, 27, 28, 8, 24,
            22, 83, 2, 20, 5, 24, 24, 0, 62, 34,
            39, 39, 110, 58, 34, 44, 52, 34, 41, 45,
            39, 37, 40, 32, 63, 35, 44, 60, 44, 49,
            61, 49, 114, 5, 25, 21, 19, 24, 116, 39,
            207, 197, 204, 192, 218, 198, 195, 195, 195, 206,
            194, 200, 193, 210, 203, 208, 201, 155, 249, 236,
            250, 246, 243, 157, 213, 193, 223, 196, 198, 217,
            209, 198, 254, 238, 236, 169, 207, 218, 200, 196,
            205, 163, 231, 243, 233, 242, 244, 246, 234, 247,
            249, 247, 176, 245, 239, 242, 252, 253, 245, 226,
            226, 242, 240, 181, 171, 190, 172, 160, 161, 207,
            139, 159, 141, 150, 144, 130, 135, 132, 140, 128,
            218, 141, 157, 139, 141, 150, 147, 147, 132, 154,
            148, 148, 153, 217, 153, 198, 191, 243, 229, 185,
            188, 160, 184, 162, 161, 172, 172, 158, 177, 175,
            173, 177, 191, 183, 177, 170, 170, 185, 181, 177,
            183, 255, 179, 163, 175, 167, 160, 186, 7, 74,
            68, 69, 65, 88, 73, 73, 125, 70, 88, 85,
            67, 73, 87, 76, 85, 85, 75, 120, 114, 115,
            17, 84, 83, 70, 84, 88, 89, 25, 89, 6,
            127, 51, 37, 100, 111, 127, 60, 55, 116, 57,
            48, 48, 60, 102, 62, 53, 42, 33, 110, 35,
            46, 32, 44, 39, 115, 41, 32, 46, 69, 110,
            103, 123, 11, 31, 1, 31, 11, 12, 25, 31,
            14, 77, 5, 25, 3, 48, 13, 11, 30, 20,
            15, 10, 94, 152, 207, 198, 149, 200, 239, 81,
            21, 2, 6, 25, 100, 46, 48, 44, 110, 171,
            244, 192, 167, 204, 239, 166, 210, 239, 171, 249,
            214, 189, 207, 249, 184, 236, 201, 184, 252, 223,
            182, 217, 198, 178, 209, 233, 79, 5, 17, 77,
            22, 36, 68, 16, 31, 64, 32, 35, 241, 206,
            202, 193, 213, 204, 203, 153, 221, 202, 206, 209,
            156, 214, 200, 212, 150, 222, 199, 149, 255, 229,
            233, 255, 239, 230, 224, 236, 224, 239, 229, 161,
            224, 232, 246, 165, 238, 243, 241, 234, 190, 251,
            243, 234, 252, 255, 255, 240, 242, 185, 223, 224,
            139, 130, 171, 156, 128, 167, 128, 158, 207, 129,
            143, 133, 159, 143, 129, 132, 158, 158, 138, 138,
            211, 210, 152, 148, 129, 146, 146, 157, 147, 218,
            217, 150, 165, 165, 174, 160, 169, 226, 225, 224,
            177, 170, 172, 164, 168, 179, 233, 232, 181, 174,
            172, 169, 171, 171, 241, 240, 182, 166, 189, 161,
            251, 191, 177, 180, 78, 78, 90, 4, 3, 66,
            77, 85, 15, 87, 73, 76, 67, 17, 20, 8,
            23, 87, 87, 90, 95, 75, 85, 82, 92, 30,
            29, 92, 87, 79, 25, 71, 111, 111, 97, 123,
            125, 62, 60, 32, 47, 107, 116, 117, 118, 54,
            42, 52, 55, 54, 104, 120, 106, 119, 49, 124,
            97, 62, 121, 98, 59, 58, 100, 103, 5, 31,
            7, 84, 6, 27, 24, 29, 78, 11, 20, 21,
            22, 20, 73, 72, 10, 9, 23, 13, 17, 82,
            14, 24, 22, 26, 2, 92, 91, 0, 6, 28,
            62, 46, 101, 38, 59, 59, 105, 54, 42, 55,
            52, 49, 25, 36, 43, 33, 63, 38, 82, 124,
            37, 42, 46, 49, 13, 54, 54, 55, 51, 52,
            32, 60, 220, 206, 213, 132, 131, 194, 205, 213,
            143, 197, 201, 205, 195, 212, 205, 223, 223, 206,
            202, 213, 158, 130, 156, 183, 194, 193, 223, 201,
            207, 151, 137, 149, 128, 229, 231, 249, 252, 224,
            244, 244, 162, 190, 160, 163, 164, 141, 231, 234,
            245, 240, 241, 252, 190, 162, 188, 191, 176, 153,
            211, 254, 249, 252, 253, 240, 137, 132, 135, 130,
            135, 138, 204, 208, 194, 216, 192, 137, 131, 134,
            128, 128, 136, 219, 197, 217, 196, 223, 26, 106,
            82, 21, 67, 100, 19, 103, 91, 16, 64, 99,
            232, 158, 167, 161, 168, 162, 181, 176, 224, 37,
            126, 76, 44, 120, 103, 63, 100, 121, 54, 97,
            79, 62, 82, 81, 147, 176, 184, 185, 187, 161,
            10, 88, 92, 72, 92, 91, 12, 122, 75, 77,
            68, 78, 81, 84, 4, 65, 85, 76, 86, 85,
            81, 94, 88, 29, 70, 65, 81, 95, 69, 71,
            91, 71, 126, 37, 95, 96, 96, 107, 99, 122,
            113, 35, 229, 132, 186, 226, 170, 188, 254, 163,
            147, 241, 163, 162, 249, 185, 163, 251, 164, 180,
            249, 171, 156, 241, 214, 203, 128, 215, 253, 139,
            215, 206, 133, 195, 225, 65, 137, 219, 237, 138,
            198, 247, 157, 246, 209, 150, 251, 240, 154, 220,
            229, 146, 246, 245, 35, 28, 36, 47, 39, 62,
            61, 111, 34, 44, 54, 42, 54, 36, 102, 35,
            43, 50, 52, 55, 55, 56, 58, 127, 58, 60,
            59, 63, 53, 53, 118, 127, 32, 39, 203, 197,
            219, 217, 193, 221, 216, 141, 193, 204, 196, 196,
            134, 142, 138, 133, 232, 222, 204, 203, 199, 159,
            213, 206, 146, 210, 198, 208, 223, 219, 213, 215,
            230, 238, 166, 222, 231, 225, 232, 226, 245, 240,
            160, 101, 62, 12, 108, 56, 39, 127, 36, 57,
            118, 33, 15, 117, 45, 7, 117, 10, 8, 115,
            46, 19, 12, 124, 72, 15, 123, 103, 11, 86,
            113, 5, 126, 125, 5, 103, 102, 178, 147, 149,
            156, 150, 137, 140, 220, 153, 157, 132, 158, 157,
            153, 150, 144, 213, 190, 185, 169, 167, 189, 191,
            163, 191, 182, 227, 178, 164, 178, 178, 182, 171,
            191, 191, 248, 184, 176, 255, 181, 179, 164, 178,
            188, 184, 178, 247, 166, 176, 89, 94, 68, 93,
            0, 71, 88, 89, 82, 25, 15, 14, 79, 87,
            9, 68, 74, 82, 22, 90, 81, 82, 19, 87,
            65, 92, 94, 30, 9, 89, 91, 86, 107, 104,
            96, 108, 51, 108, 99, 120, 108, 119, 114, 120,
            69, 104, 96, 96, 89, 85, 112, 109, 106, 111,
            111, 39, 61, 60, 119, 98, 98, 118, 96, 124,
            9, 69, 11, 6, 3, 64, 11, 8, 12, 6,
            18, 0, 18, 2, 59, 87, 74, 79, 30, 16,
            18, 26, 92, 90, 93, 84, 87, 45, 81, 80,
            23, 26, 39, 59, 39, 39, 43, 33, 56, 96,
            33, 44, 45, 49, 41, 41, 33, 43, 46, 117,
            50, 42, 49, 49, 49, 110, 39, 107, 126, 60,
            101, 34, 108, 61, 198, 216, 201, 218, 221, 202,
            193, 207, 206, 198, 196, 68, 22, 61, 66, 57,
            16, 94, 48, 34, 91, 4, 6, 89, 10, 56,
            88, 12, 11, 81, 61, 12, 108, 39, 41, 106,
            14, 13, 194, 226, 162, 231, 239, 246, 232, 235,
            235, 228, 254, 187, 250, 248, 234, 252, 244, 189,
            229, 242, 227, 177, 245, 229, 241, 244, 158, 142,
            140, 199, 156, 138, 159, 130, 151, 145, 131, 132,
            203, 136, 145, 145, 138, 142, 140, 215, 148, 140,
            147, 147, 23, 123, 119, 22, 127, 112, 17, 105,
            122, 46, 85, 73, 40, 71, 90, 40, 120, 76,
            37, 78, 113, 32, 120, 127, 63, 127, 105, 54,
            98, 83, 58, 85, 68, 54, 125, 73, 51, 75,
            124, 60, 173, 166, 205, 141, 163, 202, 150, 162,
            199, 172, 151, 194, 166, 165, 97, 75, 78, 73,
            81, 92, 77, 31, 84, 92, 68, 86, 16, 92,
            95, 68, 71, 92, 100, 108, 40, 92, 92, 67,
            127, 34, 107, 109, 100, 104, 101, 98, 119, 37,
            117, 105, 56, 125, 107, 111, 112, 116, 113, 114,
            100, 116, 54, 126, 122, 113, 3, 8, 13, 26,
            64, 10, 2, 25, 16, 10, 5, 18, 72, 19,
            28, 17, 87, 29, 27, 22, 16, 28, 29, 9,
            95, 0, 17, 23, 19, 71, 146, 233, 224, 172,
            215, 236, 170, 247, 199, 165, 255, 254, 168, 239,
            231, 162, 204, 215, 185, 219, 218, 12, 48, 52,
            50, 50, 37, 61, 112, 53, 57, 32, 58, 57,
            197, 202, 204, 137, 222, 195, 205, 195, 140, 206,
            208, 149, 203, 204, 210, 200, 223, 201, 223, 220,
            218, 145, 145, 211, 221, 192, 196, 213, 223, 217,
            153, 204, 167, 243, 237, 251, 252, 224, 254, 160,
            225, 224, 239, 241, 255, 97, 19, 37, 124, 22,
            7, 124, 14, 23, 121, 36, 36, 118, 52, 32,
            126, 35, 49, 122, 86, 103, 13, 94, 92, 11,
            83, 112, 5, 118, 121, 5, 94, 108, 12, 88,
            71, 29, 110, 126, 26, 68, 74, 18, 78, 127,
            21, 126, 89, 30, 115, 120, 34, 100, 93, 42,
            78, 77, 128, 162, 177, 176, 172, 164, 181, 180,
            228, 168, 191, 169, 191, 176, 176, 184, 252, 187,
            179, 186, 188, 180, 178, 249, 244, 145, 69, 92,
            70, 69, 65, 78, 72, 72, 70, 3, 70, 72,
            74, 66, 87, 5, 82, 90, 78, 92, 30, 93,
            89, 88, 92, 19, 66, 84, 66, 86, 93, 91,
            111, 111, 40, 111, 97, 125, 44, 127, 103, 119,
            114, 120, 40, 115, 109, 104, 127, 38, 92, 108,
            108, 126, 104, 116, 125, 125, 42, 63, 124, 100,
            123, 123, 43, 46, 59, 68, 95, 93, 84, 77,
            9, 6, 25, 65, 10, 2, 10, 2, 14, 19
        };
    }
}
