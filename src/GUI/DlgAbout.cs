/*
 * About box: shows title, version, description and company of the assembly.
 */
using System.Reflection;
using System.Windows.Forms;

namespace NorroRo.GUI
{
    public partial class DlgAbout : Form
    {
        /// <summary>
        /// Fills the About box from application metadata once the designer has created the labels.
        /// </summary>
        public DlgAbout()
        {
            // Has to run first, because the labels assigned below are created here.
            InitializeComponent();

            // Used only for the description lookup; the other texts come from Application
            // properties.
            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = "About " + Application.ProductName;
            this.labelProductName.Text = Application.ProductName;
            this.labelVersion.Text = "Version " + Application.ProductVersion;
            this.labelCompanyName.Text = Application.CompanyName;

            // Passing false skips inherited attributes; without a description attribute, the label
            // keeps its designer text.
            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (attributes.Length > 0)
                this.labelDescription.Text = ((AssemblyDescriptionAttribute)attributes[0]).Description;
        }
    }
}
