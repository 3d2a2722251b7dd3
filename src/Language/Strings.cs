namespace Language
{
    /// <summary>
    /// Texts of the print screen (Form14).
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Ends with a colon and space so the printer error text can be appended.
        /// </summary>
        public const string MSG_5 = "Yazıcı bilgisi okunamadı: ";
        public const string MSG_25 = "*";
        public const string MSG_26 = "Sonraki sayfa için kağıdı yerleştirip Tamam'a basınız.";
        public const string MSG_27 = "Önizleme";
        public const string MSG_28 = "Yazdır";
        public const string MSG_29 = "Kapat";
        public const string MSG_30 = "Yazıcı";
        public const string MSG_31 = "Belge";
        public const string MSG_34 = "Yazdırma";
    }
}
