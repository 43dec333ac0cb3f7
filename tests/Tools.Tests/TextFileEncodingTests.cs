/*
 * Tests the TextFileEncoding tool's get and toascii commands and its usage messages through
 * ConsoleRun. File contents are built byte by byte with Concat.
 */
using System.IO;
using System.Text;
using Xunit;

namespace Tools.Tests
{
    [Collection("Console")]
    public class TextFileEncodingTests
    {
        [Theory]
        [InlineData(true, "Unicode (UTF-8)")]
        [InlineData(false, "Unicode (UTF-8)")]
        public void GetPrintsTheEncodingName(bool byteOrderMark, string expected)
        {
            using (var run = new ConsoleRun())
            {
                // UTF8Encoding(false) gives an empty preamble, so one case writes a byte order
                // mark and the other plain ASCII; both must be reported as UTF-8.
                var text = new UTF8Encoding(byteOrderMark).GetPreamble();
                var file = run.Write("f.txt", Concat(text, Encoding.ASCII.GetBytes("plain text")));

                Assert.Equal(expected, ConsoleRun.Main(TextFileEncoding.Main, "get", file));
            }
        }

        [Fact]
        public void ToAsciiRewritesTheMatchingFiles()
        {
            using (var run = new ConsoleRun())
            {
                // café with a byte order mark in a subfolder; b.log has none and does not match
                // *.txt.
                var utf8 = run.Write(Path.Combine("sub", "a.txt"), Concat(Encoding.UTF8.GetPreamble(), Encoding.UTF8.GetBytes("café")));
                var other = run.Write("b.log", Encoding.UTF8.GetBytes("é"));

                Assert.Equal("Successfully converted 1 files.", ConsoleRun.Main(TextFileEncoding.Main, "toascii", run.Folder, "*.txt"));
                // The converted file is plain ASCII with the byte order mark gone, and é, which
                // ASCII cannot hold, becomes ?.
                Assert.Equal(Encoding.ASCII.GetBytes("caf?"), File.ReadAllBytes(utf8));
                Assert.Equal(Encoding.UTF8.GetBytes("é"), File.ReadAllBytes(other));
            }
        }

        [Theory]
        [InlineData("Missing filename parameter.\nFormat: TextFileEncoding.exe [get|toascii] <TextFile> <Path>")]
        [InlineData("Invalid parameter. Expected get or toascii", "put")]
        public void WrongArgumentsPrintTheUsage(string expected, params string[] args)
        {
            Assert.Equal(expected, ConsoleRun.Main(TextFileEncoding.Main, args));
        }

        /// <summary>
        /// Joins the two arrays in order; the first may be empty.
        /// </summary>
        private static byte[] Concat(byte[] first, byte[] second)
        {
            var all = new byte[first.Length + second.Length];
            first.CopyTo(all, 0);
            second.CopyTo(all, first.Length);
            return all;
        }
    }
}
