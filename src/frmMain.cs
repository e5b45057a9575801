using System;
using System.Windows.Forms;

namespace QBInstallTool
{
    public partial class frmMain : Form
    {
        clsCleanInstall cleanInstall = new clsCleanInstall();

        public frmMain()
        {
            InitializeComponent();
            //Start with Pro/Premier, which fills the version list
            cboProduct.SelectedIndex = 0;
        }
        //Fill the version list with the values that SetAutoProdProPrem or SetAutoEnt give
        private void cboProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboVersion.Items.Clear();
            for (int year = 19; year >= 7; year--)
            {
                //Enterprise (19.0 down to 10.0, then 9, 8, 7)
                if (cboProduct.SelectedIndex == 1)
                {
                    cboVersion.Items.Add(year >= 10 ? year + ".0" : year.ToString());
                }
                //Pro and Premier (2019 down to 2007)
                else
                {
                    cboVersion.Items.Add((2000 + year).ToString());
                }
            }
            cboVersion.SelectedIndex = 0;
        }
        //Auto Detect the installed version
        private void btnAutoDetect_Click(object sender, EventArgs e)
        {
            cleanInstall.GetSetupVersion();
            if (cboProduct.SelectedIndex == 1)
            {
                cleanInstall.SetAutoEnt();
            }
            else
            {
                cleanInstall.SetAutoProdProPrem();
            }
            //Keeps the selection when ProdYear is not in the list (nothing installed)
            if (cboVersion.Items.Contains(cleanInstall.ProdYear))
            {
                cboVersion.SelectedItem = cleanInstall.ProdYear;
            }
        }
        //Clean Install
        private void btnCleanInstall_Click(object sender, EventArgs e)
        {
            //Folder names: "QuickBooks 2019" or "QuickBooks Enterprise Solutions 19.0"
            cleanInstall.Product = cboProduct.SelectedIndex == 1 ? " Enterprise Solutions" : "";
            cleanInstall.ProdYear = cboVersion.Text;
            cleanInstall.RunManualCleanInstall();
        }
    }
}
