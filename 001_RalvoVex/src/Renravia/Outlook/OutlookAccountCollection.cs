/*
 * Wraps a late-bound Outlook accounts collection and hands out single accounts, each wrapped in a
 * new OutlookAccount.
 */
namespace Renravia.Outlook
{
  internal class OutlookAccountCollection : IOutlookAccountCollection
  {
    internal dynamic accounts;

    internal OutlookAccountCollection(object outlookAccountCollection)
    {
      this.accounts = outlookAccountCollection;
    }

    public IOutlookAccount Item(int index)
    {
      // An empty collection yields null without indexing; otherwise the index goes straight to the
      // underlying object.
      if (this.accounts.Count > 0)
      {
        return new OutlookAccount(this.accounts[index]);
      }
      return null;
    }
  }
}
