namespace Garnovex.Mobile
{
    /// <summary>
    /// As a struct it is copied on assignment, and its fields start at 0 and false.
    /// </summary>
    public struct vadeKontrol
    {
        public int gun;
        public int client;
        public bool kaydet;
        public bool araporalindi;
    }
}
