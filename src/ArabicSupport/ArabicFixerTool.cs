using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    /// <summary>
    /// Shapes one line of logical-order Arabic into joined presentation forms and returns it in
    /// visual order (right to left reversed) for a left-to-right text renderer. Runs of Latin
    /// letters and digits keep their own order.
    /// </summary>
    internal static class ArabicFixerTool
    {
        internal static bool showTashkeel = true;
        internal static bool useHinduNumbers = false;

        private const char LAM = (char)0xFEDD;
        // Isolated alef forms that make a ligature after lam, with the ligature's isolated form.
        private static readonly char[] alefs = { (char)0xFE81, (char)0xFE83, (char)0xFE87, (char)0xFE8D };
        private static readonly char[] lamAlefs = { (char)0xFEF5, (char)0xFEF7, (char)0xFEF9, (char)0xFEFB };
        // Letters that join only to the letter before them: the alefs, waw with hamza, teh marbuta,
        // dal, thal, reh, zain, waw and jeh.
        private static readonly HashSet<char> rightJoining = new HashSet<char>
        {
            (char)0xFE81, (char)0xFE83, (char)0xFE85, (char)0xFE87, (char)0xFE8D, (char)0xFE93,
            (char)0xFEA9, (char)0xFEAB, (char)0xFEAD, (char)0xFEAF, (char)0xFEED, (char)0xFB8A
        };
        private const char HAMZA = (char)0xFE80;

        internal static string FixLine(string str)
        {
            // The tashkeel is taken out and remembered with the index of the letter it follows.
            List<char> letters = new List<char>();
            List<TashkeelLocation> tashkeels = new List<TashkeelLocation>();
            foreach (char c in str)
            {
                if (IsTashkeel(c))
                    tashkeels.Add(new TashkeelLocation(c, letters.Count - 1));
                else
                    letters.Add((char)ArabicTable.ArabicMapper.Convert(c));
            }

            // Each unit is a shaped letter followed by its tashkeel, in logical order.
            List<string> units = new List<string>();
            int[] unitOfLetter = new int[letters.Count];
            for (int i = 0; i < letters.Count; i++)
            {
                char c = letters[i];
                unitOfLetter[i] = units.Count;
                if (useHinduNumbers && c >= '0' && c <= '9')
                {
                    units.Add(((char)(c - '0' + 0x0660)).ToString());
                    continue;
                }
                if (!IsArabicLetter(c))
                {
                    units.Add(c.ToString());
                    continue;
                }
                bool joinPrev = i > 0 && JoinsNext(letters[i - 1]);
                int alef = i + 1 < letters.Count && c == LAM ? System.Array.IndexOf(alefs, letters[i + 1]) : -1;
                if (alef >= 0)
                {
                    units.Add(((char)(lamAlefs[alef] + (joinPrev ? 1 : 0))).ToString());
                    unitOfLetter[++i] = units.Count - 1;
                    continue;
                }
                bool joinNext = JoinsNext(c) && i + 1 < letters.Count && IsArabicLetter(letters[i + 1]) && letters[i + 1] != HAMZA;
                units.Add(((char)(c + Form(c, joinPrev, joinNext))).ToString());
            }
            if (showTashkeel)
            {
                foreach (TashkeelLocation t in tashkeels)
                {
                    int unit = t.position < 0 ? 0 : unitOfLetter[t.position];
                    if (units.Count == 0) units.Add(string.Empty);
                    units[unit] = t.position < 0 ? t.tashkeel + units[unit] : units[unit] + t.tashkeel;
                }
            }

            // Visual order: units reversed, each run of left-to-right units kept as written.
            StringBuilder result = new StringBuilder();
            for (int end = units.Count - 1; end >= 0; end--)
            {
                int start = end;
                while (start >= 0 && IsLeftToRight(units[start])) start--;
                if (start == end)
                {
                    result.Append(units[end]);
                    continue;
                }
                for (int j = start + 1; j <= end; j++) result.Append(units[j]);
                end = start + 1;
            }
            return result.ToString();
        }

        /// <summary>
        /// Offset from the isolated form: final 1, initial 2, medial 3. Right-joining letters only
        /// have the final form besides the isolated one, and hamza has none.
        /// </summary>
        private static int Form(char c, bool joinPrev, bool joinNext)
        {
            if (c == HAMZA) return 0;
            if (joinPrev && joinNext) return 3;
            if (joinNext) return 2;
            return joinPrev ? 1 : 0;
        }

        private static bool JoinsNext(char c)
        {
            return IsArabicLetter(c) && c != HAMZA && !rightJoining.Contains(c);
        }

        private static bool IsArabicLetter(char c)
        {
            return (c >= 0xFE80 && c <= 0xFEFC) || (c >= 0xFB50 && c <= 0xFBFF);
        }

        private static bool IsTashkeel(char c)
        {
            return (c >= 0x064B && c <= 0x0655) || c == 0x0670;
        }

        private static bool IsLeftToRight(string unit)
        {
            char c = unit[0];
            return (c < 0x0590 && char.IsLetterOrDigit(c)) || (c >= 0x0660 && c <= 0x0669);
        }
    }
}
