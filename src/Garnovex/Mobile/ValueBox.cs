namespace Garnovex.Mobile
{
    /// <summary>
    /// Holds one value read from an XML element.
    /// </summary>
    public class ValueBox<T>
    {
        public ValueBox(T text)
        {
            Text = text;
        }

        public T Text { get; set; }
    }
}
