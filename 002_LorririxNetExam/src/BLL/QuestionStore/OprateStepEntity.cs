/*
 * Holds one operation step of a question: a knowledge point, two IDs, a description, eight
 * parameter strings and a score marker. The full constructor copies its arguments exactly, so any
 * null it receives replaces the "" defaults. The empty constructor leaves the IDs, knowledge point
 * and description null. HasScore can only be set through its property.
 */
namespace Lorririx.NetExam.BLL.QuestionStore
{
	/// <summary>
	///  题目操作步骤实体
	/// </summary>
	public class OprateStepEntity
	{
		private string kownPoint;
		private string questionOprateStepID;
		private string oprateStepID;
		private string stepDescript;
        private string para1="";
        private string para2="";
        private string para3="";
        private string para4="";
        private string para5="";
        private string para6="";
        private string para7="";
        private string para8="";
        private string hasScore = "";

		/// <summary>
		/// Arguments are copied in order. manipulationDescribing becomes StepDescript, and HasScore
		/// keeps "".
		/// </summary>
		public OprateStepEntity(string pKownPoint,string questionOprateStepID,string oprateStepID,string manipulationDescribing,string para1,string para2,string para3,string para4,string para5,string para6,string para7,string para8)
		{
			kownPoint=pKownPoint;
			this.questionOprateStepID=questionOprateStepID;
			this.oprateStepID=oprateStepID;
			stepDescript=manipulationDescribing;
			this.para1=para1;
			this.para2=para2;
			this.para3=para3;
			this.para4=para4;
            this.para5 = para5;
			this.para6=para6;
			this.para7=para7;
			this.para8=para8;
		}

 
		/// <summary>
		/// With this constructor, Para1 to Para8 and HasScore stay "", while the other four fields
		/// are null.
		/// </summary>
		public OprateStepEntity()
		{

		}
		
		public string KownPoint 
		{
			get{return kownPoint;}
			set{kownPoint=value;}
		}

		public string QuestionOprateStepID
		{
			get{return questionOprateStepID;}
			set{questionOprateStepID=value;}
		}

		public string OprateStepID 
		{
			get{return oprateStepID;}
			set{oprateStepID=value;}
		}

		public string StepDescript 
		{
			get{return stepDescript;}
			set{stepDescript=value;}
		}

		public string Para1 
		{
			get{return para1;}
			set{para1=value;}
		}

        public string Para2
		{
			get{return para2;}
			set{para2=value;}
		}

        public string Para3
		{
			get{return para3;}
			set{para3=value;}
		}

        public string Para4
		{
			get{return para4;}
			set{para4=value;}
		}

        public string Para5
		{
			get{return para5;}
			set{para5=value;}
		}

        public string Para6
		{
			get{return para6;}
			set{para6=value;}
		}

        public string Para7
		{
			get{return para7;}
			set{para7=value;}
		}

        public string Para8
		{
			get{return para8;}
			set{para8=value;}
		}

        public string HasScore
        {
            get { return hasScore; }
            set { hasScore = value; }
        }
    }
}
