// Stand-in helper: the settings the stand-ins read from appSettings of the program's config
// (src/App.config → PlanDraw.exe.config), or from an environment variable of the same name,
// with defaults that match stubs/db/start.
using System.Configuration;

namespace Core.Mes.Server.PlanGantt
{
    internal static class StubSettings
    {
        internal static string Get(string key, string fallback)
        {
            string v = System.Environment.GetEnvironmentVariable(key) ?? ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(v) ? fallback : v;
        }

        internal static string ConnectionString
        {
            get { return Get("PlanDb", "Server=127.0.0.1;Port=3306;Database=mes;User ID=mes;Password=mes;AllowUserVariables=true"); }
        }
    }
}
