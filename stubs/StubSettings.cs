// Stand-in helper: the settings the stand-ins read from appSettings of the program's config
// (src/App.config → PlanDraw.exe.config), with defaults that match stubs/db/start.
using System.Configuration;

namespace Core.Mes.Server.PlanGantt
{
    internal static class StubSettings
    {
        internal static string Get(string key, string fallback)
        {
            string v = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        internal static string ConnectionString
        {
            get { return Get("PlanDb", "Server=127.0.0.1;Port=3306;Database=mes;User ID=mes;Password=mes;AllowUserVariables=true"); }
        }
    }
}
