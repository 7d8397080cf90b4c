/*
 * Converts one input file to a PDF, encodes it as Base64, and can send it to one of three site web
 * services and log the outcome to Oracle tables. Main reads the command-line arguments and picks a
 * converter by extension: text and BMP files first become a PDF under the startup folder's PDF
 * subfolder, while a PDF is read as it is. The PDF path then goes to PDFConvertToBase64Code, and
 * the Base64 string goes to the Service1 client that the site code selects. When the named file is
 * missing and ends in .BMP, mergeBmp2PDF gathers numbered bitmaps into one PDF, and the same
 * upload and logging steps follow. The static exitCode carries the service's result back as the
 * process exit code, and filenamenoext links the input name to the text-file clean-up at the end
 * of Main.
 */
using System.Text;
using System.IO;
using System;
using System.Data.OracleClient;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Text2PDF;
using System.Drawing.Imaging;
using System.Net;
using System.Windows.Forms;

namespace Text2PDF
{
    /// <summary>
    /// All members are static; Main and the helpers share the two mutable static fields below, so
    /// each process handles one file.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Main returns this value. It stays 0 unless an upload result is assigned, which is the
        /// service's code, or 4 when the call threw.
        /// </summary>
        private static int exitCode = 0;
        /// <summary>
        /// Set from the input path before any conversion and used at the end of Main to delete
        /// StartupPath\name.TXT; it stays "" when there are no arguments.
        /// </summary>
        private static string filenamenoext = "";
        /// <summary>
        /// Written as it is into the version column of both log tables, without passing through
        /// SqlText.
        /// </summary>
        private static string ver = "Text2PDF-1.0.0.3";
        
