/*
 * Passes file upload and download straight through to RequestHandler; the only change is that an
 * "OK" reply from SendFile is reported as "TRANSEND".
 */
namespace Lorririx.API.Common
{
    /// <summary>
    /// 文件的上传与下载
    /// </summary>
    public static class FileTransfer
    {
        /// <summary>
        /// 上传文件；传送完成为"TRANSEND"，否则为服务器的应答
        /// </summary>
        public static string SendFile(string localPath, string remotePath)
        {
            string result = RequestHandler.SendFile(localPath, remotePath);
            return result == "OK" ? "TRANSEND" : result;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        public static void DownFile(string localPath, string remotePath)
        {
            RequestHandler.DownFile(localPath, remotePath);
        }
    }
}
