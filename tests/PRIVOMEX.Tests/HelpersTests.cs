/*
 * Checks the static helpers in PRIVOMEX: Persian dates in short and long form, HTML encoding of
 * plain text and its reverse, and the Abstract extension that shortens text.
 */
using System;
using PRIVOMEX;
using Xunit;

namespace PRIVOMEX.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void GetFarsiDate_gives_the_persian_date_in_both_forms()
        {
            DateTime date = new DateTime(2010, 3, 25); // a Thursday, Persian 1389/1/5

            // The short form pads month and day to two digits, and the object overload gives the
            // same result.
            Assert.Equal("1389/01/05", Helpers.GetFarsiDate(date, true));
            Assert.Equal("1389/01/05", Helpers.GetFarsiDate((object)date, true));

            string longDate = Helpers.GetFarsiDate(date, false);
            Assert.Equal("پنجشنبه 5 فروردین سال 1389", longDate);

            // DateTime.MinValue gives null, while a null object throws.
            Assert.Null(Helpers.GetFarsiDate(DateTime.MinValue, true));
            Assert.Throws<ArgumentNullException>(() => Helpers.GetFarsiDate((object)null, true));
        }

        [Fact]
        public void ConvertToHtml_encodes_then_marks_up_and_ConvertToText_undoes_it()
        {
            string html = Helpers.ConvertToHtml("<b>a</b>  b\nc");
            Assert.Equal("&lt;b&gt;a&lt;/b&gt;&nbsp;&nbsp;b<br/>c", html);
            Assert.Equal("<b>a</b>\u00a0\u00a0b\nc", Helpers.ConvertToText(html));
        }

        [Fact]
        public void Abstract_cuts_back_to_the_last_whole_word()
        {
            // A limit of 8 cuts back to the last whole word; text with no space is cut at the
            // limit instead.
            Assert.Equal("hello...", "hello world foo".Abstract(8, "..."));
            Assert.Equal("helloworl...", "helloworldfoo".Abstract(9, "..."));
            Assert.Equal("short", "short".Abstract(8, "..."));
        }
    }
}
