[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
internal sealed class AppSettings : global::System.Configuration.ApplicationSettingsBase
{
    public static AppSettings Instance => defaultInstance;
    static AppSettings defaultInstance = ((AppSettings) (global::System.Configuration.ApplicationSettingsBase.Synchronized(new AppSettings())));
}
