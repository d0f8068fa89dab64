/*
 * Column names of the sender rows, looked up by SenderDtoDataAccessExtensions.MapISenders; a name
 * absent from the queried table gives its property ConvertTo of null.
 */
namespace PeldeRel.Migration.MigrateUsersFromDMSToDMS.Data
{
    public static class SenderColumns
    {
        public const string AbsenderId = "absenderid";
        public const string Bezeichnung = "bezeichnung";
        public const string Anrede = "anrede";
        public const string Kanzlei1 = "kanzlei1";
        public const string Kanzlei2 = "kanzlei2";
        public const string Strasse = "strasse";
        public const string Plz = "plz";
        public const string Ort = "ort";
        public const string Telefon = "telefon";
        public const string Telefax = "telefax";
        public const string Mobil = "mobil";
        public const string Unterzeichner = "unterzeichner";
        /// <summary>
        /// Its value is compared with the text "1" to set Sender.Default.
        /// </summary>
        public const string Standard = "standard";
        public const string Email = "email";
        public const string Internetadresse = "internetadresse";
    }
}
