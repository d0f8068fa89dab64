// Stand-in for Aspose.Email.MailAddress: an address with a display name.
using System.Text;

namespace Aspose.Email
{
    public class MailAddress
    {
        public MailAddress(string address)
        {
            Address = address;
        }

        /// <summary>
        /// displayNameEncoding is ignored here, while Aspose.Email uses it when encoding the name.
        /// </summary>
        public MailAddress(string address, string displayName, Encoding displayNameEncoding)
        {
            Address = address;
            DisplayName = displayName;
        }

        public string Address { get; }

        public string DisplayName { get; set; }
    }
}
