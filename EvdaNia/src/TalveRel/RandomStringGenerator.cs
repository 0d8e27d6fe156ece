/*
 * Generates random strings from four character pools, either from a pattern of class letters or
 * from a length, with optional per-class minimums and position rules. The length path first
 * collects a bag of characters. The bag holds each class's minimum count, plus one extra digit for
 * each first, middle or last position that allows only digits, plus filler from the general letter
 * pool. It then fills positions 0 to length-1 by drawing from the bag and accepting a draw only
 * when it fits that position's rule: first, middle, last, second-to-last or general. Every result
 * passes through one routine that can reject repeats of earlier results and records each returned
 * string.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace TalveRel
{
    /// <summary>
    /// Builds random passwords from upper case, lower case, numeric and special character pools. It
    /// can apply per-class minimum counts, required classes at the first, middle and last
    /// positions, and a no-repeat mode. Later calls see state left by earlier ones: the upper case
    /// minimum and the list of earlier results.
    /// </summary>
    public class RandomStringGenerator
    {
        /// <summary>
        /// Backing store for Pattern; its setter also keeps PatternDriven in step with it.
        /// </summary>
        string m_pattern;
        public char Symb;
        public bool chkNonRepeat = false;
        /// <summary>
        /// Set to true by the constructor. When false, GetRandomCharFromArray redraws any character
        /// already in the list it is given, and GenerateAlgoWithLimits throws for any minimum
        /// larger than its full pool.
        /// </summary>
        public bool RepeatCharacters;
        /// <summary>
        /// When true, GenerateString generates again whenever a non-empty result is already in
        /// ExistingStrings.
        /// </summary>
        public bool UniqueStrings;   
     
        /// <summary>
        /// True only while Pattern holds a non-empty string; GenerateString then follows the
        /// pattern and ignores the requested length.
        /// </summary>
        bool PatternDriven;
        /// <summary>
        /// When true, the collecting loops in GenerateAlgoWithLimits draw from working copies of
        /// the pools and remove each pick, so with the default pools no character enters the bag
        /// twice.
        /// </summary>
        public bool mbolIsnonrepeatative = false;
        /// <summary>
        /// First-position class flags. When the symbol flag is set and mbolIsEnsureSymbolInMiddle
        /// is not, position 0 accepts only a symbol. Otherwise position 0 accepts a draw that
        /// matches any set flag, tested in the order upper, lower, digit, symbol.
        /// </summary>
        public bool mbolIsFirstUpperCase;
        public bool mbolIsFirstLowerCase;
        public bool mbolIsFirstNumeric;
        public bool mbolIsFirstSymbols;
        /// <summary>
        /// Middle-position flags, applied at index length / 2 - 1, which is 3 when length is 8.
        /// They are not consulted when mbolIsEnsureSymbolInMiddle is set, since that flag demands a
        /// symbol there.
        /// </summary>
        public bool mbolIsMiddleUpperCase;
        public bool mbolIsMiddleLowerCase;
        public bool mbolIsMiddleNumeric;
        public bool mbolIsMiddleSymbols;
        /// <summary>
        /// Last-position flags. A digit-only last rule also adds a digit to the bag. A last-digit
        /// rule makes earlier positions hold digits back, and a symbol-only last rule makes them
        /// hold symbols back.
        /// </summary>
        public bool mbolIsLastUpperCase;
        public bool mbolIsLastLowerCase;
        public bool mbolIsLastNumeric;
        public bool mbolIsLastSymbols;
        /// <summary>
        /// Requires a symbol at the middle index. It also lets the second-to-last and general
        /// positions take a symbol only while more than one is in reserve or once past the middle
        /// index.
        /// </summary>
        public bool mbolIsEnsureSymbolInMiddle;
        #region Properties
        /// <summary>
        /// Pools behind the UpperCaseCharacters, LowerCaseCharacters, NumericCharacters and
        /// SpecialCharacters properties; the constructor fills each with its full set whatever the
        /// Use flags say.
        /// </summary>
        char[] CurrentUpperCaseCharacters;
        char[] CurrentLowerCaseCharacters;
        char[] CurrentNumericCharacters;
        char[] CurrentSpecialCharacters;
        /// <summary>
        /// Pool for '*' in patterns and for filler in the length path. The constructor fills it
        /// with the letters of the chosen cases, or both cases when neither is chosen, so digits
        /// and symbols do not enter it there.
        /// </summary>
        public char[] CurrentGeneralCharacters;

        /// <summary>
        /// Cryptographic source, read only through GetRandomInt.
        /// </summary>
        RNGCryptoServiceProvider Random;
        /// <summary>
        /// Holds every string GenerateString returns, plus any added through AddExistingString; it
        /// is read only when UniqueStrings is set, and nothing in this class removes entries.
        /// </summary>
        List<string> ExistingStrings = new List<string>();
        #endregion
        #region Constructors

        #region Second Set
        /// <summary>
        /// Initializes a new instance of the RandomStringGenerator class that create a random string of characters bases on the options included in the constructor.
        /// </summary>
        /// <param name="UseUpperCaseCharacters">if set to <c>true</c> upper case characters are used to generate the string.</param>
        /// <param name="UseLowerCaseCharacters">if set to <c>true</c> use lower case characters.</param>
        /// <param name="UseNumericCharacters">if set to <c>true</c> use numeric characters.</param>
        /// <param name="UseSpecialCharacters">if set to <c>true</c> use special characters.</param>
		public RandomStringGenerator(bool UseUpperCaseCharacters, bool UseLowerCaseCharacters, bool UseNumericCharacters, bool UseSpecialCharacters)
        {
            // In this class only the upper and lower flags are read again, at the first-upper
            // adjustment in GenerateAlgoWithLimits; the numeric and special flags are only stored.
            m_UseUpperCaseCharacters = UseUpperCaseCharacters;
            m_UseLowerCaseCharacters = UseLowerCaseCharacters;
            m_UseNumericCharacters = UseNumericCharacters;
            m_UseSpecialCharacters = UseSpecialCharacters;            
            // Example: upper on and lower off gives a 26-letter general pool; both off falls back
            // to all 52 letters on the next line.
            string general = (UseUpperCaseCharacters ? "ABCDEFGHIJKLMNOPQRSTUVWXYZ" : "") + (UseLowerCaseCharacters ? "abcdefghijklmnopqrstuvwxyz" : "");
            CurrentGeneralCharacters = (general.Length > 0 ? general : "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz").ToCharArray();            
            UpperCaseCharacters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();
            LowerCaseCharacters = "abcdefghijklmnopqrstuvwxyz".ToCharArray();
            NumericCharacters = "0123456789".ToCharArray();
            SpecialCharacters = "@#$&`!*-_?".ToCharArray();            
            MinNumericCharacters = MinSpecialCharacters = 0;
            MinLowerCaseCharacters = MinUpperCaseCharacters = 0;
            RepeatCharacters = true;
            PatternDriven = false;
            Pattern = "";                       
            Random = new RNGCryptoServiceProvider();
            ExistingStrings = new List<string>();
        }
	#endregion
	#endregion

        /// <summary>
        /// Gets or sets a value indicating whether [use upper case characters].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [use upper case characters]; otherwise, <c>false</c>.
        /// </value>        
        #region RandomStringGenerator Properties
        private bool m_UseUpperCaseCharacters;
        public bool UseUpperCaseCharacters
        {
            get { return m_UseUpperCaseCharacters; }
            set { m_UseUpperCaseCharacters = value; }
        }
        /// <summary>
        /// The setter swaps the pool used by the 'L' pattern letter and the upper minimum;
        /// GenerateAlgoWithLimits rebuilds its working copy from it on each call.
        /// </summary>
        public char[] UpperCaseCharacters
        {
            get { return CurrentUpperCaseCharacters; }
            set { CurrentUpperCaseCharacters = value; }
        }
        private bool m_UseLowerCaseCharacters;
        public bool UseLowerCaseCharacters
        {
            get { return m_UseLowerCaseCharacters; }
            set { m_UseLowerCaseCharacters = value; }
        }
        public char[] LowerCaseCharacters
        {
            get { return CurrentLowerCaseCharacters; }
            set { CurrentLowerCaseCharacters = value; }
        }
        private bool m_UseNumericCharacters;
        public bool UseNumericCharacters
        {
            get { return m_UseNumericCharacters; }
            set { m_UseNumericCharacters = value; }
        }
        public char[] NumericCharacters
        {
            get { return CurrentNumericCharacters; }
            set { CurrentNumericCharacters = value; }
        }
        private bool m_UseSpecialCharacters;
        public bool UseSpecialCharacters
        {
            get { return m_UseSpecialCharacters; }
            set { m_UseSpecialCharacters = value; }
        }
        /// <summary>
        /// A replaced special pool changes which symbols are drawn. The placement loop still
        /// recognises symbols only by the ten characters it lists, and tests letters and digits
        /// through char.IsUpper, char.IsLower and char.IsNumber.
        /// </summary>
        public char[] SpecialCharacters
        {
            get { return CurrentSpecialCharacters; }
            set { CurrentSpecialCharacters = value; }
        }
	#endregion

	#region Minimum Setting
        /// <summary>
        /// GenerateAlgoWithLimits may raise this from 0 to 1 and does not restore it, unlike the
        /// numeric and special minimums.
        /// </summary>
        private int m_MinUpperCaseCharacters;
        /// <summary>
        /// Gets or sets the min upper case characters.
        /// </summary>
        /// <value>The min upper case characters.</value>
        public int MinUpperCaseCharacters
        {
            get { return m_MinUpperCaseCharacters; }
            set { m_MinUpperCaseCharacters = value; }
        }
        private int m_MinLowerCaseCharacters;
        /// <summary>
        /// Gets or sets the min lower case characters.
        /// </summary>
        /// <value>The min lower case characters.</value>
        public int MinLowerCaseCharacters
        {
            get { return m_MinLowerCaseCharacters; }
            set { m_MinLowerCaseCharacters = value; }
        }
        /// <summary>
        /// GenerateAlgoWithLimits raises this for digit-only positions during a call and restores
        /// the saved value in its finally block.
        /// </summary>
        private int m_MinNumericCharacters;
        /// <summary>
        /// Gets or sets the min numeric characters.
        /// </summary>
        /// <value>The min numeric characters.</value>
        public int MinNumericCharacters
        {
            get { return m_MinNumericCharacters; }
            set { m_MinNumericCharacters = value; }
        }
        /// <summary>
        /// During placement this counts down as some branches place symbols, so mid-call it means
        /// symbols still held in reserve; the finally block restores the saved value.
        /// </summary>
        private int m_MinSpecialCharacters;
        /// <summary>
        /// Gets or sets the min special characters.
        /// </summary>
        /// <value>The min special characters.</value>
        public int MinSpecialCharacters
        {
            get { return m_MinSpecialCharacters; }
            set { m_MinSpecialCharacters = value; }
        }
        #endregion

        #region Get Pattern
        private string Pattern
        {
            get
            {
                return m_pattern;
            }
            set
            {
                if (!value.Equals(string.Empty)) PatternDriven = true; else PatternDriven = false;
                m_pattern = value;
            }
            #endregion
        }

        #region Generate Random Strings
        /// <summary>
        /// Pattern stays set while GenerateString retries for uniqueness, so each retry follows the
        /// same pattern; it is cleared only after a result is returned. The pattern length is
        /// passed along, but the pattern path does not use it.
        /// </summary>
        public string Generate(string Pattern)
        {
            this.Pattern = Pattern;
            string temp = GenerateString(Pattern.Length);
            this.Pattern = "";
            return temp;
        }
        public string Generate(int MinLength, int MaxLength)
        {
            if (MaxLength < MinLength) throw new ArgumentException("Maximal length should be grater than minumal");
            // When the bounds differ, MaxLength itself is never picked: with 8 and 12, 8 + r % 4
            // gives 8 to 11. Equal bounds give exactly that length.
            int length = MaxLength == MinLength ? MinLength : MinLength + GetRandomInt() % (MaxLength - MinLength);
            return GenerateString(length);
        }
        public string Generate(int FixedLength)
        {
            return GenerateString(FixedLength);
        }
        private string GenerateString(int length)
        {
            string result = "";            
            // The pattern path ignores length, and both other branches run GenerateAlgoWithLimits,
            // so zero and non-zero minimums take the same route.
            if (PatternDriven)
            {
                result = PatternDrivenAlgo(Pattern);
            }
            else
                if (MinUpperCaseCharacters == 0 && MinLowerCaseCharacters == 0 && MinNumericCharacters == 0 && MinSpecialCharacters == 0)
               {
                    result = GenerateAlgoWithLimits(length);
                }
                else
                {
                    result = GenerateAlgoWithLimits(length);
                }
            // With UniqueStrings on, a non-empty result already seen makes it generate again by
            // recursion. Every returned string is recorded.
            if (UniqueStrings && result.Length > 0 && ExistingStrings.Contains(result))
                return GenerateString(length);
            else
            {
                AddExistingString(result);
                return result;
            }
        }
               

        /// <summary>
        /// Maps each pattern character to one draw: L upper, l lower, n digit, s special, * general
        /// pool. For example, "Ln*s" gives one of each in that order. Any other character throws.
        /// Each pick joins exists, which matters only when RepeatCharacters is false: later picks
        /// then skip characters already used.
        /// </summary>
        private string PatternDrivenAlgo(string Pattern)
        {
            string result = "";
            List<char> exists = new List<char>();
            foreach (char c in Pattern.ToCharArray())
            {
                char charToAdd = ' ';
                switch (c)
                {
                    case 'L': charToAdd = GetRandomCharFromArray(CurrentUpperCaseCharacters, exists); break;
                    case 'l': charToAdd = GetRandomCharFromArray(CurrentLowerCaseCharacters, exists); break;
                    case 'n': charToAdd = GetRandomCharFromArray(CurrentNumericCharacters, exists); break;
                    case 's': charToAdd = GetRandomCharFromArray(CurrentSpecialCharacters, exists); break;
                    case '*': 
                    charToAdd = GetRandomCharFromArray(CurrentGeneralCharacters, exists); 
                        break;
                    default: throw new Exception("The character '" + c + "' is not supported");
                }
                exists.Add(charToAdd);
                result += charToAdd.ToString();
            }
            return result;
        }       

        /// <summary>
        /// Draws length characters from the general pool alone; when RepeatCharacters is false it
        /// redraws until the character is not yet in the result.
        /// </summary>
        private string SimpleGenerateAlgo(int length)
        {
            string result = "";
            
            for (int i = 0; i < length; i++)
            {
                char TempChar = CurrentGeneralCharacters[GetRandomInt() % CurrentGeneralCharacters.Length];
                if (!RepeatCharacters)
                {
                    if (result.Contains(TempChar.ToString()))
                    {
                        do
                        {
                            TempChar = CurrentGeneralCharacters[GetRandomInt() % CurrentGeneralCharacters.Length];
                        }
                        while (result.Contains(TempChar.ToString()));
                    }
                }
                result += TempChar.ToString();
            }
            return result;
        }

        /// <summary>
        /// Builds a string in two stages: it first collects a bag of characters meeting the
        /// minimums, then places them one by one under the position rules. The numeric and special
        /// minimums it changes are restored in finally; the upper minimum is not.
        /// </summary>
        private string GenerateAlgoWithLimits(int length)
        {
            // Saved before any change, so the digit-only increments and the symbol countdown
            // during placement do not carry into the next call.
            int savedMinNumeric = MinNumericCharacters;
            int savedMinSpecial = MinSpecialCharacters;
            try
            {

                // This check runs before the digit-only increments, so they are not counted.
                // Length 4 with every minimum at 1 passes; a digit-only last rule then raises the
                // numeric minimum to 2, the bag gets 5 characters and one is left over.
                if (MinUpperCaseCharacters + MinLowerCaseCharacters + MinNumericCharacters + MinSpecialCharacters > length)
                {
                    throw new ArgumentException("Sum of MinUpperCaseCharacters, MinLowerCaseCharacters, MinNumericCharacters and MinSpecialCharacters is greater than length");
                }
                else if (m_UseUpperCaseCharacters && m_UseLowerCaseCharacters)
                {
                    // When both cases are enabled and the first position may be upper case, at
                    // least one upper letter goes into the bag. The raised value is written to the
                    // property and stays 1 for later calls.
                    if (MinUpperCaseCharacters == 0 && mbolIsFirstUpperCase)
                    {
                        MinUpperCaseCharacters = MinUpperCaseCharacters + 1;
                    }
                }
                // These checks use RepeatCharacters, not mbolIsnonrepeatative, and compare against
                // the full pools. With RepeatCharacters false, a numeric minimum of 11 throws
                // because the digit pool has 10.
                if (!RepeatCharacters && MinUpperCaseCharacters > CurrentUpperCaseCharacters.Length)
                    throw new ArgumentException("Can't generate a string with this number of MinUpperCaseCharacters");
                if (!RepeatCharacters && MinLowerCaseCharacters > CurrentLowerCaseCharacters.Length)
                    throw new ArgumentException("Can't generate a string with this number of MinLowerCaseCharacters");
                if (!RepeatCharacters && MinNumericCharacters > CurrentNumericCharacters.Length)
                    throw new ArgumentException("Can't generate a string with this number of MinNumericCharacters");
                if (!RepeatCharacters && MinSpecialCharacters > CurrentSpecialCharacters.Length)
                    throw new ArgumentException("Can't generate a string with this number of MinSpecialCharacters");


                string result = "";

                List<char> exists = new List<char>();
                // Working copies built through new strings, so removals in non-repeat mode shrink
                // only these arrays and leave the pool properties as they were.
                char[] allowedSpecialChars = (new string(SpecialCharacters)).ToCharArray();
                char[] allowedUpperCharacters = (new string(UpperCaseCharacters)).ToCharArray();
                char[] allowedLowerCharacters = (new string(LowerCaseCharacters)).ToCharArray();
                char[] allowedNumericCharacters = (new string(NumericCharacters)).ToCharArray();
                char[] allowedGeneralCharacters = (new string(CurrentGeneralCharacters)).ToCharArray();
                // Each position that allows only digits adds one to the numeric minimum. A
                // digit-only first and last position add 2 in total. These increments last only
                // until this call returns.
                if (mbolIsLastNumeric == true && mbolIsLastLowerCase == false && mbolIsLastUpperCase == false && mbolIsLastSymbols == false)
                {
                    MinNumericCharacters = MinNumericCharacters + 1;
                }
                if (mbolIsFirstNumeric == true && mbolIsFirstLowerCase == false && mbolIsFirstUpperCase == false && mbolIsFirstSymbols == false)
                {
                    MinNumericCharacters = MinNumericCharacters + 1;
                }
                if (mbolIsMiddleNumeric == true && mbolIsMiddleLowerCase == false && mbolIsMiddleUpperCase == false && mbolIsMiddleSymbols == false)
                {
                    MinNumericCharacters = MinNumericCharacters + 1;
                }


                #region Iteration Algorthim

                // Number of filler characters. Example: length 10, every minimum at 1 and a
                // digit-only last rule (numeric minimum 2) give 10 - 5 = 5. A negative value draws
                // no filler.
                int length2 = length - MinUpperCaseCharacters - MinLowerCaseCharacters - MinNumericCharacters - MinSpecialCharacters;
                // Upper-case minimum loop; the lower, numeric and special loops below work the
                // same way. In non-repeat mode each pick is removed from the working copy so it
                // cannot be picked again; otherwise the full pool is used.
                for (int i = 0; i < MinUpperCaseCharacters; i++)
                {
                    if (mbolIsnonrepeatative)
                    {
                        char chartoremove = GetRandomCharFromArray(allowedUpperCharacters, exists);
                        int indexremoveUC = Array.IndexOf(allowedUpperCharacters, Convert.ToChar(chartoremove));
                        exists.Add(chartoremove);
                        allowedUpperCharacters = (new string(allowedUpperCharacters)).Remove(indexremoveUC, 1).ToCharArray();
                    }
                    else
                    {
                        exists.Add(GetRandomCharFromArray(UpperCaseCharacters, exists));
                    }
                }
                for (int i = 0; i < MinLowerCaseCharacters; i++)
                {
                    
                    if (mbolIsnonrepeatative)
                    {
                        char chartoremove = GetRandomCharFromArray(allowedLowerCharacters, exists);
                        int indexremoveUC = Array.IndexOf(allowedLowerCharacters, Convert.ToChar(chartoremove));
                        exists.Add(chartoremove);
                        allowedLowerCharacters = (new string(allowedLowerCharacters)).Remove(indexremoveUC, 1).ToCharArray();
                    }
                    else
                    {
                        exists.Add(GetRandomCharFromArray(LowerCaseCharacters, exists));
                    }
                }
                for (int i = 0; i < MinNumericCharacters; i++)
                {

                    if (mbolIsnonrepeatative)
                    {
                        char chartoremove = GetRandomCharFromArray(allowedNumericCharacters, exists);
                        int indexremoveUC = Array.IndexOf(allowedNumericCharacters, Convert.ToChar(chartoremove));
                        exists.Add(chartoremove);
                        allowedNumericCharacters = (new string(allowedNumericCharacters)).Remove(indexremoveUC, 1).ToCharArray();
                    }
                    else
                    {
                        exists.Add(GetRandomCharFromArray(NumericCharacters, exists));
                    }
                }
                for (int i = 0; i < MinSpecialCharacters; i++)
                {

                    if (mbolIsnonrepeatative)
                    {
                        char chartoremove = GetRandomCharFromArray(allowedSpecialChars, exists);
                        int indexremoveUC = Array.IndexOf(allowedSpecialChars, Convert.ToChar(chartoremove));
                        exists.Add(chartoremove);
                        allowedSpecialChars = (new string(allowedSpecialChars)).Remove(indexremoveUC, 1).ToCharArray();
                    }
                    else
                    {
                        exists.Add(GetRandomCharFromArray(SpecialCharacters, exists));
                    }
                }
                // Filler comes from the general pool, which the constructor fills with letters
                // only, so by default digits and symbols reach the bag only through their
                // minimums.
                for (int i = 0; i < length2; i++)
                {
                    if (mbolIsnonrepeatative)
                    {
                        if (i == 0)
                        {
                            // On the first filler draw, removes every character already collected
                            // from the working copy of the general pool.
                            for (int j = 0; j < exists.Count; j++)
                            {
                                int index = Array.IndexOf(allowedGeneralCharacters, Convert.ToChar(exists[j]));

                                if (index >= 0)
                                    allowedGeneralCharacters = (new string(allowedGeneralCharacters)).Remove(index, 1).ToCharArray();
                            }
                        }
                        char chartoremove = GetRandomCharFromArray(allowedGeneralCharacters, exists);

                        int indexremoveUC = Array.IndexOf(allowedGeneralCharacters, Convert.ToChar(chartoremove));
                        exists.Add(chartoremove);
                        // Shrinks the working general pool by one for each filler character drawn.
                        allowedGeneralCharacters = (new string(allowedGeneralCharacters)).Remove(indexremoveUC, 1).ToCharArray();


                    }
                    else
                    {
                        exists.Add(GetRandomCharFromArray(CurrentGeneralCharacters, exists));
                    }
                }
                // k1 counts attempts across all positions. From 150 to 10000 a new chr is drawn
                // only once per position, so the same character is tested again. Above 10000 the
                // partial result is returned.
                int k1 = 0;
                // Set by the branches below to mark that the drawn character was placed; true ends
                // the attempts for the current position.
                bool chktrue = false;
                // Placement loop: each position draws from the bag until a branch accepts, then
                // that character leaves the bag. Branch order matters: index 0 is tested first,
                // then the middle index length / 2 - 1, then the last, then the second-to-last.
                // With length 8 these are 0, 3, 7 and 6. With length 2 or 3 the middle index is 0,
                // and the first-position rule wins.
                for (int i1 = 0; i1 < length; i1++)
                {
                    char chr = ' ';
                    int TempRanNum = 0;
                    do
                    {
                        k1++;
                        // Outside this window, and on the first attempt at each position, a new
                        // TempRanNum selects chr; inside it, chr and TempRanNum stay as they were.
                        if (k1 < 150 || k1 > 10000 || chr == ' ')
                        {
                            TempRanNum = GetRandomInt() % exists.Count;
                            chr = exists[TempRanNum];
                        }
                        if (i1 == 0)
                        {
                            if (!(mbolIsEnsureSymbolInMiddle) && mbolIsFirstSymbols == true)
                            {

                                // The ten characters listed are those of the default special pool.
                                if (chr.ToString() == "@" || chr.ToString() == "#" || chr.ToString() == "$"
                                    || chr.ToString() == "&" || chr.ToString() == "`" || chr.ToString() == "!"
                                    || chr.ToString() == "*" || chr.ToString() == "-" || chr.ToString() == "_" || chr.ToString() == "?") //chk for symbol
                                {

                                    chktrue = true;
                                    exists.RemoveAt(TempRanNum);
                                    result += chr.ToString();
                                    // Each symbol placed here lowers the reserve, which the
                                    // second-to-last and general branches read to decide whether a
                                    // symbol must be held back.
                                    MinSpecialCharacters = MinSpecialCharacters - 1;

                                }
                                else
                                    chktrue = false;
                            }
                            else if (mbolIsFirstUpperCase == true && char.IsUpper(chr))
                            {
                                chktrue = true;
                                exists.RemoveAt(TempRanNum);
                                result += chr.ToString();
                            }
                            else if (mbolIsFirstLowerCase == true && char.IsLower(chr))
                            {
                                chktrue = true;
                                exists.RemoveAt(TempRanNum);
                                result += chr.ToString();
                            }
                            else if (mbolIsFirstNumeric == true && char.IsNumber(chr))
                            {
                                chktrue = true;
                                exists.RemoveAt(TempRanNum);
                                result += chr.ToString();
                            }
                            else if (mbolIsFirstSymbols)
                            {
                                if (chr.ToString() == "@" || chr.ToString() == "#" || chr.ToString() == "$" || chr.ToString() == "&"
                                    || chr.ToString() == "`" || chr.ToString() == "!" || chr.ToString() == "*" || chr.ToString() == "-"
                                    || chr.ToString() == "_" || chr.ToString() == "?") //chk for symbol
                                {
                                    chktrue = true;
                                    exists.RemoveAt(TempRanNum);
                                    result += chr.ToString();
                                    MinSpecialCharacters = MinSpecialCharacters - 1;

                                }
                                else
                                {
                                    chktrue = false;
                                }
                            }
                            else
                            {
                                chktrue = false;
                            }
                        }
                        else if (i1 == length / 2 - 1)
                            {
                                // With mbolIsEnsureSymbolInMiddle only a symbol is accepted here,
                                // and the middle class flags are ignored.
                                if (mbolIsEnsureSymbolInMiddle)
                                {
                                    if (chr.ToString() == "@" || chr.ToString() == "#" || chr.ToString() == "$"
                                        || chr.ToString() == "&" || chr.ToString() == "`" || chr.ToString() == "!"
                                        || chr.ToString() == "*" || chr.ToString() == "-" || chr.ToString() == "_" || chr.ToString() == "?") //chk for symbol
                                    {

                                        chktrue = true;
                                        exists.RemoveAt(TempRanNum);
                                        result += chr.ToString();
                                        MinSpecialCharacters = MinSpecialCharacters - 1;

                                    }
                                    else
                                        chktrue = false;
                                }
                                else
                                {
                                    if (mbolIsMiddleUpperCase == true && char.IsUpper(chr))
                                    {
                                        chktrue = true;
                                        exists.RemoveAt(TempRanNum);
                                        result += chr.ToString();
                                    }
                                    else if (mbolIsMiddleLowerCase == true && char.IsLower(chr))
                                    {
                                        chktrue = true;
                                        exists.RemoveAt(TempRanNum);
                                        result += chr.ToString();
                                    }
                                    else if (mbolIsMiddleNumeric == true && char.IsNumber(chr))
                                    {
                                        // t1 counts digits still in the bag, chr included. Under a
                                        // digit-only last rule a middle digit is taken only when
                                        // t1 is 2 or more, so one digit remains for the last
                                        // position. Example: the bag holds digits 4 and 7 and chr
                                        // is 4, so t1 is 2, 4 is placed and 7 stays.
                                        int t1 = 0;
                                        foreach (char t in exists)
                                        {
                                            if (char.IsNumber(t))
                                                t1 = t1 + 1;
                                        }
                                        //ensure 2 numeric at last to add
                                        if (mbolIsLastNumeric == true && mbolIsLastSymbols == false && mbolIsLastUpperCase == false && mbolIsLastLowerCase == false && t1 < 2)
                                        {
                                            chktrue = false;
                                        }
                                        else
                                        {
                                            chktrue = true;
                                            exists.RemoveAt(TempRanNum);
                                            result += chr.ToString();
                                        }
                                    }
                                    else if (mbolIsMiddleSymbols && (chr.ToString() == "@" || chr.ToString() == "#" || chr.ToString() == "$" || chr.ToString() == "&"
                                       || chr.ToString() == "`" || chr.ToString() == "!" || chr.ToString() == "*" || chr.ToString() == "-"
                                       || chr.ToString() == "_" || chr.ToString() == "?")) //chk for symbol
                                    {
                                        chktrue = true;
                                        exists.RemoveAt(TempRanNum);
                                        result += chr.ToString();
                                        MinSpecialCharacters = MinSpecialCharacters - 1;
                                    }
                                    else if (mbolIsMiddleUpperCase || mbolIsMiddleLowerCase || mbolIsMiddleNumeric || mbolIsMiddleSymbols)
                                    {
                                        chktrue = false;
                                    }
                                }
                            }

                        else if (i1 == length - 1)
                        {
                            //last and sp condition
                            // A symbol is taken here only under a last-symbol rule. Under any other
                            // rule it is handled below like every character that does not fit: when
                            // it is the only one left, one of the required class replaces it.
                            if ((chr.ToString() == "@" || chr.ToString() == "#" || chr.ToString() == "$" || chr.ToString() == "&"
                                   || chr.ToString() == "`" || chr.ToString() == "!" || chr.ToString() == "*" || chr.ToString() == "-"
                                   || chr.ToString() == "_" || chr.ToString() == "?") && mbolIsLastSymbols)
                            //chk for symbol@#$&`!*-_
                            {
                                if (mbolIsLastSymbols)
                                {
                                    chktrue = true;
                                    exists.RemoveAt(TempRanNum);
                                    result += chr.ToString();
                                    MinSpecialCharacters = MinSpecialCharacters - 1;

                                    break;
                                }
                                // Not reached since symbols come here only under the last-symbol
                                // rule, which takes them above.
                                if (TempRanNum == 0 && exists.Count == 1 && allowedSpecialChars.Length != 0)
                                {
                                    chr = GetRandomCharFromArray(allowedSpecialChars, exists);
                                    chktrue = false;
                                }
                            }
                            else if (mbolIsLastUpperCase == true && char.IsUpper(chr))
                            {
                                chktrue = true;
                                exists.RemoveAt(TempRanNum);
                                result += chr.ToString();
                                break;
                            }
                            else if (mbolIsLastLowerCase == true && char.IsLower(chr))
                            {
                                chktrue = true;
                                exists.RemoveAt(TempRanNum);
                                result = result + chr.ToString();
                                break;
                            }
                            else if (mbolIsLastNumeric == true && char.IsNumber(chr))
                            {
                                chktrue = true;
                                exists.RemoveAt(TempRanNum);
                                result = result + chr.ToString();
                                break;
                            }
                            else
                            {
                                // Reached when the non-matching character is the only one left in
                                // the bag. chr is replaced by a character of the required class,
                                // taken from that class's working copy. The replacement is tested
                                // on a later attempt only if k1 then lies from 150 to 10000, since
                                // outside that window chr is redrawn from the bag. When it is
                                // accepted, RemoveAt(TempRanNum) removes the bag character it
                                // replaced.
                                if (TempRanNum == 0 && exists.Count == 1)
                                {
                                    if (mbolIsLastUpperCase && !mbolIsLastLowerCase && !mbolIsLastNumeric && !mbolIsLastSymbols && !Regex.IsMatch(chr.ToString(), "[A-Z]"))
                                    {
                                        chr = GetRandomCharFromArray(allowedUpperCharacters, exists);
                                    }
                                    else if (!mbolIsLastUpperCase && mbolIsLastLowerCase && !mbolIsLastNumeric && !mbolIsLastSymbols && !Regex.IsMatch(chr.ToString(), "[a-z]"))
                                    {
                                        chr = GetRandomCharFromArray(allowedLowerCharacters, exists);
                                    }
                                    else if (!mbolIsLastUpperCase && !mbolIsLastLowerCase && mbolIsLastNumeric && !mbolIsLastSymbols && !Regex.IsMatch(chr.ToString(), "[0-9]"))
                                    {
                                        chr = GetRandomCharFromArray(allowedNumericCharacters, exists);
                                    }
                                    else if (!mbolIsLastUpperCase && !mbolIsLastLowerCase && !mbolIsLastNumeric && mbolIsLastSymbols && !Regex.IsMatch(chr.ToString(), "[@ # $ & ` ! *-_ ?]") && allowedSpecialChars.Length != 0)
                                    {
                                        chr = GetRandomCharFromArray(allowedSpecialChars, exists);
                                    }
                                    else if (mbolIsLastUpperCase)
                                    {
                                        chr = GetRandomCharFromArray(allowedUpperCharacters, exists);
                                    }
                                    else if (mbolIsLastLowerCase)
                                    {
                                        chr = GetRandomCharFromArray(allowedLowerCharacters, exists);
                                    }
                                    else if (mbolIsLastNumeric)
                                    {
                                        chr = GetRandomCharFromArray(allowedNumericCharacters, exists);
                                    }
                                    else if (mbolIsLastSymbols && allowedSpecialChars.Length != 0)
                                    {
                                        chr = GetRandomCharFromArray(allowedSpecialChars, exists);
                                    }
                                    chktrue = false;
                                }
                                else
                                {
                                    // Other characters remain. Under a last-digit rule, chr
                                    // becomes a random digit, and the next attempt tests it under
                                    // the same window condition. Without that rule, the drawn
                                    // character is taken as it is. continue goes straight to the
                                    // loop condition, skipping the limit check.
                                    if (mbolIsLastNumeric)
                                    {
                                        chr = GetRandomCharFromArray(allowedNumericCharacters, exists);
                                        chktrue = false;
                                        continue;
                                    }
                                    chktrue = true;
                                    exists.RemoveAt(TempRanNum);
                                    result += chr.ToString();
                                    break;
                                }
                            }
                        }
                        else if (i1 == length - 2 )
                        {
                            if (chr.ToString() == "@" || chr.ToString() == "#" || chr.ToString() == "$" || chr.ToString() == "&"
                                   || chr.ToString() == "`" || chr.ToString() == "!" || chr.ToString() == "*" || chr.ToString() == "-"
                                   || chr.ToString() == "_" || chr.ToString() == "?")
                            //chk for symbol@#$&`!*-_
                            {
                                // A symbol is held back here when only the last-symbol rule is set
                                // and just one symbol is still in reserve, so that one can go to
                                // the last position.
                                if (mbolIsLastNumeric == false && mbolIsLastSymbols == true && mbolIsLastUpperCase == false && mbolIsLastLowerCase == false && MinSpecialCharacters == 1)
                                {
                                    chktrue = false;

                                }
                                else if (mbolIsEnsureSymbolInMiddle && (MinSpecialCharacters > 1 || i1 > length/2-1))
                                {

                                    // Under mbolIsEnsureSymbolInMiddle a symbol is taken only with
                                    // more than one in reserve or once past the middle index, and
                                    // the reserve is lowered.
                                    exists.RemoveAt(TempRanNum);
                                    result += chr.ToString();
                                    chktrue = true; 
                                    MinSpecialCharacters = MinSpecialCharacters - 1;

                                }
                                else
                                {
                                    // Both branches here place the symbol without lowering the
                                    // reserve count, unlike the branch above.
                                    if (!mbolIsEnsureSymbolInMiddle && i1 > length / 2 - 1 && mbolIsLastSymbols == false)
                                    {

                                        exists.RemoveAt(TempRanNum);
                                        result += chr.ToString();
                                        chktrue = true;
                                    }
                                    else if(!mbolIsEnsureSymbolInMiddle && i1 > length/2- 1 && mbolIsLastSymbols && MinSpecialCharacters>1)
                                    {

                                            exists.RemoveAt(TempRanNum);
                                            result += chr.ToString();
                                            chktrue = true;

                                    }
                                    else
                                    {
                                        chktrue = false;
                                    }
                                }
                            }
                            else
                            {
                                // Under a last-digit rule this position refuses every digit,
                                // leaving them for the last position.
                                if (mbolIsLastNumeric && char.IsNumber(chr))
                                {
                                    chktrue = false;
                                }
                                else
                                {
                                    exists.RemoveAt(TempRanNum);
                                    result += chr.ToString();
                                    chktrue = true;
                                }
                            }

                        }
                        else
                        {
                            // Numbers is a deferred query, so its Count below is taken over the
                            // bag as it stands at that moment, chr included.
                            var Numbers = from s in exists where char.IsNumber(s) select s;
                            if (chr.ToString() == "@" || chr.ToString() == "#" || chr.ToString() == "$" || chr.ToString() == "&"
                               || chr.ToString() == "`" || chr.ToString() == "!" || chr.ToString() == "*" || chr.ToString() == "-"
                               || chr.ToString() == "_" || chr.ToString() == "?")
                            //chk for symbol@#$&`!*-_
                            {
                                // Under a symbol-only last rule, a symbol is held back before the
                                // middle index when fewer than two are in reserve, and after it
                                // when exactly one is.
                                if (mbolIsLastNumeric == false && mbolIsLastSymbols == true && mbolIsLastUpperCase == false && mbolIsLastLowerCase == false
                                    && i1 < length / 2-1 && MinSpecialCharacters < 2)
                                    {
                                        chktrue = false;
                                    }
                                else if (mbolIsLastNumeric == false && mbolIsLastSymbols == true && mbolIsLastUpperCase == false && mbolIsLastLowerCase == false
                                    && i1 > length / 2 - 1 && MinSpecialCharacters == 1)
                                    {
                                        chktrue = false;
                                    }
                                else
                                {
                                    if (mbolIsEnsureSymbolInMiddle && (MinSpecialCharacters>1 || i1 > length/2-1))
                                    {

                                        exists.RemoveAt(TempRanNum);
                                        result += chr.ToString();
                                        chktrue = true;
                                        MinSpecialCharacters = MinSpecialCharacters - 1;
                                    }
                                    else
                                    {
                                        if (!mbolIsEnsureSymbolInMiddle && mbolIsLastSymbols == false)
                                        {
                                            
                                            exists.RemoveAt(TempRanNum);
                                            result += chr.ToString();
                                            chktrue = true;
                                        }
                                        else if(!mbolIsEnsureSymbolInMiddle && mbolIsLastSymbols == true && MinSpecialCharacters>1)

                                        {
                                            exists.RemoveAt(TempRanNum);
                                            result += chr.ToString();
                                            chktrue = true;
                                        }
                                        else
                                        {
                                            chktrue = false;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Under a last-digit rule the only digit left in the bag is kept
                                // back; continue retries this position without reaching the limit
                                // check below.
                                if (mbolIsLastNumeric && char.IsNumber(chr) && Numbers.Count() == 1)
                                {
                                    continue;
                                }
                                exists.RemoveAt(TempRanNum);
                                result += chr.ToString();
                                chktrue = true;
                            }
                        }
                        if (k1 > 10000)
                        {
                            return result;
                        }
                        else if (chktrue)
                        {
                            break;
                        }
                    } while (true);
                }

                #endregion
                // Normal exit, with one character per position unless the attempt limit ended
                // placement early.
                return result;
            }
            catch (Exception ex)
            {
                
              
                // Any failure inside, including the argument checks above, reaches the caller
                // with its message.
                throw ex;
            }
            finally
            {
                // Only these two minimums are restored; the upper minimum raised by the
                // first-upper adjustment keeps its value.
                MinNumericCharacters = savedMinNumeric;
                MinSpecialCharacters = savedMinSpecial;
            }
        }
        #endregion

        #region Add Existing
        /// <summary>
        /// Callers may preload strings that a UniqueStrings generator must not return. Duplicates
        /// are simply appended.
        /// </summary>
        public void AddExistingString(string s)
        {
            ExistingStrings.Add(s);
        }
        #endregion

        #region Get RandomInt from Cryptography
        /// <summary>
        /// Returns a value from 1 to 32767. Both bytes are non-zero, so the 16-bit value is never 0
        /// or -32768, and a negative value is negated. Callers reduce it with % to pick an index.
        /// </summary>
        private int GetRandomInt()
        {
            byte[] tempInt = new byte[2];
            Random.GetNonZeroBytes(tempInt);
            int result = BitConverter.ToInt16(tempInt, 0);
            if (result < 0) result = -result;
            return result;
        }
        #endregion

        #region Probably More than one character on each time
        /// <summary>
        /// Picks a random element; when RepeatCharacters is false it keeps drawing until the
        /// element is not in existentItems. An empty array makes the modulo throw, and the catch
        /// then returns the initial space character.
        /// </summary>
        private char GetRandomCharFromArray(char[] array, List<char> existentItems)
        {
            char result = ' ';
            try
            {
                do
                {
                    result = array[GetRandomInt() % array.Length];
                }
                while (!RepeatCharacters && existentItems.Contains(result));
            }
            catch (Exception ex)
            {

            }
            return result;
        }
        #endregion
    }
}
