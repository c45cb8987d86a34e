namespace Renravia.Outlook
{
  /// <summary>
  /// A mail account configured in the client; the wrapper only carries the automation object
  /// from Accounts to a mail item's SendUsingAccount.
  /// </summary>
  public interface IOutlookAccount
  {
  }
}
