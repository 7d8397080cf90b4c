// Stand-in for iTextSharp 5 (itextsharp.dll), which no registry here serves. It holds only the
// members that Program.cs and TextToPdfConverter.cs call, and hands each one on to the served
// port iTextSharp.LGPLv2.Core, which does the PDF work.
extern alias Lgpl;

namespace iTextSharp.text
{
    using System;
    using System.IO;

    public class Rectangle
    {
        internal readonly Lgpl::iTextSharp.text.Rectangle Inner;

        internal Rectangle(Lgpl::iTextSharp.text.Rectangle inner)
        {
            Inner = inner;
        }

        public float Width { get { return Inner.Width; } }

        public float Height { get { return Inner.Height; } }
    }

    public static class PageSize
    {
        public static readonly Rectangle A4 = new Rectangle(Lgpl::iTextSharp.text.PageSize.A4);
    }

    public class BaseColor
    {
        public static readonly BaseColor BLACK = new BaseColor(0, 0, 0);

        internal readonly Lgpl::iTextSharp.text.BaseColor Inner;

        private BaseColor(int red, int green, int blue)
        {
            Inner = new Lgpl::iTextSharp.text.BaseColor(red, green, blue);
        }
    }

    public class Font
    {
        public const int NORMAL = Lgpl::iTextSharp.text.Font.NORMAL;

        internal readonly Lgpl::iTextSharp.text.Font Inner;

        public Font(pdf.BaseFont baseFont, float size, int style, BaseColor color)
        {
            Inner = new Lgpl::iTextSharp.text.Font(baseFont.Inner, size, style, color.Inner);
        }
    }

    public class Paragraph
    {
        internal readonly Lgpl::iTextSharp.text.Paragraph Inner;

        public Paragraph(string text)
        {
            Inner = new Lgpl::iTextSharp.text.Paragraph(text);
        }

        public Paragraph(float leading, string text, Font font)
        {
            Inner = new Lgpl::iTextSharp.text.Paragraph(leading, text, font.Inner);
        }

        /// <summary>Appends the text in the paragraph's own font.</summary>
        public bool Add(string text)
        {
            return Inner.Add(new Lgpl::iTextSharp.text.Chunk(text, Inner.Font));
        }
    }

    public class Image
    {
        internal readonly Lgpl::iTextSharp.text.Image Inner;

        private Image(Lgpl::iTextSharp.text.Image inner)
        {
            Inner = inner;
        }

        /// <summary>Encodes the bitmap in the given format and reads those bytes as a PDF image.</summary>
        public static Image GetInstance(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, format);
                return new Image(Lgpl::iTextSharp.text.Image.GetInstance(stream.ToArray()));
            }
        }

        public void SetAbsolutePosition(float absoluteX, float absoluteY)
        {
            Inner.SetAbsolutePosition(absoluteX, absoluteY);
        }

        public void ScaleAbsoluteHeight(float newHeight)
        {
            Inner.ScaleAbsoluteHeight(newHeight);
        }

        public void ScaleAbsoluteWidth(float newWidth)
        {
            Inner.ScaleAbsoluteWidth(newWidth);
        }
    }

    public class Document : IDisposable
    {
        internal readonly Lgpl::iTextSharp.text.Document Inner;

        public Document()
        {
            Inner = new Lgpl::iTextSharp.text.Document();
        }

        public Document(Rectangle pageSize)
        {
            Inner = new Lgpl::iTextSharp.text.Document(pageSize.Inner);
        }

        public Document(Rectangle pageSize, float marginLeft, float marginRight, float marginTop, float marginBottom)
        {
            Inner = new Lgpl::iTextSharp.text.Document(pageSize.Inner, marginLeft, marginRight, marginTop, marginBottom);
        }

        /// <summary>
        /// Each read wraps the inner page size anew, so two reads are not the same object, unlike
        /// iTextSharp, whose Document.PageSize returns the document's own Rectangle.
        /// </summary>
        public Rectangle PageSize { get { return new Rectangle(Inner.PageSize); } }

        public void Open()
        {
            Inner.Open();
        }

        public bool NewPage()
        {
            return Inner.NewPage();
        }

        public bool Add(Paragraph paragraph)
        {
            return Inner.Add(paragraph.Inner);
        }

        public bool Add(Image image)
        {
            return Inner.Add(image.Inner);
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }
}

namespace iTextSharp.text.pdf
{
    using System.IO;

    public class BaseFont
    {
        public const string IDENTITY_H = Lgpl::iTextSharp.text.pdf.BaseFont.IDENTITY_H;

        internal readonly Lgpl::iTextSharp.text.pdf.BaseFont Inner;

        private BaseFont(Lgpl::iTextSharp.text.pdf.BaseFont inner)
        {
            Inner = inner;
        }

        public static BaseFont CreateFont(string name, string encoding, bool embedded)
        {
            return new BaseFont(Lgpl::iTextSharp.text.pdf.BaseFont.CreateFont(name, encoding, embedded));
        }
    }

    public class PdfReader
    {
        internal readonly Lgpl::iTextSharp.text.pdf.PdfReader Inner;

        public PdfReader(string filename)
        {
            Inner = new Lgpl::iTextSharp.text.pdf.PdfReader(filename);
        }

        public int NumberOfPages { get { return Inner.NumberOfPages; } }

        public void Close()
        {
            Inner.Close();
        }
    }

    public class PdfImportedPage
    {
        internal readonly Lgpl::iTextSharp.text.pdf.PdfImportedPage Inner;

        internal PdfImportedPage(Lgpl::iTextSharp.text.pdf.PdfImportedPage inner)
        {
            Inner = inner;
        }
    }

    public class PdfContentByte
    {
        internal readonly Lgpl::iTextSharp.text.pdf.PdfContentByte Inner;

        internal PdfContentByte(Lgpl::iTextSharp.text.pdf.PdfContentByte inner)
        {
            Inner = inner;
        }

        public void AddTemplate(PdfImportedPage page, float x, float y)
        {
            Inner.AddTemplate(page.Inner, x, y);
        }
    }

    public class PdfWriter
    {
        internal readonly Lgpl::iTextSharp.text.pdf.PdfWriter Inner;

        private PdfWriter(Lgpl::iTextSharp.text.pdf.PdfWriter inner)
        {
            Inner = inner;
        }

        public static PdfWriter GetInstance(Document document, Stream os)
        {
            return new PdfWriter(Lgpl::iTextSharp.text.pdf.PdfWriter.GetInstance(document.Inner, os));
        }

        /// <summary>
        /// Each read makes a new wrapper around the one inner content byte, so repeated reads are
        /// not the same object, unlike iTextSharp, which returns the writer's single
        /// PdfContentByte.
        /// </summary>
        public PdfContentByte DirectContent { get { return new PdfContentByte(Inner.DirectContent); } }

        public PdfImportedPage GetImportedPage(PdfReader reader, int pageNumber)
        {
            return new PdfImportedPage(Inner.GetImportedPage(reader.Inner, pageNumber));
        }
    }
}
