using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using SmartAssembly.Delegates;

namespace New_Menu_Editor.Properties
{
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    [SettingsProvider(typeof(RegistrySettingsProvider))]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        [NonSerialized]
        internal static GetString getString;

        static Settings()
        {
            SmartAssembly.HouseOfCards.Strings.CreateGetStringDelegate(typeof(Settings));
        }

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        [UserScopedSetting()]
        [DebuggerNonUserCode()]
        public WindowSettings WindowSettings
        {
            get
            {
                return ((WindowSettings)(this[getString.Invoke(3039)]));
            }
            set
            {
                this[getString.Invoke(3039)] = value;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileTypesListState
        {
            get
            {
                return ((string)(this[getString.Invoke(3060)]));
            }
            set
            {
                this[getString.Invoke(3060)] = value;
            }
        }
    }
}
