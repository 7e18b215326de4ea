namespace DordaNia.iContact.WinClient
{
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Lawrence Philips' Double Metaphone: a primary and an alternate key of up to four
    /// characters that encode how a name sounds, and a match rate from comparing the keys.
    /// </summary>
    public static class DoubleMetaphone
    {
        /// <summary>
        /// Strong when the primary keys agree, Normal when one's primary key is the other's
        /// alternate, Minimal when the alternate keys agree. An empty key matches nothing.
        /// </summary>
        public static MatchRate Match(string first, string second)
        {
            string[] a = Keys(first);
            string[] b = Keys(second);
            if (Same(a[0], b[0]))
                return new MatchRate(MatchRate.Strong);
            if (Same(a[0], b[1]) || Same(a[1], b[0]))
                return new MatchRate(MatchRate.Normal);
            if (Same(a[1], b[1]))
                return new MatchRate(MatchRate.Minimal);
            return new MatchRate(MatchRate.NoMatch);
        }

        private static bool Same(string key, string other)
        {
            return key.Length > 0 && key == other;
        }

        /// <summary>
        /// The primary and the alternate key of a word.
        /// </summary>
        internal static string[] Keys(string word)
        {
            string w = (word ?? string.Empty).ToUpperInvariant();
            int length = w.Length;
            int last = length - 1;
            int current = 0;
            // Padding lets the rules look past the end, where a space marks the word's end.
            w += "     ";
            StringBuilder primary = new StringBuilder();
            StringBuilder alternate = new StringBuilder();
            bool slavoGermanic = w.Contains("W") || w.Contains("K") || w.Contains("CZ");

            char At(int i) => i >= 0 && i < w.Length ? w[i] : '\0';
            bool Is(int start, params string[] options) => start >= 0 && options.Any(o => string.CompareOrdinal(w, start, o, 0, o.Length) == 0);
            bool Vowel(int i) => At(i) != '\0' && "AEIOUY".IndexOf(At(i)) >= 0;
            // An alternate of " " adds nothing to the alternate key.
            void Add(string main, string alt = null)
            {
                primary.Append(main);
                alternate.Append(alt == null ? main : alt.Trim());
            }

            if (Is(0, "GN", "KN", "PN", "WR", "PS"))
                current++;
            if (At(0) == 'X')
            {
                Add("S");
                current++;
            }

            while ((primary.Length < 4 || alternate.Length < 4) && current < length)
            {
                char c = w[current];
                switch (c)
                {
                    case 'A':
                    case 'E':
                    case 'I':
                    case 'O':
                    case 'U':
                    case 'Y':
                        if (current == 0)
                            Add("A");
                        current++;
                        break;
                    case 'B':
                        Add("P");
                        current += At(current + 1) == 'B' ? 2 : 1;
                        break;
                    case 'Ç':
                        Add("S");
                        current++;
                        break;
                    case 'C':
                        if (current > 1 && !Vowel(current - 2) && Is(current - 1, "ACH") &&
                            At(current + 2) != 'I' && (At(current + 2) != 'E' || Is(current - 2, "BACHER", "MACHER")))
                        {
                            Add("K");
                            current += 2;
                        }
                        else if (current == 0 && Is(current, "CAESAR"))
                        {
                            Add("S");
                            current += 2;
                        }
                        else if (Is(current, "CHIA"))
                        {
                            Add("K");
                            current += 2;
                        }
                        else if (Is(current, "CH"))
                        {
                            if (current > 0 && Is(current, "CHAE"))
                                Add("K", "X");
                            else if (current == 0 && (Is(current + 1, "HARAC", "HARIS") || Is(current + 1, "HOR", "HYM", "HIA", "HEM")) && !Is(0, "CHORE"))
                                Add("K");
                            else if (Is(0, "VAN ", "VON ", "SCH") || Is(current - 2, "ORCHES", "ARCHIT", "ORCHID") || Is(current + 2, "T", "S") ||
                                ((Is(current - 1, "A", "O", "U", "E") || current == 0) && Is(current + 2, "L", "R", "N", "M", "B", "H", "F", "V", "W", " ")))
                                Add("K");
                            else if (current == 0)
                                Add("X");
                            else if (Is(0, "MC"))
                                Add("K");
                            else
                                Add("X", "K");
                            current += 2;
                        }
                        else if (Is(current, "CZ") && !Is(current - 2, "WICZ"))
                        {
                            Add("S", "X");
                            current += 2;
                        }
                        else if (Is(current + 1, "CIA"))
                        {
                            Add("X");
                            current += 3;
                        }
                        else if (Is(current, "CC") && !(current == 1 && At(0) == 'M'))
                        {
                            if (Is(current + 2, "I", "E", "H") && !Is(current + 2, "HU"))
                            {
                                Add((current == 1 && At(0) == 'A') || Is(current - 1, "UCCEE", "UCCES") ? "KS" : "X");
                                current += 3;
                            }
                            else
                            {
                                Add("K");
                                current += 2;
                            }
                        }
                        else if (Is(current, "CK", "CG", "CQ"))
                        {
                            Add("K");
                            current += 2;
                        }
                        else if (Is(current, "CI", "CE", "CY"))
                        {
                            if (Is(current, "CIO", "CIE", "CIA"))
                                Add("S", "X");
                            else
                                Add("S");
                            current += 2;
                        }
                        else
                        {
                            Add("K");
                            if (Is(current + 1, " C", " Q", " G"))
                                current += 3;
                            else if (Is(current + 1, "C", "K", "Q") && !Is(current + 1, "CE", "CI"))
                                current += 2;
                            else
                                current++;
                        }
                        break;
                    case 'D':
                        if (Is(current, "DG") && Is(current + 2, "I", "E", "Y"))
                        {
                            Add("J");
                            current += 3;
                        }
                        else if (Is(current, "DG"))
                        {
                            Add("TK");
                            current += 2;
                        }
                        else
                        {
                            Add("T");
                            current += Is(current, "DT", "DD") ? 2 : 1;
                        }
                        break;
                    case 'G':
                        if (At(current + 1) == 'H')
                        {
                            if (current > 0 && !Vowel(current - 1))
                                Add("K");
                            else if (current == 0)
                                Add(At(current + 2) == 'I' ? "J" : "K");
                            else if ((current > 1 && Is(current - 2, "B", "H", "D")) || (current > 2 && Is(current - 3, "B", "H", "D")) ||
                                (current > 3 && Is(current - 4, "B", "H")))
                            {
                                // Parker's rule: silent, as in "hugh", "bough" and "broughton".
                            }
                            else if (current > 2 && At(current - 1) == 'U' && Is(current - 3, "C", "G", "L", "R", "T"))
                                Add("F");
                            else if (At(current - 1) != 'I')
                                Add("K");
                            current += 2;
                        }
                        else if (At(current + 1) == 'N')
                        {
                            if (current == 1 && Vowel(0) && !slavoGermanic)
                                Add("KN", "N");
                            else if (!Is(current + 2, "EY") && !slavoGermanic)
                                Add("N", "KN");
                            else
                                Add("KN");
                            current += 2;
                        }
                        else if (Is(current + 1, "LI") && !slavoGermanic)
                        {
                            Add("KL", "L");
                            current += 2;
                        }
                        else if (current == 0 && (At(current + 1) == 'Y' || Is(current + 1, "ES", "EP", "EB", "EL", "EY", "IB", "IL", "IN", "IE", "EI", "ER")))
                        {
                            Add("K", "J");
                            current += 2;
                        }
                        else if ((Is(current + 1, "ER") || At(current + 1) == 'Y') && !Is(0, "DANGER", "RANGER", "MANGER") &&
                            !Is(current - 1, "E", "I") && !Is(current - 1, "RGY", "OGY"))
                        {
                            Add("K", "J");
                            current += 2;
                        }
                        else if (Is(current + 1, "E", "I", "Y") || Is(current - 1, "AGGI", "OGGI"))
                        {
                            if (Is(0, "VAN ", "VON ", "SCH") || Is(current + 1, "ET"))
                                Add("K");
                            else if (Is(current + 1, "IER "))
                                Add("J");
                            else
                                Add("J", "K");
                            current += 2;
                        }
                        else
                        {
                            Add("K");
                            current += At(current + 1) == 'G' ? 2 : 1;
                        }
                        break;
                    case 'H':
                        // Kept only first or between vowels.
                        if ((current == 0 || Vowel(current - 1)) && Vowel(current + 1))
                        {
                            Add("H");
                            current += 2;
                        }
                        else
                            current++;
                        break;
                    case 'J':
                        if (Is(current, "JOSE") || Is(0, "SAN "))
                        {
                            if ((current == 0 && At(current + 4) == ' ') || Is(0, "SAN "))
                                Add("H");
                            else
                                Add("J", "H");
                            current++;
                            break;
                        }
                        if (current == 0)
                            Add("J", "A");
                        else if (Vowel(current - 1) && !slavoGermanic && (At(current + 1) == 'A' || At(current + 1) == 'O'))
                            Add("J", "H");
                        else if (current == last)
                            Add("J", " ");
                        else if (!Is(current + 1, "L", "T", "K", "S", "N", "M", "B", "Z") && !Is(current - 1, "S", "K", "L"))
                            Add("J");
                        current += At(current + 1) == 'J' ? 2 : 1;
                        break;
                    case 'L':
                        if (At(current + 1) == 'L')
                        {
                            // Spanish, as in "cabrillo" and "gallegos".
                            if ((current == length - 3 && Is(current - 1, "ILLO", "ILLA", "ALLE")) ||
                                ((Is(last - 1, "AS", "OS") || Is(last, "A", "O")) && Is(current - 1, "ALLE")))
                                Add("L", " ");
                            else
                                Add("L");
                            current += 2;
                        }
                        else
                        {
                            Add("L");
                            current++;
                        }
                        break;
                    case 'M':
                        Add("M");
                        current += (Is(current - 1, "UMB") && (current + 1 == last || Is(current + 2, "ER"))) || At(current + 1) == 'M' ? 2 : 1;
                        break;
                    case 'Ñ':
                        Add("N");
                        current++;
                        break;
                    case 'P':
                        if (At(current + 1) == 'H')
                        {
                            Add("F");
                            current += 2;
                        }
                        else
                        {
                            Add("P");
                            current += Is(current + 1, "P", "B") ? 2 : 1;
                        }
                        break;
                    case 'R':
                        // French, as in "rogier", but not "hochmeier".
                        if (current == last && !slavoGermanic && Is(current - 2, "IE") && !Is(current - 4, "ME", "MA"))
                            Add(string.Empty, "R");
                        else
                            Add("R");
                        current += At(current + 1) == 'R' ? 2 : 1;
                        break;
                    case 'S':
                        if (Is(current - 1, "ISL", "YSL"))
                        {
                            current++;
                        }
                        else if (current == 0 && Is(current, "SUGAR"))
                        {
                            Add("X", "S");
                            current++;
                        }
                        else if (Is(current, "SH"))
                        {
                            Add(Is(current + 1, "HEIM", "HOEK", "HOLM", "HOLZ") ? "S" : "X");
                            current += 2;
                        }
                        else if (Is(current, "SIO", "SIA"))
                        {
                            if (slavoGermanic)
                                Add("S");
                            else
                                Add("S", "X");
                            current += 3;
                        }
                        else if ((current == 0 && Is(current + 1, "M", "N", "L", "W")) || Is(current + 1, "Z"))
                        {
                            Add("S", "X");
                            current += Is(current + 1, "Z") ? 2 : 1;
                        }
                        else if (Is(current, "SC"))
                        {
                            if (At(current + 2) == 'H')
                            {
                                if (Is(current + 3, "ER", "EN"))
                                    Add("X", "SK");
                                else if (Is(current + 3, "OO", "UY", "ED", "EM"))
                                    Add("SK");
                                else if (current == 0 && !Vowel(3) && At(3) != 'W')
                                    Add("X", "S");
                                else
                                    Add("X");
                            }
                            else if (Is(current + 2, "I", "E", "Y"))
                                Add("S");
                            else
                                Add("SK");
                            current += 3;
                        }
                        else
                        {
                            // French, as in "resnais" and "artois".
                            if (current == last && Is(current - 2, "AI", "OI"))
                                Add(string.Empty, "S");
                            else
                                Add("S");
                            current += Is(current + 1, "S", "Z") ? 2 : 1;
                        }
                        break;
                    case 'T':
                        if (Is(current, "TION", "TIA", "TCH"))
                        {
                            Add("X");
                            current += 3;
                        }
                        else if (Is(current, "TH", "TTH"))
                        {
                            if (Is(current + 2, "OM", "AM") || Is(0, "VAN ", "VON ", "SCH"))
                                Add("T");
                            else
                                Add("0", "T");
                            current += 2;
                        }
                        else
                        {
                            Add("T");
                            current += Is(current + 1, "T", "D") ? 2 : 1;
                        }
                        break;
                    case 'V':
                        Add("F");
                        current += At(current + 1) == 'V' ? 2 : 1;
                        break;
                    case 'W':
                        if (Is(current, "WR"))
                        {
                            Add("R");
                            current += 2;
                            break;
                        }
                        if (current == 0 && Vowel(current + 1))
                            Add("A", "F");
                        else if (current == 0 && Is(current, "WH"))
                            Add("A");
                        if ((current == last && Vowel(current - 1)) || Is(current - 1, "EWSKI", "EWSKY", "OWSKI", "OWSKY") || Is(0, "SCH"))
                        {
                            Add(string.Empty, "F");
                            current++;
                        }
                        else if (Is(current, "WICZ", "WITZ"))
                        {
                            Add("TS", "FX");
                            current += 4;
                        }
                        else
                            current++;
                        break;
                    case 'X':
                        // Silent at the end of French words, as in "breaux".
                        if (!(current == last && (Is(current - 3, "IAU", "EAU") || Is(current - 2, "AU", "OU"))))
                            Add("KS");
                        current += Is(current + 1, "C", "X") ? 2 : 1;
                        break;
                    case 'Z':
                        if (At(current + 1) == 'H')
                        {
                            Add("J");
                            current += 2;
                            break;
                        }
                        if (Is(current + 1, "ZO", "ZI", "ZA") || (slavoGermanic && current > 0 && At(current - 1) != 'T'))
                            Add("S", "TS");
                        else
                            Add("S");
                        current += At(current + 1) == 'Z' ? 2 : 1;
                        break;
                    case 'F':
                    case 'K':
                    case 'N':
                    case 'Q':
                        // These sound as written; a doubled letter sounds once.
                        Add(c == 'Q' ? "K" : c.ToString());
                        current += At(current + 1) == c ? 2 : 1;
                        break;
                    default:
                        current++;
                        break;
                }
            }

            return new string[]
                       {
                           primary.Length > 4 ? primary.ToString(0, 4) : primary.ToString(),
                           alternate.Length > 4 ? alternate.ToString(0, 4) : alternate.ToString()
                       };
        }
    }
}
