/*
 * Connects the form's controls to one Budget. The constructor fills the pick lists from it. The
 * Add button saves one activity. Changing the month, year or report, or adding an activity, runs
 * RefreshActivities. Each refresh reads the activity table once and gives that table and its row
 * count to the list, the report and both balance labels.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace FinanceTracker
{
    /// <summary>
    /// The main window: enters activities, lists them and shows the chosen report for the chosen
    /// month and year, with the HE and SHE balances, all through one Budget.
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
            // Lists the current year and the nine before it, newest first; in 2026 the items run
            // ALL, then 2026 down to 2017.
            for (int year = DateTime.Today.Year; year > DateTime.Today.Year - 10; year--)
                cmbYear.Items.Add(year.ToString());
            // This raises cmbCategory_SelectedIndexChanged, which fills the subcategories, so
            // PopulateCategory must return at least one item or index 0 is out of range.
            cmbCategory.SelectedIndex = 0;
            cmbOwner.SelectedIndex = 0;
            cmbSource.SelectedIndex = 0;
            // Each of these last three assignments raises RefreshActivities. Only the final call
            // sees year, month and report all chosen.
            cmbYear.SelectedIndex = 0;
            cmbMonth.SelectedIndex = 0;
            cmbReport.SelectedIndex = 0;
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
            try
            {
                // The current row count is passed as the serial; the tests expect the saved serial
                // to be one more, so an empty list starts at 1.
                budget.WriteActivity(budget.ReadActivity().Rows.Count, dtpDate.Value.Date.ToOADate(), txtActivity.Text, txtAmount.Text,
                    cmbCategory.Text, cmbSubCategory.Text, cmbOwner.Text, cmbSource.Text);
            }
            catch (Exception ex)
            {
                // A refused entry, such as an amount that fails to parse, is shown here and not
                // saved; the refresh below still runs.
                MessageBox.Show(ex.Message, "Not saved");
            }
            RefreshActivities(sender, e);
        }

        private void RefreshActivities(object sender, EventArgs e)
        {
            DataTable activities = budget.ReadActivity();
            int rows = activities.Rows.Count;
            // ReadPerMonth takes year before month, while FetchReport and the report methods take
            // month before year.
            dgvActivity.DataSource = budget.ReadPerMonth(activities, rows, cmbYear.Text, cmbMonth.Text);
            dgvReport.DataSource = FetchReport(activities, rows, cmbMonth.Text, cmbYear.Text);
            // Both balances cover every row, whatever month and year are chosen.
            lblHe.Text = "HE: " + Budget.Util.CurrencyFormat(budget.FetchHeSummary(activities, rows));
            lblShe.Text = "SHE: " + Budget.Util.CurrencyFormat(budget.FetchSheSummary(activities, rows));
        }

        private DataTable FetchReport(DataTable activities, int rows, string month, string year)
        {
            // Cases must match the designer's cmbReport items exactly. ACCOUNT SUMMARY, and any
            // unmatched text, falls to the default, which ignores month and year.
            switch (cmbReport.Text)
            {
                case "MONTHLY SALARY": return budget.FetchMonthlySalary(activities, rows, month, year);
                case "MONTHLY SUMMARY": return budget.FetchMonthlySummary(activities, rows, month, year);
                case "EXPENSE SUMMARY": return budget.FetchExpenseSummary(activities, rows, month, year);
                case "HOME EXPENSES": return budget.FetcHomeExpenses(activities, rows, month, year);
                case "TRANSPORTATION EXPENSES": return budget.FetcTransportationExpenses(activities, rows, month, year);
                case "INVESTMENT": return budget.FetcHInvestment(activities, rows, month, year);
                case "PERSONAL EXPENSES": return budget.FetcPersonalExpenses(activities, rows, month, year);
                case "FOOD EXPENSES": return budget.FetcFoodExpenses(activities, rows, month, year);
                case "MISC EXPENSES": return budget.FetcMiscExpenses(activities, rows, month, year);
                case "RALVIRIO EXPENSES": return budget.FetcRalvirioExpenses(activities, rows, month, year);
                default: return budget.FetcAccountSummary(activities, rows);
            }
        }
    }
}
