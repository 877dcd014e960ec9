// Stand-in for Outlook and its interop assembly: the items are drafts whose Display writes them to
// standard output instead of opening an Outlook window.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1
    }

    public enum OlMailRecipientType
    {
        olTo = 1,
        olCC = 2
    }

    public enum OlMeetingStatus
    {
        olNonMeeting = 0,
        olMeeting = 1
    }

    public class Application
    {
        public object CreateItem(OlItemType itemType)
        {
            if (itemType == OlItemType.olAppointmentItem)
            {
                return new AppointmentItem();
            }
            return new MailItem();
        }
    }

    public class Recipient
    {
        public Recipient(string name)
        {
            this.Name = name;
        }

        public string Name { get; }

        /// <summary>An OlMailRecipientType value</summary>
        public int Type { get; set; }
    }

    public class Recipients
    {
        private readonly List<Recipient> m_Items = new List<Recipient>();

        public Recipient Add(string name)
        {
            var recipient = new Recipient(name);
            this.m_Items.Add(recipient);
            return recipient;
        }

        /// <summary>True when every recipient is a mail address.</summary>
        public bool ResolveAll()
        {
            // This stub only checks that every name contains "@", unlike Outlook, which resolves
            // each recipient against its address books.
            return this.m_Items.All(r => r.Name.Contains("@"));
        }

        internal string Of(OlMailRecipientType type)
        {
            return string.Join("; ", this.m_Items.Where(r => r.Type == (int)type).Select(r => r.Name));
        }
    }

    public class MailItem
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public Recipients Recipients { get; } = new Recipients();

        /// <summary>
        /// This stub writes the draft to standard output and ignores modal, unlike Outlook, which
        /// opens the item in a window.
        /// </summary>
        public void Display(bool modal)
        {
            Console.WriteLine("To: " + this.Recipients.Of(OlMailRecipientType.olTo));
            Console.WriteLine("Cc: " + this.Recipients.Of(OlMailRecipientType.olCC));
            Console.WriteLine("Subject: " + this.Subject);
            Console.WriteLine(this.Body);
        }
    }

    public class AppointmentItem : MailItem
    {
        public OlMeetingStatus MeetingStatus { get; set; }

        public DateTime Start { get; set; }

        /// <summary>Minutes</summary>
        public int Duration { get; set; }

        public new void Display(bool modal)
        {
            Console.WriteLine("Start: " + this.Start.ToString("yyyy-MM-dd HH:mm") + ", " + this.Duration + " min");
            base.Display(modal);
        }
    }
}
