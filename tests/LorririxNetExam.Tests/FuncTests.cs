/*
 * Pins the behaviour of the static Func helpers. These cover question type and difficulty lookups
 * in both directions, lenient number and date parsing, single-quoting of comma lists, Chinese
 * numerals, full-width to half-width conversion, pinyin initials and short GUIDs. No fact shares
 * state with another.
 */
using System.Collections.Generic;
using Lorririx.API.Common;
using Xunit;

namespace LorririxNetExam.Tests
{
    public class FuncTests
    {
        [Fact]
        public void QuestionTypeCodesAndNamesGoBothWays()
        {
            // Each code from 1 to 7 maps to a name that maps back to the same code.
            for (int i = 1; i <= 7; i++)
                Assert.Equal(i.ToString(), Func.GetQuestionTypeCode(Func.GetQuestionTypeName(i.ToString())));
            Assert.Equal("1", Func.GetQuestionTypeCode("单选题"));
            Assert.Equal("7", Func.GetQuestionTypeCode("文字录入题"));
            // A code passed where a name is expected comes back unchanged; an unknown name gives
            // (未知), but an empty one gives an empty string.
            Assert.Equal("3", Func.GetQuestionTypeCode("3"));
            Assert.Equal("(未知)", Func.GetQuestionTypeCode("论述题"));
            Assert.Equal("", Func.GetQuestionTypeCode(""));
            Assert.Equal("操作题", Func.GetQuestionTypeName("5"));
        }

        [Fact]
        public void EasyLevelCodesAndNamesGoBothWays()
        {
            Assert.Equal("0", Func.getEasyLevelCode("易"));
            Assert.Equal("2", Func.getEasyLevelCode("2"));
            // Unlike the question types, an unknown difficulty name yields an empty string rather
            // than (未知).
            Assert.Equal("", Func.getEasyLevelCode("很难"));
            Assert.Equal("中", Func.getEasyLevelName("1"));
            var all = Func.getEasyLevel();
            // The default list opens with an item whose value is empty and ends with 9; passing
            // false leaves only the three levels, returned as a List<MyListItem>.
            Assert.Equal("", ((MyListItem)all[0]).ValueField);
            Assert.Equal("9", ((MyListItem)all[all.Count - 1]).ValueField);
            Assert.Equal(new[] { "0", "1", "2" }, ((List<MyListItem>)Func.getEasyLevel(false)).ConvertAll(m => m.ValueField).ToArray());
        }

        [Fact]
        public void ConversionsAreLenient()
        {
            Assert.Equal(12, Func.ConvertToInt32(" 12 "));
            // Fractions are cut rather than rounded, so 3.7 gives 3; blank, null and non-numeric
            // text give 0 instead of throwing.
            Assert.Equal(3, Func.ConvertToInt32("3.7"));
            Assert.Equal(0, Func.ConvertToInt32(""));
            Assert.Equal(0, Func.ConvertToInt32(null));
            Assert.Equal(0, Func.ConvertToInt32("abc"));
            Assert.Equal(2.5m, Func.ConvertToDecimal("2.5"));
            Assert.Equal(0m, Func.ConvertToDecimal("x"));
            Assert.Equal(new System.DateTime(2026, 1, 2, 8, 30, 0), Func.ConvertToDatetime("2026-01-02 08:30:00"));
        }

        [Fact]
        public void AddFormatQuotesEveryItem()
        {
            Assert.Equal("'a','b'", Func.AddFormat("a,b"));
            Assert.Equal("'x','y','z'", Func.AddFormat(new[] { "x", "y", "z" }));
            // Serialize joins the items with commas but, unlike AddFormat, adds no quotes.
            Assert.Equal("1,2,3", Func.Serialize(new List<string> { "1", "2", "3" }));
        }

        [Fact]
        public void NumberToUpperWritesChineseNumerals()
        {
            Assert.Equal("一", Func.numberToUpper(1));
            // Ten is written without a leading 一, while 21 spells out both digits as 二十一.
            Assert.Equal("十", Func.numberToUpper(10));
            Assert.Equal("十二", Func.numberToUpper(12));
            Assert.Equal("二十一", Func.numberToUpper(21));
        }

        [Fact]
        public void ToDBCTurnsFullWidthToHalfWidth()
        {
            // Full-width letters, digits, the comma and the ideographic space map to their ASCII
            // forms; Chinese characters are left as they are.
            Assert.Equal("AB1, x", Func.ToDBC("ＡＢ１，　ｘ"));
            Assert.Equal("中文", Func.ToDBC("中文"));
        }

        [Fact]
        public void GetPYStringGivesPinyinInitials()
        {
            Assert.Equal("ZGR", Func.GetPYString("中国人"));
            // Each Chinese character gives its capital pinyin initial, and a digit passes through.
            Assert.Equal("SX1", Func.GetPYString("数学1"));
        }

        [Fact]
        public void ShortGuidsDiffer()
        {
            Assert.NotEqual(Func.ShortGuid(), Func.ShortGuid());
        }
    }
}
