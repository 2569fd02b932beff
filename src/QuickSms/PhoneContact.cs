/*
 * Holds a contact's display name and phone number as returned by the phone number chooser; the
 * parameterless constructor sets both to empty strings.
 */
using System.Windows;
using System.Windows.Controls;

namespace QuickSms
{
    public class PhoneContact
    {
        public string name;
        public string phoneNumber;

        public PhoneContact()
        {
            name = "";
            phoneNumber = "";
        }

        public PhoneContact(string name, string phoneNumber)
        {
            this.name = name;
            this.phoneNumber = phoneNumber;
        }
    }
}
