using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// The programs write beside their own folder and the stand-in listens on the one port that
// App.config names, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Text2PDF.Tests
{
    /// <summary>
    /// Runs the built programs under mono as a user would, from a working folder of its own that
    /// holds the Kaiti font under the name the program opens.
    /// </summary>
    sealed class User
    {
        public const string Order = "<Request><RequestDocRoot>A123</RequestDocRoot><RequestUser>U01</RequestUser><RequestDocType>OPD</RequestDocType></Request>";

        static readonly string Root = FindRoot(AppContext.BaseDirectory);
        static readonly string Configuration = Path.GetFileName(Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory)));

        /// <summary>Application.StartupPath of Text2PDF.exe.</summary>
        public static readonly string StartupPath = Path.Combine(Root, "src", "bin", Configuration, "net48");

        public readonly string Dir = Directory.CreateTempSubdirectory("text2pdf").FullName;

        public User()
        {
            File.CreateSymbolicLink(Path.Combine(Dir, @"C:\WINDOWS\Fonts\kaiu.ttf"), "/usr/share/fonts/truetype/arphic-bkai00mp/bkai00mp.ttf");
        }

        /// <summary>The file that StartupPath + "\\" + name names under Mono.</summary>
        public static string InStartup(string name) => StartupPath + "\\" + name;

        /// <summary>The PDF that the program writes for a file of that name, deleted beforehand.</summary>
        public static string PdfOf(string name)
        {
            string pdf = InStartup("PDF\\" + name + ".pdf");
            File.Delete(pdf);
            return pdf;
        }

        public string Write(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Writes a 24-bit bitmap of w by h pixels of one colour.</summary>
        public static void Bitmap(string path, int w, int h, byte blue)
        {
            int row = (w * 3 + 3) & ~3;
            using (BinaryWriter bmp = new BinaryWriter(File.Create(path)))
            {
                bmp.Write((byte)'B'); bmp.Write((byte)'M'); bmp.Write(54 + row * h); bmp.Write(0); bmp.Write(54);
                bmp.Write(40); bmp.Write(w); bmp.Write(h); bmp.Write((short)1); bmp.Write((short)24);
                bmp.Write(0); bmp.Write(row * h); bmp.Write(2835); bmp.Write(2835); bmp.Write(0); bmp.Write(0);
                byte[] line = new byte[row];
                for (int x = 0; x < w; x++) line[x * 3] = blue;
                for (int y = 0; y < h; y++) bmp.Write(line);
            }
        }

        public int Text2PDF(params string[] args) => Run("mono", Dir, [Path.Combine(StartupPath, "Text2PDF.exe"), .. args]).ExitCode;

        public int Converter(params string[] args) => Run("mono", Dir, [Path.Combine(Root, "TextToPdfConverter", "bin", Configuration, "net48", "TextToPdfConverter.exe"), .. args]).ExitCode;

        /// <summary>What a poppler tool (pdftotext, pdfinfo, pdffonts, pdfimages) prints of a PDF.</summary>
        public static string Poppler(string tool, params string[] args)
        {
            Process process = Run(tool, ".", args, true);
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        public static Process Run(string program, string dir, string[] args, bool readOutput = false)
        {
            ProcessStartInfo start = new ProcessStartInfo(program) { WorkingDirectory = dir, RedirectStandardOutput = readOutput };
            // Not a UTF-8 locale, as a Windows machine's ANSI code page is not.
            start.Environment["LC_ALL"] = "C";
            foreach (string arg in args) start.ArgumentList.Add(arg);
            Process process = Process.Start(start);
            if (!readOutput) Assert.True(process.WaitForExit(60000), program + " did not end");
            return process;
        }

        static string FindRoot(string dir)
        {
            while (!File.Exists(Path.Combine(dir, "Text2PDF.slnx"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>The EMRServiceEX stand-in, started on the prefix that App.config names.</summary>
        public sealed class Service : IDisposable
        {
            public readonly string Store = Directory.CreateTempSubdirectory("emrstore").FullName;
            readonly Process process;

            public Service()
            {
                process = Run("mono", ".", new[] { Path.Combine(Root, "stubs", "EMRServiceEX", "bin", Configuration, "net48", "EMRServiceEX.exe"), "http://127.0.0.1:8091/", Store }, true);
                Assert.StartsWith("EMRServiceEX listening", process.StandardOutput.ReadLine());
            }

            public byte[] Stored(string site, string name) => File.ReadAllBytes(Path.Combine(Store, site, name));

            public void Dispose()
            {
                process.Kill();
                process.WaitForExit();
            }
        }
    }
}
