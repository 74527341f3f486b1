using System;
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
            Directory.SetCurrentDirectory(folder);
        }

        private void Add(string date, string amount, string category, string subcategory, string owner, string source = "")
        {
            budget.WriteActivity(budget.ReadActivity().Rows.Count, DateTime.Parse(date, CultureInfo.InvariantCulture).ToOADate(),
                "entry", amount, category, subcategory, owner, source);
        }

        [Fact]
        public void EnteredActivityIsSavedAndReadBack()
        {
            Assert.Equal(new[] { "MONTHLY SALARY", "OTHER" }, budget.PopulateSubCategory(budget.PopulateCategory()[0]));

            Add("2026-03-10", Budget.App.CurrencyFormat("1250.5"), "HOME", "RENT", "HE", "HE_DEBIT_CARD");
            Add("2026-03-11", "99", "FOOD", "SNACKS", "SHE");

            var row = new Budget.Budget().ReadActivity().Rows[0].ItemArray;
            Assert.Equal(new object[] { "1", new DateTime(2026, 3, 10).ToString(), "entry", "1250.50", "HOME", "RENT", "HE", "HE_DEBIT_CARD" }, row);
            Assert.Equal("2", budget.ReadActivity().Rows[1][0]);
        }

        [Fact]
        public void AmountThatDoesNotParseIsNotSaved()
        {
            Add("2026-03-10", "", "HOME", "RENT", "HE");
            Add("2026-03-10", Budget.App.CurrencyFormat("abc"), "HOME", "RENT", "HE");
            Add("2026-03-10", "12 USD", "HOME", "RENT", "HE");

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
            Assert.Equal(new[] { "1" }, Serials("2024", "FEBRUARY"));
            Assert.Equal(new[] { "2", "3" }, Serials("2024", "MARCH"));
            Assert.Equal(new[] { "4" }, Serials("2024", "APRIL"));
            Assert.Empty(Serials("2025", "MARCH"));
            Assert.Equal(4, Serials("ALL", "ALL").Length);
            Assert.Equal(4, Serials("ALL", "MARCH").Length);
            Assert.Equal(4, Serials("2024", "ALL").Length);
        }
    }
}
