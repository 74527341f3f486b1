using System;
using System.Data;
using System.Windows.Forms;

namespace FinanceTracker
{
    /// <summary>
    /// The main window: enters activities and lists them for the chosen month and year, all
    /// through one Budget.
    /// </summary>
    public partial class FinanceTracker : Form
    {
        private readonly Budget.Budget budget = new Budget.Budget();

        public FinanceTracker()
        {
            InitializeComponent();
            cmbCategory.Items.AddRange(budget.PopulateCategory());
            cmbOwner.Items.AddRange(budget.PopulateOwner());
            cmbSource.Items.AddRange(budget.PopulateSource());
            cmbYear.Items.Add("ALL");
            for (int year = DateTime.Today.Year; year > DateTime.Today.Year - 10; year--)
                cmbYear.Items.Add(year.ToString());
            cmbCategory.SelectedIndex = 0;
            cmbOwner.SelectedIndex = 0;
            cmbSource.SelectedIndex = 0;
            cmbYear.SelectedIndex = 0;
            cmbMonth.SelectedIndex = 0;
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmbSubCategory.Items.Clear();
            cmbSubCategory.Items.AddRange(budget.PopulateSubCategory(cmbCategory.Text));
            cmbSubCategory.SelectedIndex = 0;
        }

        private void txtAmount_Leave(object sender, EventArgs e)
        {
            txtAmount.Text = Budget.App.CurrencyFormat(txtAmount.Text);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The date part only: the salary cycle ends at midnight of its last day.
            budget.WriteActivity(budget.ReadActivity().Rows.Count, dtpDate.Value.Date.ToOADate(), txtActivity.Text, txtAmount.Text,
                cmbCategory.Text, cmbSubCategory.Text, cmbOwner.Text, cmbSource.Text);
            RefreshActivities(sender, e);
        }

        private void RefreshActivities(object sender, EventArgs e)
        {
            DataTable activities = budget.ReadActivity();
            dgvActivity.DataSource = budget.ReadPerMonth(activities, activities.Rows.Count, cmbYear.Text, cmbMonth.Text);
        }
    }
}
