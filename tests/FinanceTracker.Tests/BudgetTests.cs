/*
 * Runs Budget end to end through its data files. Each test works on copies of the three shipped
 * files in its own temporary folder, adds entries with Add and checks what ReadActivity,
 * ReadPerMonth and the report methods return. AddLedger builds one fixed ledger that most report
 * tests derive their figures from. The constructor changes the process-wide current directory, so
 * parallel runs are turned off.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FinanceTracker.Tests
{
    /// <summary>
    /// Each test runs in a new folder holding the shipped data files, as the program runs beside
    /// its exe; Budget opens them by relative name.
    /// </summary>
    public class BudgetTests
    {
        private readonly Budget.Budget budget = new Budget.Budget();

        public BudgetTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            foreach (string file in new[] { "template.txt", "default.txt", "finance.JSON" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(folder, file));
            // The current directory is shared by the whole process, which is why the assembly
            // attribute above disables parallel tests.
            Directory.SetCurrentDirectory(folder);
        }

        /// <summary>
        /// The serial comes from the current row count, as on the form. The source defaults to
        /// empty for entries that need none.
        /// </summary>
        private void Add(string date, string amount, string category, string subcategory, string owner, string source = "")
        {
            budget.WriteActivity(budget.ReadActivity().Rows.Count, DateTime.Parse(date, CultureInfo.InvariantCulture).ToOADate(),
                "entry", amount, category, subcategory, owner, source);
        }

        [Fact]
        public void EnteredActivityIsSavedAndReadBack()
        {
            // The first category in the shipped template must list exactly MONTHLY SALARY and
            // OTHER.
            Assert.Equal(new[] { "MONTHLY SALARY", "OTHER" }, budget.PopulateSubCategory(budget.PopulateCategory()[0]));

            Add("2026-03-10", Budget.App.CurrencyFormat("1250.5"), "HOME", "RENT", "HE", "HE_DEBIT_CARD");
            Add("2026-03-11", "99", "FOOD", "SNACKS", "SHE");

            // A new Budget reads the row back, so the check covers what reached the file: serial
            // 1, the date as DateTime text and the amount with two decimals.
            var row = new Budget.Budget().ReadActivity().Rows[0].ItemArray;
            Assert.Equal(new object[] { "1", new DateTime(2026, 3, 10).ToString(), "entry", "1250.50", "HOME", "RENT", "HE", "HE_DEBIT_CARD" }, row);
            Assert.Equal("2", budget.ReadActivity().Rows[1][0]);

            // A line may hold more fields than the file has lines.
            File.WriteAllText("template.txt", "FOOD:GROCERIES:RESTAURANT\nMISC:GIFTS");
            // Categories are the first colon-separated field of each line; that line's remaining
            // fields are its subcategories.
            Assert.Equal(new[] { "FOOD", "MISC" }, budget.PopulateCategory());
            Assert.Equal(new[] { "GROCERIES", "RESTAURANT" }, budget.PopulateSubCategory("FOOD"));
        }

        [Fact]
        public void AmountThatDoesNotParseIsNotSaved()
        {
            // An empty string, a formatted non-number and text with a unit all throw
            // FormatException.
            Assert.Throws<FormatException>(() => Add("2026-03-10", "", "HOME", "RENT", "HE"));
            Assert.Throws<FormatException>(() => Add("2026-03-10", Budget.App.CurrencyFormat("abc"), "HOME", "RENT", "HE"));
            Assert.Throws<FormatException>(() => Add("2026-03-10", "12 USD", "HOME", "RENT", "HE"));

            // None of the three is saved, and the failures leave a log.txt in the test folder.
            Assert.Equal(0, budget.ReadActivity().Rows.Count);
            Assert.True(File.Exists("log.txt"));
        }

        [Fact]
        public void ListFollowsTheSalaryCycle()
        {
            // Feb 29 2024 is the last weekday of February, March 29 the last of March.
            Add("2024-02-28", "1", "FOOD", "SNACKS", "HE");
            Add("2024-02-29", "2", "FOOD", "SNACKS", "HE");
            Add("2024-03-28", "3", "FOOD", "SNACKS", "HE");
            Add("2024-03-29", "4", "FOOD", "SNACKS", "HE");
            var table = budget.ReadActivity();

            string[] Serials(string year, string month)
            {
                var list = budget.ReadPerMonth(table, table.Rows.Count, year, month);
                return Array.ConvertAll(list.Select(), r => r[0].ToString());
            }
            // Feb 28 falls before February's last weekday and stays in FEBRUARY. Feb 29 through
            // Mar 28 form MARCH. Mar 29, the last weekday of March, opens APRIL.
            Assert.Equal(new[] { "1" }, Serials("2024", "FEBRUARY"));
            Assert.Equal(new[] { "2", "3" }, Serials("2024", "MARCH"));
            Assert.Equal(new[] { "4" }, Serials("2024", "APRIL"));
            Assert.Empty(Serials("2025", "MARCH"));
            // With year ALL the month is ignored. Month ALL with 2024 spans the whole year, so
            // each of these returns all four rows.
            Assert.Equal(4, Serials("ALL", "ALL").Length);
            Assert.Equal(4, Serials("ALL", "MARCH").Length);
            Assert.Equal(4, Serials("2024", "ALL").Length);
        }

        /// <summary>
        /// March 2026's cycle runs from Feb 27 to Mar 30; the April entry is outside it. Two
        /// accounts of the shipped default.txt get an opening amount.
        /// </summary>
        private DataTable AddLedger()
        {
            // Accounts are stored as name:amount. If a replaced text is absent, Replace changes
            // nothing and the opening balance stays 0.
            File.WriteAllText("default.txt", File.ReadAllText("default.txt")
                .Replace("HE SBI PPF ACCOUNT:0", "HE SBI PPF ACCOUNT:1000").Replace("SHE NPS ACCOUNT:0", "SHE NPS ACCOUNT:250"));
            Add("2026-03-10", "50000", "CREDIT", "MONTHLY SALARY", "HE");
            Add("2026-03-10", "40000", "CREDIT", "MONTHLY SALARY", "SHE");
            Add("2026-03-10", "1000", "CREDIT", "OTHER", "SHE");
            Add("2026-03-10", "15000", "HOME", "RENT", "HE", "HE_DEBIT_CARD");
            Add("2026-03-10", "2000", "FOOD", "GROCERIES", "SHE", "SHE_DEBIT_CARD");
            Add("2026-03-10", "5000", "INVESTMENT", "PPF", "HE", "HE_DEBIT_CARD");
            Add("2026-03-10", "3000", "MISC", "CASH IN", "HE", "HE_DEBIT_CARD");
            Add("2026-03-10", "500", "TRANSPORTATION", "FUEL", "SHE", "CREDIT_CARD");
            Add("2026-03-10", "700", "PERSONAL", "HEALTH", "HE", "HE_CASH");
            Add("2026-03-10", "800", "RALVIRIO", "FEES", "SHE", "SHE_CASH");
            Add("2026-04-10", "100", "FOOD", "SNACKS", "HE", "HE_CASH");
            return budget.ReadActivity();
        }

        private static string Money(double amount) => Budget.Util.CurrencyFormat(amount);

        private static string[] Row(DataTable table, int index) => Array.ConvertAll(table.Rows[index].ItemArray, c => c.ToString());

        [Fact]
        public void MonthlySalaryListsSalariesAndFoldsOtherCredits()
        {
            var ledger = AddLedger();
            var report = budget.FetchMonthlySalary(ledger, ledger.Rows.Count, "MARCH", "2026");

            // Salaries keep their dates. A credit of another subcategory folds into MISC CREDIT
            // with a blank date. The total row holds 50000 + 40000 + 1000 = 91000.
            Assert.Equal(new[] { "HE SALARY", new DateTime(2026, 3, 10).ToString(), Money(50000) }, Row(report, 0));
            Assert.Equal(new[] { "SHE SALARY", new DateTime(2026, 3, 10).ToString(), Money(40000) }, Row(report, 1));
            Assert.Equal(new[] { "MISC CREDIT", " ", Money(1000) }, Row(report, 2));
            Assert.Equal(new[] { "Total Salary", " ", Money(91000) }, Row(report, 4));
            // The April cycle holds no credit, so its MISC CREDIT is 0.
            Assert.Equal(Money(0), Row(budget.FetchMonthlySalary(ledger, ledger.Rows.Count, "APRIL", "2026"), 2)[2]);
        }

        [Fact]
        public void MonthlySummaryKeepsInvestmentOutOfSpending()
        {
            var ledger = AddLedger();
            var report = budget.FetchMonthlySummary(ledger, ledger.Rows.Count, "MARCH", "2026");

            // SHE earns 40000 + 1000. HE spends 15000 + 3000 + 700 = 18700, with the 5000 PPF kept
            // in its own row, and SHE spends 2000 + 500 + 800 = 3300.
            Assert.Equal(new[] { "EARNINGS", Money(50000), Money(41000), Money(91000) }, Row(report, 0));
            Assert.Equal(new[] { "SPENDINGS", Money(18700), Money(3300), Money(22000) }, Row(report, 1));
            Assert.Equal(new[] { "INVESTMENT", Money(5000), Money(0), Money(5000) }, Row(report, 2));
            // Over all months, HE spending also includes the April 100, giving 18800.
            Assert.Equal(Money(18800), Row(budget.FetchMonthlySummary(ledger, ledger.Rows.Count, "ALL", "ALL"), 1)[1]);
        }

        [Fact]
        public void ExpenseSummaryTotalsEachCategoryButCredit()
        {
            var ledger = AddLedger();
            var report = budget.FetchExpenseSummary(ledger, ledger.Rows.Count, "MARCH", "2026");

            // There is one row per category except CREDIT, in template order; unlike the monthly
            // summary, INVESTMENT is included.
            Assert.Equal(new[] { "HOME AMOUNT", "TRANSPORTATION AMOUNT", "INVESTMENT AMOUNT", "PERSONAL AMOUNT", "FOOD AMOUNT", "MISC AMOUNT", "RALVIRIO AMOUNT" },
                Array.ConvertAll(report.Select(), r => r[0].ToString()));
            Assert.Equal(new[] { Money(15000), Money(500), Money(5000), Money(700), Money(2000), Money(3000), Money(800) },
                Array.ConvertAll(report.Select(), r => r[1].ToString()));
        }

        [Fact]
        public void ExpenseDetailOfEachCategoryTotalsItsSubcategories()
        {
            var ledger = AddLedger();
            int rows = ledger.Rows.Count;

            Assert.Equal(new[] { "RENT", Money(15000) }, Row(budget.FetcHomeExpenses(ledger, rows, "MARCH", "2026"), 0));
            Assert.Equal(new[] { "FUEL", Money(500) }, Row(budget.FetcTransportationExpenses(ledger, rows, "MARCH", "2026"), 0));
            // Row indexes follow the template's subcategory order: PPF is third under INVESTMENT,
            // HEALTH second under PERSONAL.
            Assert.Equal(new[] { "PPF", Money(5000) }, Row(budget.FetcHInvestment(ledger, rows, "MARCH", "2026"), 2));
            Assert.Equal(new[] { "HEALTH", Money(700) }, Row(budget.FetcPersonalExpenses(ledger, rows, "MARCH", "2026"), 1));
            Assert.Equal(new[] { "GROCERIES", Money(2000) }, Row(budget.FetcFoodExpenses(ledger, rows, "MARCH", "2026"), 0));
            Assert.Equal(new[] { "CASH IN", Money(3000) }, Row(budget.FetcMiscExpenses(ledger, rows, "MARCH", "2026"), 0));
            Assert.Equal(new[] { "FEES", Money(800) }, Row(budget.FetcRalvirioExpenses(ledger, rows, "MARCH", "2026"), 0));
            var food = budget.FetcFoodExpenses(ledger, rows, "ALL", "ALL");
            // Over all months every FOOD subcategory is listed, and SNACKS holds only the April
            // 100.
            Assert.Equal(new[] { "GROCERIES", "RESTAURANT", "SNACKS" }, Array.ConvertAll(food.Select(), r => r[0].ToString()));
            Assert.Equal(new[] { "SNACKS", Money(100) }, Row(food, 2));
        }

        [Fact]
        public void AccountSummaryMovesBalancesBySourceAndCashIn()
        {
            var ledger = AddLedger();
            var report = budget.FetcAccountSummary(ledger, ledger.Rows.Count);
            string Cash(string description) => report.Select("Description = '" + description + "'")[0][1].ToString();

            // Salary without a source lands in the owner's ICICI savings. Debit card rent, the PPF
            // payment and the cash in draw on it: 50000 - 23000 = 27000.
            Assert.Equal(Money(50000 - 15000 - 5000 - 3000), Cash("HE ICICI SAVINGS"));
            // The PPF payment does not reach this account, which keeps its opening 1000.
            Assert.Equal(Money(1000), Cash("HE SBI PPF ACCOUNT"));
            // Cash in moves 3000 into HE CASH, which then pays 700 and the April 100.
            Assert.Equal(Money(3000 - 700 - 100), Cash("HE CASH"));
            Assert.Equal(Money(40000 + 1000 - 2000), Cash("SHE ICICI SAVINGS"));
            Assert.Equal(Money(-800), Cash("SHE CASH"));
            Assert.Equal(Money(-500), Cash("SHE CREDIT CARD"));
            Assert.Equal(Money(250), Cash("SHE NPS ACCOUNT"));
            // 27000 + 1000 + 2200 + 39000 - 800 - 500 + 250 = 68150.
            Assert.Equal(Money(68150), Cash("TOTAL SUMARY"));
        }

        [Fact]
        public void HeAndSheSummariesNetCreditsAgainstSpending()
        {
            var ledger = AddLedger();

            // Each summary is opening balance plus all credits minus all spending, with investment
            // not subtracted: 32200 for HE, and 250 + 41000 - 3300 = 37950 for SHE.
            Assert.Equal(1000 + 50000 - 18800, budget.FetchHeSummary(ledger, ledger.Rows.Count));
            Assert.Equal(250 + 41000 - 3300, budget.FetchSheSummary(ledger, ledger.Rows.Count));
        }
    }
}
