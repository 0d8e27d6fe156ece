// Stand-in for the Word-document library shipped as SELLERIX.Word (not available here): only the
// members EvdaNia.ExportLog calls, plus SaveToFile. The .docx is written by the DocumentFormat.OpenXml
// package: HTML goes in as an altChunk (Word imports it on opening), pictures as inline drawings.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace SELLERIX.Word
{
    public enum HorizontalAlignment { Left, Center }

    public enum BreakType { LineBreak, PageBreak }

    public class WordDocument
    {
        private readonly List<Section> sections = new List<Section>();

        public Section AddSection()
        {
            Section section = new Section();
            sections.Add(section);
            return section;
        }

        public void SaveToFile(string fileName)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                W.Body body = new W.Body();
                main.Document = new W.Document(body);
                uint drawingId = 1;
                int chunkId = 1;
                PageSetup page = sections.Count > 0 ? sections[0].PageSetup : new PageSetup();
                foreach (Section section in sections)
                    foreach (Paragraph paragraph in section.Paragraphs)
                        foreach (object item in paragraph.Items)
                        {
                            if (item is string html)
                            {
                                string id = "htmlChunk" + chunkId++;
                                AlternativeFormatImportPart part = main.AddAlternativeFormatImportPart(AlternativeFormatImportPartType.Html, id);
                                using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<html><body>" + html + "</body></html>")))
                                    part.FeedData(ms);
                                body.Append(new W.AltChunk { Id = id });
                            }
                            else if (item is Picture picture)
                                body.Append(NewParagraph(paragraph, new W.Run(PictureDrawing(main, picture, drawingId++))));
                            else if ((BreakType)item == BreakType.PageBreak)
                                body.Append(NewParagraph(paragraph, new W.Run(new W.Break { Type = W.BreakValues.Page })));
                            else
                                body.Append(NewParagraph(paragraph, new W.Run(new W.Break())));
                        }
                body.Append(new W.SectionProperties(
                    new W.PageSize { Width = (UInt32Value)(uint)(page.PageSize.Width * 20), Height = (UInt32Value)(uint)(page.PageSize.Height * 20) },
                    new W.PageMargin { Left = (UInt32Value)(uint)(page.Margins.Left * 20), Right = (UInt32Value)(uint)(page.Margins.Right * 20), Top = (int)(page.Margins.Top * 20), Bottom = (int)(page.Margins.Bottom * 20) }));
                main.Document.Save();
            }
        }

        private static W.Paragraph NewParagraph(Paragraph paragraph, W.Run run)
        {
            W.JustificationValues justify = paragraph.ParagraphFormat.HorizontalAlignment == HorizontalAlignment.Center ? W.JustificationValues.Center : W.JustificationValues.Left;
            return new W.Paragraph(new W.ParagraphProperties(new W.Justification { Val = justify }), run);
        }

        private static W.Drawing PictureDrawing(MainDocumentPart main, Picture picture, uint id)
        {
            ImagePart imagePart = main.AddImagePart(picture.PartType);
            using (MemoryStream ms = new MemoryStream(picture.Bytes))
                imagePart.FeedData(ms);
            long cx = (long)(picture.Width * 12700), cy = (long)(picture.Height * 12700);   // points to EMU
            string name = "Picture " + id;
            return new W.Drawing(new DW.Inline(
                new DW.Extent { Cx = cx, Cy = cy },
                new DW.DocProperties { Id = id, Name = name },
                new A.Graphic(new A.GraphicData(
                    new PIC.Picture(
                        new PIC.NonVisualPictureProperties(new PIC.NonVisualDrawingProperties { Id = id, Name = name }, new PIC.NonVisualPictureDrawingProperties()),
                        new PIC.BlipFill(new A.Blip { Embed = main.GetIdOfPart(imagePart) }, new A.Stretch(new A.FillRectangle())),
                        new PIC.ShapeProperties(new A.Transform2D(new A.Offset { X = 0, Y = 0 }, new A.Extents { Cx = cx, Cy = cy }),
                            new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
            { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
        }
    }

    public class Section
    {
        internal readonly List<Paragraph> Paragraphs = new List<Paragraph>();
        public PageSetup PageSetup { get; } = new PageSetup();

        public Paragraph AddParagraph()
        {
            Paragraph paragraph = new Paragraph();
            Paragraphs.Add(paragraph);
            return paragraph;
        }
    }

    /// <summary>Sizes in points; A4 with 72 pt margins.</summary>
    public class PageSetup
    {
        public SizeF PageSize { get; } = new SizeF(595.3f, 841.9f);
        public Margins Margins { get; } = new Margins();
    }

    public class Margins
    {
        public float Left { get; set; } = 72f;
        public float Right { get; set; } = 72f;
        public float Top { get; set; } = 72f;
        public float Bottom { get; set; } = 72f;
    }

    public class ParagraphFormat
    {
        public HorizontalAlignment HorizontalAlignment { get; set; }
    }

    public class Paragraph
    {
        internal readonly List<object> Items = new List<object>();
        public ParagraphFormat ParagraphFormat { get; } = new ParagraphFormat();

        public void AppendHTML(string html)
        {
            Items.Add(html);
        }

        public void AppendBreak(BreakType type)
        {
            Items.Add(type);
        }

        /// <summary>The picture starts at its natural size in points (pixels at the image's resolution).</summary>
        public Picture AppendPicture(byte[] imageBytes)
        {
            using (Image image = Image.FromStream(new MemoryStream(imageBytes)))
            {
                Picture picture = new Picture
                {
                    Bytes = imageBytes,
                    Width = image.Width * 72f / (image.HorizontalResolution > 0 ? image.HorizontalResolution : 96f),
                    Height = image.Height * 72f / (image.VerticalResolution > 0 ? image.VerticalResolution : 96f),
                    PartType = image.RawFormat.Equals(ImageFormat.Jpeg) ? ImagePartType.Jpeg : image.RawFormat.Equals(ImageFormat.Bmp) ? ImagePartType.Bmp
                        : image.RawFormat.Equals(ImageFormat.Gif) ? ImagePartType.Gif : ImagePartType.Png,
                };
                Items.Add(picture);
                return picture;
            }
        }
    }

    public class Picture
    {
        internal byte[] Bytes;
        internal PartTypeInfo PartType;
        public float Width { get; set; }
        public float Height { get; set; }
    }
}
