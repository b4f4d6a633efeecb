/*
 * Holds a device's identity strings and its numeric settings (Emi, Avg, Zero, Fs), and can be
 * serialized. Only Id and Name raise PropertyChanged, and only when the assigned value differs;
 * Model and the numeric values change silently. IsSame checks every field against another
 * instance, comparing strings by value and doubles through Utility.CompareReal.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using IT_480.Common;

namespace IT_480.Model
{
    /// <summary>
    /// Identity info of devices
    /// </summary>
    [Serializable]
    public class DevInfo : INotifyPropertyChanged
    {
        #region Private Definitions


        /// <summary>
        /// Backing field, so the Id setter can see whether the value really changed before
        /// notifying.
        /// </summary>
        private String id = String.Empty;


        private String name = String.Empty;

        #endregion
        #region Public Definitions


        /// <summary>
        /// constructor
        /// </summary>
        public DevInfo()
        {
            // Assigning an empty string matches the field's initial value, so no notification is
            // raised here.
            Id = String.Empty;
            Model = String.Empty;
            Name = String.Empty;
            Emi = 1;
            Avg = 0;
            Zero = -50;
            Fs = 1000;
        }



        #region Event Handler


        /// <summary>
        /// The event's backing field is left out of serialization, so subscribers are not written,
        /// and a deserialized instance starts with no handlers.
        /// </summary>
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        public String Id
        {
            get { return id; }
            set
            {
                // Assigning the current value again raises no event.
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public String Model
        { get; set; }

        public String Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public Double Emi
        { get; set; }

        public Int32 Avg
        { get; set; }

        public Double Zero
        { get; set; }


        public Double Fs
        { get; set; }

        /// <summary>
        /// IsSame
        /// </summary>
        public bool IsSame(DevInfo info)
        {
            // Starts true, and each mismatch clears it; every field is still checked, with no
            // early return.
            bool ret = true;
            if (info == null)
            {
                throw new System.ArgumentNullException();
            }

            // A null Id matches only a null Id. A non-null Id compared with a null one gives a
            // non-zero CompareTo, so it counts as different.
            if (Id == null)
            {
                if (info.Id != Id)
                {
                    ret = false;
                }
            }
            else
            {
                if (Id.CompareTo(info.Id) != 0)
                {
                    ret = false;
                }
            }

            if (Name == null)
            {
                if (info.Name != Name)
                {
                    ret = false;
                }
            }
            else
            {
                if (Name.CompareTo(info.Name) != 0)
                {
                    ret = false;
                }
            }

            if (Model == null)
            {
                if (info.Model != Model)
                {
                    ret = false;
                }
            }
            else
            {
                if (Model.CompareTo(info.Model) != 0)
                {
                    ret = false;
                }
            }

            // The last argument is 3 for Emi and 2 for Fs and Zero.
            if (!Utility.CompareReal(Emi, info.Emi, 3))
            {
                ret = false;
            }

            if (!Utility.CompareReal(Fs, info.Fs, 2))
            {
                ret = false;
            }

            if (!Utility.CompareReal(Zero, info.Zero, 2))
            {
                ret = false;
            }

            // Avg is an integer and must match exactly.
            if (Avg != info.Avg)
            {
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Property changed
        /// </summary>
        protected void OnPropertyChanged(String name)
        {
            // Copying to a local means a handler removed after the null check cannot cause a null
            // call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

    }
}
