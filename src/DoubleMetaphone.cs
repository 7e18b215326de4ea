/*
 * Turns a name into two short sound keys and rates how alike two names sound by comparing those
 * keys. Match gets both names' keys through Keys, which runs the private constructor. The
 * constructor upper-cases and pads the word, then calls Encode on one letter group at a time. Each
 * Encode call appends to the primary and alternate builders through Add and returns the index
 * where the next group starts. Encode reads neighbouring letters through At, Is and Vowel, which
 * accept positions before the start or past the end. Keys cuts each builder to four characters,
 * and Match ranks the pairings of the two names' keys.
 */
namespace DordaNia.iContact.WinClient
{
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Lawrence Philips' Double Metaphone: a primary and an alternate key of up to four
    /// characters that encode how a name sounds, and a match rate from comparing the keys.
    /// </summary>
    public class DoubleMetaphone
    {
        /// <summary>
        /// The upper-cased word followed by five spaces. Rules read it at offsets around the
        /// current letter, and a trailing space marks the end of the word.
        /// </summary>
        private readonly string _word;
        /// <summary>
        /// Index of the last real letter, before the padding, so -1 for an empty word. End-of-word
        /// rules compare the current position with it.
        /// </summary>
        private readonly int _last;
        /// <summary>
        /// True when the word holds a W, a K or the pair CZ anywhere. Several rules then keep a
        /// Germanic or Slavic reading, for example dropping the alternates for GN, GLI and SIO.
        /// </summary>
        private readonly bool _slavoGermanic;
        /// <summary>
        /// Both builders grow side by side through Add. Either can pass four characters, because
        /// the loop runs until both reach four and one call can append two.
        /// </summary>
        private readonly StringBuilder _primary = new StringBuilder();
        /// <summary>
        /// Gets the same text as the primary unless a rule names a different, possibly empty,
        /// alternate.
        /// </summary>
        private readonly StringBuilder _alternate = new StringBuilder();

        private DoubleMetaphone(string word)
        {
            // A null word is treated as empty and yields two empty keys. Upper-casing also turns ç
            // and ñ into the Ç and Ñ that Encode handles.
            _word = (word ?? string.Empty).ToUpperInvariant();
            int length = _word.Length;
            _last = length - 1;
            _slavoGermanic = _word.Contains("W") || _word.Contains("K") || _word.Contains("CZ");
            // Padding lets the rules look past the end, where a space marks the word's end.
            _word += "     ";

            int current = 0;
            // The silent first letter of these pairs is skipped, so for KNIGHT encoding starts at
            // the N.
            if (Is(0, "GN", "KN", "PN", "WR", "PS"))
                current++;
            // A leading X is read as S and consumed here, so Encode never sees it.
            if (At(0) == 'X')
            {
                Add("S");
                current++;
            }
            // Only real letters are encoded: the loop stops at the unpadded length, or sooner once
            // both keys hold four characters.
            while ((_primary.Length < 4 || _alternate.Length < 4) && current < length)
            {
                // Encode may consume several letters in one call, so the index jumps rather than
                // counting by one.
                current = this.Encode(current);
            }
        }

        /// <summary>
        /// Strong when the primary keys agree, Normal when one's primary key is the other's
        /// alternate, Minimal when the alternate keys agree. An empty key matches nothing.
        /// </summary>
        public static MatchRate Match(string first, string second)
        {
            // Example: PHILIP gives F for PH, skips both I, and adds L and P, so its keys are FLP
            // and FLP. FILIP gives the same, so the two match Strong.
            string[] a = Keys(first);
            string[] b = Keys(second);
            if (Same(a[0], b[0]))
                return new MatchRate(MatchRate.Strong);
            // Cross pairings count in either direction, so swapping the arguments never changes
            // the rate.
            if (Same(a[0], b[1]) || Same(a[1], b[0]))
                return new MatchRate(MatchRate.Normal);
            if (Same(a[1], b[1]))
                return new MatchRate(MatchRate.Minimal);
            return new MatchRate(MatchRate.NoMatch);
        }

