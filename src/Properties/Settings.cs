/*
 * When easyTask.mdb is not in the current working directory, the constructor hooks SettingsLoaded
 * so that, after the stored settings are read, easyTaskConnectionString is replaced by a path
 * under the user's application data folder; otherwise the stored value stands.
 */
namespace EasyTask_Manager.Properties {
    
    
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        public Settings() {
            if (!System.IO.File.Exists("easyTask.mdb")) { 
            this.SettingsLoaded += new global::System.Configuration.SettingsLoadedEventHandler(this.SettingsLoadedHandler);
            }
        }
        
        private void SettingsLoadedHandler(object sender, global::System.Configuration.SettingsLoadedEventArgs e) {
            string pPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            pPath = System.IO.Path.Combine(pPath, "EasyTask");
            string newPpath = pPath + "\\easyTask.mdb";
            // For example, an application data folder <AppData> gives "Data
            // Source=<AppData>\EasyTask\easyTask.mdb"; the folder is neither created nor checked
            // here.
            this["easyTaskConnectionString"] = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + newPpath;
        }
        
        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
