/*
 * Wraps a late-bound Outlook user-properties collection so callers can count, index and add named
 * properties.
 */
namespace Renravia.Outlook
{
  internal class OutlookUserPropertiesCollection : IOutlookUserPropertiesCollection
  {
    protected dynamic userProperties;

    internal OutlookUserPropertiesCollection(object outlookUserPropertiesCollection)
    {
      this.userProperties = outlookUserPropertiesCollection;
    }

    public IOutlookUserProperty this[int index]
    {
      get
      {
        // Each read creates a new OutlookUserProperty, and the index passes through, so the
        // underlying collection's range rules apply.
        return new OutlookUserProperty(this.userProperties[index]);
      }
    }

    public int Count
    {
      get
      {
        return this.userProperties.Count;
      }
    }

    public void Add(string property, OlUserPropertyType type)
    {
      // The name and OlUserPropertyType reach the dynamic call as given.
      this.userProperties.Add(property, type);
    }
  }
}
