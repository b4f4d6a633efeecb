using IT_480.Common;
using System;

namespace IT_480.ViewModel
{
    public class PasswordViewModel : SettingViewModelBase
    {
        /// <summary>
        /// passwordInput holds only the masked text shown in the box; the real characters are kept
        /// in password.
        /// </summary>
        string passwordInput = string.Empty;

        public PasswordViewModel()
        {
            OnOkHandler += OnOk;
        }

        public bool IsPasswordOK { get; set; }

        public string PasswordInput
        {
            get { return passwordInput; }
            set 
            {
                // xmalXX → XX の差分だけ取って operatorに足していく
                // maxからもらう値
                if (passwordInput.CompareTo(value) != 0)
                {
                    passwordInput = value;

                    // Typed input arrives as asterisks plus new characters. With no asterisk, the
                    // whole text is taken as the password. Otherwise the stored password is cut to
                    // the number of asterisks kept and every character after the last asterisk is
                    // appended.
                    int position = passwordInput.LastIndexOf("*");
                    if (position == -1)
                    {
                        password = passwordInput;
                        ReplaceCharctor(ref this.passwordInput, passwordInput.Length);
                    }
                    else
                    {
                        password = password.Substring(0, Math.Min(position + 1, password.Length))
                            + passwordInput.Substring(position + 1);
                        // The display is re-masked to the length of the stored password, not the
                        // length of the input.
                        ReplaceCharctor(ref this.passwordInput, password.Length);
                    }
                    
                    OnPropertyChanged("PasswordInput");
                }
            }
        }

        /// <summary>
        /// パスワード文字列の表示 * Operatorで保存
        /// </summary>
        string password = string.Empty;

        string validPassword = "PASSWORD_PLACEHOLDER";

        private void OnOk(object sender, EventArgs args)
        {
            IsPasswordOK = ComparePassWord(password);
        }

        private void ReplaceCharctor(ref string input, int length)
        {
            input = string.Empty;
            for(int i = 0; i < length; i++)
            {
                input += "*";
            }

        }

        private bool ComparePassWord(string pass)
        {
            bool retval = false;
            // CompareTo is culture-sensitive. An ordinal equality check would behave differently
            // for some strings.
            if (pass.CompareTo(validPassword) == 0)
            {
                retval = true;
            }
            return retval;
        }
    }
}
