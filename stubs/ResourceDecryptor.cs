// Stands in for the product's string-resource decryptor (Strings.ResourceDecryptor), whose hidden
// strings are not part of this tree. It decodes nothing: each id gives the placeholder "#R<id>",
// the same every time, which is no type name, has no format braces and holds no text.
namespace Strings
{
    public static class ResourceDecryptor
    {
        public static string DecryptResourceString(int id)
        {
            return "#R" + id;
        }
    }
}
