/*
 * HtmlTextWriter variant that never writes indentation tabs and keeps its own NewLine value, empty
 * until set, instead of passing it to the base.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
    using System.Web.UI;	
    using System.IO;

    public class HtmlTextWriterEx : HtmlTextWriter {
        string newLine = "";

        public HtmlTextWriterEx(TextWriter writer): base(writer) {
        }
        public HtmlTextWriterEx(TextWriter writer, string tabString): base(writer, tabString) {
        }
        public override string NewLine {
            get { return newLine; }
            set { newLine = value; }
        }
        /// <summary>
        /// Left empty, so Indent has no visible effect.
        /// </summary>
        protected override void OutputTabs() {
        }
    }
}
