/*
 * Forwards attachment adds to a late-bound Outlook attachments collection held as dynamic, so each
 * call is resolved at run time.
 */
namespace Renravia.Outlook
{
  internal class OutlookAttachmentCollection : IOutlookAttachmentCollection
  {
    protected dynamic attachments;

    internal OutlookAttachmentCollection(object outlookAttachmentCollection)
    {
      this.attachments = outlookAttachmentCollection;
    }

    public void Add(string attachement)
    {
      this.attachments.Add(attachement);
    }
  }
}
