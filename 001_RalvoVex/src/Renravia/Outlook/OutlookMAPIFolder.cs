/*
 * Wraps a late-bound Outlook folder object and exposes its items through an OutlookMapiFolderItems
 * wrapper.
 */
namespace Renravia.Outlook
{
  internal class OutlookMAPIFolder : IOutlookMAPIFolder
  {
    protected dynamic mapiFolder;

    internal OutlookMAPIFolder(object outlookMAPIFolder)
    {
      this.mapiFolder = outlookMAPIFolder;
    }

    public IOutlookMapiFolderItems Items
    {
      get
      {
        // Each read builds a fresh wrapper around the folder's current Items object.
        return new OutlookMapiFolderItems(this.mapiFolder.Items);
      }
    }
  }
}
