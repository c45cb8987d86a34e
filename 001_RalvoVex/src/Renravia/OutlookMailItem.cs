/*
 * Wraps a late-bound mail item object so callers work through IOutlookMailItem instead of dynamic
 * calls. Each property reads or writes the member of the same name on the wrapped object. Related
 * objects such as the inspector, attachments, user properties and account are wrapped in new
 * objects on every read. The methods pass their calls straight through.
 */
using System.IO.Pipes;
using System.Text.Json;

namespace Renravia
{
    namespace Outlook
    {
        internal class OutlookMailItem : IOutlookMailItem
        {
            /// <summary>
            /// Because this is dynamic, member names are resolved only at run time, so a wrong name
            /// fails when the member is used, not at compile time.
            /// </summary>
            protected dynamic pOutlookMailItem;

            /// <summary>
            /// The reference is stored without checks, so a null argument makes every member throw
            /// on first use.
            /// </summary>
            internal OutlookMailItem(dynamic outlookMailItem)
            {
                pOutlookMailItem = outlookMailItem;
            }

            public string To
            {
                get { return pOutlookMailItem.To; }
                set { pOutlookMailItem.To = value; }
            }

            public string CC
            {
                get { return pOutlookMailItem.CC; }
                set { pOutlookMailItem.CC = value; }
            }

            public string BCC
            {
                get { return pOutlookMailItem.BCC; }
                set { pOutlookMailItem.BCC = value; }
            }

            public string Subject
            {
                get { return pOutlookMailItem.Subject; }
                set { pOutlookMailItem.Subject = value; }
            }

            public string Body
            {
                get { return pOutlookMailItem.Body; }
                set { pOutlookMailItem.Body = value; }
            }

            public string HTMLBody
            {
                get { return pOutlookMailItem.HTMLBody; }
                set { pOutlookMailItem.HTMLBody = value; }
            }
            public bool Saved
            {
                get { return pOutlookMailItem.Saved; }
                set { pOutlookMailItem.Saved = value; }
            }
            /// <summary>
            /// Each read calls GetInspector() on the wrapped item and returns a new wrapper.
            /// </summary>
            public IOutlookInspector GetInspector
            {
                get { return new OutlookInspector(pOutlookMailItem.GetInspector()); }
            }
            public IOutlookAttachmentCollection Attachments
            {
                // Two reads give two different wrapper instances over the same underlying
                // collection.
                get { return new OutlookAttachmentCollection(pOutlookMailItem.Attachments ); }
            }
            public IOutlookUserPropertiesCollection UserProperties
            {
                get { return new OutlookUserPropertiesCollection(pOutlookMailItem.UserProperties); }
            }

            public IOutlookAccount SendUsingAccount
            {
                get
                {
                    var outlookAccount = new OutlookAccount(pOutlookMailItem.SendUsingAccount);

                    return outlookAccount;
                }
                set
                {
                    // The setter only accepts an OutlookAccount; any other IOutlookAccount, or
                    // null, makes the cast yield null, and reading pOutlookAccount then throws.
                    pOutlookMailItem.SendUsingAccount = (value as OutlookAccount).pOutlookAccount;
                }
            }



            public void Display(bool modal = false)
            {
                pOutlookMailItem.Display(modal);
            }

            public void Save()
            {
                pOutlookMailItem.Save();
            }
            /// <summary>
            /// If no type is given, the file is saved as olMSG.
            /// </summary>
            public void SaveAs(string path, OlSaveAsType type = OlSaveAsType.olMSG)
            {
                pOutlookMailItem.SaveAs(path, type);
            }

        }  //  public class OutlookMailItem : IOutlookMailItem

    } //  namespace Outlook
}  //  namespace Renravia
