using System.Text.RegularExpressions;

namespace DraviVex.VBScript
{
    /// <summary>
    /// Descripción breve de RegExp.
    /// </summary>
    public class RegExp : Regex, IRegExp
    {
        private string mPatron;
        private bool mGlobal;
        private bool mIgnoreCase;

        public RegExp()
        {
            Global = false;
        }

        /// <summary>
        /// Replace uses it to replace either the first match or all matches; Execute never reads it.
        /// </summary>
        public bool Global
        {
            get
            {
                return mGlobal;
            }
            set
            {
                mGlobal = value;
            }
        }

        /// <summary>
        /// Execute and Replace apply it when matching.
        /// </summary>
        public bool IgnoreCase
        {
            get
            {
                return mIgnoreCase;
            }
            set
            {
                mIgnoreCase = value;
            }
        }
        public string Pattern
        {
            get
            {
                return mPatron;
            }
            set
            {
                mPatron = value;
                // Also writes the base Regex's protected pattern field so the base instance
                // reflects the same pattern.
                pattern = value;
            }
        }

        /// <summary>
        /// The argument is the text to search and Pattern is the regex; only the match count is
        /// kept, not the matches.
        /// </summary>
        public IMatchCollection Execute(string pattern)
        {
            return new MatchCollectionVB(Matches(pattern, Pattern, IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None).Count);
        }

        public string Replace(string pattern, string replacement)
        {
            // Builds a Regex from Pattern and replaces every match when Global is set,
            // otherwise only the first.
            return new Regex(Pattern, IgnoreCase ? RegexOptions.IgnoreCase : RegexOptions.None).Replace(pattern, replacement, Global ? -1 : 1);
        }

    }

    /// <summary>
    /// Exposes only the number of matches found by Execute.
    /// </summary>
    public class MatchCollectionVB : IMatchCollection
    {
        private int mCount;
        public MatchCollectionVB(int cuentaCoincidencias)
        {
            Count = cuentaCoincidencias;
        }

        public int Count
        {
            get
            {
                return mCount;
            }
            set
            {
                mCount = value;
            }
        }
    }


}
