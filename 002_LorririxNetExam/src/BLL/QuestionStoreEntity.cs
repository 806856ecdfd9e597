/*
 * Holds the details of one question bank, including its id, name, dates, file, per-type question
 * counts and access fields, for descriptor-based property display. Category, ReadOnly and
 * Browsable attributes put the visible fields into two read-only groups and hide the id-style
 * fields. The explicit ICustomTypeDescriptor methods forward to TypeDescriptor for the class. Only
 * GetProperties(Attribute[]) sorts the properties into a fixed order, and GetPropertyOwner hands
 * back this instance. The nested SubjectConverter limits the hidden subject property to a fixed
 * list of values.
 */
using System;
using System.ComponentModel;


namespace Lorririx.NetExam.BLL
{
    public class QuestionStoreEntity : ICustomTypeDescriptor
    {
        private string _storeId;
        private string _storeName;
        private string _fileName;
        private string _createDate;

        /// <summary>
        /// The per-type counts are only stored here; nothing in this class adds them up into
        /// capacity, so the caller sets the total separately.
        /// </summary>
        private int capacity;
        private int singleCount;
        private int multiCount;
        private int judgeCount;
        private int blankCount;
        private int operationCount;
        private int applyCount;
        private int typeCount;
        /// <summary>
        /// The flag is kept as text, and only the exact value "1" counts as open for practice.
        /// </summary>
        private string _flag;
        private string _groupId;
        private string _type;

        private string _subject;

        #region 构造函数
        public QuestionStoreEntity()
        {
        }

        #endregion

        /// <summary>
        /// Unlike the other string fields, the password starts as an empty string rather than null.
        /// </summary>
        private string password="";

        #region 属性

        [Category("基本信息"), ReadOnly(true)]
        public string 题库代码
        {
            get
            {
                return _storeId;
            }
            set
            {
                _storeId = value;
            }
        }
        [Category("基本信息"), ReadOnly(true)]
        public string 题库名称
        {
            get
            {
                return _storeName;
            }
            set
            {
                _storeName = value;
            }
        }

        [Category("基本信息"), ReadOnly(true)]
        public string 创建日期
        {
            get
            {
                return _createDate;
            }
            set
            {
                _createDate = value;
            }
        }

        [Category("基本信息"), ReadOnly(true)]
        public string 数据文件
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
            }
        }

        [Category("题目分布"), ReadOnly(true)]
        public int 题目总数
        {
            get
            {
                return this.capacity;
            }
            set
            {
                this.capacity = value;
            }
        }

        [Category("题目分布"), ReadOnly(true)]
        public int 单选题
        {
            get
            {
                return this.singleCount;
            }
            set
            {
                this.singleCount = value;
            }
        }

        [Category("题目分布"), ReadOnly(true)]
        public int 多选题
        {
            get { return this.multiCount; }
            set { this.multiCount = value; }
        }

        [Category("题目分布"), ReadOnly(true)]
        public int 判断题
        {
            get { return this.judgeCount; }
            set { this.judgeCount = value; }
        }

        [Category("题目分布"), ReadOnly(true)]
        public int 填空题
        {
            get { return this.blankCount; }
            set{ this.blankCount = value;}
        }

        [Category("题目分布"), ReadOnly(true)]
        public int 操作题
        {
            get { return this.operationCount; }
            set { this.operationCount = value; }
        }

        [Category("题目分布"), ReadOnly(true)]
        public int 简答题
        {
            get { return this.applyCount; }
            set { this.applyCount = value; }
        }

        /// <summary>
        /// This property is hidden by Browsable(false), yet it stays in the sort list below, where
        /// it only has an effect if a caller lists hidden properties.
        /// </summary>
        [Category("题目分布"), ReadOnly(true)]
        [Browsable(false)]
        public int 文字录入题
        {
            get { return this.typeCount; }
            set { this.typeCount = value; }
        }

        [Category("题目分布"), ReadOnly(true)]
        [Browsable(true)]
        public string 开放练习
        {
          // This property has no setter and maps the flag for display: "1" shows 是, and any other
          // value, including null, shows 否.
          get { if (_flag == "1") return "是"; else return "否"; }
        }

        /// <summary>
        /// Hidden from normal display, but when shown the converter restricts its value to the
        /// choices SubjectConverter offers.
        /// </summary>
        [ReadOnly(true), Browsable(false), TypeConverter(typeof(SubjectConverter))]
        public string 所属科目
        {
            get { return _subject; }
            set { _subject = value; }
        }

        [Browsable(false)]
        public string PassWord
        {
            get { return password; }
            set { password = value; }
        }

        [Browsable(false)]
        public string Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        [Browsable(false)]
        public string GroupId
        {
            get { return _groupId; }
            set { _groupId = value; }
        }

        [Browsable(false)]
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion
        #region 方法

        public void Reset()
        {
             // Only the basic strings and the counts are cleared; group, type, subject and
             // password keep their values, and cleared strings become "" rather than null.
             _storeId = _storeName = _createDate = _fileName = _flag = "";
            capacity = singleCount = multiCount = judgeCount = blankCount = operationCount = applyCount = 0;
        }

        #endregion

        #region 三十、自定义类型描述符

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            // These forwarding members query the class through TypeDescriptor rather than this
            // instance, so per-instance descriptor changes are not seen.
            return TypeDescriptor.GetAttributes(typeof(QuestionStoreEntity));
        }
        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(typeof(QuestionStoreEntity));
        }
        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(typeof(QuestionStoreEntity));
        }
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(typeof(QuestionStoreEntity));
        }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(typeof(QuestionStoreEntity));
        }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(typeof(QuestionStoreEntity));
        }
        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(typeof(QuestionStoreEntity), editorBaseType);
        }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(typeof(QuestionStoreEntity), attributes);
        }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(typeof(QuestionStoreEntity));
        }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // PropertyDescriptorCollection.Sort places the named properties first in this order
            // and the rest after them by name, so 开放练习 comes last.
            string[] arrSort = new string[]{"题库代码","题库名称","创建日期","数据文件","题目总数", "单选题",
                                     "多选题","判断题","填空题","操作题","简答题","文字录入题","所属科目"};
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(QuestionStoreEntity), attributes);
            return pdc.Sort(arrSort);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // The overload without attributes returns the properties unsorted, so display order
            // depends on which overload the caller uses.
            return TypeDescriptor.GetProperties(typeof(QuestionStoreEntity));
        }
        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            // Returning this makes property edits and reads through the descriptors act on this
            // entity.
            return this;
        }

        #endregion

        #region Enities
        public class SubjectConverter : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The subject can only be "1" or "2".
                return new StandardValuesCollection(new string[] { "1", "2" });
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // Exclusive values mean a drop-down with only those two entries, and no free text
                // is accepted.
                return true;
            }
        }

        #endregion

    }

}
