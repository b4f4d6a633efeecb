/*
 * Holds one parsed device reply: the matched command name, the mapped status and the fields that
 * follow the status code.
 */
using System.Collections.Generic;
using static IT_480.Model.ErrorManager;

namespace IT_480.Model
{
    public class ReciveMessage
    {
        public string Name { get; set; }
        /// <summary>
        /// 受診したメッセージが示しているエラーの種類
        /// </summary>
        public Error Error { get; set; }
        /// <summary>
        /// 受診したしたメッセージに含まれているパラメータ
        /// </summary>
        public List<string> Param { get; set; }
    }
}
