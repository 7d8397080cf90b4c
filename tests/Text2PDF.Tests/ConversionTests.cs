/*
 * Runs Text2PDF.exe and TextToPdfConverter.exe under mono through User and reads the resulting
 * PDFs back with poppler tools. Each test places its input either in the user's temporary folder
 * or beside the executable, deletes the PDF it expects beforehand through PdfOf, and then checks
 * the exit code and what pdftotext, pdfinfo, pdffonts or pdfimages report.
 */
using System.IO;
using Xunit;

namespace Text2PDF.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temporary folder
        /// and font link.
        /// </summary>
        readonly User user = new User();

        [Fact]
        public void TextBecomesADoubleSpacedPdfInKaiti()
        {
            user.Write("note.txt", "Hello 你好\nline two\n");
            string pdf = User.PdfOf("note");

            Assert.Equal(0, user.Text2PDF("note.txt", "0", "0"));

            // pdftotext shows a blank line between the two input lines, which is how the double
            // spacing is seen.
            Assert.Contains("Hello 你好\n\nline two", User.Poppler("pdftotext", "-layout", pdf, "-"));
            // The font that pdffonts names must be the one behind the Kaiti link that User made,
            // so the text was set in it.
            Assert.Contains("ZenKai", User.Poppler("pdffonts", pdf));
        }

        [Fact]
        public void BitmapBecomesOneA4Page()
        {
            User.Bitmap(Path.Combine(user.Dir, "scan.bmp"), 40, 30, 255);
            string pdf = User.PdfOf("scan");

            Assert.Equal(0, user.Text2PDF("scan.bmp", "0", "0"));

            string info = User.Poppler("pdfinfo", pdf);
            Assert.Matches(@"Pages:\s+1\n", info);
            // 595 by 842 points is A4, whatever the 40 by 30 bitmap's size.
            Assert.Contains("595 x 842 pts (A4)", info);
            // One 40 by 30 image with 3 components of 8 bits, stored as JPEG.
            Assert.Matches(@"image\s+40\s+30\s+rgb\s+3\s+8\s+jpeg", User.Poppler("pdfimages", "-list", pdf));
        }

        [Fact]
        public void NumberedBitmapsUpToTheFirstGapMergeIntoOnePdfAndAreDeleted()
        {
            // Numbers 0, 1 and 3 leave a gap at 2, so only merge0 and merge1 belong to the run.
            // The blue values 0, 80 and 240 make each bitmap differ.
            foreach (int i in new[] { 0, 1, 3 })
                User.Bitmap(User.InStartup("merge" + i + ".bmp"), 30, 20, (byte)(i * 80));
            // The merge names its PDF after the full path that it is handed, which under Mono
            // holds the backslashes.
            string pdf = User.PdfOf(Path.GetFileName(User.StartupPath) + "\\PDF\\merge");

            Assert.Equal(0, user.Text2PDF("merge.bmp", "0", "0"));

            // Two pages, one for each of merge0 and merge1.
            Assert.Matches(@"Pages:\s+2\n", User.Poppler("pdfinfo", pdf));
            Assert.False(File.Exists(User.InStartup("merge0.bmp")) || File.Exists(User.InStartup("merge1.bmp")));
            Assert.True(File.Exists(User.InStartup("merge3.bmp")));
            // The run leaves merge3.bmp in place, so the test removes it itself.
            File.Delete(User.InStartup("merge3.bmp"));
        }

        [Fact]
        public void TheRunsTxtInTheStartupFolderIsDeletedAtTheEnd()
        {
            // The leftover file has an upper-case .TXT extension and sits in the startup folder.
            // No gone.txt exists in the working folder, yet the run still exits 0.
            File.WriteAllText(User.InStartup("gone.TXT"), "left over");

            Assert.Equal(0, user.Text2PDF("gone.txt", "0", "0"));

            Assert.False(File.Exists(User.InStartup("gone.TXT")));
        }

        [Fact]
        public void ConverterWritesAnEventLogPdfALineForEachLine()
        {
            user.Write("in.txt", "first line\nsecond line\n");

            Assert.Equal(0, user.Converter("in.txt", "out.pdf"));

            Assert.Matches(@"^Event Log\n+first line\nsecond line\n", User.Poppler("pdftotext", "-layout", Path.Combine(user.Dir, "out.pdf"), "-"));

            byte[] pdf = File.ReadAllBytes(Path.Combine(user.Dir, "out.pdf"));
            // A missing input gives exit code 1 and leaves the earlier out.pdf byte for byte as it
            // was.
            Assert.Equal(1, user.Converter("missing.txt", "out.pdf"));
            Assert.Equal(pdf, File.ReadAllBytes(Path.Combine(user.Dir, "out.pdf")));
        }
    }
}
