using System.IO;
using Xunit;

namespace Text2PDF.Tests
{
    public class UploadTests
    {
        // Under Mono the exit code -1 (uploaded) reads as 255.
        const int Uploaded = 255;

        readonly User user = new User();

        [Fact]
        public void PdfUploadsToEachSitesOwnService()
        {
            // A minimal body that starts with %PDF, so the service stores it as a .pdf instead of
            // answering 2.
            byte[] pdf = File.ReadAllBytes(user.Write("doc.pdf", "%PDF-1.4\n%%EOF\n"));
            using (User.Service service = new User.Service())
            {
                // For each site, Order's RequestDocRoot A123 and RequestDocType OPD make the
                // service store the file as <store>/<site>/A123_OPD.pdf.
                foreach (string site in new[] { "VALBETRA", "SELLAVIK", "SELTADEX" })
                {
                    Assert.Equal(Uploaded, user.Text2PDF("doc.pdf", "1", "0", site, User.Order));
                    Assert.Equal(pdf, service.Stored(site, "A123_OPD.pdf"));
                }
            }
        }

        [Fact]
        public void MergedBitmapsUploadAsOnePdf()
        {
            User.Bitmap(User.InStartup("up0.bmp"), 30, 20, 0);
            User.Bitmap(User.InStartup("up1.bmp"), 30, 20, 255);
            string pdf = User.PdfOf(Path.GetFileName(User.StartupPath) + "\\PDF\\up");
            using (User.Service service = new User.Service())
            {
                Assert.Equal(Uploaded, user.Text2PDF("up.bmp", "1", "0", "VALBETRA", User.Order));

                // What was uploaded is exactly the PDF merged locally from up0 and up1.
                Assert.Equal(File.ReadAllBytes(pdf), service.Stored("VALBETRA", "A123_OPD.pdf"));
            }
        }

        [Fact]
        public void EachUploadResultBecomesTheExitCode()
        {
            user.Write("doc.pdf", "%PDF-1.4\n%%EOF\n");
            user.Write("text.pdf", "plain text, not a PDF");
            using (new User.Service())
            {
                // The body is neither PDF nor XML, so the service answers 2.
                Assert.Equal(2, user.Text2PDF("text.pdf", "1", "0", "VALBETRA", User.Order));
                // Removing U01 leaves RequestUser empty, so the service answers 3.
                Assert.Equal(3, user.Text2PDF("doc.pdf", "1", "0", "VALBETRA", User.Order.Replace("U01", "")));
                // A site with no service configuration gives exit code 0 rather than any service
                // result.
                Assert.Equal(0, user.Text2PDF("doc.pdf", "1", "0", "NOWHERE", User.Order));
            }
            // Once the service has been killed, the run exits with 4.
            Assert.Equal(4, user.Text2PDF("doc.pdf", "1", "0", "VALBETRA", User.Order));
        }

        [Fact]
        public void LogWritesTheThreeStatementsToTheSitesDatabase()
        {
            user.Write("doc.pdf", "%PDF-1.4\n%%EOF\n");
            using (new User.Service())
            {
                // The extra argument "1" turns on logging.
                Assert.Equal(Uploaded, user.Text2PDF("doc.pdf", "1", "0", "VALBETRA", User.Order, "1"));
                // Without RequestDocType the service answers 3, and that failure is logged too.
                Assert.Equal(3, user.Text2PDF("doc.pdf", "1", "0", "VALBETRA", User.Order.Replace("<RequestDocType>OPD</RequestDocType>", ""), "1"));
            }

            // First come the success insert into use_opd_log, the update that marks earlier rows
            // for A123/OPD for re-upload, and the emr_pdf_log insert with status -1. Later comes
            // the failed run's emr_pdf_log insert with an empty doctype and status 3. Each
            // statement is followed by a ";" line.
            Assert.Matches(@"^insert into use_opd_log[^;]*values\s*\('A123', 'R', [^;]*'U01', [^;]*'Text2PDF-1.0.0.3', '<Request>[^;]*', '檔案上傳成功!!', [^;]*\n;\n"
                + @"update emr_pdf_log set reupld_flag='Y'[^;]*where fee_no='A123' and doctype='OPD' and reupld_flag='N' and status<>'-1'\n;\n"
                + @"insert into emr_pdf_log[^;]*values\s*\('A123', 'R', [^;]*'U01', [^;]*'檔案上傳成功!!', 'OPD', '-1', '<Request>[^;]*\n;\n"
                + @"(.*\n)*insert into emr_pdf_log[^;]*'指令檔格式不符[^;]*', '', '3', '<Request>",
                File.ReadAllText(Path.Combine(user.Dir, "EMRLOG_V.sql")));
        }
    }
}
