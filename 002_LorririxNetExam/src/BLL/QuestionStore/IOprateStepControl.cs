/*
 * Contract for controls that turn panel elements into Describe and par text.
 */
namespace Lorririx.NetExam.BLL.QuestionStore
{
	/// <summary>
	/// 常用界面接口
	/// </summary>
	public interface IOprateStepControl
	{
        string Describe { get; set; }
        string par { get; set; }

        string ExceClass(object element);
	}
}
