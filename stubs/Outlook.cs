// Stand-in for Outlook (Microsoft.Office.Interop.Outlook), which these machines lack: a mail item
// that takes its attachments at once and, when displayed, writes the composed mail to standard output.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public class Application
    {
        public MailItem CreateItem(OlItemType ItemType)
        {
            return new MailItem();
        }
    }

    public interface _MailItem
    {
        string To { get; set; }

        string Subject { get; set; }

        string HTMLBody { get; set; }

        void Display(object Modal);
    }

    public class MailItem : _MailItem
    {
        public MailItem()
        {
            this.Attachments = new Attachments();
        }

        public string To { get; set; }

        public string Subject { get; set; }

        public string HTMLBody { get; set; }

        public Attachments Attachments { get; private set; }

        public void Display(object Modal)
        {
            Console.WriteLine("Mail to: " + this.To);
            Console.WriteLine("Subject: " + this.Subject);
            foreach (KeyValuePair<string, byte[]> attachment in this.Attachments.Files)
            {
                Console.WriteLine("Attachment: " + attachment.Key + " (" + attachment.Value.Length + " bytes)");
            }
        }
    }

    public class Attachments
    {
        internal readonly List<KeyValuePair<string, byte[]>> Files = new List<KeyValuePair<string, byte[]>>();

        public void Add(string Source)
        {
            // Outlook reads the file when it is attached: the caller may delete it right after.
            // Its name follows the last folder separator, "\\" as well as "/", as on Windows.
            this.Files.Add(new KeyValuePair<string, byte[]>(Source.Substring(Source.LastIndexOfAny(new[] { '/', '\\' }) + 1), File.ReadAllBytes(Source)));
        }
    }
}
