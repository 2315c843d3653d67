using System;
using System.Reflection;
using System.Windows.Forms;

namespace XRV
{
    /// <summary>
    /// Help → About. Product, version and company come from the assembly attributes in
    /// AssemblyInfo.cs. The form is shown modeless and OK only hides it, so it can be shown again.
    /// </summary>
    public partial class AboutBox1 : Form
    {
        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            string product = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            // AssemblyProduct is empty in AssemblyInfo.cs, so the title names the product then.
            if (product == "")
                product = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute))).Title;

            this.Text = "About " + product;
            lbl_Product.Text = product;
            lbl_Version.Text = "Version " + assembly.GetName().Version.ToString();
            lbl_Company.Text = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute))).Company;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
