using System.Configuration;
using System.Configuration.Internal;
using System.Reflection;

namespace EmailReportForGA
{
    /// <summary>
    /// Under Mono, ConfigurationManager.RefreshSection does nothing: the exe's .config is read once
    /// and kept, so what 接続設定 and オプション設定 save would not be seen until the next start.
    /// This config system hands every call on to Mono's and, on RefreshSection, drops Mono's kept
    /// copy, so that the next read sees the file on disk, as on Windows. Program.Main installs it
    /// under Mono only.
    /// </summary>
    sealed class RefreshingConfigSystem : IInternalConfigSystem
    {
        private readonly IInternalConfigSystem monoConfigSystem;

        private RefreshingConfigSystem(IInternalConfigSystem monoConfigSystem)
        {
            this.monoConfigSystem = monoConfigSystem;
        }

        public static void Install()
        {
            var field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            field.SetValue(null, new RefreshingConfigSystem((IInternalConfigSystem)field.GetValue(null)));
        }

        public object GetSection(string configKey)
        {
            return monoConfigSystem.GetSection(configKey);
        }

        public void RefreshConfig(string sectionName)
        {
            monoConfigSystem.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(monoConfigSystem, null);
        }

        public bool SupportsUserConfig
        {
            get { return monoConfigSystem.SupportsUserConfig; }
        }
    }
}
