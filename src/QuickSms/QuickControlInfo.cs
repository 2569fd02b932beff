/*
 * Data for one quick message: an id that is also the TileID in live tile URIs, a title, a
 * background image path in TileIcons form, an optional recipient contact and the body text. The
 * parameterless constructor gives id 0, empty strings and no contact.
 */
using System.Windows;
using System.Windows.Controls;


namespace QuickSms
{
    public class QuickControlInfo
    {
        public int id;
        public string title;
        public string backgroundImageURL;
        public PhoneContact sendToContact;
        public string message;

        public QuickControlInfo()
        {
            this.id = 0;
            this.title = "";
            this.backgroundImageURL = "";
            this.sendToContact = null;
            this.message ="";
        }

        public QuickControlInfo(int id, string title, string backgroundImageURL, PhoneContact sendToContact, string message)
        {

            this.id = id;
            this.title = title;
            this.backgroundImageURL = backgroundImageURL;
            this.sendToContact = sendToContact;
            this.message = message;
        }
    }
}
