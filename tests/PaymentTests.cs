/*
 * Drives the student payment screen through Screen: choosing a student, ticking subjects and other
 * fees, Calculate, saving a plan and paying from the schedule grid, then reading the boxes, grids
 * and tables back. In these tests subject 0 costs 12000 and subject 1 costs 8000, fee 0 is 500 and
 * fee 1 is 1000, and Calculate adds 10 percent tax on the subject fee. SavePlans writes two
 * finished plans straight into the tables, so loading can be checked without going through the
 * save button. Each test opens and disposes its own Screen.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CIMS.Tests
{
    public class PaymentTests
    {
        /// <summary>Plans as the screen saves them: S101 "Multiple" (Library, 10 percent, first of three paid),
        /// S102 "Single" for Physics (Lab, 500 rupees, first of three paid).</summary>
        static void SavePlans(Screen screen)
        {
            // S101: 20000 + 2000 tax + 500 = 22500, less 10 percent (2250), gives 20250 in three
            // instalments of 6750. S102: 12000 + 1200 tax + 1000 − 500 = 13700, split 4567, 4567
            // and 4566 so the parts add up exactly, ten days apart.
            screen.Exec(@"INSERT INTO TBLInstallmentHeader (InstalmentID, EnquiryID, RegStudentID, PaymentFor, SubjectID, Insatallments, InstallmentType) VALUES (1, 1, 'S101', 'Multiple', 1, 1, 'Months');
                INSERT INTO TBLPaymentDetails (RegStudentID, InstalmentID, BankName, BranchName, ChequeNumber, DiscountIn, Discount, DiscountAmount, PaidAmount, TottalAmount, InstalmentType) VALUES ('S101', 1, '', '', '', 'Percent', 10, 2250, 0, 20250, 'installment');
                INSERT INTO TBLStudentOtherFees (EnquiryID, RegStudentID, OtherFeesID) VALUES (1, 'S101', 1);
                INSERT INTO TBLOtherFeesPayment (EnquiryID, RegStudentID, OtherFees) VALUES (1, 'S101', 500);
                INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate, PaidAmount, PaidDate) VALUES (1, 1, 6750, '2026-01-10 00:00:00', 6750, '2026-01-09 00:00:00');
                INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate) VALUES (1, 2, 6750, '2026-02-10 00:00:00');
                INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate) VALUES (1, 3, 6750, '2026-03-10 00:00:00');
                INSERT INTO TBLInstallmentHeader (InstalmentID, EnquiryID, RegStudentID, PaymentFor, SubjectID, Insatallments, InstallmentType) VALUES (2, 2, 'S102', 'Single', 1, 2, 'Days');
                INSERT INTO TBLPaymentDetails (RegStudentID, InstalmentID, BankName, BranchName, ChequeNumber, DiscountIn, Discount, DiscountAmount, PaidAmount, TottalAmount, InstalmentType) VALUES ('S102', 2, '', '', '', 'Cash', 500, 500, 0, 13700, 'installment');
                INSERT INTO TBLStudentOtherFees (EnquiryID, RegStudentID, OtherFeesID) VALUES (2, 'S102', 2);
                INSERT INTO TBLOtherFeesPayment (EnquiryID, RegStudentID, OtherFees) VALUES (2, 'S102', 1000);
                INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate, PaidAmount, PaidDate) VALUES (2, 1, 4567, '2026-01-10 00:00:00', 4567, '2026-01-10 00:00:00');
                INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate) VALUES (2, 2, 4567, '2026-01-20 00:00:00');
                INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate) VALUES (2, 3, 4566, '2026-01-30 00:00:00');");
        }

        static string Text(Screen screen, string box)
        {
            return screen.Get<TextBox>(box).Text;
        }

        static string[] Texts(Screen screen, params string[] boxes)
        {
            return boxes.Select(b => Text(screen, b)).ToArray();
        }

        /// <summary>Clicks a subject: its box is ticked, then the list reports the selection.</summary>
        static void TickSubject(Screen screen, int index)
        {
            screen.Get<CheckedListBox>("listBoxsubjects").SetItemChecked(index, true);
            screen.Call("listBoxsubjects_SelectedIndexChanged");
        }

        static bool[] FeeTicks(Screen screen)
        {
            // Convert.ToBoolean turns an unset tick cell (null) into false.
            return screen.Get<DataGridView>("GRDotherfees").Rows.Cast<DataGridViewRow>().Select(r => System.Convert.ToBoolean(r.Cells["Chbx"].Value)).ToArray();
        }

        static string[] Schedule(Screen screen)
        {
            // Each row as number, amount, paid amount and status text, so a whole schedule
            // compares as one array.
            return screen.Get<DataGridView>("GRDInstallment").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["InstNo"].Value + " " + r.Cells["InstallmentAmt"].Value + " " + r.Cells["PaidAmount"].Value + " " + r.Cells["PayNow"].Value).ToArray();
        }

        static Color[] Colours(Screen screen)
        {
            // Row back colours, to check that the paid rows and the due row stand out.
            return screen.Get<DataGridView>("GRDInstallment").Rows.Cast<DataGridViewRow>().Select(r => r.DefaultCellStyle.BackColor).ToArray();
        }

        [Fact]
        public void ChoosingAStudentLoadsTheSubjectsFeesAndAnySavedPlan()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                var subjects = screen.Get<CheckedListBox>("listBoxsubjects");

                // No plan: every subject ticked, their fees summed, nothing else yet.
                screen.Choose("S101");
                Assert.Equal(2, subjects.Items.Count);
                Assert.Equal(2, subjects.CheckedItems.Count);
                // 12000 + 8000, the subject fees alone; tax is added only by Calculate.
                Assert.Equal("20000", Text(screen, "tbsubjectfee"));
                // No fee is ticked, and every derived box stays 0 until Calculate runs.
                Assert.Equal(new[] { false, false }, FeeTicks(screen));
                Assert.Equal(new[] { "0", "0", "0", "0" }, Texts(screen, "tbotherfeetotal", "tbdiscount", "tbpaid", "tbbalance"));
                Assert.Empty(Schedule(screen));
                // The save button is enabled, since the student has no plan yet.
                Assert.True(screen.Get<Button>("button2").Enabled);
                // A fee ticked and left without Calculate adds nothing to a saved plan's Paid.
                screen.TickFee(1, true);

                // Written after S101 is loaded; choosing again below reloads from the tables.
                SavePlans(screen);

                // "Single": the subjects are listed unticked, one at a time; ticking the planned one loads it.
                screen.Choose("S102");
                // The list's Tag carries the saved plan's PaymentFor, and the single-subject radio
                // is locked on.
                Assert.Equal("Single", subjects.Tag);
                Assert.True(screen.Get<RadioButton>("RDBNo").Checked);
                // Multiple is unavailable while a single-subject plan is loaded.
                Assert.False(screen.Get<RadioButton>("RDBYes").Enabled);
                Assert.Empty(subjects.CheckedItems.Cast<object>());
                // No subject is ticked yet, so no plan is loaded and the grid is empty.
                Assert.Empty(Schedule(screen));
                // Subject 0 is SubjectID 1, the subject that S102's plan names.
                TickSubject(screen, 0);
                // Fee index 1 (OtherFeesID 2) is ticked from the saved plan.
                Assert.Equal(new[] { false, true }, FeeTicks(screen));
                // The total 13700 comes from SavePlans; Paid 4567 is the first instalment's paid
                // sum; Balance 13700 − 4567 = 9133.
                Assert.Equal(new[] { "12000", "1000", "500", "500", "13700", "4567", "9133" },
                    Texts(screen, "tbsubjectfee", "tbotherfeetotal", "tbdiscount", "tblastdiscount", "tbtottalamount", "tbpaid", "tbbalance"));
                // DiscountIn "Cash" shows as rupees.
                Assert.Equal("In Rupees", screen.Get<ComboBox>("CbDiscount").Text);
                // The paid row reads Paid, the next unpaid one Pay now, and later ones Unpaid.
                Assert.Equal(new[] { "1 4567 4567 Paid", "2 4567 0 Pay now", "3 4566 0 Unpaid" }, Schedule(screen));
                // Green marks the paid row and cornsilk the one due.
                Assert.Equal(new[] { Color.DarkSeaGreen, Color.Cornsilk }, Colours(screen).Take(2));

                // "Multiple": the saved ticks, fees, discount, paid and balance, and the schedule, locked.
                screen.Choose("S101");
                // The saved ticks win: fee index 0, not the fee ticked by hand before SavePlans.
                Assert.Equal(new[] { true, false }, FeeTicks(screen));
                // 22500 less 10 percent is 2250, leaving 20250; Balance 20250 − 6750 = 13500.
                Assert.Equal(new[] { "20000", "500", "10", "2250", "20250", "6750", "13500" },
                    Texts(screen, "tbsubjectfee", "tbotherfeetotal", "tbdiscount", "tblastdiscount", "tbtottalamount", "tbpaid", "tbbalance"));
                // "Percent" shows as "In Percent".
                Assert.Equal("In Percent", screen.Get<ComboBox>("CbDiscount").Text);
                Assert.Equal(new[] { "1 6750 6750 Paid", "2 6750 0 Pay now", "3 6750 0 Unpaid" }, Schedule(screen));
                Assert.Equal(new[] { Color.DarkSeaGreen, Color.Cornsilk }, Colours(screen).Take(2));
                // Calculate and the save button are disabled for a saved Multiple plan.
                Assert.False(screen.Get<Button>("btnCalculate").Enabled);
                Assert.False(screen.Get<Button>("button2").Enabled);

                // Paise in the paid sum stay in Paid and Balance.
                screen.Exec("UPDATE TBLInstallmentDetails SET PaidAmount = 6750.5 WHERE InstalmentID = 1 AND InstallmentNo = 1;");
                // Switching away and back reloads the plan from the tables.
                screen.Choose("S102");
                screen.Choose("S101");
                // 20250 − 6750.5 = 13499.5.
                Assert.Equal(new[] { "6750.5", "13499.5" }, Texts(screen, "tbpaid", "tbbalance"));
                // A letter typed into Paid is dropped, and the balance follows the digits left.
                screen.Get<TextBox>("tbpaid").Text = "67x50";
                // "67x50" becomes "6750", and 20250 − 6750 = 13500.
                Assert.Equal(new[] { "6750", "13500" }, Texts(screen, "tbpaid", "tbbalance"));
            }
        }
        [Fact]
        public void CalculateAddsTaxAndTickedOtherFeesLessThePercentDiscount()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                screen.Choose("S101");
                // Fee index 0, the 500 fee.
                screen.TickFee(0, true);
                // Index 0 is percent, 1 is rupees and 2 is no discount, as the later tests show.
                screen.Get<ComboBox>("CbDiscount").SelectedIndex = 0;
                screen.Get<TextBox>("tbdiscount").Text = "10";

                // No texts come back, so Calculate raised no message.
                Assert.Empty(screen.Call("btnCalculate_Click"));

                // 20000 + 10% tax + Library 500 = 22500, less 10%.
                Assert.Equal(new[] { "20250", "20250", "2250", "20000" },
                    Texts(screen, "tbtottalamount", "tbbalance", "tblastdiscount", "tblastsubfee"));
            }
        }

        [Fact]
        public void CalculateTakesRupeesOrNoDiscountAndRefusesAPercentOver100OrNoFee()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                // With no student chosen, Calculate refuses and leaves the total at 0.
                Assert.Equal(new[] { "Please select one student and subjects for creating payment schedule!" }, screen.Call("btnCalculate_Click"));
                Assert.Equal("0", Text(screen, "tbtottalamount"));

                screen.Choose("S101");
                screen.TickFee(0, true);
                var discount = screen.Get<ComboBox>("CbDiscount");
                discount.SelectedIndex = 1;
                screen.Get<TextBox>("tbdiscount").Text = "1000";
                screen.Call("btnCalculate_Click");
                // In rupees: 22500 − 1000 = 21500.
                Assert.Equal(new[] { "21500", "1000" }, Texts(screen, "tbtottalamount", "tblastdiscount"));

                discount.SelectedIndex = 0;
                screen.Get<TextBox>("tbdiscount").Text = "150";
                Assert.Equal(new[] { "Discount can not be greater than 100 percent" }, screen.Call("btnCalculate_Click"));
                // The refused percent leaves the last good result in place.
                Assert.Equal(new[] { "21500", "1000" }, Texts(screen, "tbtottalamount", "tblastdiscount"));

                screen.Get<TextBox>("tbdiscount").Text = "50";
                // No discount disables the box, so the 50 typed earlier is ignored and the total
                // is the full 22500.
                discount.SelectedIndex = 2;
                Assert.False(screen.Get<TextBox>("tbdiscount").Enabled);
                screen.Call("btnCalculate_Click");
                Assert.Equal(new[] { "22500", "0" }, Texts(screen, "tbtottalamount", "tblastdiscount"));
            }
        }

        [Fact]
        public void ASingleSubjectPlanTakesThatSubjectsFeeOtherFeesAndSchedule()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                screen.Choose("S101");
                var subjects = screen.Get<CheckedListBox>("listBoxsubjects");
                // Switching to single-subject runs under Dialogs.Answer so that any box it raises
                // is answered; it leaves every subject unticked and the fee blank.
                Dialogs.Answer(() => screen.Get<RadioButton>("RDBNo").Checked = true);
                Assert.True(subjects.Enabled);
                Assert.Empty(subjects.CheckedItems.Cast<object>());
                Assert.Equal("", Text(screen, "tbsubjectfee"));

                TickSubject(screen, 0);
                // Only subject 0, at 12000.
                Assert.Equal("12000", Text(screen, "tbsubjectfee"));
                TickSubject(screen, 1);
                // Ticking a second subject unticks the first, so one is ticked at a time and the
                // fee becomes 8000.
                Assert.Equal(new[] { 1 }, subjects.CheckedIndices.Cast<int>());
                Assert.Equal("8000", Text(screen, "tbsubjectfee"));

                // Fee index 1 (1000) and a 500 rupee discount.
                screen.TickFee(1, true);
                screen.Get<ComboBox>("CbDiscount").SelectedIndex = 1;
                screen.Get<TextBox>("tbdiscount").Text = "500";
                screen.Call("btnCalculate_Click");
                // 8000 + 800 tax + 1000 − 500 = 9300.
                Assert.Equal("9300", Text(screen, "tbtottalamount"));
                screen.Get<TextBox>("tbnoofinst").Text = "3";
                screen.Get<TextBox>("tbduration").Text = "10";
                screen.Get<RadioButton>("rdbdays").Checked = true;
                // Three instalments ten days apart, saved at once with one success box.
                Assert.Equal(new[] { "Students Payment Detail Has Been Saved Successfully ...!!" }, screen.Call("button2_Click"));

                // SubjectID 2 is the second subject; the day radio saves "Days".
                Assert.Equal("Single 2 Days", string.Join(" ", screen.Query("SELECT PaymentFor, SubjectID, InstallmentType FROM TBLInstallmentHeader").Rows[0].ItemArray));
                Assert.Equal("Cash 500 9300", string.Join(" ", screen.Query("SELECT DiscountIn, Discount, TottalAmount FROM TBLPaymentDetails").Rows[0].ItemArray));
                // The ticked fee (ID 2, 1000) is saved with the plan, and the instalments add up
                // to the total.
                Assert.Equal("2 1000 9300", string.Join(" ", screen.Query(@"SELECT (SELECT OtherFeesID FROM TBLStudentOtherFees WHERE RegStudentID = 'S101'),
                    (SELECT OtherFees FROM TBLOtherFeesPayment WHERE RegStudentID = 'S101'), (SELECT Sum(InstallmentAmt) FROM TBLInstallmentDetails)").Rows[0].ItemArray));
                // 9300 over 3 is 3100 each.
                Assert.Equal(new[] { "1 3100 0 Pay now", "2 3100 0 Unpaid", "3 3100 0 Unpaid" }, Schedule(screen));
                Assert.Equal(new[] { false, true }, FeeTicks(screen));

                // Paying more than the first instalment, typed into the grid, touches this subject's
                // plan alone, not the student's plan for another subject.
                screen.Exec(@"INSERT INTO TBLInstallmentHeader (InstalmentID, EnquiryID, RegStudentID, PaymentFor, SubjectID, Insatallments, InstallmentType) VALUES (9, 1, 'S101', 'Single', 1, 1, 'Months');
                    INSERT INTO TBLPaymentDetails (RegStudentID, InstalmentID, TottalAmount, InstalmentType) VALUES ('S101', 9, 13200, 'installment');
                    INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate) VALUES (9, 1, 6600, '2026-01-10 00:00:00'), (9, 2, 6600, '2026-02-10 00:00:00');");
                var grid = screen.Get<DataGridView>("GRDInstallment");
                // Typed as text, month first.
                grid["PaidAmount", 0].Value = "3500";
                grid["PaidDate", 0].Value = "01/05/2026";
                // Makes row 0 current before the click, as a user's click would.
                grid.CurrentCell = grid[1, 0];
                // Column 7 is the pay cell; 3500 against 3100 is 400 over, so instalment 2 falls
                // to 2700.
                Assert.Equal(new[] { "Installment Has Been Paid Successfully..!!" }, screen.Call("GRDInstallment_CellContentClick_1", new DataGridViewCellEventArgs(7, 0)));
                // Instalment 1 takes the amount paid, 3500, and instalment 3 keeps 3100.
                Assert.Equal(new[] { "1 3500 3500 Paid", "2 2700 0 Pay now", "3 3100 0 Unpaid" }, Schedule(screen));
                // Plan 9's two instalments keep 6600 each, with nothing paid.
                Assert.Equal("6600 0 6600 0", string.Join(" ", screen.Query("SELECT InstallmentAmt, PaidAmount FROM TBLInstallmentDetails WHERE InstalmentID = 9").Rows.Cast<System.Data.DataRow>().SelectMany(r => r.ItemArray)));
            }
        }

        [Fact]
        public void OtherFeesPanelShowsHidesAndTicksFeesIntoTheTotal()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                screen.Choose("S101");
                var panel = screen.Get<Panel>("panotherfees");
                Assert.False(panel.Visible);

                // Each click on the label toggles the panel.
                screen.Call("lbotherfees_Click");
                Assert.True(panel.Visible);
                screen.TickFee(0, true);
                Assert.Equal("500", Text(screen, "tbotherfeetotal"));
                screen.TickFee(1, true);
                Assert.Equal("1500", Text(screen, "tbotherfeetotal"));
                screen.TickFee(0, false);
                // 500 + 1000 = 1500, and unticking the first fee leaves 1000.
                Assert.Equal("1000", Text(screen, "tbotherfeetotal"));

                screen.Call("btnotherfeesok_Click");
                Assert.False(panel.Visible);
                // Two clicks show the panel and then hide it again.
                screen.Call("lbotherfees_Click");
                screen.Call("lbotherfees_Click");
                Assert.False(panel.Visible);
                screen.Call("lbotherfees_Click");
                // Closing hides the panel but keeps the ticks.
                screen.Call("lblcloseotherfees_Click");
                Assert.False(panel.Visible);
                Assert.Equal(new[] { false, true }, FeeTicks(screen));
            }
        }

        [Fact]
        public void NewClearsTheScreen()
        {
            using (var screen = new Screen())
            {
                screen.Open();
                SavePlans(screen);
                screen.Choose("S101");
                Assert.NotEmpty(Schedule(screen));

                // New resets the form only; the two headers written by SavePlans stay in the
                // tables.
                screen.Call("btnnew_Click");

                // The student box goes back to its first entry and the subject list is emptied.
                Assert.Equal(0, screen.Get<ComboBox>("cbstudentname").SelectedIndex);
                Assert.Empty(screen.Get<CheckedListBox>("listBoxsubjects").Items.Cast<object>());
                Assert.Equal(new[] { false, false }, FeeTicks(screen));
                Assert.Empty(Schedule(screen));
                // Every money box and the instalment count reset to 0.
                Assert.Equal(new[] { "0", "0", "0", "0", "0", "0", "0", "0" },
                    Texts(screen, "tbsubjectfee", "tbotherfeetotal", "tbdiscount", "tblastdiscount", "tbtottalamount", "tbpaid", "tbbalance", "tbnoofinst"));
                Assert.Equal(0, screen.Get<ComboBox>("CbDiscount").SelectedIndex);
                // Calculate, save and the single-subject choice are enabled again.
                Assert.True(screen.Get<Button>("btnCalculate").Enabled && screen.Get<Button>("button2").Enabled && screen.Get<RadioButton>("RDBNo").Enabled);
                Assert.Equal(2L, screen.Scalar("SELECT Count(*) FROM TBLInstallmentHeader"));
            }
        }
    }
}
