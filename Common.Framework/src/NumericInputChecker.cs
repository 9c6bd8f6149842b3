using System;

namespace Common.Framework
{
    /// <summary>
    /// A class for checking the validity of numeric inputs.
    /// </summary>
    public class NumericInputChecker
    {
        /// <summary>
        /// Checks if the given character can be part of a Positive Integer.
        /// </summary>
        /// <param name="input">Character to test.</param>
        /// <returns></returns>
        public virtual bool CanBeInPositiveInteger(char input)
        {
            // Only the ASCII digits 0 to 9 count; other digit characters, signs and separators are
            // rejected.
            if ((input >= '0' && input <= '9'))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks if the given character can be part of a Positive or 
        /// Negative Integer.
        /// </summary>
        /// <param name="input">Character to test.</param>
        /// <returns></returns>
        public virtual bool CanBeInNegativeInteger(char input)
        {
            // Accepts a minus sign anywhere, so this only filters typed characters and does not
            // check the sign's position.
            if ((input == '-') || (input >= '0' && input <= '9'))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks if the given string is a Positive Integer.
        /// </summary>
        /// <param name="text">String to test.</param>
        /// <returns></returns>
        public virtual bool IsPositiveInteger(string text)
        {
            // An empty string holds no bad character and so returns true; a null string throws.
            char[] data = text.ToCharArray();

            foreach (char c in data)
            {
                if (!(CanBeInPositiveInteger(c)))
                    return false;
            }

            return (true);
        }

        /// <summary>
        /// Checks if the given character can be part of a Positive Number.
        /// </summary>
        /// <param name="input">Character to test.</param>
        /// <returns></returns>
        public virtual bool CanBeInPositiveNumber(char input)
        {
            if ((input == '.') || (CanBeInPositiveInteger(input)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks if the given character can be part of a Positive Or Negative Number.
        /// </summary>
        /// <param name="input">Character to test.</param>
        /// <returns></returns>
        public virtual bool CanBeInPositiveOrNegativeNumber(char input)
        {
            if ((input == '-') || (input == '.') || (CanBeInPositiveInteger(input)))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Checks if the given string is a Positive Number.
        /// </summary>
        /// <param name="text">String to test.</param>
        /// <returns></returns>
        public virtual bool IsPositiveNumber(string text)
        {
            char[] data = text.ToCharArray();
            
            foreach (char c in data)
            {
                if (!(CanBeInPositiveNumber(c)))
                    return false;
            }

            // More than one point is rejected. For example "1.2.3" splits into three parts and
            // fails, while "1.5" splits into two and passes.
            if (text.Split('.').Length > 2)
                return false;

            return (true);
        }

        /// <summary>
        /// Checks if the given string is an int.
        /// </summary>
        /// <param name="text">String to test.</param>
        /// <returns></returns>
        public virtual bool IsPositiveOrNegativeInteger(string text)
        {
            // Unlike the character checks, this uses the current culture, so leading or trailing
            // whitespace and a leading sign are accepted, and values beyond the int range fail.
            int i;
            return (Int32.TryParse(text, out i));
        }

        /// <summary>
        /// Checks if the given string is a decimal.
        /// </summary>
        /// <param name="text">String to test.</param>
        /// <returns></returns>
        public virtual bool IsPositiveOrNegativeNumber(string text)
        {
            decimal d;
            // Uses current-culture parsing, so group separators such as "1,000" may pass, and the
            // precision check later only looks for '.'.
            return decimal.TryParse(text, out d);
        }

        /// <summary>
        /// Allows to check if the given string is a Positive Number that can have only
        //  a certain number of decimal places.  
        /// </summary>
        /// <param name="text">String that contains the value of the Positive Number.</param>
        /// <param name="precisionOfDecimal">Precision of Decimal that is needed.</param>
        /// <returns></returns>
        public virtual bool IsPositiveNumberWithPrecision(string text, int precisionOfDecimal)
        {
            if (IsPositiveNumber(text))
                return IsDecimalPlaceOkayInRegardsToPrecision(text, precisionOfDecimal);
            else
                return false;
        }

        /// <summary>
        /// Allows to check if the given string is a Positive or Negative Number that can have only
        /// a certain number of decimal places.  
        /// </summary>
        /// <param name="text">String that contains the value of the Positive or Negative Number.</param>
        /// <param name="precisionOfDecimal">Precision of Decimal that is needed.</param>
        /// <returns></returns>
        public virtual bool IsPositiveOrNegativeNumberWithPrecision(string text, int precisionOfDecimal)
        {
            if (IsPositiveOrNegativeNumber(text))
                return IsDecimalPlaceOkayInRegardsToPrecision(text, precisionOfDecimal);
            else
                return false;
        }

        /// <summary>
        /// A helper method that tests whether the Number of Characters after the .
        /// in the given number.  This method is currently set at the level where
        /// you need to call IsPositiveNumber or IsPositiveOrNegativeNumber before calling
        /// it.  This method returns true if there is no . in the number.
        /// </summary>
        /// <param name="text">String of Number to test whether the decimal's less than precision of decimal.</param>
        /// <param name="precisionOfDecimal">Precision of Decimal to test against.</param>
        /// <returns></returns>
        private bool IsDecimalPlaceOkayInRegardsToPrecision(string text, int precisionOfDecimal)
        {
            // Counts every character after the first point. For example "12.345" has the point at
            // index 2 and length 6, so 3 places; it passes with a precision of 3 and fails with 2.
            int indexOfDecimal = text.IndexOf('.');
            if (indexOfDecimal >= 0)
                return (precisionOfDecimal >=
                    text.Length - indexOfDecimal - 1);
            else return true;
        }
    }
}