        /// <summary>
        /// The primary and the alternate key of a word.
        /// </summary>
        internal static string[] Keys(string word)
        {
            DoubleMetaphone metaphone = new DoubleMetaphone(word);
            // Both builders are read once the constructor finishes, and the instance is then
            // dropped.
            return new string[] { Cut(metaphone._primary), Cut(metaphone._alternate) };
        }

        private static string Cut(StringBuilder key)
        {
            // Example: BRDAX encodes as P, R, T, then KS for the final X, giving PRTKS, which is
            // cut to PRTK.
            return key.Length > 4 ? key.ToString(0, 4) : key.ToString();
        }

        private static bool Same(string key, string other)
        {
            // Requiring a non-empty key keeps two names that produce no key, such as two nulls,
            // from counting as a match.
            return key.Length > 0 && key == other;
        }

        private char At(int i)
        {
            // Gives '\0' outside the padded word, negative positions included, so rules can look
            // behind the first letter without bounds checks.
            return i >= 0 && i < _word.Length ? _word[i] : '\0';
        }

        private bool Is(int start, params string[] options)
        {
            // Compares each option ordinally with the word from start on; a negative start gives
            // false. The padding lets options ending in a space, such as "VAN " or "IER ", match
            // at the end of a word.
            return start >= 0 && options.Any(o => string.CompareOrdinal(_word, start, o, 0, o.Length) == 0);
        }

        private bool Vowel(int i)
        {
            return At(i) != '\0' && "AEIOUY".IndexOf(At(i)) >= 0;
        }

        /// <summary>
        /// Adds to both keys, or a different alternate. An alternate of " " adds nothing to it.
        /// </summary>
        private void Add(string main, string alt = null)
        {
            _primary.Append(main);
            // Trimming turns a " " alternate into nothing while the primary still gets main.
            // Add(string.Empty, "R") does the reverse and adds only to the alternate.
            _alternate.Append(alt == null ? main : alt.Trim());
        }

