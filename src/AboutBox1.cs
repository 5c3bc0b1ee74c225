using System;
using System.Reflection;
using System.Windows.Forms;

namespace SqlCeEditor
{
    partial class AboutBox1 : Form
    {
        /// <summary>
        /// Shows the program's name, version and copyright, read from the assembly.
        /// </summary>
        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The assembly must carry an AssemblyProductAttribute, since GetCustomAttribute gives
            // null when it is missing.
            labelProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = "Version " + assembly.GetName().Version;
            labelCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
            // Must follow the product label's assignment, because the title is built from that
            // label's text.
            this.Text = "About " + labelProductName.Text;
        }
    }
}
