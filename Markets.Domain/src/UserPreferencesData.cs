/*
 * Process-wide register of per-product user preferences: the list is static, so every instance
 * sees the same entries. Notify stores a preference by replacing entries with the same product
 * code or appending a new one, then notifies observers; lookup by product code falls back to
 * default preferences when nothing matches.
 */
using System.Collections.Generic;
using Common.Domain;
using Common.Framework;

namespace Markets.Domain
{
  public class UserPreferencesData : MonostateObservableSubject<UserPreferencesData>
  {
    #region Private Fields
    private static IList<IUserPreferences> thePreferences = new List<IUserPreferences>();
    #endregion

    #region Public Properties
    public virtual IList<IUserPreferences> Preferences
    {
      get { return thePreferences; }
    }
    #endregion

    #region Public Methods
    public virtual void Notify(IUserPreferences preferences)
    {
      if (ReferenceEquals(preferences, null)) return;
      var found = false;
      for (var i = 0; i < thePreferences.Count; i++)
      {
        var pref = thePreferences[i];
        // The loop does not stop at the first hit, so every entry with a matching code is
        // replaced.
        if (Equals(pref.ProductCode, preferences.ProductCode))
        {
          thePreferences[i] = preferences;
          found = true;
        }
      }
      if (!found) thePreferences.Add(preferences);
      // Observers are notified after the list changes, so they read the updated entries.
      base.Notify(this);
    }

    public virtual IUserPreferences GetPreferenceBasedOnProductCode(TrimmedAndUppercasedString productCode)
    {
      foreach (var preference in thePreferences)
      {
        if (Equals(productCode, preference.ProductCode))
        {
          return preference;
        }
      }

      // Built fresh on each miss and not added to the list, so repeated lookups for an unknown
      // code never reach Notify.
      return new DefaultUserPreferences((string)(StringBase)productCode);
    }
    #endregion
  }
}
