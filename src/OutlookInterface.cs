using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace Veldato
{
    class OutlookInterface
    {
        public static bool IsOutlookPresent()
        {
            // If Outlook is present, returns true
            Type typeOutlook = Type.GetTypeFromProgID("Outlook.Application");
            if (typeOutlook == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public static void ComposeEmail(string subject, List<string> attachments)
        {
            Microsoft.Office.Interop.Outlook.Application outlookApp = new Microsoft.Office.Interop.Outlook.Application();
            MailItem email = outlookApp.CreateItem(OlItemType.olMailItem);

            // We set the subject of the email to the given string
            email.Subject = subject;

            // We add in order all the given attachements
            foreach (string attachment in attachments)
            {
                email.Attachments.Add(attachment);

                // We delete the given object from the disk
                File.Delete(attachment);
            }

            // We display the email, false stands for non modal
            email.Display(false);

            email.HTMLBody = email.HTMLBody ?? "";
        }

        public static void ComposeEmail(string subject, string recipient)
        {
            Microsoft.Office.Interop.Outlook.Application outlookApp = new Microsoft.Office.Interop.Outlook.Application();
            _MailItem email = (_MailItem)outlookApp.CreateItem(OlItemType.olMailItem);

            email.To = recipient;
            email.Subject = subject;

            // We display the email, false stands for non modal
            email.Display(false);

            email.HTMLBody = email.HTMLBody ?? "";
        }
    }
}
