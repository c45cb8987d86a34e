/*
 * Wraps a folder's late-bound items collection; GetLast returns its last item wrapped as an
 * OutlookMailItem.
 */
namespace Renravia.Outlook
{
  internal class OutlookMapiFolderItems : IOutlookMapiFolderItems
  {
    protected dynamic folderItems;

    internal OutlookMapiFolderItems(object outlookMapiFolderItems)
    {
      this.folderItems = outlookMapiFolderItems;
    }

    public IOutlookMailItem GetLast()
    {
      return new OutlookMailItem(this.folderItems.GetLast());
    }
  }
}
