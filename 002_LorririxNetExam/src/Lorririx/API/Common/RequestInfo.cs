/*
 * Serializable request sent to the exam-site server, with the SQL parameter type it can carry.
 * RequestHandler fills these properties and serializes the object whole with BinaryFormatter, so
 * the types of every property must stay serializable.
 */
using System;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 发给考点服务器的一个请求：通道、操作、题库与参数，另可带数据（文件内容、数据表）与SQL参数
    /// </summary>
    [Serializable]
    public class RequestInfo
    {
        public RequestInfo()
        {
        }

        /// <summary>
        /// StoreId, Params, Data and Parameters are left null.
        /// </summary>
        public RequestInfo(string gate, string operate)
        {
            Gate = gate;
            Operate = operate;
        }

        public RequestInfo(string gate, string operate, string storeId, string[] prms)
        {
            Gate = gate;
            Operate = operate;
            StoreId = storeId;
            Params = prms;
        }

        /// <summary>
        /// 通道：DATABASE、FILE、PAPER、REMOTE、LICENSE
        /// </summary>
        public string Gate { get; set; }

        /// <summary>
        /// 操作
        /// </summary>
        public string Operate { get; set; }

        /// <summary>
        /// 题库ID；空为系统数据库
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// 参数
        /// </summary>
        public string[] Params { get; set; }

        /// <summary>
        /// 随请求发送的数据：文件内容或序列化的数据集
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// SQL参数
        /// </summary>
        public SerialParameter[] Parameters { get; set; }
    }

    /// <summary>
    /// 可序列化的SQL参数（@name = value）
    /// </summary>
    [Serializable]
    public class SerialParameter
    {
        public SerialParameter(string name, object value)
        {
            Name = name;
            // Only the text form is kept, so the type is lost: 5 and "5" both travel as "5", and
            // null stays null.
            Value = value == null ? null : value.ToString();
        }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
