/*
 * Declares the byte-backed enum eLogoProgram with the values Go and TIGER.
 */
namespace Garnovex.Mobile
{
    public class Enums
    {
        public enum eLogoProgram : byte
        {
            Go = 1, TIGER = 2
        }
    }
}
