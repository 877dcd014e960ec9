/*
 * Checks XSVReader, which splits delimited text into fields by line or one field at a time, and
 * the StringHelper helpers that split, join and insert strings.
 */
using System.IO;
using Xunit;

namespace GalviZo.Lakewood.Extensions.OutlookIntegration.Tests
{
    public class TextTests
    {
        [Fact]
        public void XsvReaderSplitsQuotedFieldsAndSkipsEmptyLines()
        {
            // The first line has a quoted comma and doubled quotes; the blank line and the line of
            // only empty fields are expected to be skipped, and a tab works as the second
            // delimiter.
            var text = "\"a,b\",\"say \"\"hi\"\"\"\r\n\r\n,,\nx\ty\n";
            using (var reader = new XSVReader(new StringReader(text), new[] { ',', '\t' }))
            {
                Assert.Equal(new[] { "a,b", "say \"hi\"" }, reader.ReadLine());
                Assert.Equal(new[] { "x", "y" }, reader.ReadLine());
                Assert.Null(reader.ReadLine());
            }

            using (var reader = new XSVReader(new StringReader("p,q\nr"), new[] { ',' }))
            {
                // Read returns one field at a time, carrying on across the line end from q to r,
                // and gives null when the text runs out.
                Assert.Equal("p", reader.Read());
                Assert.Equal("q", reader.Read());
                Assert.Equal("r", reader.Read());
                Assert.Null(reader.Read());
            }
        }

        [Fact]
        public void StringHelpersSplitJoinAndInsert()
        {
            // Expected to split on semicolons, full-width and ideographic commas and newlines,
            // dropping the space after a semicolon.
            Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, StringHelper.StringToken("a; b，c、d;e" + System.Environment.NewLine + "f"));
            // The separator goes between every pair of characters, not before the first or after
            // the last.
            Assert.Equal("a->b->c", StringHelper.InsertStringInString("abc", "->"));
            Assert.Equal(string.Empty, StringHelper.InsertStringInString(string.Empty, "->"));
            Assert.Equal("a, b", StringHelper.GetCommaSeparatedString(new[] { "", "a", "b" }));
            Assert.Equal("a, ", StringHelper.GetCommaSeparatedString(new[] { "a", "" }));
        }
    }
}
