/*
 * Wraps one late-bound Outlook user property and exposes its Name, read through dynamic dispatch
 * on each access.
 */
namespace Renravia.Outlook
{
  internal class OutlookUserProperty : IOutlookUserProperty
  {
    protected dynamic userProperty;

    internal OutlookUserProperty(object outlookUserProperty)
    {
      this.userProperty = outlookUserProperty;
    }

    public string Name
    {
      get
      {
        return this.userProperty.Name;
      }
    }
  }
}
