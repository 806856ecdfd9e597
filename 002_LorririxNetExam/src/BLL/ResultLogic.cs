/*
 * Sends a REMOTE/UPLOADRESULT request carrying the server IP, exam id and site id, and decodes the
 * reply bytes with the system default encoding.
 */
using System.Text;
using Lorririx.API.Common;

namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考试成绩
    /// </summary>
    public static class ResultLogic
    {
        /// <summary>
        /// 由考点服务器把本考点该考试的成绩（考生的考试记录）上传到考试中心；成功为"OK"，否则为原因
        /// </summary>
        public static string UploadResult(string serverIP, string examId, string schoolId)
        {
            byte[] bits = RequestHandler.SendMsg(new RequestInfo("REMOTE", "UPLOADRESULT", null, new string[] { serverIP, examId, schoolId }));
            return Encoding.Default.GetString(bits);
        }
    }
}
