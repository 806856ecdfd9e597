/*
 * Holds one exam's settings as settable properties. Most are strings; the two scores are decimals,
 * and MinTimeLen and RetryTimes are ints. EntityFactory.getExamEntity fills only the columns of an
 * exam row. After that call, ExamLoginType, ExamModeName, GroupId, Master, Notice and Range stay
 * null, and MinTimeLen and RetryTimes stay 0.
 */
namespace Lorririx.NetExam.BLL
{
    using System;

    public class ExamEntity
    {
        public ExamEntity()
        {
        }

        public string ExamID { get; set; }

        public string ExamLoginType { get; set; }

        public string ExamModeID { get; set; }

        public string ExamModeName { get; set; }

        public string ExamName { get; set; }

        public string ExamPageType { get; set; }

        public string ExamQuestionStore { get; set; }

        /// <summary>
        /// ExamStartTime and ExamStopTime keep the ToString text of the StartDate and EndDate
        /// columns, not parsed DateTime values.
        /// </summary>
        public string ExamStartTime { get; set; }

        public string ExamState { get; set; }

        public string ExamStopTime { get; set; }

        public string ExamTimeLength { get; set; }

        public string GroupId { get; set; }

        public string Master { get; set; }

        public int MinTimeLen { get; set; }

        public string Notice { get; set; }

        public string Option { get; set; }

        public decimal PassScore { get; set; }

        public string Range { get; set; }

        public int RetryTimes { get; set; }

        public string StoreId { get; set; }

        public decimal TotalScore { get; set; }

        public string TrainMode { get; set; }
    }
}
