using System;
using System.IO;
using System.Text;

public class TextFileEncoding
{

    public static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            //Passed in parameter single file to check
            string param = args[0].ToString().Trim().ToLower();
            switch (param)
            {
                case "get":
                    var encoding = GetEncoding(args[1].ToString());
                    Console.WriteLine(encoding.EncodingName);
                    break;

                case "toascii":
                    // The pattern defaults to "*.*" unless exactly three arguments are given, so
                    // any extra argument also falls back to it.
                    var count = ConvertToAscii(args[1].ToString(), args.Length != 3 ? "*.*" : args[2]);
                    Console.WriteLine("Successfully converted " + count.ToString() + " files.");
                    break;

                default:
                    Console.WriteLine("Invalid parameter. Expected get or toascii");
                    break;
            }
        }
        else
        {
            //Have no parameter so explain what needs to be passed in.
            Console.WriteLine("Missing filename parameter.\nFormat: TextFileEncoding.exe [get|toascii] <TextFile> <Path>");
        }
    }

    public static Encoding GetEncoding(string filename)
    {
        using (var reader = new StreamReader(filename, true))
        {
            return GetEncoding(reader);
        }
    }

    public static Encoding GetEncoding(StreamReader fileStream)
    {
        //The byte order marks are only examined once data has been read
        fileStream.Peek();
        return fileStream.CurrentEncoding;
    }

    #region Ascii
    public static int ConvertToAscii(string path, string pattern)
    {
        DirectoryInfo dir = new DirectoryInfo(path);
        int count = 0;
        // All subfolders are searched, so every matching file below the path is rewritten.
        FileInfo[] files = dir.GetFiles(pattern, SearchOption.AllDirectories);
        foreach (var file in files)
        {
            if (EncodeAscii(file)) //Only counts sucessful conversions
                count++;
        }
        return count;
    }

    private static bool EncodeAscii(FileInfo file)
    {
        ASCIIEncoding ascii = new ASCIIEncoding();
        string text = File.ReadAllText(file.FullName);
        // ASCIIEncoding replaces every character above 0x7F with '?', so accented letters are lost
        // for good, not transliterated.
        byte[] bytes = ascii.GetBytes(text);
        string afterConversion = ascii.GetString(bytes);
        byte[] asciiByte = ascii.GetBytes(afterConversion);
        // The new bytes are written to a temporary file first, which then takes the old file's place.
        string tempName = file.FullName + ".tmp";
        File.WriteAllBytes(tempName, asciiByte);
        file.Delete();
        File.Move(tempName, file.FullName);
        return true;
    }
    #endregion

}
