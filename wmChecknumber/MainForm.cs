using System;
using System.Windows.Forms;

namespace wmChecknumber
{
    /// <summary>
    /// The window a single running instance keeps open.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm(string[] args)
        {
            Text = "wmChecknumber";
        }
    }
}
