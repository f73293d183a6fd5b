using System;
using System.Globalization;

namespace FT.iNetNet
{
    public static class CommonMethods
    {
        /// <summary>
        /// Converts a dd-MM-yyyy date to yyyy-MM-dd.
        /// </summary>
        public static string ConvertToNormalDate(string strDate)
        {
            // Day and month need two digits; any other shape throws FormatException, so "5-3-2024"
            // fails where "05-03-2024" becomes "2024-03-05".
            return DateTime.ParseExact(strDate.Trim(), "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
        }
    }
}
