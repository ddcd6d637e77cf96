/*
 * Holds the JalneTix assembly's web service URL setting, which is read through one shared,
 * synchronized Settings instance.
 */
namespace JalneTix.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped, so the property has only a getter. The default value applies when
        /// the configuration file has no entry under this name.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:5182/TelneRenAPI.asmx")]
        public string JalneTix_TelneRenApiService_TelneRenAPI {
            get {
                return ((string)(this["JalneTix_TelneRenApiService_TelneRenAPI"]));
            }
        }
    }
}
