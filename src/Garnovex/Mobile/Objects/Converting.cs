using System.Text;

namespace Garnovex.Mobile.Objects
{
    /// <summary>
    /// Text to and from bytes for image columns (UTF-8); each method undoes the other.
    /// </summary>
    public static class Converting
    {
        public static string ByteArrayToStr(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes);
        }

        public static byte[] StrToByteArray(string text)
        {
            return Encoding.UTF8.GetBytes(text);
        }
    }
}
