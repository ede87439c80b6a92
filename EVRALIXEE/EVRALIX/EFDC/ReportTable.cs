using System;
using System.IO;

namespace EVRALIX.EFDC
{
    /// <summary>
    /// Provides routines to quickly generate rich text documents with report footers
    /// </summary>
    public class ReportTable
    {
        private StringWriter writer;
        private string Caption;
        private bool IsSeparated { get; set; }

        /// <summary>
        /// Gets HTML formatted string cotent including report footer
        /// </summary>
        public string Content
        {
            get
            {
                // Each read appends the footer to the writer, captures the result and then removes
                // the footer again, so repeated reads return a single footer.
                int length = writer.GetStringBuilder().Length;
                WriteReportFooter();
                string content = writer.ToString();
                writer.GetStringBuilder().Length = length;
                return content;
            }
        }

        /// <summary>
        /// Gets HTML formatted string content wthout report footer
        /// </summary>
        public string ContentWithoutFooterLogo
        {
            get
            {
                // Each read closes the content area again, and nothing is written after it, so the
                // page is left without a footer or closing body and html tags.
                WriteReportFooterNoLogo();
                return writer.ToString();
            }
        }


        /// <summary>
        /// Creates a new instance of <see cref="ReportTable"/>
        /// </summary>
        /// <param name="title"></param>
        /// <param name="isSeparated"></param>
        public ReportTable(string title, bool isSeparated = true)
        {
            Caption = title;
            IsSeparated = isSeparated;
            writer = new StringWriter();
            // The header is written at construction, so all later rows land inside the page body
            // or after the caption.
            WriteReportHeader();
        }

        /// <summary>
        /// Creates a report header and injects the data into the string writer defining the report style
        /// </summary>
        public void WriteReportHeader()
        {
            // A separated table is a full HTML page. Otherwise only the caption is written as a
            // category heading, so the output can be embedded in another report.
            if (IsSeparated)
            {
                //header
                string logoFile = AppDomain.CurrentDomain.BaseDirectory;
                writer.WriteLine("<!DOCTYPE html>");
                writer.WriteLine("<html><head>");
                writer.WriteLine("	<title>{0}</title></head><body>", Caption);
                writer.WriteLine("	<div class=\"header-wrapper\">");
                // Only the exact caption "Report Summary" gets the full logo. Every other title,
                // including one that differs only in case, gets the short logo.
                if (Caption == "Report Summary")
                {
                    writer.WriteLine("<img src=\"{0}Assets/evralixLogoFull.png\" class=\"headerLogo\" alt=\"EVRALIX\">", logoFile);
                }
                else
                {
                    writer.WriteLine("<img src=\"{0}Assets/evralixLogo.png\" class=\"headerLogo\" alt=\"EVRALIX\">", logoFile);
                }
                writer.WriteLine("		</div>");

                //content
                writer.WriteLine("	<main>");
                // The caption is inserted without HTML encoding, so markup characters in a title
                // are rendered as HTML.
                writer.WriteLine("				<br /><center><span><strong>{0}</strong></span></center>", Caption);
                writer.WriteLine("		<div id=\"wrap\">");
                writer.WriteLine("			<div id=\"headerTable\">");
            }
            else
            {
                //write out caption
                WriteTableCategoryRow(Caption);
            }
        }

        public void WriteTableRow(string caption, string value, bool bold = false)
        {
            writer.WriteLine("<div class=\"table-infoRow\"><span class=\"reportSummaryLabel\">{0}</span><span class=\"reportSummaryData\">{2}{1}{3}</span></div>", new object[] { caption, value, bold ? "<b>" : "", bold ? "</b>" : "" });
        }

        public void WriteTableCategoryRow(string caption)
        {
            writer.WriteLine("<p class=\"table-infoRow-category\">{0}</p>", caption);
        }

        public void Append(string data)
        {
            // The data is written as is, without a trailing newline or encoding, so the caller
            // supplies finished HTML.
            writer.Write(data);
        }

        public void InsertSubTable(string table)
        {
            // The sub-table is wrapped in a cell that spans two columns, so it belongs inside an
            // enclosing table row.
            writer.WriteLine("<td colspan=\"2\"><table cellspacing=\"0\">{0}</table></td>", table);
        }

        public void WriteReportFooter()
        {
            // Non-separated tables never open page tags, so they get no closing markup here
            // either.
            if (IsSeparated)
            {
                writer.WriteLine("		</div>");
                writer.WriteLine("	</main>");
                writer.WriteLine("	<footer>");

                //footer logo and total date and time
                string logo = AppDomain.CurrentDomain.BaseDirectory;
                writer.WriteLine("	<div id = \"footerLogoWrap\">");
                writer.WriteLine("	<img src = \"{0}Assets/evralixLogo.png\" class=\"footerLogo\">", logo);
                writer.WriteLine("	<br />");
                // The footer shows the release version and the local time at the moment the footer
                // is written.
                writer.WriteLine("	<span>{0}</span>", Report.ProdRelease);
                writer.WriteLine("	</div > ");
                writer.WriteLine("	<div id = \"footerLogoWrap\">");

                //footer                
                writer.WriteLine("				<span>{0}</span>", DateTime.Now);
                writer.WriteLine("	</div > ");
                writer.WriteLine("			</div>");
                writer.WriteLine("		</div>");
                writer.WriteLine("	</footer>");
                //page end
                writer.WriteLine("</body></html>");
            }
        }

        public void WriteReportFooterNoLogo()
        {
            if (IsSeparated)
            {
                writer.WriteLine("		</div>");
                writer.WriteLine("	</main>");
            }
        }
    }
}
