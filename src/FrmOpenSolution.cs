/*
 * Shows the saved solutions from SolutionDAL by name and, on double-click, raises SelectSolution
 * with the chosen ID and name, then closes.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevelopHelper.DAL;
using DevelopHelper.Model;

namespace DevelopHelper
{
    public partial class FrmOpenSolution : Form
    {
        SolutionDAL solutionDal = SolutionDAL.Singleton;

        public FrmOpenSolution()
        {
            InitializeComponent();
            InitData();
        }

        private void InitData()
        {
            DataTable dt = solutionDal.Select().Tables[0];
            lsbSolution.DataSource = dt;
            lsbSolution.DisplayMember = "Name";
            lsbSolution.ValueMember = "ID";
        }

       
        /// <summary>
        /// Starts with an empty handler so raising it never meets a null delegate. The solution
        /// travels as the sender argument with null EventArgs.
        /// </summary>
        public event EventHandler SelectSolution = (e, arg) =>
        {
        };

        private void lsbSolution_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (lsbSolution.SelectedIndex > -1)
            {
                SolutionEntity solution = new SolutionEntity();
                solution.ID =int.Parse( lsbSolution.SelectedValue.ToString());
                solution.Name = lsbSolution.Text;
                SelectSolution(solution, null);
                Close();
            }
        }
    }
}
