/*
 * Turns stored activity records into DataTables for display and derives per-month and per-owner
 * totals from them. App supplies helpers for currency text, record-to-table conversion, month
 * numbers, date parsing, logging and reading a colon-separated file. Budget holds the data file
 * name, passes reads and writes through to Util, and builds summary tables from a table read by
 * index at the positions LoopItems uses: 1 date, 3 amount, 4 category, 5 subcategory, 6 owner.
 * Template reads template.txt through ConvertToDataTable for the category and subcategory lists,
 * and returns fixed owner and source lists.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Budget
{
    internal static class App
    {
        internal static string CurrencyFormat(string text)
        {

            // This sets the current thread's culture, not only this call's format, so from the
            // first call on, later culture-sensitive parsing and formatting on this thread also
            // follow en-IN rules.
            System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("en-IN", false);


            // TryParse runs under the culture just set. On success, C2 gives two decimals with
            // Indian digit grouping and the currency symbol, so "150000" shows as 1,50,000.00.
            // Text that does not parse, including null, yields an empty string.
            if (double.TryParse(text, out double test))
                return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0:C2}", test);
            else
                return string.Empty;
        }
        /// <summary>
        /// Copies each tracker record into a new row of an eight-column table, in record field
        /// order. A null list gives the columns with no rows.
        /// </summary>
        internal static DataTable LoopItems(List<FinanceTracker.TrackerFile> data)
        {
            DataTable dt = new DataTable();

            // Column order follows the record fields, so index 1 is the date, 3 the amount, 4 the
            // category, 5 the subcategory and 6 the owner: the positions the summary methods read.
            dt.Columns.Add("SerialNumber");
            dt.Columns.Add("Date");
            dt.Columns.Add("Activity");
            dt.Columns.Add("Amount");
            dt.Columns.Add("Category");
            dt.Columns.Add("SubCategory");
            dt.Columns.Add("Owner");
            dt.Columns.Add("Source");

            DataRow toInsert = dt.NewRow();
            int rowCount = data != null ? data.Count : 0;
            for (int i = 0; i < rowCount; i++)
            {
                toInsert = dt.NewRow();
                toInsert[0] = data[i].SerialNumber;
                // Convert.ToDateTime parses the stored text with the current culture. Text it
                // cannot read throws FormatException and ends the whole conversion, while a null
                // Date becomes DateTime.MinValue.
                toInsert[1] = Convert.ToDateTime(data[i].Date);
                toInsert[2] = data[i].Activity;
                toInsert[3] = data[i].Amount;
                toInsert[4] = data[i].Category;
                toInsert[5] = data[i].SubCategory;
                toInsert[6] = data[i].Owner;
                toInsert[7] = data[i].Source;
                dt.Rows.Add(toInsert);
            }
            return dt;
        }
        /// <summary>
        /// Matching is exact and case-sensitive: "JANUARY" gives 1, but "January", "ALL" and any
        /// unknown text all give 0.
        /// </summary>
        internal static int FetchMonthNumber(string text) => text switch
        {
            "ALL" => 00,
            "JANUARY" => 01,
            "FEBRUARY" => 02,
            "MARCH" => 03,
            "APRIL" => 04,
            "MAY" => 05,
            "JUNE" => 06,
            "JULY" => 07,
            "AUGUST" => 08,
            "SEPTEMBER" => 09,
            "OCTOBER" => 10,
            "NOVEMBER" => 11,
            "DECEMBER" => 12,
            _ => 0
        };

        /// <summary>
        /// The dynamic argument picks the overload at run time, so a number is read as an OLE
        /// Automation date. A value FromOADate cannot take, such as a string, throws, is logged and
        /// is then parsed by Convert.ToDateTime. Both paths format with the current culture, and a
        /// failure in the fallback propagates to the caller.
        /// </summary>
        public static string GetDate(dynamic date)
        {
            try
            {
                return DateTime.FromOADate(date).ToString();
            }
            catch (Exception ex)
            {
                App.WriteLog(ex);
                return Convert.ToDateTime(date).ToString();
            }
        }
        public static void WriteLog(Exception ex)
        {
            // The relative path resolves against the working directory; each entry is the stack
            // trace, a dashed separator, then the message.
            System.IO.File.AppendAllText("log.txt", ex.StackTrace + " ----------------------------" + ex.Message);
        }

        /// <summary>
        /// Each line of the file becomes a row, split on ':' into cells. The column count equals
        /// the most fields on any line; a shorter line leaves its last cells empty.
        /// </summary>
        public static DataTable ConvertToDataTable(string filePath)
        {
            var dataTable = new DataTable();
            var lines = System.IO.File.ReadAllLines(filePath);
            // The first pass only sizes the table. It adds columns named Column1, Column2 and so
            // on until there are as many as the longest line has fields, so each name matches its
            // position. For the lines "A:x:y" and "B:z" there are three columns.
            foreach (var line in lines)
                while (dataTable.Columns.Count < line.Split(':').Length) dataTable.Columns.Add(new DataColumn("Column" + (dataTable.Columns.Count + 1)));
            foreach (var line in lines)
            {
                var cols = line.Split(':');
                var dr = dataTable.NewRow();
                // Only the fields a line has are set, and the remaining cells stay DBNull, whose
                // ToString is empty; Template relies on this to skip padding. An empty line still
                // gives one empty field, and an empty file gives no columns and no rows.
                for (var c = 0; c < cols.Length; c++)
                {
                    dr[c] = cols[c];
                }

                dataTable.Rows.Add(dr);
            }

            return dataTable;
        }
    }

    /// <summary>
    /// Most methods take a table plus a row count and read rows 0 to count-1 by index, so the count
    /// must not exceed the table's row count.
    /// </summary>
    public class Budget
    {
        /// <summary>
        /// A relative path, resolved against the working directory, used by both ReadActivity and
        /// WriteActivity.
        /// </summary>
        private string fileName = "finance.JSON";

        public DataTable ReadActivity()
        {
            return Util.ReadActivity(fileName);
        }
        public void WriteActivity(int _rowcount, double datetime, string activity, string transactionamount, string category, string subcategory, string owner, string source)
        {
            Util.WriteActivity(fileName, _rowcount, datetime, activity, transactionamount, category, subcategory, owner, source);
        }
        public DataTable ReadPerMonth(DataTable _dt, int _rowcount, String year, String month)
        {
            return Util.ReadPerMonth(_dt, _rowcount, year, month);
        }
        /// <summary>
        /// Lists each HE and SHE monthly-salary credit in the chosen month, then adds a MISC CREDIT
        /// row, a blank spacer row and a total. Rows that Util.ValidateDateTime rejects for the
        /// month are skipped. Example: an HE salary of 50000, an SHE salary of 40000 and another
        /// credit of 5000 give MISC CREDIT 5000 and Total Salary 95000.
        /// </summary>
        public DataTable FetchMonthlySalary(DataTable _dt, int _rowcount, String month, String year)
        {
            DataTable dtSummary = new DataTable();
            decimal _heSalary = 0, _sheSalary = 0, miscCredit = 0;
            dtSummary.Columns.Add("Id");
            dtSummary.Columns.Add("Date");
            dtSummary.Columns.Add("Credit Amount");
            DataRow dr = dtSummary.NewRow();
            for (int i = 0; i < _rowcount; i++)
            {
                if (Util.ValidateDateTime(_dt.Rows[i].ItemArray[1], month, year) == false)
                {
                    continue;
                }
                if (_dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && _dt.Rows[i].ItemArray[5].ToString() == "MONTHLY SALARY" && _dt.Rows[i].ItemArray[6].ToString() == "HE")
                {
                    dr = dtSummary.NewRow();
                    dr[0] = "HE SALARY";
                    dr[1] = Convert.ToDateTime(_dt.Rows[i].ItemArray[1]);
                    _heSalary += Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString());
                    dr[2] = Util.CurrencyFormat(Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString()));
                    dtSummary.Rows.Add(dr);
                }
                if (_dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && _dt.Rows[i].ItemArray[5].ToString() == "MONTHLY SALARY" && _dt.Rows[i].ItemArray[6].ToString() == "SHE")
                {
                    dr = dtSummary.NewRow();
                    dr[0] = "SHE SALARY";
                    dr[1] = Convert.ToDateTime(_dt.Rows[i].ItemArray[1]);
                    _sheSalary += Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString());
                    dr[2] = Util.CurrencyFormat(Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString()));
                    dtSummary.Rows.Add(dr);
                }
                // Any credit whose subcategory is not monthly salary counts here, whatever its
                // owner, while a salary credit whose owner is neither HE nor SHE is counted
                // nowhere.
                if (_dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && _dt.Rows[i].ItemArray[5].ToString() != "MONTHLY SALARY")
                {
                    miscCredit += Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString());
                }
            }
            dr = dtSummary.NewRow();
            dr[0] = "MISC CREDIT";
            dr[1] = " ";
            dr[2] = Util.CurrencyFormat(miscCredit);
            dtSummary.Rows.Add(dr);

            dr = dtSummary.NewRow();
            dr[0] = " ";
            dr[1] = " ";
            dr[2] = " ";
            dtSummary.Rows.Add(dr);
            dr = dtSummary.NewRow();
            dr[0] = "Total Salary";
            dr[1] = " ";
            dr[2] = Util.CurrencyFormat(_heSalary + _sheSalary + miscCredit);
            dtSummary.Rows.Add(dr);
            return dtSummary;
        }
        /// <summary>
        /// Works out HE's balance over the whole table with no date filter. It takes the second
        /// cell of ten named account rows from Util.FetchAccountSummary, adds every HE credit and
        /// subtracts HE spending in each template category except CREDIT and INVESTMENT. Example:
        /// accounts 100000, credits 20000 and spending 15000 give 105000.
        /// </summary>
        internal double FetchHeSummary(DataTable _dt, int _rowcount)
        {
            string accountName;
            double heAccounts = 0, earning = 0, spending = 0;
            DataTable _dtAccountSummary = Util.FetchAccountSummary();
            string[] _Category = PopulateCategory();
            for (int j = 0; j < _dtAccountSummary.Rows.Count; j++)
            {
                accountName = _dtAccountSummary.Rows[j].ItemArray[0].ToString();

                // Names must match exactly, including case; any other account, including every SHE
                // account, adds nothing here.
                if (accountName == "HE ICICI SAVINGS" || accountName == "HE ICICI FD ACCOUNT" || accountName == "HE MUTUAL FUND" || accountName == "HE SBI SAVINGS ACCOUNT"
                    || accountName == "HE SBI FD ACCOUNT 1" || accountName == "HE SBI FD ACCOUNT 2" || accountName == "HE SBI PPF ACCOUNT" || accountName == "HE INFY EPF ACCOUNT"
                    || accountName == "HE INFY GRATUITY" || accountName == "HE CASH")
                {
                    heAccounts += System.Convert.ToDouble(_dtAccountSummary.Rows[j].ItemArray[1]);
                }
            }

            for (int i = 0; i < _rowcount; i++)
            {
                if (_dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && _dt.Rows[i].ItemArray[6].ToString() == "HE")
                {
                    earning += Convert.ToDouble(_dt.Rows[i].ItemArray[3].ToString());
                }
            }

            for (var i = 0; i < _Category.Length; i++)
            {
                // CREDIT is skipped because credits were already added as earnings above, and
                // INVESTMENT is skipped, so investment rows neither add nor subtract.
                if (_Category[i] == "CREDIT" || _Category[i] == "INVESTMENT")
                {
                    continue;
                }
                spending += Util.FetchExpenseTotalAmountGender(_dt, _rowcount, _Category[i], "HE");
            }

            return (heAccounts + earning) - spending;
        }
        /// <summary>
        /// Same calculation as FetchHeSummary for owner SHE, using seven SHE account names.
        /// </summary>
        internal double FetchSheSummary(DataTable _dt, int _rowcount)
        {
            string accountName;
            double sheAccounts = 0, earning = 0, spending = 0;
            string[] _Category = PopulateCategory();
            DataTable _dtAccountSummary = Util.FetchAccountSummary();
            for (int j = 0; j < _dtAccountSummary.Rows.Count; j++)
            {
                accountName = _dtAccountSummary.Rows[j].ItemArray[0].ToString();

                if (accountName == "SHE ICICI SAVINGS" || accountName == "SHE MUTUAL FUND" || accountName == "SHE STOCK MARKET"
                    || accountName == "SHE CASH" || accountName == "SHE SBI SAVINGS ACCOUNT" || accountName == "SHE NPS ACCOUNT" || accountName == "SHE EPF ACCOUNT")
                {
                    sheAccounts += System.Convert.ToDouble(_dtAccountSummary.Rows[j].ItemArray[1]);
                }
            }

            for (var i = 0; i < _rowcount; i++)
            {
                if (_dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && _dt.Rows[i].ItemArray[6].ToString() == "SHE")
                {
                    earning += Convert.ToDouble(_dt.Rows[i].ItemArray[3].ToString());
                }
            }

            for (var i = 0; i < _Category.Length; i++)
            {
                if (_Category[i] == "CREDIT" || _Category[i] == "INVESTMENT")
                {
                    continue;
                }
                spending += Util.FetchExpenseTotalAmountGender(_dt, _rowcount, _Category[i], "SHE");
            }

            return (sheAccounts + earning) - spending;
        }
        /// <summary>
        /// This method and the six below differ only in the category text they pass to
        /// Util.FetchExpenseDetail along with the month and year.
        /// </summary>
        public DataTable FetcHomeExpenses(DataTable _dt, int _rowcount, String month, String year)
        {
            return Util.FetchExpenseDetail(_dt, _rowcount, month, year, "HOME");
        }
        public DataTable FetcTransportationExpenses(DataTable _dt, int _rowcount, String month, String year)
        {
            return Util.FetchExpenseDetail(_dt, _rowcount, month, year, "TRANSPORTATION");
        }
        public DataTable FetcHInvestment(DataTable _dt, int _rowcount, String month, String year)
        {
            return Util.FetchExpenseDetail(_dt, _rowcount, month, year, "INVESTMENT");
        }
        public DataTable FetcPersonalExpenses(DataTable _dt, int _rowcount, String month, String year)
        {
            return Util.FetchExpenseDetail(_dt, _rowcount, month, year, "PERSONAL");
        }
        public DataTable FetcFoodExpenses(DataTable _dt, int _rowcount, String month, String year)
        {
            return Util.FetchExpenseDetail(_dt, _rowcount, month, year, "FOOD");
        }
        public DataTable FetcMiscExpenses(DataTable _dt, int _rowcount, String month, String year)
        {
            return Util.FetchExpenseDetail(_dt, _rowcount, month, year, "MISC");
        }
        public DataTable FetcRalvirioExpenses(DataTable _dt, int _rowcount, String month, String year)
        {
            return Util.FetchExpenseDetail(_dt, _rowcount, month, year, "RALVIRIO");
        }
        /// <summary>
        /// Builds a three-row table (EARNINGS, SPENDINGS, INVESTMENT) for one month, with HE, SHE
        /// and total columns. Earnings are summed here from the month's credit rows, while spending
        /// and investment come from Util.FetchExpenseTotalAmountGenderMonthly. Example: HE earns
        /// 60000 and spends 20000 and SHE earns 40000 and spends 10000, giving totals of 100000 and
        /// 30000.
        /// </summary>
        public DataTable FetchMonthlySummary(DataTable _dt, int _rowcount, String month, String year)
        {
            string[] _Category = PopulateCategory();
            decimal _HEEarning = 0, _SHEEarning = 0, _HESpending = 0, _SHESpending = 0;
            for (int i = 0; i < _rowcount; i++)
            {
                if (Util.ValidateDateTime(_dt.Rows[i].ItemArray[1], month, year) == false)
                {
                    continue;
                }

                if (_dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && _dt.Rows[i].ItemArray[6].ToString() == "HE")
                {
                    _HEEarning += Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString());
                }
                if (_dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && _dt.Rows[i].ItemArray[6].ToString() == "SHE")
                {
                    _SHEEarning += Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString());
                }
            }

            // Spending skips CREDIT and INVESTMENT; INVESTMENT gets its own row below, so it is
            // not counted twice.
            for (int i = 0; i < _Category.Length; i++)
            {
                if (_Category[i] == "CREDIT" || _Category[i] == "INVESTMENT")
                {
                    continue;
                }
                _HESpending += Util.FetchExpenseTotalAmountGenderMonthly(_dt, _rowcount, month, year, _Category[i], "HE");
                _SHESpending += Util.FetchExpenseTotalAmountGenderMonthly(_dt, _rowcount, month, year, _Category[i], "SHE");
            }


            DataTable dtSummary = new DataTable();
            dtSummary.Columns.Add("Category");
            dtSummary.Columns.Add("He Amount");
            dtSummary.Columns.Add("She Amount");
            dtSummary.Columns.Add("Total Amount");

            DataRow dr = dtSummary.NewRow();
            dr[0] = "EARNINGS";
            dr[1] = Util.CurrencyFormat(_HEEarning);
            dr[2] = Util.CurrencyFormat(_SHEEarning);
            dr[3] = Util.CurrencyFormat(_HEEarning + _SHEEarning);

            dtSummary.Rows.Add(dr);

            dr = dtSummary.NewRow();
            dr[0] = "SPENDINGS";
            dr[1] = Util.CurrencyFormat(_HESpending);
            dr[2] = Util.CurrencyFormat(_SHESpending);
            dr[3] = Util.CurrencyFormat(_HESpending + _SHESpending);
            dtSummary.Rows.Add(dr);

            dr = dtSummary.NewRow();
            dr[0] = "INVESTMENT";
            dr[1] = Util.CurrencyFormat(Util.FetchExpenseTotalAmountGenderMonthly(_dt, _rowcount, month, year, "INVESTMENT", "HE"));
            dr[2] = Util.CurrencyFormat(Util.FetchExpenseTotalAmountGenderMonthly(_dt, _rowcount, month, year, "INVESTMENT", "SHE"));
            // The total calls Util again for both owners instead of reusing the two cells above,
            // so it agrees with them only while the table is unchanged.
            dr[3] = Util.CurrencyFormat(Util.FetchExpenseTotalAmountGenderMonthly(_dt, _rowcount, month, year, "INVESTMENT", "HE") + Util.FetchExpenseTotalAmountGenderMonthly(_dt, _rowcount, month, year, "INVESTMENT", "SHE"));
            dtSummary.Rows.Add(dr);
            return dtSummary;
        }
        /// <summary>
        /// Adds one row per template category except CREDIT, labelled with the upper-cased category
        /// plus " AMOUNT", such as "FOOD AMOUNT". INVESTMENT is included here, unlike in the
        /// spending totals.
        /// </summary>
        public DataTable FetchExpenseSummary(DataTable _dt, int _rowcount, String month, String year)
        {
            string[] Category = PopulateCategory();
            DataTable dtSummary = new DataTable();

            dtSummary.Columns.Add("Category");
            dtSummary.Columns.Add("Amount");

            DataRow dr = dtSummary.NewRow();

            for (int i = 0; i < Category.Length; i++)
            {
                if (Category[i] == "CREDIT")
                {
                    continue;
                }
                dr[0] = Category[i].ToUpper() + " AMOUNT";
                dr[1] = Util.CurrencyFormat(Util.FetchExpenseTotalAmount(_dt, _rowcount, month, year, Category[i]));
                dtSummary.Rows.Add(dr);
                // A fresh row is made for the next pass because adding the same DataRow to a table
                // twice throws.
                dr = dtSummary.NewRow();
            }

            return dtSummary;
        }
        /// <summary>
        /// For each account row from Util.FetchAccountSummary, adds the second-cell amount to
        /// Util.PopulateAmountBasedonCategory for that account name, lists the result and keeps a
        /// running total, shown after a blank spacer row. Example: accounts at 1000 and 500 with
        /// adjustments of 200 and -50 list 1200 and 450, with a total of 1650.
        /// </summary>
        public DataTable FetcAccountSummary(DataTable _dt, int _rowcount)
        {
            double summary = 0, amount = 0;
            string desc = "";
            DataTable summaryData = new DataTable();
            summaryData.Columns.Add("Description");
            summaryData.Columns.Add("Cash");

            DataTable _dtAccountSummary = Util.FetchAccountSummary();
            DataRow dr = summaryData.NewRow();
            for (int i = 0; i < _dtAccountSummary.Rows.Count; i++)
            {
                desc = _dtAccountSummary.Rows[i].ItemArray[0].ToString();
                amount = System.Convert.ToDouble(_dtAccountSummary.Rows[i].ItemArray[1]) + Util.PopulateAmountBasedonCategory(desc, _dt, _rowcount);

                dr = summaryData.NewRow();
                dr[0] = desc;
                dr[1] = Util.CurrencyFormat(amount);

                summary += amount;
                summaryData.Rows.Add(dr);
            }

            dr = summaryData.NewRow();
            dr[0] = " ";
            dr[1] = " ";
            summaryData.Rows.Add(dr);

            dr = summaryData.NewRow();
            dr[0] = "TOTAL SUMARY";
            dr[1] = Util.CurrencyFormat(summary);
            summaryData.Rows.Add(dr);

            return summaryData;
        }
        /// <summary>
        /// Each Populate method turns a Template list into an array. The category and subcategory
        /// lists reread template.txt on every call, so edits to the file show up on the next call.
        /// </summary>
        public string[] PopulateCategory()
        {
            return Template.Category().ToArray();
        }
        public string[] PopulateSubCategory(String Category)
        {
            return Template.SubCategory(Category).ToArray();
        }
        public string[] PopulateOwner()
        {
            return Template.Owner().ToArray();
        }
        public string[] PopulateSource()
        {
            return Template.Source().ToArray();
        }
    }

    /// <summary>
    /// Reads template.txt with one line per category: the first colon-separated field is the
    /// category and the rest are its subcategories.
    /// </summary>
    class Template
    {
        /// <summary>
        /// Looks up the row whose first cell equals the category; the later non-empty cells are its
        /// subcategories.
        /// </summary>
        public static List<string> SubCategory(string category)
        {
            var data = new List<string>();
            var dt = App.ConvertToDataTable("template.txt");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Comparison is exact and case-sensitive. If several lines share the category,
                // their subcategories are joined in file order, and no match returns an empty
                // list.
                if (category == dt.Rows[i].ItemArray[0].ToString())
                {
                    for (int j = 1; j < dt.Columns.Count; j++)
                        if (dt.Rows[i].ItemArray[j].ToString() != "")
                            data.Add(dt.Rows[i].ItemArray[j].ToString());
                }
            }

            return data;
        }

        /// <summary>
        /// Returns first fields in file order, keeping duplicates and skipping lines whose first
        /// field is empty.
        /// </summary>
        internal static List<string> Category()
        {
            var data = new List<string>();
            var dt = App.ConvertToDataTable("template.txt");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i].ItemArray[0].ToString() != "")
                    data.Add(dt.Rows[i].ItemArray[0].ToString());
            }

            return data;
        }

        /// <summary>
        /// These are the same literal owner values that the Budget summaries compare rows against.
        /// </summary>
        internal static List<string> Owner()
        {
            return new List<string>() { "HE", "SHE" };
        }

        /// <summary>
        /// A fixed list of six source values in order, starting with a blank entry.
        /// </summary>
        internal static List<string> Source()
        {
            return new List<string>() { "", "HE_CASH", "SHE_CASH", "HE_DEBIT_CARD", "SHE_DEBIT_CARD", "CREDIT_CARD" };
        }
    }
}
