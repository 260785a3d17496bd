using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace prjCompareAVGVol
{
    public static class mdlFunctions
    {
        /// <summary>
        /// A field of the service's reply as it is where it is numeric, else "0".
        /// </summary>
        public static string ChkVal(string strValue)
        {
            if (Information.IsNumeric(strValue))
            {
                return strValue;
            }
            return "0";
        }

        /// <summary>
        /// A value in millions of baht (M฿) as baht, "" for "".
        /// </summary>
        public static string ConvertToMillion(string strValue)
        {
            if (strValue == "")
            {
                return "";
            }
            return Conversions.ToString(Conversions.ToDouble(strValue) * 1000000.0);
        }
    }
}
