/*
 * Supports the tool tests. A unique folder under the temp path is created on construction and
 * deleted with all its contents on Dispose. Write puts files below it, and Main captures
 * everything a tool's Main prints to Console.Out.
 */
using System;
using System.IO;

namespace Tools.Tests
{
    /// <summary>
    /// Runs a tool's Main in a scratch folder and returns what it printed.
    /// </summary>
    internal sealed class ConsoleRun : IDisposable
    {
        public ConsoleRun()
        {
            // The N format gives the GUID as 32 digits without hyphens, so each run gets its own
            // folder.
            Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public string Folder { get; }

        public string Write(string name, byte[] content)
        {
            var path = Path.Combine(Folder, name);
            // Creates the parent folders first, so names such as sub/b.cs work.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, content);
            return path;
        }

        public static string Main(Action<string[]> main, params string[] args)
        {
            var output = new StringWriter();
            var old = Console.Out;
            Console.SetOut(output);
            try
            {
                main(args);
            }
            finally
            {
                // Restored in finally, so a throwing tool does not leave Console.Out redirected
                // for later tests.
                Console.SetOut(old);
            }
            // Trim drops the trailing line break and any surrounding whitespace.
            return output.ToString().Trim();
        }

        public void Dispose()
        {
            Directory.Delete(Folder, true);
        }
    }
}
