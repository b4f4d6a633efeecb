using System.Collections.Generic;
using IT_480.ViewModel;

namespace IT_480.Model
{
    /// <summary>
    /// Transport for instrument communication; each call takes the port information, so one
    /// implementation can serve several devices.
    /// </summary>
    public interface ICommunication
    {
        /// <summary>
        /// デバイスとの通信を開始
        /// </summary>
        ErrorManager.Error Open(ComInfo accessPort);

        /// <summary>
        /// デバイスとの通信を終了
        /// </summary>
        bool Close(ComInfo accessPort);

        /// <summary>
        /// デバイスとの通信
        /// </summary>
        /// <param name="accessPort">接続先情報</param>
        /// <param name="sendData">送信データ</param>
        /// <param name="reciveData">受信データ</param>
        ErrorManager.Error SendReceive(ComInfo accessPort, List<byte> sendData, ref string reciveData);

        /// <summary>
        /// デバイスをスキャンして情報を返す
        /// </summary>
        List<ComInfo> ScanDevice();
    }
}
