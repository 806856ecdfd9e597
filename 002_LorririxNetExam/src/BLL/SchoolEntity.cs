namespace Lorririx.NetExam.BLL
{
    /// <summary>
    /// 考点信息（Schl_BaseInfo 的一行）
    /// </summary>
    public class SchoolEntity
    {
        /// <summary>
        /// 行号；空为尚未保存
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 考点代码
        /// </summary>
        public string SchoolId { get; set; }

        /// <summary>
        /// 考点名称
        /// </summary>
        public string SchoolName { get; set; }

        /// <summary>
        /// 负责人
        /// </summary>
        public string Executer { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 联系电话（列 Telephone）
        /// </summary>
        public string Phone { get; set; }
    }
}
