/*
 * Converts a DataSet to and from bytes as XML that includes the schema, so column types survive
 * the round trip; RequestHandler uses it to move tables over the network.
 */
using System.Data;
using System.IO;

namespace Lorririx.API.Common
{
    /// <summary>
    /// 数据集与字节流的相互转换（带架构的XML）
    /// </summary>
    public static class Serializer
    {
        /// <summary>
        /// 数据集转为字节
        /// </summary>
        public static byte[] DataSetToByte(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 字节转为数据集；空字节为null
        /// </summary>
        public static DataSet DataSetFromByte(byte[] bits)
        {
            // Null or empty input gives null, not an empty DataSet, so callers must check for
            // null.
            if (bits == null || bits.Length == 0)
                return null;
            DataSet ds = new DataSet();
            using (MemoryStream ms = new MemoryStream(bits))
            {
                ds.ReadXml(ms, XmlReadMode.ReadSchema);
            }
            return ds;
        }
    }
}
