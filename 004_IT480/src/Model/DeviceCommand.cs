/*
 * Builds the ASCII command frames sent to the device and parses its comma-separated replies. Each
 * Command value maps to a wire name through GetCommandNameStr, mostly as a letter, a dot and the
 * rest, so GAVG becomes "G.AVG". MakeCommand appends the parameters and a carriage return.
 * AnalyzeResponce checks a reply's name against the same mapping, turns its numeric status into an
 * Error and keeps the remaining fields as parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static IT_480.Model.ErrorManager;

namespace IT_480.Model
{
    public class DeviceCommand
    {
        /// <summary>
        /// The member names, not their numbers, decide the wire text, so renaming a member changes
        /// what is sent and what replies are accepted.
        /// </summary>
        public enum Command
        {
            GAVG = 1, SAVG = 2, GEMI = 3, SEMI = 4, GSCL = 5, SSCL = 6, TOUT = 7, EOUT = 8, GVER = 11, GGZ = 12, GT = 13,
            GTS = 14, GCHK = 15, GNAME = 16, SNAME = 17, GID = 18, SID = 19, GMODEL = 20, GERR = 21, ENTTEST = 22, GADC2 = 23, FT = 24, GTRNG = 25, GSCLRNG = 26
        };

        public List<byte> MakeCommand(Command commandName, object firstParam, object secondParam)
        {
            string commandString = GetCommandNameStr(commandName);  //文字列の取得
            // Only the S-prefixed set commands, the T-prefixed TOUT and FT take parameters; any
            // parameters passed to other commands are ignored. For example, SAVG with 8 gives
            // "S.AVG,8", SSCL with 0.5 and 100 gives "S.SCL,0.5,100", and GAVG gives "G.AVG", each
            // followed by a CR.
            if (commandString.ToString().Substring(0,1) == "S" || commandString.ToString().Substring(0,1) == "T"  || commandString == "G.FT")
            {
                //パラメータなしの場合
                if (firstParam == null)
                {
                    // When no value is passed, name and ID still get the separator, yielding
                    // "S.NAME,"; other commands get no comma.
                    if (commandName == Command.SNAME || commandName == Command.SID)
                    {
                        commandString += ",";
                    }
                }
                //パラメータありの場合
                else
                {
                    var commandParam = ConvertToString(firstParam);  //パラメータを文字列に変換
                    // An empty conversion still adds the separator, so an empty name is sent as
                    // "S.NAME,".
                    if (commandParam == string.Empty)
                    {
                        commandString += ",";
                    }
                    else
                    {
                        commandString += ("," + commandParam); //変換した文字列を追加
                    }
                }
                if (secondParam != null)
                {
                    var commandParam = ConvertToString(secondParam);  //パラメータを文字列に変換
                    if (commandParam == string.Empty)
                    {
                        commandString += ",";
                    }
                    else
                    {
                        commandString += ("," + commandParam); //変換した文字列を追加
                    }
                }
            }
            commandString += "\r";                              //末尾にCRを追加
            List<byte> commandByte = new List<byte>();          //変換後のバイト列
            // Encoding.ASCII replaces any character outside ASCII with '?', so names containing
            // such characters are not sent as typed.
            commandByte.AddRange(System.Text.Encoding.ASCII.GetBytes(commandString)); //変換してbytesにも加える
            return commandByte;
        }

        /// <summary>
        /// 受け取ったデータから割り当てられたコマンド種類を判定して返す。
        /// </summary>
        /// <param name="original">受診したデータ</param>
        /// <returns></returns>
        public ReciveMessage AnalyzeResponce(string original)
        {
            // Expects "NAME,STATUS[,param...]"; for example, "G.AVG,0,8" yields Name "G.AVG",
            // Error NoError and Param ["8"]. Empty input, fewer than two fields or an unknown name
            // return CommunicationRecieveError with Param left null, which is why callers test
            // Param for null.
            var result = new ReciveMessage();
            if (original == null || original.Length == 0)
            {
                result.Error = Error.CommunicationRecieveError;
                return result;
            }
            string[] splited = original.Split(',');
            if (splited.Length <= 1)
            {
                result.Error = Error.CommunicationRecieveError;
                return result;
            }
            // "mismatch" marks that no command name matched, and it is replaced by an empty Name
            // before returning.
            result.Name = "mismatch";
            //コマンドの確認
            foreach (Command command in Enum.GetValues(typeof(Command)))
            {
                //コマンド文字列が一致すれば
                if (splited[0] == GetCommandNameStr(command))
                {
                    result.Name = splited[0];        //コマンド名を代入して
                    break;
                }
            }
            if(result.Name == "mismatch")
            {
                result.Name = string.Empty;
                result.Error = Error.CommunicationRecieveError;
                return result;
            }
            //エラーコードの判定
            int worstError = PickUpWorstError(splited[1]);
            if (worstError == 99)
            {
                result.Error = Error.DeviceCommandError;
            }
            else if (worstError == 40)
            {
                result.Error = Error.DeviceAdcVthn2Error;
            }
            else if (worstError == 20)
            {
                result.Error = Error.DeviceAdcVthmError;
            }
            else if (worstError == 10)
            {
                result.Error = Error.DeviceAdcVtpError;
            }
            else if (worstError == 9)
            {
                result.Error = Error.DeviceCalcError;
            }
            else if (worstError == 8)
            {
                result.Error = Error.DeviceOverError;
            }
            else if (worstError == 7)
            {
                result.Error = Error.DeviceUnderError;
            }
            else if (worstError == 6)
            {
                result.Error = Error.DeviceReadError;
            }
            else if (worstError == 5)
            {
                result.Error = Error.DeviceWriteError;
            }
            else if (worstError == 4)
            {
                result.Error = Error.DeviceRockError;
            }
            else if (worstError == 3)
            {
                result.Error = Error.CantExecuteError;
            }
            else if (worstError == 2)
            {
                result.Error = Error.DeviceRangeError;
            }
            else if (worstError == 1)
            {
                result.Error = Error.DeviceFormatError;
            }
            else if (worstError == 0)
            {
                result.Error = Error.NoError;
            }
            else
            {
                result.Error = Error.DeviceCommandError;
            }
            //エラーコードの後のパラメータを代入
            result.Param = new List<string>();
            for (int i = 2; i < splited.Length; i++)
            {
                result.Param.Add(splited[i]);
            }

            return result;
        }

        /// <summary>
        /// パラメータを受け取り、その値を文字列にして返す。
        /// パラメータにはdouble,int,stringが使用可能(予定)
        /// </summary>
        /// <param name="param">パラメータ</param>
        /// <returns></returns>
        private string ConvertToString(object param)
        {
            // Formats numbers with en-US rules so the decimal separator is a period whatever the
            // PC's culture; for example, 0.95 is sent as "0.95" rather than "0,95".
            System.Globalization.NumberFormatInfo nfi = new System.Globalization.CultureInfo("en-US", false).NumberFormat;
            return Convert.ToString(param,nfi);
        }


        /// <summary>
        /// コマンドの列挙体を問い合わせ用の命令に変換して返す。
        /// </summary>
        /// <param name="commandName">列挙体の問い合わせ種類</param>
        /// <returns></returns>
        private string GetCommandNameStr(Command commandName)
        {
            string preString;
            string sufString;
            string commandString;

            // The default case puts a dot after the first letter, so SNAME gives "S.NAME" and GT
            // gives "G.T". ENTTEST splits after three letters into "ENT.TEST". The range queries
            // and FT use fixed strings instead of that pattern.
            switch (commandName)
            {
                case Command.ENTTEST:
                    preString = commandName.ToString().Substring(0, 3);
                    sufString = commandName.ToString().Substring(3);
                    commandString = preString + "." + sufString;
                    break;
                case Command.GSCLRNG:
                    commandString = "G.SCL.RNG";
                    break;
                case Command.GTRNG:
                    commandString = "G.T.RNG";
                    break;
                case Command.FT:
                    commandString = "G.FT";
                    break;
                default:
                    preString = commandName.ToString().Substring(0, 1);
                    sufString = commandName.ToString().Substring(1);
                    commandString = preString + "." + sufString;
                    break;
            }
            return commandString;
        }

        /// <summary>
        /// Collapses a status code into bands: 99 and above give 99, 40 to 98 give 40, 20 to 39
        /// give 20, 10 to 19 give 10, and lower values come back unchanged. int.Parse throws
        /// FormatException for a non-numeric status, and the exception propagates out of
        /// AnalyzeResponce.
        /// </summary>
        private int PickUpWorstError(string errorStr)
        {
            if (errorStr == null)
            {
                return 0;
            }
            int errorInDigit = int.Parse(errorStr);
            if(errorInDigit >= 99)
            {
                return 99;
            }
            if(errorInDigit >= 40)
            {
                return 40;
            }
            if(errorInDigit >= 20)
            {
                return 20;
            }
            if(errorInDigit >= 10)
            {
                return 10;
            }
            return errorInDigit;
        }
    }
}
