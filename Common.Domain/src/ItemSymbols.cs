/*
 * Names a set of one-character symbol strings, each returned by a static property from a fixed
 * literal with no state or computation. Several names share the same value but are written as
 * separate literals. Changing one literal does not change its aliases. A string comparison cannot
 * tell which alias produced a value.
 */
namespace Common.Domain
{
    public static class ItemSymbols
    {
        public static string Search
        {
            // A C# \x escape reads one to four hex digits, so each four-digit literal here is a
            // single char. Text added right after it inside the literal would be read as more
            // digits only if the escape had fewer than four.
            get { return "\xF002"; }
        }

        public static string Filter
        {
            get { return "\xF0b0"; }
        }

        public static string BarChart
        {
            get { return "\xF080"; }
        }

        public static string Spreadsheet
        {
            get { return "\xF0C3"; }
        }

        public static string TwoByThreeGrid
        {
            get { return "\xF00B"; }
        }

        public static string ThreeByThreeGrid
        {
            get { return "\xF00A"; }
        }

        public static string LightningBolt
        {
            get { return "\xF0E7"; }
        }

        public static string Copy
        {
            get { return "\xF0C5"; }
        }

        public static string Book
        {
            get { return "\xF02D"; }
        }

        public static string TriangleWarningWithExclamationPoint
        {
            get { return "\xF071"; }
        }

        public static string RefreshSquared
        {
            get { return "\xF079"; }
        }

        public static string RefreshRounded
        {
            get { return "\xF021"; }
        }

        public static string UpTriangleInsideSquare
        {
            get { return "\xF151"; }
        }

        public static string DownTriangleInsideSquare
        {
            get { return "\xF150"; }
        }

        public static string UpTriangle
        {
            get { return "\xF0D8"; }
        }

        public static string DownTriangle
        {
            get { return "\xF0D7"; }
        }

        public static string LeftTriangle
        {
            get { return "\xF0D9"; }
        }

        public static string RightTriangle
        {
            get { return "\xF0DA"; }
        }

        public static string UpArrow
        {
            get { return "\xF062"; }
        }

        public static string DownArrow
        {
            get { return "\xF063"; }
        }

        public static string HeavyStar
        {
            get { return "\xF069"; }
        }

        public static string MagicWand
        {
            get { return "\xF0D0"; }
        }

        public static string RFQ
        {
            get { return "\xF10E"; }
        }

        public static string Flip
        {
            get { return "\xF074"; }
        }

        public static string Display
        {
            get { return "\xF108"; }
        }

        /// <summary>
        /// Returns the same string as MagicWand but as its own literal, so the two must be edited
        /// together to stay equal.
        /// </summary>
        public static string AddHedge
        {
            get
            {
                return "\xF0D0"; // MagicWand
            }
        }

        public static string Print
        {
            get { return "\xF02F"; }
        }

        public static string Export
        {
            get { return "\xF045"; }
        }

        public static string Ivol
        {
            // Hex digits in \x escapes are case-insensitive, so this lowercase escape is still one
            // char like the others.
            get { return "\xf129"; }
        }

        public static string Cancel
        {
            get { return "\xF112"; }
        }

        public static string AddFilter
        {
            get
            {
                return "\xF08b";
            }
        }

        public static string AddLeg
        {
            get
            {
                return "\xF067"; // PlusSymbol
            }
        }

        public static string Check
        {
            get { return "\xF00C"; }
        }

        public static string AddItem
        {
            get
            {
                return "\xF055"; // PlusSymbolInsideCircle
            }
        }

        public static string Delete
        {
            get
            {
                return "\xF014"; // DeleteTrashSymbol
            }
        }

        /// <summary>
        /// Same value as Check, so a caller comparing a string against both cannot tell which
        /// property produced it.
        /// </summary>
        public static string Apply
        {
            get { return "\xF00C"; } // CheckMarkSymbol
        }

        public static string Save
        {
            get { return "\xF0C7"; }
        }

        public static string Home
        {
            get { return "\xF015"; }
        }

        public static string ExclamationMarkInCircle
        {
            get { return "\xf06a"; }
        }

        public static string ExclamationMarkInTriangle
        {
            // Equal to TriangleWarningWithExclamationPoint, since \xf071 and \xF071 denote the
            // same character.
            get { return "\xf071"; }
        }
    }
}
