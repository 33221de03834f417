/*
 * Stores application settings as registry values instead of in a config file. User-scoped settings
 * go under HKEY_CURRENT_USER, and all others go under HKEY_LOCAL_MACHINE. In both hives the subkey
 * path is built from the company and product names. Each read or write opens the key, creating it
 * if missing, handles one value, and then closes it.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using SmartAssembly.Delegates;

namespace New_Menu_Editor
{
    internal class RegistrySettingsProvider : SettingsProvider
    {
        [NonSerialized]
        internal static GetString getString;

        static RegistrySettingsProvider()
        {
            SmartAssembly.HouseOfCards.Strings.CreateGetStringDelegate(typeof(RegistrySettingsProvider));
        }

        /// <summary>
        /// The setter ignores its value, so the name always comes from Application.ProductName.
        /// </summary>
        public override string ApplicationName { get { return Application.ProductName; } set { } }
        public override string Name { get { return getString.Invoke(2705); } }

        public override void Initialize(string name, System.Collections.Specialized.NameValueCollection col)
        {
            // The name passed in is replaced by ApplicationName.
            base.Initialize(ApplicationName, col);
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection propvals)
        {
            foreach (SettingsPropertyValue propval in propvals)
                if (propval.SerializedValue != null)
                {
                    var regKey = GetRegKey(propval.Property);
                    regKey.SetValue(propval.Name, propval.SerializedValue);
                    regKey.Close();
                }
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection props)
        {
            var svc = new SettingsPropertyValueCollection();
            foreach (SettingsProperty prop in props)
            {
                var regKey = GetRegKey(prop);
                // IsDirty is false because the value was just read. A value missing from the
                // registry yields a null SerializedValue.
                var pvalue = new SettingsPropertyValue(prop)
                {
                    IsDirty = false,
                    SerializedValue = regKey.GetValue(prop.Name)
                };
                regKey.Close();
                svc.Add(pvalue);
            }
            return svc;
        }

        private RegistryKey GetRegKey(SettingsProperty prop)
        {
            var regKey = IsUserScoped(prop) ? Registry.CurrentUser : Registry.LocalMachine;
            regKey = regKey.CreateSubKey(GetSubKeyPath());
            return regKey;
        }

        private bool IsUserScoped(SettingsProperty prop)
        {
            // A property counts as user-scoped only if one of its attributes is a
            // UserScopedSettingAttribute. Any other property goes to LocalMachine.
            return prop.Attributes.Cast<DictionaryEntry>()
                                .Select(d => (Attribute)d.Value)
                                .OfType<UserScopedSettingAttribute>().Any();
        }

        private string GetSubKeyPath()
        {
            // The path joins two looked-up strings with CompanyName and ProductName, so both hives
            // use the same layout.
            return getString.Invoke(2738) + Application.CompanyName + getString.Invoke(2751) + Application.ProductName;
        }
    }
}
