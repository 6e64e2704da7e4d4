namespace ArabicSupport
{
    public class ArabicFixer
    {
        /// <summary>
        /// Default fix: diacritics hidden, Hindu numbers on.
        /// </summary>
        public static string Fix(string str)
        {
            return Fix(str, false, true);
        }

        /// <summary>
        /// When rtl is true the whole string is fixed and the flag is not passed on. Otherwise
        /// words are split on single spaces. A word whose middle character, lowered, is a lowercase
        /// letter is kept as written. Runs of other words, including the empty ones left by double
        /// spaces, are fixed together as one block. Example: in "س ص abc", "abc" has middle 'b', so
        /// "س ص " is fixed and "abc " is appended.
        /// </summary>
        public static string Fix(string str, bool rtl)
        {
            // check if the string is RTL
            if (rtl)
                return Fix(str);

            // `cont` : is used to store the temp of the unfixed
            // `txt` : is used to store the corrected string
            string[] words = str.Split(' ');
            string txt = string.Empty;
            string cont = string.Empty;
            // for each word look for arabic letters
            foreach (string s in words)
            {
                // Characters with no case, such as Arabic letters and digits, fail IsLower and so
                // are sent to the fixer.
                if (s.Length > 0 && char.IsLower(s.ToLower()[(s.Length / 2)]))
                {
                    txt += Fix(cont) + s + " ";
                    cont = string.Empty;
                }
                else
                {
                    cont += s + " ";
                }
            }

            // if after fixing there still remaining unfixed strings, they must be corrected as well
            if (cont != string.Empty)
                txt += Fix(cont);

            return txt;
        }

        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            // These are static and overwritten on every call, so they apply to all later FixLine
            // calls until the next Fix.
            ArabicFixerTool.showTashkeel = showTashkeel;
            ArabicFixerTool.useHinduNumbers = useHinduNumbers;
            // for the case there is new line in the string
            if (str.Contains("\n"))
            {
                // Turning "\n" into the platform newline lets one Split handle both forms. The
                // lines are rejoined with "\n" whatever the platform.
                str = str.Replace("\r\n", "\n").Replace("\n", System.Environment.NewLine);
            }

            if (str.Contains(System.Environment.NewLine))
            {
                string[] lines = str.Split(new string[] { System.Environment.NewLine }, System.StringSplitOptions.None);
                if (lines.Length == 0 || lines.Length == 1)
                {
                    return ArabicFixerTool.FixLine(str);
                }
                else
                {
                    string result = ArabicFixerTool.FixLine(lines[0]);
                    if (lines.Length > 1)
                    {
                        for (int i = 1; i < lines.Length; i++)
                        {
                            result = result + "\n" + ArabicFixerTool.FixLine(lines[i]);
                        }
                    }
                    return result;
                }
            }
            else
            {
                return ArabicFixerTool.FixLine(str);
            }
        }
    }
}
