/*
 * Tests laying out, saving and paying instalment schedules on the payment screen. Plan chooses a
 * student and runs Calculate with whatever discount and ticks the screen holds. It then fills the
 * count, gap, unit and start date and saves with button2. Stored reads the saved instalments in
 * number order and Shown reads the grid, so each test can compare the tables with what the user
 * sees. Payments go either through cells typed into the grid and its pay cell in column 7, or
 * through the amount panel that Pay now opens. With no fee or discount, S101 totals 22000 and S102
 * 13200.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CIMS.Tests
{
    public class ScheduleTests
    {
        /// <summary>
        /// The success text given by the save and quick-pay buttons.
        /// </summary>
        const string Saved = "Students Payment Detail Has Been Saved Successfully ...!!";

        /// <summary>Chooses the student, calculates, and creates a schedule with button2.</summary>
        static List<string> Plan(Screen screen, string student, int count, int gap, bool months, DateTime start)
        {
            screen.Choose(student);
            // Calculate comes first, so the total that the schedule splits is already set.
            screen.Call("btnCalculate_Click");
            screen.Get<TextBox>("tbnoofinst").Text = count.ToString();
            screen.Get<TextBox>("tbduration").Text = gap.ToString();
            // The radio picks whether the gap counts months or days.
            screen.Get<RadioButton>(months ? "rdbmoth" : "rdbdays").Checked = true;
            screen.Get<DateTimePicker>("dtstartdate").Value = start;
            return screen.Call("button2_Click");
        }

        /// <summary>The saved instalments as "No Amount yyyy-MM-dd Paid".</summary>
        static string[] Stored(Screen screen)
        {
            // Not filtered by student: the tests keep only one plan's rows in the table when they
            // call this, or filter in their own queries.
            return screen.Query("SELECT InstallmentNo, InstallmentAmt, InstallmentDate, PaidAmount FROM TBLInstallmentDetails ORDER BY InstallmentNo")
                .Rows.Cast<DataRow>().Select(r => string.Format("{0} {1} {2:yyyy-MM-dd} {3}", r[0], r[1], r[2], r[3])).ToArray();
        }

        /// <summary>The grid's rows as "No Amount Status".</summary>
        static string[] Shown(Screen screen)
        {
            return screen.Get<DataGridView>("GRDInstallment").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["InstNo"].Value + " " + r.Cells["InstallmentAmt"].Value + " " + r.Cells["PayNow"].Value).ToArray();
        }

        static List<string> Click(Screen screen, int column, int row)
        {
            var grid = screen.Get<DataGridView>("GRDInstallment");
            // Makes the row current first, as a user's click on it would.
            grid.CurrentCell = grid[1, row];
            return screen.Call("GRDInstallment_CellContentClick_1", new DataGridViewCellEventArgs(column, row));
        }

        /// <summary>Types the paid amount and date into the grid row and clicks its Pay cell.</summary>
        static List<string> PayInGrid(Screen screen, int row, string amount, string date)
        {
            var grid = screen.Get<DataGridView>("GRDInstallment");
            grid["PaidAmount", row].Value = amount;
            grid["PaidDate", row].Value = date;
            // Column 7 is the pay cell.
            return Click(screen, 7, row);
        }

        /// <summary>Pays through the amount panel that "Pay now" opens, confirming with Yes.</summary>
        static List<string> PayNow(Screen screen, int row, int amount, DateTime date)
        {
            // After a refused payment the panel is still open, so a retry fills it instead of
            // clicking again.
            if (!screen.Get<Panel>("panel2").Visible)
                Click(screen, 7, row);
            screen.Get<TextBox>("txtamount").Text = amount.ToString();
            screen.Get<DateTimePicker>("dateTimePicker5").Value = date;
            // Yes answers the confirmation box that the payment raises.
            return screen.Call("btnpay_Click", answer: DialogResult.Yes);
        }

        [Fact]
        public void CreatingAScheduleSavesItAtOnceAndShowsItColoured()
        {
            using (var screen = new Screen())
            {
                // 10 percent of 20000 + 10% tax + Library 505 = 22505 is 2250.5.
                screen.Exec("UPDATE TBLOtherFeesMaster SET Amount = 505 WHERE OtherFeesID = 1;");
                screen.Open();
                screen.Choose("S101");
                screen.TickFee(0, true);
                screen.Get<ComboBox>("CbDiscount").SelectedIndex = 0;
                screen.Get<TextBox>("tbdiscount").Text = "10";
                // 22505 less 2250.5 leaves 20254.5.
                screen.Call("btnCalculate_Click");
                screen.Get<TextBox>("tbnoofinst").Text = "3";
                screen.Get<TextBox>("tbduration").Text = "1";
                screen.Get<DateTimePicker>("dtstartdate").Value = new DateTime(2024, 1, 15);
                // Paid by cheque, the paid box left empty.
                screen.Get<TextBox>("tbchequeno").Text = "CH12";
                screen.Get<TextBox>("tbbankname").Text = "SBI";
                screen.Get<TextBox>("tbbranch").Text = "Camp";
                // An empty paid box is stored as PaidAmount 0.
                screen.Get<TextBox>("tbpaid").Text = "";

                Assert.Equal(new[] { Saved }, screen.Call("button2_Click"));

                var header = screen.Query("SELECT InstalmentID, PaymentFor, InstallmentType FROM TBLInstallmentHeader WHERE RegStudentID = 'S101'").Rows.Cast<DataRow>().Single();
                Assert.Equal("Multiple Months", header[1] + " " + header[2]);
                // DiscountAmount is stored as 2250 while the total keeps the paise (20254.5); the
                // bank, branch and cheque number are kept.
                Assert.Equal("2250 20254.5 installment SBI Camp CH12 0", string.Join(" ", screen.Query("SELECT DiscountAmount, TottalAmount, InstalmentType, BankName, BranchName, ChequeNumber, PaidAmount FROM TBLPaymentDetails WHERE RegStudentID = 'S101'").Rows.Cast<DataRow>().Single().ItemArray));
                // Only the ticked fee, ID 1, is saved, at the changed 505.
                Assert.Equal(1L, screen.Scalar("SELECT OtherFeesID FROM TBLStudentOtherFees WHERE RegStudentID = 'S101'"));
                Assert.Equal(505.0, Convert.ToDouble(screen.Scalar("SELECT OtherFees FROM TBLOtherFeesPayment WHERE RegStudentID = 'S101'")));
                // 20254.5 over 3 is 6751.5, rounded to 6752 on each instalment; the dates step a
                // month from the start day.
                Assert.Equal(new[] { "1 6752 2024-01-15 0", "2 6752 2024-02-15 0", "3 6752 2024-03-15 0" }, Stored(screen));

                var grid = screen.Get<DataGridView>("GRDInstallment");
                Assert.Equal(new[] { "1 6752 Pay now", "2 6752 Unpaid", "3 6752 Unpaid" }, Shown(screen));
                // The due row is cornsilk, and the rows after it are read-only.
                Assert.Equal(Color.Cornsilk, grid.Rows[0].DefaultCellStyle.BackColor);
                Assert.True(grid.Rows[1].ReadOnly);
                // The grid's Tag holds the header's InstalmentID.
                Assert.Equal(Convert.ToInt64(header[0]), Convert.ToInt64(grid.Tag));

                // The next student's plan, with no fee ticked, gets none of the first one's fees.
                Assert.Equal(new[] { Saved }, Plan(screen, "S102", 2, 1, true, new DateTime(2024, 1, 15)));
                // The fee ticks are not carried into S102's save.
                Assert.Equal(0L, screen.Scalar("SELECT count(*) FROM TBLStudentOtherFees WHERE RegStudentID = 'S102'"));
            }
        }

        [Fact]
        public void ScheduleSplitsTheBalanceRoundedAndStepsTheDatesByDaysOrMonths()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                // 22000 over 3 is 7333.33, rounded on each instalment; days run over the leap day.
                Plan(screen, "S101", 3, 10, false, new DateTime(2024, 2, 25));
                // 22000 / 3 = 7333.33 is stored as 7333 on every instalment, so the three fall 1
                // short of the total; ten-day steps from the 25th cross a 29th of February.
                Assert.Equal(new[] { "1 7333 2024-02-25 0", "2 7333 2024-03-06 0", "3 7333 2024-03-16 0" }, Stored(screen));

                // From the 31st each month adds to the date before it, so the day stays clamped.
                screen.Exec("DELETE FROM TBLInstallmentDetails;");
                // The rows are cleared first so Stored shows only S102's; S102's 13200 over 4 is
                // 3300.
                Plan(screen, "S102", 4, 1, true, new DateTime(2024, 1, 31));
                // After the 29th of February, the later months keep day 29, not 31.
                Assert.Equal(new[] { "1 3300 2024-01-31 0", "2 3300 2024-02-29 0", "3 3300 2024-03-29 0", "4 3300 2024-04-29 0" }, Stored(screen));
            }
        }

        [Fact]
        public void QuickPaySavesOnePaidPaymentWithoutASchedule()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                screen.Choose("S102");
                screen.TickFee(0, true);
                // Fee index 0 ticked: 12000 + 1200 tax + 500 = 13700.
                screen.Call("btnCalculate_Click");
                screen.Get<RadioButton>("rdbquickpay").Checked = true;
                // Quick pay shows the pay group and hides the instalment group.
                Assert.True(screen.Get<GroupBox>("grppay").Visible);
                Assert.False(screen.Get<GroupBox>("Grpinst").Visible);
                screen.Get<TextBox>("txtquickpayamount").Text = "13700";

                // A header that cannot be written shows why, and nothing is saved.
                screen.Exec("ALTER TABLE TBLInstallmentHeader RENAME TO Away;");
                // With the header table renamed the save fails, its message names the table, and
                // no payment row is left behind.
                Assert.Contains("TBLInstallmentHeader", Assert.Single(screen.Call("btnquickpay_Click")));
                // Renamed back before the retry.
                screen.Exec("ALTER TABLE Away RENAME TO TBLInstallmentHeader;");
                Assert.Equal(0L, screen.Scalar("SELECT count(*) FROM TBLPaymentDetails"));
                screen.Get<TextBox>("txtquickpayamount").Text = "13700";

                Assert.Equal(new[] { Saved }, screen.Call("btnquickpay_Click"));

                // Saved as one payment of type "quick", with the ticked fee.
                Assert.Equal("13700 quick", string.Join(" ", screen.Query("SELECT TottalAmount, InstalmentType FROM TBLPaymentDetails WHERE RegStudentID = 'S102'").Rows.Cast<DataRow>().Single().ItemArray));
                Assert.Equal(1L, screen.Scalar("SELECT OtherFeesID FROM TBLStudentOtherFees WHERE RegStudentID = 'S102'"));
                // One instalment, dated and paid today for the full amount.
                Assert.Equal(new[] { "1 13700 " + DateTime.Today.ToString("yyyy-MM-dd") + " 13700" }, Stored(screen));
                Assert.Equal(DateTime.Today, screen.Scalar("SELECT PaidDate FROM TBLInstallmentDetails"));
                // The single instalment shows as Paid.
                Assert.Equal(new[] { "1 13700 Paid" }, Shown(screen));
                // After saving, the amount box is cleared and creating instalments is disabled.
                Assert.Equal("", screen.Get<TextBox>("txtquickpayamount").Text);
                Assert.False(screen.Get<RadioButton>("rdbcreateinstallments").Enabled);
            }
        }

        [Fact]
        public void PayNowOpensTheAmountPanelAndPaysTheInstalment()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                // 22000 in four instalments of 5500, a month apart from the 31st.
                Plan(screen, "S101", 4, 1, true, new DateTime(2024, 1, 31));

                // The paid cell emptied in the grid counts as nothing paid.
                screen.Get<DataGridView>("GRDInstallment")["PaidAmount", 0].Value = "";
                // Clicking Pay now opens the panel with no message, showing instalment 1 and 22000
                // / 4 = 5500.
                Assert.Empty(Click(screen, 7, 0));
                Assert.True(screen.Get<Panel>("panel2").Visible);
                Assert.Equal("1", screen.Get<Label>("lblinstallmentno").Text);
                Assert.Equal("5500", screen.Get<Label>("lblinstallamt").Text);

                // The panel asks for confirmation, then reports success.
                Assert.Equal(new[] { "Do you really want to Confirm this installment ?", "Installment Updated Successfully" },
                    PayNow(screen, 0, 5500, new DateTime(2024, 2, 3)));

                Assert.False(screen.Get<Panel>("panel2").Visible);
                // The paid date is the panel's date, not the due date.
                Assert.Equal(new DateTime(2024, 2, 3), screen.Scalar("SELECT PaidDate FROM TBLInstallmentDetails WHERE InstallmentNo = 1"));
                Assert.Equal(new[] { "1 5500 2024-01-31 5500", "2 5500 2024-02-29 0", "3 5500 2024-03-29 0", "4 5500 2024-04-29 0" }, Stored(screen));
                Assert.Equal(new[] { "1 5500 Paid", "2 5500 Pay now", "3 5500 Unpaid", "4 5500 Unpaid" }, Shown(screen));
                // The paid row turns green and the next one becomes due.
                Assert.Equal(Color.DarkSeaGreen, screen.Get<DataGridView>("GRDInstallment").Rows[0].DefaultCellStyle.BackColor);
            }
        }

        [Fact]
        public void PayNowMovesOverAndUnderPaymentsOnAndWantsTheLastInFull()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                Plan(screen, "S101", 4, 1, true, new DateTime(2024, 1, 31));

                // 6500 too much: the second instalment is used up, the third takes the last 1000.
                PayNow(screen, 0, 12000, new DateTime(2024, 2, 1));
                // 12000 on 5500 is 6500 over: instalment 2 (5500) goes to 0, and the 1000 left
                // lowers instalment 3 to 4500.
                Assert.Equal(new[] { "1 5500 2024-01-31 12000", "2 0 2024-02-29 0", "3 4500 2024-03-29 0", "4 5500 2024-04-29 0" }, Stored(screen));

                // 500 too little: the fourth instalment takes it.
                PayNow(screen, 2, 4000, new DateTime(2024, 3, 1));
                // 4500 − 4000 = 500 short, added to instalment 4: 5500 + 500 = 6000.
                Assert.Equal(new[] { "3 4500 2024-03-29 4000", "4 6000 2024-04-29 0" }, Stored(screen).Skip(2));

                // The last instalment is only taken in full.
                Assert.Contains("This is Last Installment. You need to enter Last Installment Amount", PayNow(screen, 3, 5000, new DateTime(2024, 4, 1)));
                // The refused 5000 leaves instalment 4 unpaid.
                Assert.Equal("4 6000 2024-04-29 0", Stored(screen)[3]);
                Assert.Contains("Installment Updated Successfully", PayNow(screen, 3, 6000, new DateTime(2024, 4, 1)));
                Assert.Equal("4 6000 2024-04-29 6000", Stored(screen)[3]);

                // An excess that reaches the last instalment is taken only when the user agrees.
                screen.Exec("DELETE FROM TBLInstallmentDetails; DELETE FROM TBLInstallmentHeader;");
                // S102 in two instalments: 13200 / 2 = 6600 each.
                Plan(screen, "S102", 2, 1, true, new DateTime(2024, 1, 31));
                Assert.Contains("Payment amount seems more than remaining payment. Do you still want to proceed? ", PayNow(screen, 0, 14000, new DateTime(2024, 2, 1)));
                // 14000 − 6600 = 7400 over: instalment 2 goes to 0, and the 800 beyond the plan
                // stays in the paid sum.
                Assert.Equal(new[] { "1 6600 2024-01-31 14000", "2 0 2024-02-29 0" }, Stored(screen));
            }
        }

        [Fact]
        public void PayingFromTheGridCarriesTheDifferenceToTheNextInstalment()
        {
            // On a machine whose culture puts the day first; the grid takes dates month first.
            Screen.InCulture("en-GB", () =>
            {
                using (var screen = new Screen())
                {
                    screen.Open();
                    // 22000 in four instalments of 5500, a month apart.
                    Plan(screen, "S101", 4, 1, true, new DateTime(2024, 1, 31));

                    // An empty date is refused with its own message.
                    Assert.Equal(new[] { "Plaese Enter The Date For Installment Payment..!!" }, PayInGrid(screen, 0, "5000", ""));

                    // 500 short: this instalment becomes what was paid, the next one takes the rest.
                    Assert.Equal(new[] { "Installment Has Been Paid Successfully..!!" }, PayInGrid(screen, 0, "5000", "02/03/2024"));
                    // 5500 − 5000 = 500 short: instalment 1 becomes 5000, and instalment 2 becomes
                    // 5500 + 500 = 6000.
                    Assert.Equal(new[] { "1 5000 2024-01-31 5000", "2 6000 2024-02-29 0" }, Stored(screen).Take(2));
                    // 22000 − 5000 = 17000.
                    Assert.Equal("17000", screen.Get<TextBox>("tbbalance").Text);
                    Assert.Equal("5000", screen.Get<TextBox>("tbpaid").Text);
                    Assert.Equal(new[] { "1 5000 Paid", "2 6000 Pay now" }, Shown(screen).Take(2));

                    // 1000 over: the next instalment is lowered by it.
                    PayInGrid(screen, 1, "7000", "03/13/2024");
                    // 7000 − 6000 = 1000 over, taken off instalment 3: 5500 − 1000 = 4500.
                    Assert.Equal(new[] { "2 7000 2024-02-29 7000", "3 4500 2024-03-29 0" }, Stored(screen).Skip(1).Take(2));
                    // The bank details row for instalment 2 is written under plan 1.
                    Assert.Equal(1L, screen.Scalar("SELECT InstalmentID FROM TBLInstallmentBankDetails WHERE InstallmentNo = 2"));

                    // The last instalment has nothing to carry into: it must be paid in full.
                    PayInGrid(screen, 2, "4500", "03/05/2024");
                    // Each paid date is the typed one, read month first even though the culture
                    // puts the day first.
                    Assert.Equal(new object[] { new DateTime(2024, 2, 3), new DateTime(2024, 3, 13), new DateTime(2024, 3, 5) }, new[] { 1, 2, 3 }.Select(n => screen.Scalar("SELECT PaidDate FROM TBLInstallmentDetails WHERE InstallmentNo = " + n)).ToArray());
                    // Instalment 4 is the last, so 5000 of 5500 is refused and nothing is stored.
                    Assert.Equal(new[] { "Installment Can Not Be Paid.Please Pay Tottal Instalment-Amount Of Last Installment.... !!" }, PayInGrid(screen, 3, "5000", "04/29/2024"));
                    Assert.Equal("4 5500 2024-04-29 0", Stored(screen)[3]);
                    Assert.Equal(new[] { "Installment Has Been Paid Successfully..!!" }, PayInGrid(screen, 3, "5500", "04/29/2024"));
                    Assert.Equal("4 5500 2024-04-29 5500", Stored(screen)[3]);
                    // 5000 + 7000 + 4500 + 5500 = 22000, so nothing is left to pay.
                    Assert.Equal("0", screen.Get<TextBox>("tbbalance").Text);
                }
            });
        }

        [Fact]
        public void EditingAnUnpaidInstalmentAndAddingOneForTheBalance()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                Plan(screen, "S101", 4, 1, true, new DateTime(2024, 1, 31));

                // Column 2 of an unpaid row opens the edit group with its amount and due date.
                Click(screen, 2, 1);
                Assert.True(screen.Get<GroupBox>("groupBox7").Visible);
                Assert.Equal("5500", screen.Get<TextBox>("txtinstall").Text);
                // The picker shows the stored due date, the clamped 29th.
                Assert.Equal(new DateTime(2024, 2, 29), screen.Get<DateTimePicker>("dateTimePicker6install").Value.Date);
                screen.Get<TextBox>("txtinstall").Text = "5000";
                screen.Get<DateTimePicker>("dateTimePicker6install").Value = new DateTime(2024, 3, 5);

                Assert.Equal(new[] { "updated succesfully" }, screen.Call("btnupdate_Click"));
                // The 500 taken off (5500 − 5000) shows as the balance still to place.
                Assert.Equal("500", screen.Get<TextBox>("txtbalance").Text);
                Assert.Equal("2 5000 2024-03-05 0", Stored(screen)[1]);
                Assert.Equal("2 5000 Unpaid", Shown(screen)[1]);

                // Add puts that 500 in a new instalment 5, dated with the edited date.
                Assert.Equal(new[] { "updated succesfully" }, screen.Call("btnadd_Click"));
                Assert.Equal("5 500 2024-03-05 0", Stored(screen)[4]);
                Assert.Equal("5 500 Unpaid", Shown(screen)[4]);
                // The edit group closes after the add.
                Assert.False(screen.Get<GroupBox>("groupBox7").Visible);
            }
        }

        [Fact]
        public void ReschedulingReplacesTheUnpaidInstalments()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                Plan(screen, "S101", 4, 1, true, new DateTime(2024, 1, 31));
                // Instalment 1 is paid in full, so rescheduling keeps it.
                PayInGrid(screen, 0, "5500", "02/03/2024");

                // button10 opens the reschedule panel.
                screen.Call("button10_Click");
                Assert.True(screen.Get<Panel>("pnlreset").Visible);
                screen.Get<TextBox>("tbnoofinst2").Text = "2";
                screen.Get<TextBox>("tbduration2").Text = "10";
                screen.Get<RadioButton>("rdbdays2").Checked = true;
                screen.Get<DateTimePicker>("dtstartdate2").Value = new DateTime(2024, 6, 1);

                // It asks for confirmation, answered Yes, then reports the save.
                Assert.Equal(new[] { "Do you Realy Want to Save this Students Payment Information?", Saved }, screen.Call("btninstallment_Click", answer: DialogResult.Yes));

                Assert.False(screen.Get<Panel>("pnlreset").Visible);
                // 22000 − 5500 = 16500 over two is 8250, numbered on from 2 and ten days apart
                // from the new start.
                Assert.Equal(new[] { "1 5500 2024-01-31 5500", "2 8250 2024-06-01 0", "3 8250 2024-06-11 0" }, Stored(screen));
                Assert.Equal(new[] { "1 5500 Paid", "2 8250 Pay now", "3 8250 Unpaid" }, Shown(screen));

                // With nothing paid, the new instalments belong to the plan saved with them.
                Plan(screen, "S102", 2, 1, true, new DateTime(2024, 1, 31));
                screen.Call("button10_Click");
                screen.Get<TextBox>("tbnoofinst2").Text = "3";
                screen.Call("btninstallment_Click", answer: DialogResult.Yes);
                // All three unpaid instalments hang on S102's header, counted through the join.
                Assert.Equal(3L, screen.Scalar("SELECT count(*) FROM TBLInstallmentDetails d JOIN TBLInstallmentHeader h ON d.InstalmentID = h.InstalmentID WHERE h.RegStudentID = 'S102'"));
            }
        }

        [Fact]
        public void SavingChangedUnpaidInstalmentsReplacesThemAndResetRestoresTheSavedOnes()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                Plan(screen, "S101", 4, 1, true, new DateTime(2024, 1, 31));
                Click(screen, 2, 1);
                screen.Call("btnupdate_Click");
                // The stored rows before the change, for comparison below.
                var saved = Stored(screen);

                // More instalments than saved: the unpaid ones are laid out anew from today.
                screen.Get<TextBox>("tbnoofinst").Text = "5";
                screen.Call("button2_Click");
                // 22000 over 5 is 4400, shown in the grid only.
                Assert.Equal(new[] { "1 4400 Pay now", "2 4400 Unpaid", "3 4400 Unpaid", "4 4400 Unpaid", "5 4400 Unpaid" }, Shown(screen));
                Assert.True(screen.Get<Button>("btnreset").Visible);
                // Nothing stored changes until btnsave.
                Assert.Equal(saved, Stored(screen));

                screen.Call("btnreset_Click");
                // Reset reloads the four saved instalments, hides its own button and disables
                // btnsave.
                Assert.Equal(new[] { "1 5500 Pay now", "2 5500 Unpaid", "3 5500 Unpaid", "4 5500 Unpaid" }, Shown(screen));
                Assert.False(screen.Get<Button>("btnreset").Visible);
                Assert.False(screen.Get<Button>("btnsave").Enabled);

                // The same five instalments, now a month apart, laid out from today.
                screen.Get<TextBox>("tbnoofinst").Text = "5";
                screen.Get<TextBox>("tbduration").Text = "1";
                screen.Call("button2_Click");
                // A paid date typed on an instalment with nothing paid leaves it among the unpaid.
                screen.Get<DataGridView>("GRDInstallment")["PaidDate", 4].Value = "06/01/2024";
                // btnsave stores the five instalments.
                Assert.Equal(new[] { "SAved Successfullu...!!" }, screen.Call("btnsave_Click"));

                var day = DateTime.Today;
                // Each due date is one month after the one before, starting a month from today;
                // nothing counts as paid, despite the date typed on row 5.
                Assert.Equal(Enumerable.Range(1, 5).Select(n => n + " 4400 " + (day = day.AddMonths(1)).ToString("yyyy-MM-dd") + " 0"), Stored(screen));
                // After saving, the screen goes back to its first student entry with an empty
                // grid.
                Assert.Equal(0, screen.Get<ComboBox>("cbstudentname").SelectedIndex);
                Assert.Empty(Shown(screen));
            }
        }

        [Fact]
        public void ExtendingAPartlyPaidScheduleKeepsThePaidInstalments()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                Plan(screen, "S101", 4, 1, true, new DateTime(2024, 1, 31));
                // Instalment 1 is paid in full before the change.
                PayInGrid(screen, 0, "5500", "02/03/2024");
                Click(screen, 2, 1);
                screen.Call("btnupdate_Click");

                screen.Get<TextBox>("tbnoofinst").Text = "5";
                screen.Call("button2_Click");
                // The 16500 left over four instalments numbered 2 to 5 is 4125 each; the paid row
                // is not in the grid.
                Assert.Equal(new[] { "2 4125 Pay now", "3 4125 Unpaid", "4 4125 Unpaid", "5 4125 Unpaid" }, Shown(screen));
                // Saving keeps the paid instalment 1 in the table.
                screen.Call("btnsave_Click");

                // The new instalments follow the date SelectLastInstallmentDate gives, the first one.
                Assert.Equal(new[] { "1 5500 2024-01-31 5500", "2 4125 2024-02-29 0", "3 4125 2024-03-29 0", "4 4125 2024-04-29 0", "5 4125 2024-05-29 0" }, Stored(screen));
            }
        }
    }
}
