/*
 * The program's window: its button writes the generated script into the text box.
 */
using System;
using System.Windows.Forms;
using SiliverlightJavascriptIntelli;

namespace JavascriptIntelliSenseRemover
{
    public partial class Generate : Form
    {
        public Generate()
        {
            InitializeComponent();
        }

        private void generateButton_Click(object sender, EventArgs e)
        {
            javascriptTextBox.Text = SilverlightJavascriptIntellisenseGenrator.GetJavascript();
        }
    }
}
