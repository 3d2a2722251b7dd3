namespace Garnovex.Mobile.Objects
{
    public class Extends
    {
        /// <summary>
        /// Like Substring, but a start or length past the end gives the part that exists ("" at
        /// worst) instead of throwing.
        /// </summary>
        public string SafeSubstring(string s, int start, int len)
        {
            if (s == null || start >= s.Length) return string.Empty;
            if (start + len > s.Length) len = s.Length - start;
            return s.Substring(start, len);
        }
    }
}