        /// <summary>
        /// Arguments are read by index with no length checks. args[1] and args[2] are read whenever
        /// the file exists, and args[3] and args[4] when args[1] is "1", so an upload needs at
        /// least five arguments; args[5] is read only when present. With no arguments, only the
        /// clean-up at the end runs.
        /// </summary>
        static int Main(string[] args)
        {
            string Base64Code = "";
            string Message = "";
            int UploadResult;

            //確認參數是否存在!!(如果為Windows 服務則直接執行(不停止))
            if (args.Length > 0)
            {
                int i = 0;
                //Base64字串中如果有空白字元，在執行時會被上一個Args的引數截斷，造成後續傳回值的誤判，
                //所以將$+$轉換為空白字元!!
                for (i = 0; i < args.Length; i++)
                {
                    // Applied to every argument, including the file path and the request XML, so a
                    // literal "$+$" in any of them also becomes a space.
                    args[i] = args[i].Replace("$+$", " ");
                }

                //
                // Args[0] ==> 檔案名稱(PDF 或 BMP、TEXT)
                // Args[1] ==> 0(只有產生Base64字串) 或 1(產生Base64字串後，自動上傳至EMRServiceEX_Service1)
                // Args[2] ==> 是否顯示Message訊息認可框(1顯示、其他不顯示) e.g: 1,a,b,c...
                // Args[3] ==> 上傳的站點代碼
                // Args[4] ==> 上傳的XML指令碼內容
                // 
                //
                //若指定的路徑名稱有檔案，且副檔名為TEXT檔案，將其轉成PDF檔案，再轉成Base64字串!(只接受TXT UTF-8 檔格式，其他格式的轉換會變成亂碼)
                string ExistFileName = args[0].ToString();

                //傳入的第一個args是否存在，若存在進入以下判斷式!!
                if (File.Exists(ExistFileName))
                {
                    //取得檔案名稱(不包含副檔名)
                    filenamenoext = Path.GetFileNameWithoutExtension(ExistFileName);
                    //判斷檔案格式(TEXT轉PDF檔，再轉Base64字串)
                    if (Path.GetExtension(ExistFileName.ToUpper()) == ".TXT")
                    {
                        // The text is first written out as a PDF, and it is that PDF's path, not
                        // the original text file, that gets encoded and uploaded.
                        Base64Code = PDFConvertToBase64Code(TextConvert2PDF(ExistFileName.ToString()));
                    }
                    //判斷檔案格式(不須轉檔)
                    else if (Path.GetExtension(ExistFileName.ToUpper()) == ".PDF")
                    {
                        Base64Code = PDFConvertToBase64Code(ExistFileName);
                    }
                    //判斷檔案格式(BMP轉PDF檔，再轉Base64字串)
                    else if (Path.GetExtension(ExistFileName.ToUpper()) == ".BMP")
                    {
                        // Same two steps as the text case: the bitmap becomes a one-page PDF, and
                        // that PDF is encoded.
                        Base64Code = PDFConvertToBase64Code(BmpConvert2PDF(ExistFileName.ToString()));
                    }
                    else
                    {
                        // Returning here also skips the .TXT clean-up at the end of Main, and
                        // exitCode is still 0, so the caller gets the same exit code as a run that
                        // did not upload.
                        MessageBox.Show("不支援 【" + Path.GetExtension(ExistFileName.ToUpper().ToString()) + " 】的檔案格式!!!");
                        // Application.Exit does not stop Main here, so Main returns itself:
                        // nothing is uploaded or logged for this file.
                        Application.Exit();
                        return exitCode;
                    }
                    //指定自動上傳檔案至EMRServiceEX_Service1
                    if (args[1].ToString() == "1")
                    {
                        // This 0 is what remains when siteCode matches none of the cases below,
                        // since that switch has no default branch.
                        UploadResult = 0;
                        // Without a site code or request text, no service is called, exitCode
                        // stays 0, and nothing is shown or logged.
                        if (!string.IsNullOrEmpty(args[3]) && !string.IsNullOrEmpty(args[4]))
                        {
                           // Upper-cased so the site code matches without regard to case; for
                           // example, "sellavik" selects the SELLAVIK client.
                           string siteCode = args[3].ToString().ToUpper();
                           // SELLAVIK and SELTADEX clients derive from the VALBETRA client and
                           // only set their own Url from the settings, so all three cases send the
                           // same UploadEMRFile SOAP call to different hosts.
                           switch (siteCode)
                           {
                               case "VALBETRA":
                                    Text2PDF.EMRServiceEX.VALBETRA.Service1 _service1_VALBETRA = new Text2PDF.EMRServiceEX.VALBETRA.Service1();
                                    // Timeout is in milliseconds, so each call waits up to 10
                                    // seconds before it throws.
                                    _service1_VALBETRA.Timeout = 10000;
                                    // Any exception, whether a timeout, a network failure or a
                                    // SOAP fault, becomes code 4, so the run still reaches the
                                    // message and logging steps.
                                    try
                                    {
                                        // args[4] is sent as the request text and Base64Code as
                                        // the document body; the returned int drives the message,
                                        // exit code and log status below.
                                        UploadResult = _service1_VALBETRA.UploadEMRFile(args[4].ToString(), Base64Code);
                                    }
                                    catch
                                    {
                                        UploadResult = 4;
                                    }
                                       break;
                               case "SELLAVIK":
                                    Text2PDF.EMRServiceEX.SELLAVIK.Service1 _service1_SELLAVIK = new Text2PDF.EMRServiceEX.SELLAVIK.Service1();
                                    _service1_SELLAVIK.Timeout = 10000;
                                    try
                                    {
                                        UploadResult = _service1_SELLAVIK.UploadEMRFile(args[4].ToString(), Base64Code);
                                    }
                                    catch
                                    {
                                        UploadResult = 4;
                                    }
                                       break;
                               case "SELTADEX":
                                    Text2PDF.EMRServiceEX.SELTADEX.Service1 _service1_SELTADEX = new Text2PDF.EMRServiceEX.SELTADEX.Service1();
                                    _service1_SELTADEX.Timeout = 10000;
                                    try
                                    {
                                        UploadResult = _service1_SELTADEX.UploadEMRFile(args[4].ToString(), Base64Code);
                                    }
                                    catch
                                    {
                                        UploadResult = 4;
                                    }
                                       break;
                           }

                           // The service's code becomes the process exit code, so a caller can
                           // tell -1, which the message below reports as success, from the error
                           // codes 1 to 4.
                           exitCode = UploadResult;

                            // A code with no case here, such as the 0 left by an unmatched site
                            // code, leaves Message as "", so the box and the log rows then carry
                            // empty text.
                            switch (UploadResult)
                            {
                                case -1:
                                    Message = "檔案上傳成功!!";
                                    break;
                                case 1:
                                    Message = "無資料[指令內文或本文Base64 字串為空值]";
                                    break;
                                case 2:
                                    Message = "本文檔格式不符(送簽檔不為xml 或 pdf)";
                                    break;
                                case 3:
                                    Message = "指令檔格式不符(指令內文Tag 欄位有少或是Tag 欄位為空值)";
                                    break;
                                case 4:
                                    Message = "其他錯誤";
                                    break;
                            }

                            //指定顯示messages!!
                            if (args[2].ToString() == "1")
                            {
                                // MessageBox.Show is modal, so the database writes below wait
                                // until the user closes the box.
                                MessageBox.Show(Message);
                            }
                            
                            //除了存在檔案外，尚有使用者ID、使用者IP等參數存在!!
                            if (args.Length > 5)
                            {
                                //記錄上傳的訊息至LOG!!
                                if (args[5] == "1")
                                {
                                    Conn db = new Conn();
                                    // The connection key is the first letter of the site code,
                                    // e.g. "VALBETRA" gives "V".
                                    db.DBOracleConnection(siteCode.Substring(0, 1));
                                    // Writes one row per run to use_opd_log. fee_no comes from the
                                    // request's RequestDocRoot tag and upd_oper from RequestUser;
                                    // computer_name comes from the COMPUTERNAME variable and
                                    // computer_ip from the host name. column1 holds the whole
                                    // request and column2 the message. Each text value passes
                                    // through SqlText, so an embedded quote is doubled.
                                    db.OraExecSql(@"insert into use_opd_log
  (fee_no, source_type, computer_name, computer_ip, upd_oper, upd_date, upd_time, version, column1, column2, column3, column4, column5, column6)
  values
  ('" + SqlText(findTagValue(args[4], "RequestDocRoot")) 
      + "', 'R', '" + SqlText(Environment.GetEnvironmentVariable("COMPUTERNAME")) 
      + "', '" + SqlText(Dns.GetHostName()) 
      + "', '" + SqlText(findTagValue(args[4], "RequestUser")) 
      + "', to_char(to_char(sysdate,'YYYYMMDD')-19110000), to_char(sysdate,'hh24miss'), '" + ver +"', '" + SqlText(args[4]) + "', '" + SqlText(Message) + "', ' ', ' ', ' ', ' ')");
                                    // Flags the existing emr_pdf_log rows for the same fee_no and
                                    // doctype whose reupld_flag is 'N' and whose status is not
                                    // '-1'. It runs before the insert below, so the row being
                                    // added is never touched by it.
                                    db.OraExecSql(@"update emr_pdf_log set reupld_flag='Y',reupld_date =sysdate
where fee_no='" + SqlText(findTagValue(args[4], "RequestDocRoot")) 
      + "' and doctype='" + SqlText(findTagValue(args[4], "RequestDocType")) 
      + "' and reupld_flag='N' and status<>'-1'");
                                    // Records this attempt with the numeric result as status; a
                                    // successful call stores '-1', which later runs exclude from
                                    // the update above. Note that the message goes into the
                                    // request column and the full request into column1.
                                    db.OraExecSql(@"insert into emr_pdf_log
(fee_no, source_type, computer_name, computer_ip, upd_oper, upd_date, upd_time, version, request, doctype, status, column1)
values
  ('" + SqlText(findTagValue(args[4], "RequestDocRoot"))
      + "', 'R', '" + SqlText(Environment.GetEnvironmentVariable("COMPUTERNAME"))
      + "', '" + SqlText(Dns.GetHostName())
      + "', '" + SqlText(findTagValue(args[4], "RequestUser"))
      + "', to_char(to_char(sysdate,'YYYYMMDD')-19110000), to_char(sysdate,'hh24miss'), '" + ver + "', '" + SqlText(Message) + "', '" + SqlText(findTagValue(args[4], "RequestDocType")) + "', '" + UploadResult + "', '" + SqlText(args[4]) + "')");
                                    
                                    
                                }
                            }

                        }
                    }
                }
                else
                {
                    //檔名預設為空白字元(未合併無檔案則回傳空白)
                    string MergedPdfFileName = "";
                    //指令報回傳預設為0 (正常檔案送出)
                    exitCode = 0;
                    //取得檔案名稱(不包含副檔名)
                    filenamenoext = Path.GetFileNameWithoutExtension(ExistFileName);
                    //合併編號(1:n)檔
                    if (Path.GetExtension(ExistFileName.ToUpper()) == ".BMP")
                    {
                        //進行合併編號檔轉換，PDF路徑與合併後的Base64Code
                        MergedPdfFileName = mergeBmp2PDF(ExistFileName.ToString());
                        // mergeBmp2PDF returns "" when no name0.bmp exists in the startup folder
                        // and "error" when the merge threw; in both cases nothing is uploaded and
                        // exitCode stays 0.
                        if (MergedPdfFileName == "")
                        {
                            // Both failures are reported only through a message box, so with
                            // args[2] other than "1" the only trace is exit code 0.
                            if (args[2].ToString() == "1")
                                MessageBox.Show("沒有找到合併的多個檔案");
                        }
                        else if (MergedPdfFileName == "error")
                        {
                            if (args[2].ToString() == "1")
                                MessageBox.Show("多檔合併程序失敗");
                        }
                        else
                        {
                            // The merged PDF is encoded here; the upload and logging below repeat
                            // the single-file steps with the same codes, timeout and SQL.
                            Base64Code = PDFConvertToBase64Code(MergedPdfFileName);
                            //指定自動上傳檔案至EMRServiceEX_Service1
                            if (args[1].ToString() == "1")
                            {
                                UploadResult = 0;
                                if (!string.IsNullOrEmpty(args[3]) && !string.IsNullOrEmpty(args[4]))
                                {
                                    // As in the single-file path, an unknown site code leaves
                                    // UploadResult at 0 and Message empty.
                                    string siteCode = args[3].ToString().ToUpper();
                                    switch (siteCode)
                                    {
                                        case "VALBETRA":
                                            Text2PDF.EMRServiceEX.VALBETRA.Service1 _service1_VALBETRA = new Text2PDF.EMRServiceEX.VALBETRA.Service1();
                                            _service1_VALBETRA.Timeout = 10000;
                                            try
                                            {
                                                UploadResult = _service1_VALBETRA.UploadEMRFile(args[4].ToString(), Base64Code);
                                            }
                                            catch
                                            {
                                                UploadResult = 4;
                                            }
                                            break;
                                        case "SELLAVIK":
                                            Text2PDF.EMRServiceEX.SELLAVIK.Service1 _service1_SELLAVIK = new Text2PDF.EMRServiceEX.SELLAVIK.Service1();
                                            _service1_SELLAVIK.Timeout = 10000;
                                            try
                                            {
                                                UploadResult = _service1_SELLAVIK.UploadEMRFile(args[4].ToString(), Base64Code);
                                            }
                                            catch
                                            {
                                                UploadResult = 4;
                                            }
                                            break;
                                        case "SELTADEX":
                                            Text2PDF.EMRServiceEX.SELTADEX.Service1 _service1_SELTADEX = new Text2PDF.EMRServiceEX.SELTADEX.Service1();
                                            _service1_SELTADEX.Timeout = 10000;
                                            try
                                            {
                                                UploadResult = _service1_SELTADEX.UploadEMRFile(args[4].ToString(), Base64Code);
                                            }
                                            catch
                                            {
                                                UploadResult = 4;
                                            }
                                            break;
                                    }

                                    exitCode = UploadResult;

                                    switch (UploadResult)
                                    {
                                        case -1:
                                            Message = "檔案上傳成功!!";
                                            break;
                                        case 1:
                                            Message = "無資料[指令內文或本文Base64 字串為空值]";
                                            break;
                                        case 2:
                                            Message = "本文檔格式不符(送簽檔不為xml 或 pdf)";
                                            break;
                                        case 3:
                                            Message = "指令檔格式不符(指令內文Tag 欄位有少或是Tag 欄位為空值)";
                                            break;
                                        case 4:
                                            Message = "其他錯誤";
                                            break;
                                    }

                                    //指定顯示messages!!
                                    if (args[2].ToString() == "1")
                                    {
                                        MessageBox.Show(Message);
                                    }

                                    //除了存在檔案外，尚有使用者ID、使用者IP等參數存在!!
                                    if (args.Length > 5)
                                    {
                                        //記錄上傳的訊息至LOG!!
                                        if (args[5] == "1")
                                        {

                                            Conn db = new Conn();
                                            db.DBOracleConnection(siteCode.Substring(0, 1));
                                            db.OraExecSql(@"insert into use_opd_log
  (fee_no, source_type, computer_name, computer_ip, upd_oper, upd_date, upd_time, version, column1, column2, column3, column4, column5, column6)
  values
  ('" + SqlText(findTagValue(args[4], "RequestDocRoot"))
      + "', 'R', '" + SqlText(Environment.GetEnvironmentVariable("COMPUTERNAME"))
      + "', '" + SqlText(Dns.GetHostName())
      + "', '" + SqlText(findTagValue(args[4], "RequestUser"))
      + "', to_char(to_char(sysdate,'YYYYMMDD')-19110000), to_char(sysdate,'hh24miss'), '" + ver + "', '" + SqlText(args[4]) + "', '" + SqlText(Message) + "', ' ', ' ', ' ', ' ')");
                                            // Same order as in the single-file path: pending rows
                                            // are flagged before the new row is added.
                                            db.OraExecSql(@"update emr_pdf_log set reupld_flag='Y',reupld_date =sysdate
where fee_no='" + SqlText(findTagValue(args[4], "RequestDocRoot"))
      + "' and doctype='" + SqlText(findTagValue(args[4], "RequestDocType"))
      + "' and reupld_flag='N' and status<>'-1'");
                                            db.OraExecSql(@"insert into emr_pdf_log
(fee_no, source_type, computer_name, computer_ip, upd_oper, upd_date, upd_time, version, request, doctype, status, column1)
values
  ('" + SqlText(findTagValue(args[4], "RequestDocRoot"))
      + "', 'R', '" + SqlText(Environment.GetEnvironmentVariable("COMPUTERNAME"))
      + "', '" + SqlText(Dns.GetHostName())
      + "', '" + SqlText(findTagValue(args[4], "RequestUser"))
      + "', to_char(to_char(sysdate,'YYYYMMDD')-19110000), to_char(sysdate,'hh24miss'), '" + ver + "', '" + SqlText(Message) + "', '" + SqlText(findTagValue(args[4], "RequestDocType")) + "', '" + UploadResult + "', '" + SqlText(args[4]) + "')");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        //指定顯示messages!!
                        if (args[2].ToString() == "1")
                            MessageBox.Show("【" + ExistFileName.ToString() + "】檔案不存在!!");
                    }
                }
            }
            

            //Service執行完畢後，將暫存的.txt檔刪除
            if (File.Exists(Application.StartupPath + "\\" + filenamenoext + ".TXT")) File.Delete(Application.StartupPath + "\\" + filenamenoext + ".TXT");
            // Reached on every path except the unsupported-extension return; note that the
            // clean-up above looks only in the startup folder, not in the input file's folder.
            return exitCode;
        }

        /// <summary>
        /// 將SQL字串常值中的單引號跳脫
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal; for
            // example, O'Neil becomes O''Neil. A null, such as an unset COMPUTERNAME, becomes "".
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 將文字檔 (.TXT) 轉成 PDF 檔
        /// </summary>
        public static string TextConvert2PDF(string ConvertFilePath)
        {
            // Makes sure the PDF folder exists before the FileStream below opens a file in it.
            if (!Directory.Exists(Application.StartupPath + "\\\\PDF"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\\\PDF");
            }
            //轉換文件為A4格式
            iTextSharp.text.Document doc = new iTextSharp.text.Document(PageSize.A4, 50, 50, 50, 50);
            // Output is StartupPath\PDF\<input name>.pdf, and FileMode.Create replaces any
            // existing file, so same-named inputs from different folders overwrite each other's
            // PDF.
            string NewFileName = Application.StartupPath + "\\PDF\\" + Path.GetFileNameWithoutExtension(ConvertFilePath.ToString()) + ".pdf";
            PdfWriter.GetInstance(doc, new FileStream(NewFileName.ToString(), FileMode.Create));
            // kaiu.ttf is loaded from the fixed Windows font folder with IDENTITY_H, a Unicode
            // encoding, so Chinese text can be drawn; CreateFont throws if the file is absent.
            BaseFont baseFont = BaseFont.CreateFont("C:\\WINDOWS\\Fonts\\kaiu.ttf", BaseFont.IDENTITY_H, false);
            iTextSharp.text.Font FontHead = new iTextSharp.text.Font(baseFont, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.BLACK);
            StreamReader sr = new StreamReader(ConvertFilePath.ToString(), System.Text.Encoding.UTF8);
            string line = "";
            while (!sr.EndOfStream)
            {
                // Each source line is followed by a blank line, so the PDF is double spaced.
                // The text is read as UTF-8, as the argument notes above ask.
                line += sr.ReadLine() + "\r\n\r\n";
            }
            // The reader is closed before doc.Open, so the whole file has already been gathered
            // into line.
            sr.Close();
            doc.Open();
            // The whole text goes in as one Paragraph with 10-point leading, equal to the font
            // size; iText breaks it across as many A4 pages as it needs inside the 50-point
            // margins.
            doc.Add(new Paragraph(10, line.ToString(), FontHead));
            // Closing the document finishes the PDF and also closes the FileStream handed to
            // PdfWriter, so the file can be read back right away.
            doc.Close(); //關閉檔案
            return NewFileName.ToString();
        }

        /// <summary>
        ///  單筆檔案 (.BMP) 轉成 PDF檔轉換功能
        /// </summary>
        /// <param name="ConvertFilePath">檔案來源路徑(含BMP檔案名稱)</param>
        public static string BmpConvert2PDF(string ConvertFilePath)
        {
            // Creates the PDF folder first, as the text path does, for a first run with a BMP.
            Directory.CreateDirectory(Application.StartupPath + "\\PDF");
            // Named like the text output, so a BMP and a TXT with the same base name produce the
            // same PDF path.
            string NewFileName = Application.StartupPath + "\\PDF\\" + Path.GetFileNameWithoutExtension(ConvertFilePath.ToString()) + ".pdf";
            // The bitmap is opened with GDI+ and then re-encoded as JPEG for iTextSharp below, so
            // the PDF holds a lossy copy.
            System.Drawing.Image image = System.Drawing.Image.FromFile(ConvertFilePath);

            //單筆檔案 (.BMP) 轉PDF
            Document document = new Document(PageSize.A4);
            PdfWriter.GetInstance(document, new FileStream(NewFileName, FileMode.Create));
            document.Open();
            //這裡設定設Body
            iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(image, System.Drawing.Imaging.ImageFormat.Jpeg);

            // The image is pinned to the lower-left corner and stretched to exactly the A4 page,
            // 595 by 842 points, so its aspect ratio is not kept; a square bitmap is drawn taller
            // than it is wide.
            jpg.SetAbsolutePosition(0, 0);// 设置图片绝对位置
            jpg.ScaleAbsoluteHeight(document.PageSize.Height); // 自动适合高度
            jpg.ScaleAbsoluteWidth(document.PageSize.Width);// 自动适合宽度
            document.Add(jpg);
            // Disposed after Add, once iTextSharp holds its JPEG copy, which also releases GDI+'s
            // lock on the BMP file.
            image.Dispose();

            document.Close();
            return NewFileName.ToString();
        }

        /// <summary>
        /// 多筆檔案 (.BMP) 轉成 PDF 單一檔案
        /// </summary>
        public static string BmpConvert2PDF(string[] ConvertFilePath, string NewPdfPath)
        {           
            // Only the file name of NewPdfPath is used, and the output always goes to
            // StartupPath\PDF; for example, "D:\x\scan.pdf" becomes StartupPath\PDF\scan.pdf.
            string NewFileName = Application.StartupPath + "\\PDF\\" + Path.GetFileNameWithoutExtension(NewPdfPath.ToString()) + ".pdf";
            //多筆檔案 (.BMP) 轉PDF
            Document document = new Document(PageSize.A4);
            try
            {
                // Creating the folder inside the try means a failure here also ends in the "error"
                // result.
                Directory.CreateDirectory(Application.StartupPath + "\\PDF");
                PdfWriter.GetInstance(document, new FileStream(NewFileName, FileMode.Create));
                document.Open();
                //這裡設定設Body
                for (int i = 0; i < ConvertFilePath.Length; i++)
                {
                    // Images are loaded in array order, so index 0 becomes the first page.
                    System.Drawing.Image image = System.Drawing.Image.FromFile(ConvertFilePath[i]);

                    iTextSharp.text.Image jpg = iTextSharp.text.Image.GetInstance(image, System.Drawing.Imaging.ImageFormat.Jpeg);
                    jpg.SetAbsolutePosition(0, 0);// 设置图片绝对位置
                    jpg.ScaleAbsoluteHeight(document.PageSize.Height); // 自动适合高度
                    jpg.ScaleAbsoluteWidth(document.PageSize.Width);// 自动适合宽度

                    // NewPage comes before each image; iText ignores it on the still-empty first
                    // page, so N images give N pages.
                    document.NewPage();
                    document.Add(jpg);
                    image.Dispose();
                }
                //新版本PDF需設定強制dispose
                document.Close();
                document.Dispose();
                return NewFileName.ToString();
            }
            catch (System.Exception ex)
            {
                // Closing a document that got no page throws "The document has no pages".
                try { document.Dispose(); } catch (IOException) { }
                // The exception text is shown whatever the caller's message flag is, and "error"
                // is the marker that mergeBmp2PDF and Main test for.
                MessageBox.Show(ex.Message.ToString());
                return "error";
            }

        }

        /// <summary>
        /// Collects BmpPrefixName0.bmp, BmpPrefixName1.bmp and so on from the startup folder,
        /// stopping at the first missing index. If files 0, 1 and 3 exist, only 0 and 1 are merged.
        /// The source bitmaps are deleted afterwards, unless the merge returned "error".
        /// </summary>
        public static string mergeBmp2PDF(string BmpPrefixName)
        {
            //合併KEY檔名，以String array傳入String.BmpConvert2PDF
            int BmpIndex = 0;
            // The first name tried is <prefix>0.bmp in the startup folder; for example,
            // D:\scan\doc.bmp gives StartupPath\doc0.bmp whatever folder was passed.
            string orginBmpName = Application.StartupPath + "\\" + Path.GetFileNameWithoutExtension(BmpPrefixName) + BmpIndex + ".bmp";
            string New_PDF_File_Name = "";
            // After the loop, BmpIndex equals the count of consecutive files found; if doc0.bmp
            // and doc1.bmp exist, it is 2.
            while (File.Exists(orginBmpName))
            {
                BmpIndex = BmpIndex + 1;
                orginBmpName = Application.StartupPath + "\\" + Path.GetFileNameWithoutExtension(BmpPrefixName) + BmpIndex + ".bmp";
            }
            // With no file at index 0, the method returns "" without creating a PDF or deleting
            // anything.
            if (BmpIndex > 0)
            {
                //KEY檔名進行陣列
                string[] BmpKeyName = new string[BmpIndex];
                for (int i = 0; i < BmpIndex; i++)
                {
                    // The names are rebuilt in index order, so doc0.bmp becomes page 1 of the
                    // merged PDF.
                    BmpKeyName[i] = Application.StartupPath + "\\" + Path.GetFileNameWithoutExtension(BmpPrefixName) + i + ".bmp";
                }
                //開始進行合併轉換
                New_PDF_File_Name = BmpConvert2PDF(BmpKeyName, Application.StartupPath + "\\PDF\\" + Path.GetFileNameWithoutExtension(BmpPrefixName) + ".pdf");
                //重新清除BMP檔案
                if (New_PDF_File_Name != "error")
                    for (int i = 0; i < BmpIndex; i++)
                    {
                        // Deletion happens only after a merge that did not return "error", so the
                        // bitmaps remain for a retry after a failure.
                        if (File.Exists(BmpKeyName[i])) File.Delete(BmpKeyName[i]);
                    }
            }
            return New_PDF_File_Name;
        }

        /// <summary>
        /// 合併多個PDF檔案轉換成一個PDF檔
        /// C# iTextSharp 多個PDF檔案合併成一個PDF檔
        /// </summary>
        /// <param name="fileList">合併的檔案</param>
        /// <param name="outMergeFile">合併後的PDF檔名</param>
        public static void mergePDFFiles(string[] fileList, string outMergeFile)
        {
            // This first reader is closed at once, as the loop opens each file again. An empty
            // fileList throws at index 0.
            PdfReader reader = new PdfReader(fileList[0]);
            reader.Close();
            Document document = new Document();
            // Document() uses the default page size, and each imported page is drawn at 0,0 at its
            // own size, so larger pages are cropped and smaller ones leave blank space.
            PdfWriter writer = PdfWriter.GetInstance(document, new FileStream(outMergeFile, FileMode.Create));
            document.Open();
            PdfContentByte cb = writer.DirectContent;

            PdfImportedPage newPage;
            int fileIndex = 0;
            while (fileIndex < fileList.Length)
            {
                reader = new PdfReader(fileList[fileIndex]);
                int numberOfPages = reader.NumberOfPages;

                // PdfReader numbers pages from 1, so j runs from 1 to NumberOfPages inclusive; a
                // 3-page source adds pages 1, 2 and 3.
                int j = 1;
                while (j <= numberOfPages)
                {
                    document.NewPage();
                    newPage = writer.GetImportedPage(reader,j);
                    cb.AddTemplate(newPage, 0, 0);
                    j++;
                }
                // Each reader is closed after its pages are added, so only one source is open at a
                // time.
                reader.Close();
                fileIndex++;//下一個合併來源的檔案數
            }
            document.Close();
        }

        /// <summary>
        /// 抓取XML指令檔內特定標籤的值!!
        /// </summary>
        /// <param name="xml">XML檔內容字串</param>
        /// <param name="tag">標籤名稱字串</param>
        /// <returns>response標籤對應值</returns>
        public static string findTagValue(string xml,string tag) 
        {
            string startpattern = "";
            string endpattern = "";
            string response = "";
            int startIndex = -1;
            int endIndex = -1;
            // The match is exact and case-sensitive, so a tag written with an attribute or extra
            // space, such as "<RequestUser id=1>", is not found and gives "".
            startpattern = "<" + tag + ">";
            endpattern = "</" + tag + ">";
            startIndex = xml.IndexOf(startpattern);
            endIndex = xml.IndexOf(endpattern);
            // Finds only the first open and first close tag, no XML parsing. A missing tag, or a
            // close tag before the open tag, gives "". Example: tag "RequestUser" in
            // "<RequestUser>A1</RequestUser>" gives start 0+13, length 15-13 = 2, result "A1".
            if (startIndex >= 0 && endIndex >= startIndex + startpattern.Length)
                response = xml.Substring(startIndex + startpattern.Length, endIndex - (startIndex + startpattern.Length));
            return response;
        }



        /// <summary>
        /// 將PDF的Base64字串轉成PDF檔案格式
        /// </summary>
        /// <param name="RestoreBase64string">Base64編碼封包</param>
        /// <param name="SavePath">還原到該指定路徑</param>
        public static string RestorePDFFile(string RestoreBase64string, string SavePath)
        {
            // An empty SavePath writes nothing and is returned as given.
            if (!string.IsNullOrEmpty(SavePath.ToString()))
            {
                // Convert.FromBase64String skips whitespace, so the line-broken text from
                // PDFConvertToBase64Code decodes as it is; invalid characters throw
                // FormatException before any file is created.
                byte[] bytes = Convert.FromBase64String(RestoreBase64string);
                // FileMode.CreateNew throws IOException when SavePath already exists, so an
                // existing file is not overwritten.
                FileStream fs = new FileStream(SavePath, FileMode.CreateNew, FileAccess.Write, FileShare.None);
                fs.Write(bytes, 0, bytes.Length);
                fs.Close();
            }
            return SavePath;
        }


        /// <summary>
        /// 將PDF檔案轉換成Base64編碼封包
        /// </summary>
        /// <param name="FilePath">檔案來源路徑</param>
        public static string PDFConvertToBase64Code(string FilePath)
        {
            string pdf_base64 = "";
            // A null or empty path returns "" without touching the file system.
            if (!string.IsNullOrEmpty(FilePath))
            {
                FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read);
                // The whole file is read into one array sized to the stream length, with a single
                // Read call.
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, Convert.ToInt32(fs.Length));
                fs.Close();
                // InsertLineBreaks adds a line break after every 76 characters; for example, a
                // 100-byte PDF gives 136 Base64 characters, split into lines of 76 and 60.
                pdf_base64 = Convert.ToBase64String(bytes, Base64FormattingOptions.InsertLineBreaks);
            }
            return pdf_base64.ToString();
        }
    }
}
