using System;
using System.Text;

namespace Objects
{
    /// <summary>
    /// Writes an amount in Turkish words, e.g. "1.234,56" with symbol "," as
    /// "BİNİKİYÜZOTUZDÖRT TL ELLİALTI KURUS". Group separators in the text are skipped.
    /// </summary>
    public class SayiOkuma
    {
        private static readonly string[] ones = { "", "BİR", "İKİ", "ÜÇ", "DÖRT", "BEŞ", "ALTI", "YEDİ", "SEKİZ", "DOKUZ" };
        private static readonly string[] tens = { "", "ON", "YİRMİ", "OTUZ", "KIRK", "ELLİ", "ALTMIŞ", "YETMİŞ", "SEKSEN", "DOKSAN" };
        private static readonly string[] scales = { "", "BİN", "MİLYON", "MİLYAR", "TRİLYON" };

        public string Yazileyaz(string amount, string decimalSymbol, string unit, string subunit)
        {
            int pos = amount.LastIndexOf(decimalSymbol);
            string whole = pos < 0 ? amount : amount.Substring(0, pos);
            string fraction = (pos < 0 ? string.Empty : Digits(amount.Substring(pos + decimalSymbol.Length))) + "00";

            long lira = 0;
            string wholeDigits = Digits(whole);
            if (wholeDigits.Length != 0)
            {
                lira = long.Parse(wholeDigits);
            }
            int kurus = int.Parse(fraction.Substring(0, 2));

            string result = Words(lira) + " " + unit;
            if (kurus != 0)
            {
                result += " " + Words(kurus) + " " + subunit;
            }
            return result;
        }

        private static string Digits(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c >= '0' && c <= '9') sb.Append(c);
            }
            return sb.ToString();
        }

        private static string Words(long number)
        {
            if (number == 0)
            {
                return "SIFIR";
            }

            string result = string.Empty;
            for (int scale = 0; number > 0; scale++, number /= 1000)
            {
                int group = (int)(number % 1000);
                if (group == 0) continue;
                // "BİN" alone stands for one thousand; "BİRBİN" is not said.
                string text = (scale == 1 && group == 1) ? string.Empty : Hundreds(group);
                result = text + scales[scale] + result;
            }
            return result;
        }

        private static string Hundreds(int n)
        {
            int h = n / 100;
            string text = h == 0 ? string.Empty : (h == 1 ? "YÜZ" : ones[h] + "YÜZ");
            return text + tens[(n / 10) % 10] + ones[n % 10];
        }
    }
}