        /// <summary>
        /// Encodes the letters at current and returns where the next ones start.
        /// </summary>
        private int Encode(int current)
        {
            // The index is always below the unpadded length, because the loop checks it before
            // each call.
            char c = _word[current];
            switch (c)
            {
                case 'A':
                case 'E':
                case 'I':
                case 'O':
                case 'U':
                case 'Y':
                    // Only a vowel in first place adds a key, always A; later vowels add nothing.
                    if (current == 0)
                        Add("A");
                    return current + 1;
                case 'B':
                    Add("P");
                    // A doubled B sounds once, so the second B is consumed as well.
                    return current + (At(current + 1) == 'B' ? 2 : 1);
                case 'Ç':
                    Add("S");
                    return current + 1;
                case 'C':
                    // Example: in BACHER, the C at index 2 has a consonant two back and ACH around
                    // it, and E follows the H. BACHER is one of the listed exceptions, so the
                    // result is K.
                    if (current > 1 && !Vowel(current - 2) && Is(current - 1, "ACH") &&
                        At(current + 2) != 'I' && (At(current + 2) != 'E' || Is(current - 2, "BACHER", "MACHER")))
                    {
                        Add("K");
                        return current + 2;
                    }
                    if (current == 0 && Is(current, "CAESAR"))
                    {
                        Add("S");
                        return current + 2;
                    }
                    if (Is(current, "CHIA"))
                    {
                        Add("K");
                        return current + 2;
                    }
                    // The CH rules are tried in order, and the first that fits wins: CHAE, then
                    // initial Greek-like forms except CHORE, then Germanic prefixes and consonant
                    // contexts, then initial X, then MC, and finally X with a K alternate.
                    if (Is(current, "CH"))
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
                        return current + 2;
                    }
                    if (Is(current, "CZ") && !Is(current - 2, "WICZ"))
                    {
                        Add("S", "X");
                        return current + 2;
                    }
                    // Example: in FOCACCIA the C at index 4 is followed by CIA, so it gives X and
                    // encoding resumes at the final A.
                    if (Is(current + 1, "CIA"))
                    {
                        Add("X");
                        return current + 3;
                    }
                    // Example: ACCIDENT has CC at index 1 after a leading A and followed by I. It
                    // gives KS and consumes CCI.
                    if (Is(current, "CC") && !(current == 1 && At(0) == 'M'))
                    {
                        if (!Is(current + 2, "I", "E", "H") || Is(current + 2, "HU"))
                        {
                            Add("K");
                            return current + 2;
                        }
                        Add((current == 1 && At(0) == 'A') || Is(current - 1, "UCCEE", "UCCES") ? "KS" : "X");
                        return current + 3;
                    }
                    if (Is(current, "CK", "CG", "CQ"))
                    {
                        Add("K");
                        return current + 2;
                    }
                    if (Is(current, "CI", "CE", "CY"))
                    {
                        if (Is(current, "CIO", "CIE", "CIA"))
                            Add("S", "X");
                        else
                            Add("S");
                        return current + 2;
                    }
                    Add("K");
                    // A C followed by a space and then C, Q or G, as in MAC CAFFREY, gives one K
                    // and consumes the space and the second letter too.
                    if (Is(current + 1, " C", " Q", " G"))
                        return current + 3;
                    // Otherwise a following C, K or Q is absorbed, unless it starts CE or CI,
                    // which then gets its own S.
                    return current + (Is(current + 1, "C", "K", "Q") && !Is(current + 1, "CE", "CI") ? 2 : 1);
                case 'D':
                    // Example: in EDGE the D at index 1 is followed by GE, so it gives J and
                    // consumes DGE, and the keys become AJ.
                    if (Is(current, "DG") && Is(current + 2, "I", "E", "Y"))
                    {
                        Add("J");
                        return current + 3;
                    }
                    if (Is(current, "DG"))
                    {
                        Add("TK");
                        return current + 2;
                    }
                    Add("T");
                    return current + (Is(current, "DT", "DD") ? 2 : 1);
                case 'G':
                    // A GH is hard after a consonant, and is J or K at the start. It is silent
                    // after B, H or D a few letters back, and F after U with C, G, L, R or T
                    // before it. Otherwise it is K, except after I.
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
                        // Every GH branch consumes both letters, including the silent ones.
                        return current + 2;
                    }
                    if (At(current + 1) == 'N')
                    {
                        // Example: in AGNES the G at index 1 follows a first-letter vowel, so the
                        // primary keeps KN and the alternate drops the G.
                        if (current == 1 && Vowel(0) && !_slavoGermanic)
                            Add("KN", "N");
                        else if (!Is(current + 2, "EY") && !_slavoGermanic)
                            Add("N", "KN");
                        else
                            Add("KN");
                        return current + 2;
                    }
                    if (Is(current + 1, "LI") && !_slavoGermanic)
                    {
                        Add("KL", "L");
                        return current + 2;
                    }
                    // A first G followed by Y or one of these pairs is hard in the primary and J
                    // in the alternate.
                    if (current == 0 && (At(current + 1) == 'Y' || Is(current + 1, "ES", "EP", "EB", "EL", "EY", "IB", "IL", "IN", "IE", "EI", "ER")))
                    {
                        Add("K", "J");
                        return current + 2;
                    }
                    // GER and GY read K or J, except in the DANGER, RANGER and MANGER starts,
                    // after E or I, and in RGY or OGY.
                    if ((Is(current + 1, "ER") || At(current + 1) == 'Y') && !Is(0, "DANGER", "RANGER", "MANGER") &&
                        !Is(current - 1, "E", "I") && !Is(current - 1, "RGY", "OGY"))
                    {
                        Add("K", "J");
                        return current + 2;
                    }
                    if (Is(current + 1, "E", "I", "Y") || Is(current - 1, "AGGI", "OGGI"))
                    {
                        if (Is(0, "VAN ", "VON ", "SCH") || Is(current + 1, "ET"))
                            Add("K");
                        else if (Is(current + 1, "IER "))
                            Add("J");
                        else
                            Add("J", "K");
                        return current + 2;
                    }
                    Add("K");
                    return current + (At(current + 1) == 'G' ? 2 : 1);
                case 'H':
                    // Kept only first or between vowels.
                    if ((current == 0 || Vowel(current - 1)) && Vowel(current + 1))
                    {
                        Add("H");
                        // Also consumes the following vowel, which would add nothing anyway since
                        // it is not first.
                        return current + 2;
                    }
                    return current + 1;
                case 'J':
                    // JOSE or a SAN prefix reads the J as H. It is H alone when JOSE is the whole
                    // first word or the name starts with SAN.
                    if (Is(current, "JOSE") || Is(0, "SAN "))
                    {
                        if ((current == 0 && At(current + 4) == ' ') || Is(0, "SAN "))
                            Add("H");
                        else
                            Add("J", "H");
                        return current + 1;
                    }
                    // The chain can end with nothing added, as before L, T, K, S, N, M, B or Z, or
                    // after S, K or L.
                    if (current == 0)
                        Add("J", "A");
                    else if (Vowel(current - 1) && !_slavoGermanic && (At(current + 1) == 'A' || At(current + 1) == 'O'))
                        Add("J", "H");
                    else if (current == _last)
                        Add("J", " ");
                    else if (!Is(current + 1, "L", "T", "K", "S", "N", "M", "B", "Z") && !Is(current - 1, "S", "K", "L"))
                        Add("J");
                    return current + (At(current + 1) == 'J' ? 2 : 1);
                case 'L':
                    if (At(current + 1) != 'L')
                    {
                        Add("L");
                        return current + 1;
                    }
                    // Spanish, as in "cabrillo" and "gallegos".
                    if ((current == _last - 2 && Is(current - 1, "ILLO", "ILLA", "ALLE")) ||
                        ((Is(_last - 1, "AS", "OS") || Is(_last, "A", "O")) && Is(current - 1, "ALLE")))
                        Add("L", " ");
                    else
                        Add("L");
                    return current + 2;
                case 'M':
                    Add("M");
                    // Example: in DUMB the M at index 2 sits in UMB with the B last, so the B is
                    // skipped as silent and the keys are TM.
                    return current + ((Is(current - 1, "UMB") && (current + 1 == _last || Is(current + 2, "ER"))) || At(current + 1) == 'M' ? 2 : 1);
                case 'Ñ':
                    Add("N");
                    return current + 1;
                case 'P':
                    if (At(current + 1) == 'H')
                    {
                        Add("F");
                        return current + 2;
                    }
                    Add("P");
                    return current + (Is(current + 1, "P", "B") ? 2 : 1);
                case 'R':
                    // French, as in "rogier", but not "hochmeier".
                    if (current == _last && !_slavoGermanic && Is(current - 2, "IE") && !Is(current - 4, "ME", "MA"))
                        Add(string.Empty, "R");
                    else
                        Add("R");
                    return current + (At(current + 1) == 'R' ? 2 : 1);
                case 'S':
                    if (Is(current - 1, "ISL", "YSL"))
                        return current + 1;
                    if (current == 0 && Is(current, "SUGAR"))
                    {
                        Add("X", "S");
                        return current + 1;
                    }
                    if (Is(current, "SH"))
                    {
                        // SH reads as X, but as S when followed by one of these Germanic endings.
                        Add(Is(current + 1, "HEIM", "HOEK", "HOLM", "HOLZ") ? "S" : "X");
                        return current + 2;
                    }
                    if (Is(current, "SIO", "SIA"))
                    {
                        // A Germanic or Slavic SIO or SIA keeps only S; otherwise the alternate is
                        // X. Three letters are consumed.
                        if (_slavoGermanic)
                            Add("S");
                        else
                            Add("S", "X");
                        return current + 3;
                    }
                    // A first S before M, N, L or W, and any SZ, give S with an X alternate, and
                    // SZ consumes the Z.
                    if ((current == 0 && Is(current + 1, "M", "N", "L", "W")) || Is(current + 1, "Z"))
                    {
                        Add("S", "X");
                        return current + (Is(current + 1, "Z") ? 2 : 1);
                    }
                    if (Is(current, "SC"))
                    {
                        // SC before I, E or Y is S, before other letters SK, and SCH is split by
                        // what follows. All branches consume three letters.
                        if (At(current + 2) != 'H')
                            Add(Is(current + 2, "I", "E", "Y") ? "S" : "SK");
                        else if (Is(current + 3, "ER", "EN"))
                            Add("X", "SK");
                        else if (Is(current + 3, "OO", "UY", "ED", "EM"))
                            Add("SK");
                        else if (current == 0 && !Vowel(3) && At(3) != 'W')
                            Add("X", "S");
                        else
                            Add("X");
                        return current + 3;
                    }
                    // French, as in "resnais" and "artois".
                    if (current == _last && Is(current - 2, "AI", "OI"))
                        Add(string.Empty, "S");
                    else
                        Add("S");
                    return current + (Is(current + 1, "S", "Z") ? 2 : 1);
                case 'T':
                    // TION, TIA and TCH give X and consume three letters. In TION the N is then
                    // encoded on its own.
                    if (Is(current, "TION", "TIA", "TCH"))
                    {
                        Add("X");
                        return current + 3;
                    }
                    if (Is(current, "TH", "TTH"))
                    {
                        // TH before OM or AM, or in a Germanic-prefixed name, stays T; otherwise
                        // the primary gets the symbol 0 and the alternate T.
                        if (Is(current + 2, "OM", "AM") || Is(0, "VAN ", "VON ", "SCH"))
                            Add("T");
                        else
                            Add("0", "T");
                        return current + 2;
                    }
                    Add("T");
                    return current + (Is(current + 1, "T", "D") ? 2 : 1);
                case 'V':
                    Add("F");
                    return current + (At(current + 1) == 'V' ? 2 : 1);
                case 'W':
                    if (Is(current, "WR"))
                    {
                        Add("R");
                        return current + 2;
                    }
                    // An initial W adds A, with F as the alternate before a vowel. With no return
                    // here, it still goes on to the checks below.
                    if (current == 0 && Vowel(current + 1))
                        Add("A", "F");
                    else if (current == 0 && Is(current, "WH"))
                        Add("A");
                    // A final W after a vowel, the Slavic -SKI and -SKY endings, and SCH names add
                    // only an F alternate.
                    if ((current == _last && Vowel(current - 1)) || Is(current - 1, "EWSKI", "EWSKY", "OWSKI", "OWSKY") || Is(0, "SCH"))
                    {
                        Add(string.Empty, "F");
                        return current + 1;
                    }
                    // WICZ and WITZ give TS and FX and consume all four letters.
                    if (Is(current, "WICZ", "WITZ"))
                    {
                        Add("TS", "FX");
                        return current + 4;
                    }
                    return current + 1;
                case 'X':
                    // Silent at the end of French words, as in "breaux".
                    if (!(current == _last && (Is(current - 3, "IAU", "EAU") || Is(current - 2, "AU", "OU"))))
                        Add("KS");
                    // XC and XX consume both letters, so the second is never encoded.
                    return current + (Is(current + 1, "C", "X") ? 2 : 1);
                case 'Z':
                    if (At(current + 1) == 'H')
                    {
                        Add("J");
                        return current + 2;
                    }
                    // ZZO, ZZI and ZZA, and a Germanic or Slavic Z that is not first and not after
                    // T, get a TS alternate.
                    if (Is(current + 1, "ZO", "ZI", "ZA") || (_slavoGermanic && current > 0 && At(current - 1) != 'T'))
                        Add("S", "TS");
                    else
                        Add("S");
                    return current + (At(current + 1) == 'Z' ? 2 : 1);
                case 'F':
                case 'K':
                case 'N':
                case 'Q':
                    // These sound as written; a doubled letter sounds once.
                    Add(c == 'Q' ? "K" : c.ToString());
                    // The same check covers every letter in this group, so FF, KK, NN and QQ each
                    // count once.
                    return current + (At(current + 1) == c ? 2 : 1);
                default:
                    // Any other character, such as a space, a digit or an accented letter other
                    // than Ç and Ñ, adds nothing.
                    return current + 1;
            }
        }
    }
}
