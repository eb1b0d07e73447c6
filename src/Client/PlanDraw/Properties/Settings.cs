/*
 * Holds one application-scoped Color setting, read from configuration under the name "Setting"
 * with Silver as its default, and exposes it through the shared Default instance.
 */
namespace Core.Mes.Client.PlanDraw.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator"             , "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// Default is created once and wrapped by ApplicationSettingsBase.Synchronized, so every
        /// caller shares one synchronized instance.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Silver")]
        public global::System.Drawing.Color Setting {
            get {
                // Application scope gives this property only a getter, and the stored value is
                // unboxed from the indexer to Color.
                return ((global::System.Drawing.Color)(this["Setting"]));
            }
        }
    }
}
