// Strongly typed access to the texts in Resources.resx (and Resources.zh-Hans.resx for Chinese).
using System.Globalization;
using System.Resources;

namespace Athena.Properties
{
    public class Resources
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager =>
            resourceManager ??= new ResourceManager("Athena.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>Culture of the texts; the thread's UI culture when null.</summary>
        public static CultureInfo Culture { get; set; }

        public static string Firmware_Update_Errors00 => ResourceManager.GetString("Firmware_Update_Errors00", Culture);

        public static string Firmware_Update_Errors01 => ResourceManager.GetString("Firmware_Update_Errors01", Culture);

        public static string Firmware_Update_Errors02 => ResourceManager.GetString("Firmware_Update_Errors02", Culture);

        public static string Firmware_Update_Errors03 => ResourceManager.GetString("Firmware_Update_Errors03", Culture);

        public static string Firmware_Update_Errors04 => ResourceManager.GetString("Firmware_Update_Errors04", Culture);

        public static string Info_NoLinkTarget => ResourceManager.GetString("Info_NoLinkTarget", Culture);

        public static string Menu_Alarm => ResourceManager.GetString("Menu_Alarm", Culture);

        public static string Menu_Antiphase => ResourceManager.GetString("Menu_Antiphase", Culture);

        public static string Menu_Com => ResourceManager.GetString("Menu_Com", Culture);

        public static string Menu_JogControl => ResourceManager.GetString("Menu_JogControl", Culture);

        public static string Menu_OpenLoop => ResourceManager.GetString("Menu_OpenLoop", Culture);

        public static string Menu_Oscilloscope => ResourceManager.GetString("Menu_Oscilloscope", Culture);

        public static string Menu_Parametertable => ResourceManager.GetString("Menu_Parametertable", Culture);

        public static string Menu_Setting => ResourceManager.GetString("Menu_Setting", Culture);

        public static string Message_AllDownLoadContinue => ResourceManager.GetString("Message_AllDownLoadContinue", Culture);

        public static string Message_AllUploadContinue => ResourceManager.GetString("Message_AllUploadContinue", Culture);

        public static string Message_CloseOK => ResourceManager.GetString("Message_CloseOK", Culture);

        public static string Message_DataInvalid => ResourceManager.GetString("Message_DataInvalid", Culture);

        public static string Message_DownLoadContinue => ResourceManager.GetString("Message_DownLoadContinue", Culture);

        public static string Message_ExportSuccess => ResourceManager.GetString("Message_ExportSuccess", Culture);

        public static string Message_ImportData => ResourceManager.GetString("Message_ImportData", Culture);

        public static string Message_ImportSuccess => ResourceManager.GetString("Message_ImportSuccess", Culture);

        public static string Message_LinkSuccess => ResourceManager.GetString("Message_LinkSuccess", Culture);

        public static string Message_NewAlarmView => ResourceManager.GetString("Message_NewAlarmView", Culture);

        public static string Message_ResetContinue => ResourceManager.GetString("Message_ResetContinue", Culture);

        public static string Message_TestOK => ResourceManager.GetString("Message_TestOK", Culture);

        public static string Message_Timeout => ResourceManager.GetString("Message_Timeout", Culture);

        public static string Message_UploadContinue => ResourceManager.GetString("Message_UploadContinue", Culture);

        public static string OscilloscopeView_Text_Channel => ResourceManager.GetString("OscilloscopeView_Text_Channel", Culture);
    }
}
