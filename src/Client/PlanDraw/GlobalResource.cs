/*
 * Strongly typed access to the GlobalResource resources. One ResourceManager is created on first
 * use and kept, and ServerName and ServerClass read their strings through it. frmHeatIDDel passes
 * both to FuncPack to reach the server.
 */
namespace Core.Mes.Client.PlanDraw {
    using System;
    
    
    /// <summary>
    /// 全局资源：应用服务器的服务名和类名（GlobalResource.resx）。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GlobalResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal GlobalResource() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // Built from the type, the manager loads resources named after this class's
                    // full name from its assembly.
                    resourceMan = new global::System.Resources.ResourceManager(typeof(GlobalResource));
                }
                return resourceMan;
            }
        }
        
        internal static string ServerName {
            get {
                // GetString looks the key up for the current UI culture and returns null when no
                // resource has that name.
                return ResourceManager.GetString("ServerName");
            }
        }
        
        internal static string ServerClass {
            get {
                return ResourceManager.GetString("ServerClass");
            }
        }
    }
}
