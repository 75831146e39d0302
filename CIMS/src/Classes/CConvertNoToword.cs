using System;

namespace CIMS.Classes
{
    /// <summary>
    /// Writes a rupee amount in words for the receipts, in the Indian system of grouping:
    /// hundred, thousand, lakh (1,00,000) and crore (1,00,00,000). For example 1500 gives
    /// "One Thousand Five Hundred" and 250000 gives "Two Lakh Fifty Thousand".
    /// </summary>
    class CConvertNoToword
    {
        private static readonly string[] ones =
        {
            "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten",
            "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen"
        };

        private static readonly string[] tens =
        {
            "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety"
        };

        /// <summary>
        /// Returns the amount in words, with the words separated by single spaces and no "and".
        /// 0 gives "Zero".
        /// </summary>
        public string retWord(long number)
        {
            if (number == 0)
            {
                return "Zero";
            }
            return ToWords((ulong)number);
        }

        /// <summary>
        /// Words for a number above zero. Everything above 99 crore is itself written as a number
        /// of crores, so 1,00,00,00,000 gives "One Hundred Crore".
        /// </summary>
        private static string ToWords(ulong number)
        {
            string words = "";
            if (number >= 10000000)
            {
                words = ToWords(number / 10000000) + " Crore";
                number = number % 10000000;
            }
            if (number >= 100000)
            {
                words = Join(words, BelowHundred(number / 100000) + " Lakh");
                number = number % 100000;
            }
            if (number >= 1000)
            {
                words = Join(words, BelowHundred(number / 1000) + " Thousand");
                number = number % 1000;
            }
            if (number >= 100)
            {
                words = Join(words, ones[number / 100] + " Hundred");
                number = number % 100;
            }
            if (number > 0)
            {
                words = Join(words, BelowHundred(number));
            }
            return words;
        }

        /// <summary>
        /// Words for 1 to 99.
        /// </summary>
        private static string BelowHundred(ulong number)
        {
            if (number < 20)
            {
                return ones[number];
            }
            if (number % 10 == 0)
            {
                return tens[number / 10];
            }
            return tens[number / 10] + " " + ones[number % 10];
        }

        private static string Join(string left, string right)
        {
            if (left.Length == 0)
            {
                return right;
            }
            return left + " " + right;
        }
    }
}
