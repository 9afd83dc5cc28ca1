using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace melbenor.Properties {
    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0"), CompilerGenerated]
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default => defaultInstance;

        private string dataSource = string.Empty;
        private decimal version;
        private string jobDynamicFolderName = string.Empty;
        private string sharePath = string.Empty;

        public string DataSource() => dataSource;

        public decimal Version() => version;

        public string JobDynamicFolderName() => jobDynamicFolderName;

        public string SharePath() => sharePath;

        internal void Load(DataStore ini)
        {
            dataSource = ini.ReadString("Settings", "DataSource", string.Empty);
            version = decimal.Parse(ini.ReadString("Settings", "Version", "0"), System.Globalization.CultureInfo.InvariantCulture);
            jobDynamicFolderName = ini.ReadString("Settings", "JobDynamicFolderName", string.Empty);
            sharePath = ini.ReadString("Settings", "SharePath", string.Empty);
        }
    }
}
