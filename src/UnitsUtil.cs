/*
 * Converts a size given as a number and unit letter into the largest binary unit it exceeds,
 * returning the rounded value and the unit letter as a two-element string array. getBaseValue
 * scales to bytes first, then getValueForUnit picks K, M, G or T by threshold and divides back.
 */
using System;
using System.Windows.Forms;


namespace VMConfigTool
{
    class UnitsUtil
    {
        private const long MB = 1048576;
        private const long GB = 1073741824;
        private const long TB = 1099511627776;
        private const long PB = 1125899906842624L;

        /// <summary>
        /// Multiplies by powers of 1024 for K, M, G or T in any case; an empty unit means bytes and
        /// any other unit yields 0, and results beyond the long range wrap silently.
        /// </summary>
        private static long getBaseValue(long v, string u)
        {
            long nv = 0;
            if (u.Equals(""))
            {
                nv = v;
            }
            else if (u.Equals("K", StringComparison.CurrentCultureIgnoreCase))
            {
                nv = v * 1024;
            }
            else if (u.Equals("M", StringComparison.CurrentCultureIgnoreCase))
            {
                nv = v * 1024 * 1024;
            }
            else if (u.Equals("G", StringComparison.CurrentCultureIgnoreCase))
            {
                nv = v * 1024 * 1024 * 1024;
            }
            else if (u.Equals("T", StringComparison.CurrentCultureIgnoreCase))
            {
                nv = v * 1024 * 1024 * 1024 * 1024;
            }
            return nv;
        }

        public static string[] getValueForUnit(long v, string u, int i)
        {
            u = u.Trim();
            long n = getBaseValue(v, u);
            string nu = "";
            string nv = "";
            // Strict greater-than keeps a boundary value in the smaller unit: 1024 bytes returns
            // 1024 with an empty unit, while 1536 returns 1.5 and K.
            if (n > TB)
            {
                nu = "T";
            }
            else if (n > GB)
            { 
                nu = "G";
            }
            else if (n > MB)
            {
                nu = "M";
            }
            else if (n > 1024)
            {
                nu = "K";
            }

            double vd =  Convert.ToDouble(n);
            if (nu.Equals("K"))
            {
                vd = vd / 1024.0;
            }
            else if (nu.Equals("M"))
            {
                vd = vd / MB;
            }
            else if (nu.Equals("G"))
            {
                vd = vd / GB;
            }
            else if (nu.Equals("T"))
            {
                vd = vd / TB;
            }

            // Zero or negative precision becomes two decimals, while values above 15 make
            // Math.Round throw; ToString follows the current culture, so the decimal separator
            // varies.
            if (i <= 0)
            {
                i = 2;
            }

            nv = Math.Round(vd, i).ToString();
            String[] nvu = new String[2];
            nvu[0] = nv;
            nvu[1] = nu;
            return nvu;
        }
    }
}
