/*
 * Partial Settings class whose constructor subscribes empty handlers to SettingChanging and
 * SettingsSaving, so every change and save goes ahead unaltered.
 */
namespace YouBook.Properties {
    
    
    // 這個類別讓設定類別的特定事件得以被處理:
    //  在變更設定值之前所引發的 SettingChanging 事件，
    //  在變更設定值之後所引發的 PropertyChanged 事件，
    //  以及在儲存設定值前引發的 SettingsSaving 事件。
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingChanging += new System.Configuration.SettingChangingEventHandler(this.SettingChangingEventHandler);
            this.SettingsSaving += new System.Configuration.SettingsSavingEventHandler(this.SettingsSavingEventHandler);
        }
        
        /// <summary>
        /// Setting e.Cancel to true here would block the change; the save handler below can cancel
        /// a save the same way.
        /// </summary>
        private void SettingChangingEventHandler(object sender, System.Configuration.SettingChangingEventArgs e) {
        }
        
        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
