/*
 * Loads activity records from a JSON file into a DataTable, adds new records, and builds totals,
 * per-subcategory breakdowns and account balances from that table. Every reader works by column
 * position: column 1 holds the date, 3 the amount, 4 the category, 5 the subcategory, 6 the owner
 * compared with the gender or "HE"/"SHE" arguments, and 7 the source. Callers pass the row count
 * separately, and only rows below it are read. Month filters do not use calendar months:
 * ValidateDateTime keeps rows from the last weekday of the previous month through the day before
 * the chosen month's last weekday.
 */
using FinanceTracker;
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace Budget
{
    /// <summary>
    /// Holds no fields, so each method depends only on its arguments and on the App, JsonUtil and
    /// Template helpers it calls.
    /// </summary>
    internal static class Util
    {

        /// <summary>
        /// To fetch the records from the activity file
        /// </summary>
        /// <returns></returns>
        internal static DataTable ReadActivity(string fileName)
        {
            // Created before the try so that a failed read still returns a table, empty and with
            // no columns, instead of null.
            DataTable dt = new DataTable();
            try
            {
                // App.LoopItems turns what JsonUtil read into the table whose column positions the
                // other methods here rely on.
                var requests = JsonUtil.ReadDataFromJson(fileName);
                dt = App.LoopItems(requests);

            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so callers cannot tell a failed read from an
                // empty file except by the missing columns.
                App.WriteLog(ex);
                return dt;
            }

            return dt;
        }


        /// <summary>
        /// Fetching records based on month and year
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="rowcount"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        internal static DataTable ReadPerMonth(DataTable dt, int rowcount,string year,string month)
        {
            // A null table gives zero columns, so the copy below gets an empty schema.
            int dtColumnCount = dt == null ? 0 : dt.Columns.Count;
            DataTable newdt = new DataTable();
            for (int i = 0; i < dtColumnCount; i++)
            {
                // Columns are added by caption only, so they take the default string type rather
                // than the source column types.
                newdt.Columns.Add(dt.Columns[i].Caption);
            }

            // rowcount, not dt.Rows.Count, bounds the loop, so it must not exceed the rows
            // present, and rows past it are ignored.
            for (int i = 0; i < rowcount; i++)
            {
                // Column 1 is the activity date, so rows outside the chosen cycle are skipped
                // before any copy is made.
                if (!ValidateDateTime(dt.Rows[i].ItemArray[1],month,year))
                    continue;

                DataRow dr = newdt.NewRow();
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Values are copied by position, which works because the new table has the
                    // same column count and order.
                    dr[j] = dt.Rows[i].ItemArray[j];
                }

                newdt.Rows.Add(dr);

            }

            return newdt;

        }


        /// <summary>
        /// Add records into activity file
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="_rowcount"></param>
        /// <param name="datetime"></param>
        /// <param name="activity"></param>
        /// <param name="transactionamount"></param>
        /// <param name="category"></param>
        /// <param name="subcategory"></param>
        /// <param name="owner"></param>
        /// <param name="source"></param>
        internal static void WriteActivity(string fileName,int _rowcount, double datetime,
                                            string activity, string transactionamount,
                                            string category, string subcategory,
                                            string owner, string source)
        {
            try
            {

                // Both conversions run before WriteDatatoJson is called, so an amount that fails
                // to parse throws before anything is passed to JsonUtil.
                JsonUtil.WriteDatatoJson(fileName, _rowcount, App.GetDate(datetime), activity, CurrencyFormatRemove(transactionamount),
                                        category, subcategory, owner, source);

            }
            catch (Exception ex)
            {
                App.WriteLog(ex);
                throw;
            }

        }

        /// <summary>
        /// To remove currency symbol in dat
        /// </summary>
        /// <param name="transactionamount"></param>
        /// <returns></returns>
        private static dynamic CurrencyFormatRemove(string transactionamount)
        {
            // The "N" format has no effect on a string argument, so the text passes through
            // unchanged. Only the rupee sign, spaces and commas are then stripped before
            // Convert.ToDecimal parses it in the current culture. Example: "₹1,250.50" becomes
            // 1250.50. Text with any other symbol throws FormatException, and WriteActivity
            // logs it and throws it on.
            return Convert.ToDecimal(string.Format(CultureInfo.CurrentCulture, "{0:N}", transactionamount)
                    .Replace("₹", "").Replace(" ", "").Replace(",", ""));
        }


        /// <summary>
        /// Validating transaction date based on month and year
        /// </summary>
        /// <param name="toDateTime"></param>
        /// <param name="monthName"></param>
        /// <param name="yearNumber"></param>
        /// <returns></returns>
        internal static bool ValidateDateTime(object toDateTime,string monthName,string yearNumber)
        {

            // A DBNull date becomes DateTime.MinValue, so an undated row falls outside every
            // concrete cycle and is only kept when month or year is a wildcard.
            DateTime activityDate = Convert.ToDateTime(toDateTime == DBNull.Value ? DateTime.MinValue : toDateTime);
            // The month name is mapped to a number by App.FetchMonthNumber, and that number must
            // be 1 to 12 for the cycle dates below to be built.
            int monthNumber = App.FetchMonthNumber(monthName);
            // Only the exact text "ALL" is a wildcard; any other text that is not an integer makes
            // Convert.ToInt32 throw.
            int yearInt=yearNumber== "ALL"?0:Convert.ToInt32(yearNumber);
            // "ALL" for the year and a month name that maps to 0 both pass every row, so the
            // cycle below is only built when both a month and a year are chosen.
            if (monthNumber ==0 || yearInt==0)
                return true;
            else
            {
                // The cycle starts on the previous month's last weekday. If that month ends on a
                // Sunday, the start is the Friday two days earlier.
                DateTime fromDate = FetchLastWorkingDate(monthNumber, yearInt,DateTime.MinValue,false);
                // The end is the chosen month's last weekday minus one day. If the month ends on a
                // Saturday, that weekday is the Friday, so the cycle ends on the Thursday.
                DateTime toDate= FetchLastWorkingDate(monthNumber, yearInt, DateTime.MinValue,true).AddDays(-1);
                // Both bounds are midnight values and both ends are inclusive, so the time of day
                // on activityDate counts in the comparison.
                if (activityDate>=fromDate && activityDate <= toDate)
                    return true;
            }
           
            return false;
        }
        /// <summary>
        /// With lastdatetime equal to DateTime.MinValue, the method starts from a month end: the
        /// previous month's last day when enddateflag is false, or this month's last day when it is
        /// true. It then recurses, stepping back one day per call until it reaches Monday to
        /// Friday. Only Saturday and Sunday are skipped. From a Sunday the calls go Saturday, then
        /// Friday.
        /// </summary>
        internal static DateTime FetchLastWorkingDate(int month,int year,DateTime lastdatetime,bool enddateflag)
        {
            
            DateTime lastDay;
            // A date other than MinValue marks a recursive call, which already holds a weekend day
            // to step back from.
            if(lastdatetime != DateTime.MinValue)
            { 
                lastdatetime = lastdatetime.AddDays(-1);
                // DayOfWeek.ToString gives the enum name, so these comparisons do not depend on
                // the current culture.
                if (lastdatetime.DayOfWeek.ToString() == "Saturday" || lastdatetime.DayOfWeek.ToString() == "Sunday")
                        lastdatetime = FetchLastWorkingDate(month, year, lastdatetime, enddateflag);
                    else
                        return lastdatetime;
            }
            else
            {
                // Subtracting a day from the first of the month gives the previous month's last
                // day and rolls January back into December of the year before.
                if (enddateflag == false)
                {
                    var firstDayOfMonth = new DateTime(year, month, 1);
                    lastDay = firstDayOfMonth.AddDays(-1);
                }
                else
                {
                    var firstDayOfMonth = new DateTime(year, month, 1);
                    // Moving to the next month's first day and stepping back one day gives this
                    // month's last day, whatever its length.
                    firstDayOfMonth = firstDayOfMonth.AddMonths(1);
                    lastDay = firstDayOfMonth.AddDays(-1);
                }

                lastdatetime = lastDay;
                if (lastdatetime.DayOfWeek.ToString() == "Saturday" || lastdatetime.DayOfWeek.ToString() == "Sunday")
                    return FetchLastWorkingDate(month, year, lastdatetime, enddateflag);
                else
                    return lastdatetime;
            }
            // Reached only after a recursive step hit a weekend, and returns the weekday that the
            // deeper call found.
            return lastdatetime;
        }


        /// <summary>
        /// To fetch expense details based on month, category and year
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_rowcount"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        internal static DataTable FetchExpenseDetail(DataTable _dt,int _rowcount, string month,string year, string category)
        {

            // The subcategory list from Template decides both the output rows and their order.
            // Rows whose subcategory is not listed are never counted.
            System.Collections.Generic.List<string> _list = Template.SubCategory(category);
            DataTable dt = new DataTable();
            // Both columns use the default string type, so Amount holds the formatted currency
            // text, not a number.
            dt.Columns.Add("Category");
            dt.Columns.Add("Amount");

            // A fresh row is needed for each subcategory, because a DataRow can be added to a
            // table only once. That is why a new one is created after each Add.
            DataRow dr = dt.NewRow();
            foreach (string subcategory in _list)
            {

                double totalAmount = 0;

                for (int i = 0; i < _rowcount; i++)
                {

                    // The cycle check comes first, so category matching only runs on rows inside
                    // the chosen month and year or under a wildcard.
                    if (!ValidateDateTime(_dt.Rows[i].ItemArray[1],month,year))
                        continue;
                    else if (_dt.Rows[i].ItemArray[4].ToString() == category && _dt.Rows[i].ItemArray[5].ToString() == subcategory)
                    {
                        // Amounts are parsed from their text in the current culture. A value that
                        // does not parse throws, and the whole method fails with it.
                        totalAmount = totalAmount + Convert.ToDouble(_dt.Rows[i].ItemArray[3].ToString());
                    }
                }

                dr[0] = subcategory;
                // A subcategory with no matching rows still gets a row, with the currency form of
                // zero.
                dr[1] = CurrencyFormat(totalAmount);
                dt.Rows.Add(dr);
                dr = dt.NewRow();
            }

            return dt;

        }

        /// <summary>
        /// To fetch expense total amount based on month,category and year
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_rowcount"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <param name="category"></param>
        /// <returns></returns>
        internal static string FetchExpenseTotalAmount(DataTable _dt, int _rowcount, string month,string year, string category)
        {

            // Same filter and sum as FetchExpenseDetail, but collapsed into one figure across all
            // listed subcategories.
            double totalAmount = 0;
            System.Collections.Generic.List<string> _list = Template.SubCategory(category);
            foreach (string subcategory in _list)
            {

                for (int i = 0; i < _rowcount; i++)
                {
                    if (!ValidateDateTime(_dt.Rows[i].ItemArray[1], month, year))
                        continue;
                    else if (_dt.Rows[i].ItemArray[4].ToString() == category && _dt.Rows[i].ItemArray[5].ToString() == subcategory)
                    {
                        totalAmount = totalAmount + Convert.ToDouble(_dt.Rows[i].ItemArray[3].ToString());
                    }
                }

            }
            // Returned as plain double text in the current culture, without a currency symbol.
            // Callers can pass it to CurrencyFormat to format it.
            return totalAmount.ToString();
        }

        /// <summary>
        /// To convert the text to currency format
        /// </summary> 
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string CurrencyFormat(object text)
        {
            double val;
            // Parsing uses the current culture, and any text that does not parse yields an empty
            // string instead of an error. For example, 1250.5 formats with the culture's currency
            // symbol and two decimals.
            if (double.TryParse(text.ToString(), out val))
                return string.Format(CultureInfo.CurrentCulture, "{0:C2}", val);
            else
                return string.Empty;
        }

        /// <summary>
        /// To check expense amount
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_rowcount"></param>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <param name="category"></param>
        /// <param name="gender"></param>
        /// <returns></returns>
        internal static decimal FetchExpenseTotalAmountGenderMonthly(DataTable _dt, int _rowcount, string month, string year,
                                                        string category, string gender)
        {

            // Works like FetchExpenseTotalAmount, but sums in decimal and also requires column 6
            // to equal the gender argument exactly.
            decimal totalAmount = 0;
            System.Collections.Generic.List<string> _list = Template.SubCategory(category);
            foreach (string subcategory in _list)
            {

                for (int i = 0; i < _rowcount; i++)
                {
                    if (!ValidateDateTime(_dt.Rows[i].ItemArray[1], month, year))
                        continue;
                    else if (_dt.Rows[i].ItemArray[4].ToString() == category && 
                        _dt.Rows[i].ItemArray[5].ToString() == subcategory &&
                        _dt.Rows[i].ItemArray[6].ToString()==gender)
                    {
                        totalAmount = totalAmount + Convert.ToDecimal(_dt.Rows[i].ItemArray[3].ToString());
                    }
                }

            }
            return totalAmount;
        }

        /// <summary>
        /// To compare both transaction details
        /// </summary>
        /// <param name="_dt"></param>
        /// <param name="_rowcount"></param>
        /// <param name="category"></param>
        /// <param name="gender"></param>
        /// <returns></returns>
        internal static double FetchExpenseTotalAmountGender(DataTable _dt, int _rowcount, string category, string gender)
        {

            // No date check here, so every row up to _rowcount counts for any month or year.
            double totalAmount = 0;
            System.Collections.Generic.List<string> _list = Template.SubCategory(category);
            foreach (string subcategory in _list)
            {

                for (int i = 0; i < _rowcount; i++)
                {
                    if (_dt.Rows[i].ItemArray[4].ToString() == category && 
                        _dt.Rows[i].ItemArray[5].ToString() == subcategory &&
                        _dt.Rows[i].ItemArray[6].ToString()==gender)
                    {
                        totalAmount = totalAmount + Convert.ToDouble(_dt.Rows[i].ItemArray[3].ToString());
                     }
                }

            }
            return totalAmount;
        }

        /// <summary>
        /// The balance is built from every row up to rowcount with no date filter. Spending drawn
        /// from the account's source is subtracted, and matching credits are added. An unknown
        /// account returns 0.
        /// </summary>
        internal static double PopulateAmountBasedonCategory(string account,DataTable dt,int rowcount)
        {
            double balanceAmount = 0;
            switch (account)
            {
                // Subtractions match on the source in column 7 alone. The additions are separate
                // checks, so one row can be both subtracted and added if it matches both.
                case "HE ICICI SAVINGS":
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (dt.Rows[i].ItemArray[7].ToString() == "HE_DEBIT_CARD")
                        {
                            balanceAmount = balanceAmount - Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                        // CREDIT rows count only under the subcategories OTHER and MONTHLY SALARY
                        // and owner HE. Credits under any other subcategory leave the balance
                        // unchanged.
                        if (dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && dt.Rows[i].ItemArray[5].ToString()== "OTHER" && dt.Rows[i].ItemArray[6].ToString() == "HE")
                        {
                             balanceAmount = balanceAmount + Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }

                        if (dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && dt.Rows[i].ItemArray[5].ToString() == "MONTHLY SALARY" && dt.Rows[i].ItemArray[6].ToString() == "HE")
                        {
                            balanceAmount = balanceAmount + Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                    }
                    return balanceAmount;

                // Mirrors the HE savings case with the SHE_DEBIT_CARD source and owner SHE.
                case "SHE ICICI SAVINGS":
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (dt.Rows[i].ItemArray[7].ToString() == "SHE_DEBIT_CARD")
                        {
                            balanceAmount = balanceAmount - Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }

                        if (dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && dt.Rows[i].ItemArray[5].ToString() == "OTHER" && dt.Rows[i].ItemArray[6].ToString() == "SHE")
                        {
                            balanceAmount = balanceAmount + Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }

                        if (dt.Rows[i].ItemArray[4].ToString() == "CREDIT" && dt.Rows[i].ItemArray[5].ToString() == "MONTHLY SALARY" && dt.Rows[i].ItemArray[6].ToString() == "SHE")
                        {
                            balanceAmount = balanceAmount + Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                    }
                    return balanceAmount;

                // This case only subtracts, so with positive amounts the result is zero or
                // negative: the total spent on CREDIT_CARD.
                case "SHE CREDIT CARD":
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (dt.Rows[i].ItemArray[7].ToString() == "CREDIT_CARD")
                        {
                            balanceAmount = balanceAmount - Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                    }
                    return balanceAmount;
                // Cash in is matched by subcategory CASH IN and owner, with no category check. For
                // example, one HE_CASH row of 200 and one CASH IN row for HE of 500 give 300.
                case "HE CASH":
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (dt.Rows[i].ItemArray[7].ToString() == "HE_CASH")
                        {
                            balanceAmount = balanceAmount - Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                    }

                    for(int i = 0; i < rowcount; i++)
                    {
                        if (dt.Rows[i].ItemArray[5].ToString() == "CASH IN" && dt.Rows[i].ItemArray[6].ToString() == "HE")
                        {
                            balanceAmount = balanceAmount + Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                    }
                        return balanceAmount;
                // Same two passes as HE CASH, using the SHE_CASH source and owner SHE.
                case "SHE CASH":
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (dt.Rows[i].ItemArray[7].ToString() == "SHE_CASH")
                        {
                            balanceAmount = balanceAmount - Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                    }
                    for (int i = 0; i < rowcount; i++)
                    {
                        if (dt.Rows[i].ItemArray[5].ToString() == "CASH IN" && dt.Rows[i].ItemArray[6].ToString() == "SHE")
                        {
                            balanceAmount = balanceAmount + Convert.ToDouble(dt.Rows[i].ItemArray[3].ToString());

                        }
                    }

                    return balanceAmount;


            }
            // Reached only for account names that match no case, since every case returns its own
            // balance.
            return 0;
        }

        internal static DataTable FetchAccountSummary()
        {
            // Unlike the other methods, this one reads no activity table. Its table comes wholly
            // from App.ConvertToDataTable over the fixed file name default.txt.
            return App.ConvertToDataTable("default.txt");
        }
    }
}
