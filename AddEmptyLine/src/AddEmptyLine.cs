using System;
using System.Collections.Generic;
using System.IO;

public class AddEmptyLine
{
    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            switch (args[0].ToString().Trim().ToLower())
            {
                case "add":
                    
                      var sPath = args[1].ToString();

                      // A pattern is read only when exactly three arguments are given; with two,
                      // or with four or more, every file matches via "*.*".
                      var sPattern = args.Length == 3 ? args[2] : "*.*";

                      var sCountSuccess = AddEmptyLineToFiles(sPath, sPattern);

                      Console.WriteLine("Successfully completed " + sCountSuccess + " files.");
                      break;
                default:
                     Console.WriteLine("Invalid parameter. Expected add");
                     break;
            }
        }
        else
        {
             Console.WriteLine("Missing filename parameter.\nFormat: AddEmptyLine.exe [add] <Path> <Pattern>");
        }
    }

    public static int AddEmptyLineToFiles(string path, string pattern)
    {
      var directory = new DirectoryInfo(path);

      int count = 0;

      // AllDirectories makes the search recurse, so files in every subdirectory under the path are
      // checked too.
      foreach (var file in directory.GetFiles(pattern, SearchOption.AllDirectories))
      {
          var fileContents = File.ReadAllLines(file.FullName);

          // An empty file, or one whose last line holds only whitespace, already counts as ending
          // blank and is left alone. For "abc\n", ReadAllLines yields ["abc"], so the file is
          // rewritten with a blank line after abc.
          var isTrimmedLastLineEmpty = fileContents.Length == 0 || fileContents[fileContents.Length - 1].Trim().Length == 0;

          if (!isTrimmedLastLineEmpty)
          {
            var lines = new List<string>(fileContents);

            lines.Add("");

            File.Delete(file.FullName);

            File.WriteAllLines(file.FullName, lines.ToArray());

            // Only rewritten files are counted, so the total printed by Main excludes skipped
            // ones.
            count++;
          }
      }

      return count;
    }
}
