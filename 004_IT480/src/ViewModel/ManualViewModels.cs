/*
 * Holds two settings view models: one only keeps the device list it is given, the other edits the
 * auto-save options. AutoSaveSettingViewModel copies the shared AutosaveSettings.Instance values
 * into its own fields when constructed, lets the dialog change those fields through validated
 * properties, and writes them back only in OnOk. OnCancel does nothing, so cancelling leaves the
 * shared settings as they were. The file-naming mode is shown as three booleans derived from
 * NameSettings and folded back into one mode on OK. The serial number is edited as text and copied
 * into NextSerialNumber only when that text passes validation.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using IT_480.Common;
using IT_480.Model;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using System.ComponentModel.DataAnnotations;
using IT_480.Properties;

namespace IT_480.ViewModel
{
	public class DeviceDetailViewModel : SettingViewModelBase
	{
		/// <summary>
		/// Keeps the sequence exactly as passed in; nothing here copies or filters it.
		/// </summary>
		public DeviceDetailViewModel( IEnumerable<DeviceSelectViewModel.DeviceListItems> devlist )
		{
			this.DeviceList = devlist;
		}
		public IEnumerable<DeviceSelectViewModel.DeviceListItems> DeviceList { get; set; }
	}

	//
	//Auto Save Setting
	//
	public class AutoSaveSettingViewModel : SettingViewModelBase
	{
		public AutoSaveSettingViewModel()
		{
			//// 設定モデルの初期値取得
			chkSaveAutomatically = setting.ChkSaveAutomatically;
			userDefineFolder = setting.UserDefineFolder;
			userDefineName = setting.UserDefinedName;
			nameSettings = setting.NameSettings;
			nextSerialNumber = setting.NextSerialNumber;

			//// ViewModel個別項目初期化
			nameDatetime = false;
			datetimeName = false;
			nameNumber = false;
			// Sets exactly one of the three flags, for example DateTime_Name turns on only
			// datetimeName. Name_DateTime and any value not listed both fall through to
			// nameDatetime.
			switch(setting.NameSettings)
			{
				case AutosaveSettings.SaveNameMode.DateTime_Name:
					datetimeName = true;
					break;
				case AutosaveSettings.SaveNameMode.Name_Number:
					nameNumber = true;
					break;
				case AutosaveSettings.SaveNameMode.Name_DateTime:
				default:
					nameDatetime = true;
					break;
			}
			// The text box starts as the stored number in decimal, so 42 becomes "42".
			editNextSerialNumber = nextSerialNumber.ToString();

			//// base item initialize
			WindowClose = false;

			//// Ok, Cancelハンドラ設定
			OnOkHandler += OnOk;
			// OnOk is the only place where edited values reach the shared settings object.
			OnCancelHandler += OnCancel;
		}

		private DataAcquisitionViewModel acqVM;
		public DataAcquisitionViewModel AcqVM
		{
			get { return acqVM; }
			set{ acqVM = value; }
		}

		//// メンバ変数
		private ICommand selectFolderCommand;
		/// <summary>
		/// A field initializer runs before the constructor body, so setting is already assigned
		/// when the constructor reads from it.
		/// </summary>
		private AutosaveSettings setting = AutosaveSettings.Instance;
		private bool chkSaveAutomatically;
		public bool ChkSaveAutomatically
		{
			get { return chkSaveAutomatically; }
			set
			{
				SetProperty(ref chkSaveAutomatically, value);
				ValidateProperty(value);
			}
		}

		private string userDefineFolder = string.Empty;
		public string UserDefineFolder
		{
			get { return userDefineFolder; }
			set
			{
				SetProperty(ref userDefineFolder, value);
				ValidateProperty(value);
			}
		}

		private string userDefineName = string.Empty;
		[StringLength(20, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = "ErrMessage11_2")]
		[CustomValidation(typeof(CustomValidation), "ValidateInvalidFileNameChars")]
		public string UserDefinedName
		{
			get { return userDefineName; }
			set
			{
				SetProperty(ref userDefineName, value);
				// HasViewError follows the errors of this property and EditNextSerialNumber
				// together, so either one refuses OK.
				ValidateProperty(value);
				HasViewError = HasErrors;
			}
		}

		/// <summary>
		/// The constructor overwrites this default with the stored mode.
		/// </summary>
		private AutosaveSettings.SaveNameMode nameSettings = AutosaveSettings.SaveNameMode.DateTime_Name;

		private bool nameDatetime;
		public bool Name_datetime
		{
			get { return nameDatetime; }
			set
			{
				SetProperty(ref nameDatetime, value);
				ValidateProperty(value);
			}
		}

		private bool datetimeName;
		public bool Datetime_name
		{
			get { return datetimeName; }
			set
			{
				SetProperty(ref datetimeName, value);
				ValidateProperty(value);
			}
		}

		private bool nameNumber;
		public bool Name_number
		{
			get { return nameNumber; }
			set
			{
				SetProperty(ref nameNumber, value);
				ValidateProperty(value);
			}
		}

		private int nextSerialNumber;
		public int NextSerialNumber
		{
			get { return nextSerialNumber; }
			set
			{
				SetProperty(ref nextSerialNumber, value);
				ValidateProperty(nextSerialNumber);
			}
		}

		private string editNextSerialNumber = string.Empty;
		[Required(ErrorMessageResourceType=typeof(Resources), ErrorMessageResourceName="ErrMessage_13")]
		[CustomValidation(typeof(CustomValidation), "ValidateValueIntType")]
		public string EditNextSerialNumber
		{
			get { return editNextSerialNumber; }
			set
			{
				SetProperty(ref editNextSerialNumber, value);

				var dic = new Dictionary<object, object>();
				// The range 0 to 9999 is passed to ValidateProperty under the keys "max" and
				// "min".
				dic.Add("max", 9999);		// 設定値は 9999
				dic.Add("min", 0);		// 設定値は 0
				// int.Parse runs only when validation returns true, so text that fails leaves
				// NextSerialNumber at its last valid value.
				if(ValidateProperty(value, "EditNextSerialNumber", dic))
				{
					NextSerialNumber = int.Parse(EditNextSerialNumber);
				}
				// Recomputed after each edit, so an error here or in UserDefinedName keeps
				// HasViewError set.
				HasViewError = HasErrors;
			}
		}

		public ICommand SelectFolderCommand
		{
			get
			{
				if (selectFolderCommand == null)
				{
					// Created on first access and reused on every later access.
					selectFolderCommand = new DelegateCommand<object>(SelectFolderExecute, CanSelectFolderExecute);
				}
				return selectFolderCommand;
			}
		}


		//------------------------------------------
		/// <summary>
		/// OK変更イベントハンドラ
		/// </summary>
		/// <param name="sender">呼出し元オブジェクト</param>
		/// <param name="e">引数</param>
		//------------------------------------------
		private void OnOk(object sender, EventArgs e)
		{
			setting.ChkSaveAutomatically = chkSaveAutomatically;
			setting.UserDefineFolder = userDefineFolder;
			setting.UserDefinedName = userDefineName;

			// Checks the flags in a fixed order, nameDatetime first and then datetimeName. If
			// neither is set, the mode becomes Name_Number, even when nameNumber is false.
			if (nameDatetime)
			{
				nameSettings = AutosaveSettings.SaveNameMode.Name_DateTime;
			}
			else if (datetimeName)
			{
				nameSettings = AutosaveSettings.SaveNameMode.DateTime_Name;
			}
			else
			{
				nameSettings = AutosaveSettings.SaveNameMode.Name_Number;
			}

			setting.NameSettings = nameSettings;
			// nextSerialNumber holds the last text that passed validation, not necessarily the
			// text still shown.
			setting.NextSerialNumber = nextSerialNumber;
		}

		//------------------------------------------
		/// <summary>
		/// Cancel変更イベントハンドラ
		/// </summary>
		/// <param name="sender">呼出し元オブジェクト</param>
		/// <param name="e">引数</param>
		//------------------------------------------
		private void OnCancel(object sender, EventArgs e)
		{
		}

		private void SelectFolderExecute(object ch) //Action<T>
		{
			// The using block disposes the dialog when it closes.
			using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
			{
				// ルートフォルダ指定
				folderBrowserDialog.RootFolder = Environment.SpecialFolder.Desktop;
				// デフォルトパス指定
				folderBrowserDialog.SelectedPath = this.userDefineFolder;
				// ダイアログボックスに新しいフォルダ作成ボタンの有無を設定
				folderBrowserDialog.ShowNewFolderButton = true;

				// ダイアログ表示
				if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// [OK]ボタンがクリックされたら選択したパスをコンソールに出力する
					System.Console.WriteLine(folderBrowserDialog.SelectedPath);
				}
				// This assignment runs after the dialog closes, whatever its result. Going through
				// the property setter validates and raises the change for the new value.
				this.UserDefineFolder = folderBrowserDialog.SelectedPath;
			}
		}

		private bool CanSelectFolderExecute(object ch) //Predicate<T>,parameterを取って bool を返す
		{
			// Always true, so the folder button is never disabled.
			return true;
		}
	}
}
