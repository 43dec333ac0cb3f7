/*
 * Tests the AddEmptyLine console tool through ConsoleRun. Each test writes files into a scratch
 * folder and runs either the tool's Main or AddEmptyLineToFiles. It then compares the printed
 * summary and the files' contents afterwards.
 */
using System.IO;
using System.Text;
using Xunit;

namespace Tools.Tests
{
    /// <summary>
    /// ConsoleRun swaps the process-wide Console.Out, so the classes using it share this
    /// collection, whose tests xUnit does not run in parallel.
    /// </summary>
    [Collection("Console")]
    public class AddEmptyLineTests
    {
        [Fact]
        public void AddAppendsAnEmptyLineToEveryFileBelowThePath()
        {
            using (var run = new ConsoleRun())
            {
                // No trailing line break here; the nested file shows that the search goes into
                // subfolders.
                var top = run.Write("a.txt", Encoding.ASCII.GetBytes("one\ntwo"));
                var nested = run.Write(Path.Combine("sub", "b.cs"), Encoding.ASCII.GetBytes("x\n"));

                // The arguments are the add command and the folder, with no pattern.
                var printed = ConsoleRun.Main(AddEmptyLine.Main, "add", run.Folder);

                Assert.Equal("Successfully completed 2 files.", printed);
                // ReadAllLines ends with an empty string, so each file now ends with an empty
                // line, whether or not it already ended with a line break.
                Assert.Equal(new[] { "one", "two", "" }, File.ReadAllLines(top));
                Assert.Equal(new[] { "x", "" }, File.ReadAllLines(nested));
            }
        }

        [Fact]
        public void BlankLastLineAndEmptyFileAreLeftAlone()
        {
            using (var run = new ConsoleRun())
            {
                // The last line holds only spaces, which already counts as blank.
                var blank = run.Write("blank.txt", Encoding.ASCII.GetBytes("one\n  \n"));
                var empty = run.Write("empty.txt", new byte[0]);

                // AddEmptyLineToFiles returns the number of files changed, so 0 means neither file
                // was touched.
                Assert.Equal(0, AddEmptyLine.AddEmptyLineToFiles(run.Folder, "*.*"));
                Assert.Equal("one\n  \n", File.ReadAllText(blank));
                Assert.Equal(0, new FileInfo(empty).Length);
            }
        }

        [Fact]
        public void PatternLimitsTheFiles()
        {
            using (var run = new ConsoleRun())
            {
                run.Write("a.cs", Encoding.ASCII.GetBytes("x"));
                var other = run.Write("b.txt", Encoding.ASCII.GetBytes("y"));

                // With *.cs only a.cs is counted, and b.txt keeps its single letter.
                Assert.Equal("Successfully completed 1 files.", ConsoleRun.Main(AddEmptyLine.Main, "add", run.Folder, "*.cs"));
                Assert.Equal("y", File.ReadAllText(other));
            }
        }

        /// <summary>
        /// params lets the first case pass no arguments at all; the expected text is compared after
        /// ConsoleRun trims the output.
        /// </summary>
        [Theory]
        [InlineData("Missing filename parameter.\nFormat: AddEmptyLine.exe [add] <Path> <Pattern>")]
        [InlineData("Invalid parameter. Expected add", "remove")]
        public void WrongArgumentsPrintTheUsage(string expected, params string[] args)
        {
            Assert.Equal(expected, ConsoleRun.Main(AddEmptyLine.Main, args));
        }
    }
}
