/*
 * Exchanges commands with devices over serial ports, each held in a ComInfo. A port is configured
 * and opened once; each exchange then writes a command and reads one CR-terminated reply line, and
 * closing also disposes the port. Scanning builds a fresh ComInfo for each port name the system
 * reports. The caught exception types become ErrorManager.Error values or false, so callers check
 * return codes, and an exchange on a port that is not open is refused with CommunicationSendError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Windows;

namespace IT_480.Model
{
    /// <summary>
    /// USBCommunicationと接続する為のクラス
    /// </summary>
    public class USBCommunication : ICommunication
    {
        /// <summary>
        /// 接続開始処理
        /// </summary>
        /// <param name="comInfo">対象</param>
        /// <returns>エラー情報</returns>
        public ErrorManager.Error Open(ComInfo comInfo)
        {
            if (comInfo == null)
            {
                // A null comInfo is reported as an open error instead of being thrown.
                return ErrorManager.Error.CommunicationOpenError;
            }

            // A port that is already open returns success at once, without reapplying the settings
            // below.
            if (comInfo.AccessPort.IsOpen)
            {
                return ErrorManager.Error.NoError;
            }

            try
            {
                //ポートの設定
                comInfo.AccessPort.BaudRate = 115200;
                // The port runs at 115200 baud, 8 data bits, no parity and one stop bit. NewLine
                // "\r" is the terminator that ReadLine in SendReceive waits for, and ASCII decodes
                // the reply.
                comInfo.AccessPort.DataBits = 8;
                comInfo.AccessPort.Parity = Parity.None;
                comInfo.AccessPort.StopBits = StopBits.One;
                comInfo.AccessPort.NewLine = "\r";
                comInfo.AccessPort.Encoding = Encoding.ASCII;

                comInfo.AccessPort.Open();
                return ErrorManager.Error.NoError;
            }
            catch (System.IO.IOException)
            {
                // Every caught failure while configuring or opening the port, such as a missing or
                // busy port, maps to the same CommunicationOpenError.
                return ErrorManager.Error.CommunicationOpenError;
            }
            catch (System.ArgumentOutOfRangeException)
            {
                return ErrorManager.Error.CommunicationOpenError;
            }
            catch (System.UnauthorizedAccessException)
            {
                return ErrorManager.Error.CommunicationOpenError;
            }
            catch (System.InvalidOperationException)
            {
                return ErrorManager.Error.CommunicationOpenError;
            }
            catch (System.ArgumentException)
            {
                return ErrorManager.Error.CommunicationOpenError;
            }
        }

        /// <summary>
        /// 接続解除処理
        /// </summary>
        /// <param name="comInfo">接続先情報</param>
        /// <returns>終結果</returns>
        public bool Close(ComInfo comInfo)
        {
            try
            {
                // Close is followed by Dispose, so the port's resources are released as part of
                // this call.
                comInfo.AccessPort.Close();
                comInfo.AccessPort.Dispose();
                return true;
            }
            catch (System.IO.IOException)
            {
                //ポートの切断に失敗した場合
                return false;
            }
            catch (System.ObjectDisposedException)
            {
                //ポートの切断に失敗した場合
                ShowPortMessage(comInfo.PortName.ToString());
                // Both caught failures return false; only the disposed case also shows the port
                // name to the user.
                return false;
            }
        }

        /// <summary>
        /// Shows the port name in a message box; a method of its own, so that Close runs where WPF is
        /// absent (tests under Mono) as long as no box is shown.
        /// </summary>
        private static void ShowPortMessage(string portName)
        {
            MessageBox.Show(portName);
        }

        /// <summary>
        /// メッセージ送信と受信
        /// コマンドを送信し、データを受信
        /// </summary>
        /// <param name="comInfo">接続先情報</param>
        /// <param name="sendData">リクエスト内容</param>
        /// <param name="reciveData">返答内容</param>
        /// <returns></returns>
        public ErrorManager.Error SendReceive(ComInfo comInfo, List<byte> sendData, ref string reciveData)
        {
            // Three checks run before the buffers are touched: the port must be open, and sendData
            // must be non-null and no longer than the write buffer.
            if (!comInfo.AccessPort.IsOpen)
            {
                return ErrorManager.Error.CommunicationSendError;
            }

            if (sendData == null)
            {
                return ErrorManager.Error.CommunicationSendError;
            }

            if (sendData.Count > comInfo.AccessPort.WriteBufferSize)
            {
                return ErrorManager.Error.CommunicationSendError;
            }

            // 受信バッファをクリアします
            comInfo.AccessPort.DiscardInBuffer();
            // 送信バッファをクリアします
            comInfo.AccessPort.DiscardOutBuffer();

            // タイムアウト値の設定
            comInfo.AccessPort.ReadTimeout = 3000;
            // Each write and read waits at most 3000 ms before throwing TimeoutException.
            comInfo.AccessPort.WriteTimeout = 3000;

            // ポートにデータを書き込みます
            try
            {
                // データを送信
                comInfo.AccessPort.Write(sendData.ToArray(), 0, sendData.Count);
            }
            catch (ArgumentOutOfRangeException)
            {
                return ErrorManager.Error.CommunicationSendError;
            }
            catch (TimeoutException)
            {
                return ErrorManager.Error.CommunicationSendError;
            }
            catch (System.IO.IOException)
            {
                return ErrorManager.Error.CommunicationSendError;
            }

            // ReadLine returns the characters up to the "\r" set in Open, without the terminator.
            // The input buffer was discarded beforehand, so a stale line from an earlier exchange
            // is not taken as this reply.
            try
            {
                reciveData = comInfo.AccessPort.ReadLine();
                return ErrorManager.Error.NoError;
            }
            catch (TimeoutException)
            {
                // On any failure reciveData keeps the caller's value, so it means something only
                // when NoError comes back.
                return ErrorManager.Error.CommunicationTimeoutError;
            }
            catch (InvalidOperationException)
            {
                return ErrorManager.Error.CommunicationRecieveError;
            }
            catch (System.IO.IOException)
            {
                return ErrorManager.Error.CommunicationRecieveError;
            }

        }

        /// <summary>
        /// 機器検索を開始する
        /// USB機器を検索し連番をを取得しぽーと番号をセットする
        /// </summary>
        /// <returns></returns>
        public List<ComInfo> ScanDevice()
        {
            string[] ports = null;

            // Portの一覧を取得
            try
            {
                // Any exception while listing ports is swallowed, leaving ports null and the
                // result an empty list.
                ports = SerialPort.GetPortNames();
            }
            catch
            {
            }
            List<ComInfo> info = new List<ComInfo>();

            // nullだったらforの中で死んでまう！
            if (ports != null)
            {
                // 各ポートに対して、
                for (int i = 0; i < ports.Length; i++)
                {
                    // One ComInfo is made per non-null name, in whatever order GetPortNames
                    // returns them.
                    if (ports[i] != null)
                    {
                        //作成してリストへ突っ込んでくれ！
                        ComInfo comInfo = new ComInfo(ports[i]);
                        info.Add(comInfo);
                    }
                }
            }
            return info;
        }
    }
}
