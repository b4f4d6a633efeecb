/*
 * Holds autosave preferences in one lazily created shared instance: whether to save automatically,
 * the target folder, a base name, a naming mode, a serial counter and two remembered dialog
 * folders. CreateFileName turns these into a full ".itb" path, and IncrementFileNumber advances
 * the counter that the numbered mode uses. CopyData copies all seven properties onto another
 * instance.
 */
using System;

namespace IT_480.Model
{
    public class AutosaveSettings
    {
        /// <summary>
        /// Chooses the order in which CreateFileName joins the parts. Only the first two values are
        /// tested by name, so Name_Number and any other value fall through to the serial-number
        /// form.
        /// </summary>
        public enum SaveNameMode
        {
            Name_DateTime,
            DateTime_Name,
            Name_Number,
        }


        /// <summary>
        /// The constructor is private, so other code reaches the object through Instance. All three
        /// folder properties start at the user's Personal folder.
        /// </summary>
        private AutosaveSettings() 
        {
            ChkSaveAutomatically = false;
            UserDefineFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            UserDefinedName = string.Empty;
            NameSettings = SaveNameMode.Name_DateTime;
            NextSerialNumber = 0;
            ManualFileDialog = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ExportFileDialog = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }


        private static AutosaveSettings autosaveSettings;

        public static AutosaveSettings Instance
        {
            get
            {
                if (autosaveSettings == null)
                {
                    autosaveSettings = new AutosaveSettings();
                }
                return autosaveSettings;
            }
        }




        public bool ChkSaveAutomatically
        {
            get;
            set;
        }

        public string UserDefineFolder
        {
            get;
            set;
        }

        public string UserDefinedName
        {
            get;
            set;
        }

        public SaveNameMode NameSettings
        {
            get;
            set;
        }

        public int NextSerialNumber
        {
            get;
            set;
        }
        
        public string ManualFileDialog { get; set; }

        public string ExportFileDialog { get; set; }

        public void CopyData(AutosaveSettings target)
        {
            if (target == null)
            {
                // A null target throws ArgumentException, not ArgumentNullException.
                throw new ArgumentException();
            }

            target.ChkSaveAutomatically = this.ChkSaveAutomatically;
            target.UserDefineFolder     = this.UserDefineFolder;
            target.UserDefinedName = this.UserDefinedName;
            target.NameSettings = this.NameSettings;
            target.NextSerialNumber = this.NextSerialNumber;
            target.ManualFileDialog = this.ManualFileDialog;
            target.ExportFileDialog = this.ExportFileDialog;
        }

        /// <summary>
        /// Example with folder C:\Data, name "Run" and dataInfo "_A": Name_DateTime gives
        /// C:\Data\Run_A.itb and DateTime_Name gives C:\Data\_ARun.itb. Name_Number with
        /// NextSerialNumber 7 gives C:\Data\Run0007.itb and ignores dataInfo.
        /// </summary>
        public String CreateFileName(string dataInfo)
        {
            string fileName = string.Empty;

            if (NameSettings == SaveNameMode.Name_DateTime)
            {
                fileName = System.IO.Path.Combine(UserDefineFolder, UserDefinedName + dataInfo + ".itb");
            }
            else if (NameSettings == SaveNameMode.DateTime_Name)
            {
                fileName = System.IO.Path.Combine(UserDefineFolder, dataInfo + UserDefinedName + ".itb");
            }
            else
            {
                fileName = System.IO.Path.Combine(UserDefineFolder, UserDefinedName + NextSerialNumber.ToString("0000") + ".itb");
            }

            return fileName;
        }

        /// <summary>
        /// Changes the counter only in Name_Number mode. A value of 9999 or more, or any negative
        /// value, resets to 0; anything else goes up by one. So 9998 becomes 9999, and the next
        /// call wraps it to 0.
        /// </summary>
        public void IncrementFileNumber()
        {
            if (NameSettings == SaveNameMode.Name_Number)
            {
                if(NextSerialNumber >= 9999)
                {
                    NextSerialNumber = 0;
                    return;
                }
                else if(NextSerialNumber < 0)
                {
                    NextSerialNumber = 0;
                    return;
                }
                NextSerialNumber++;
            }
        }
    }
}
