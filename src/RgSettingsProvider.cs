/*
 * Connects the .NET settings system to RgSettingsStore. Reading loads the whole stored dictionary
 * and fills each requested property from it, falling back to the property's default and then to an
 * empty string. Writing copies every property's serialized value into a new dictionary and saves
 * it only when at least one value is dirty, so a save with no changes causes no write. The
 * application name always comes from the executing assembly's name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Collections.Specialized;
using System.Reflection;

namespace RansomGuard {
  public class RgSettingsProvider : SettingsProvider, IApplicationSettingsProvider {
    private RgSettingsStore store = new RgSettingsStore();

    public override void Initialize(string name, NameValueCollection config) {
      // Call the base class's Initialize method
      base.Initialize(ApplicationName, config);
    }

    public override string Name {
      get { return base.Name; }
    }

    public override string Description {
      get { return base.Description; }
    }

    public override string ApplicationName {
      get { return Assembly.GetExecutingAssembly().GetName().Name; }
      set { /*... not supported; ignore it ...*/ }
    }

    public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection properties) {
      var values = new SettingsPropertyValueCollection();
      var vals = store.ReadConfiguration();
      foreach (SettingsProperty sp in properties) {
        var spVal = new SettingsPropertyValue(sp);
        // Stored values win over defaults; for example, a stored "5" is used even if the default
        // is "10".
        if (vals.ContainsKey(sp.Name)) spVal.SerializedValue = vals[sp.Name];
        else if (sp.DefaultValue != null) spVal.SerializedValue = sp.DefaultValue;
        else spVal.SerializedValue = String.Empty;
        // Values start clean after loading, so saving right after a load with no edits writes
        // nothing.
        spVal.IsDirty = false;
        values.Add(spVal);
      }
      return values;
    }

    public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection values) {
      var vals = new Dictionary<String, string>();
      int dirtyCounter = 0;
      foreach (SettingsPropertyValue spVal in values) {
        var sp = spVal.Property;
        // IsDirty is read first: under Mono, reading SerializedValue clears it.
        if (spVal.IsDirty) {
          spVal.IsDirty = false;
          dirtyCounter++;
        }
        // Clean values are included too, so the written dictionary holds every property, not just
        // the changed ones.
        vals[sp.Name] = spVal.SerializedValue as string;
      }
      if (dirtyCounter > 0) {
        store.WriteConfiguration(vals);
      }
    }

    public void Reset(SettingsContext context) {
    }

    public SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property) {
      throw new NotImplementedException("Not Supported");
    }

    public void Upgrade(SettingsContext context, SettingsPropertyCollection properties) {
      throw new NotImplementedException("Not Supported");
    }
  }
}
