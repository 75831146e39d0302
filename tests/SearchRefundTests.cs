/*
 * Exercises the student payment screen end to end through Screen. Each test seeds instalment plans
 * with Plan, opens the form, switches tabs or picks students with the small helpers, invokes
 * handlers by name and checks grids, labels, message texts and database rows. The number-to-words
 * and ClassCommand tests build CIMS classes by reflection instead of going through the form. The
 * ClassCommand tests fill a command's fields with Command and call its methods with Run or from a
 * parsed call list. A set error field counts as failure, and the last test also fails on a shown
 * box or a false, zero or null result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Xunit;

namespace CIMS.Tests
{
    public class SearchRefundTests
    {
        /// <summary>
        /// Instance members of either visibility, so private fields and handlers of the form and of
        /// CIMS classes can be reached.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A plan as instsave and the payments save it; gives its InstalmentID.</summary>
        static int Plan(Screen s, string student, int enquiry, string paymentFor, int subject, params (string Due, double Amount, double Paid, string PaidOn)[] rows)
        {
            // The header's InstalmentID is not given. The next line reads it back as the largest
            // one, which is this row's because each Plan inserts and reads in turn.
            s.Exec($@"INSERT INTO TBLInstallmentHeader (EnquiryID, RegStudentID, PaymentFor, SubjectID, Insatallments, InstallmentType) VALUES ({enquiry}, '{student}', '{paymentFor}', {subject}, {enquiry}, 'Months');");
            int id = Convert.ToInt32(s.Scalar("SELECT max(InstalmentID) FROM TBLInstallmentHeader"));
            // The plan's total is the sum of its rows; for example, two rows of 1500 give
            // TottalAmount 3000. A zero other-fees row is written for the student too, which the
            // delete test later expects to be removed.
            s.Exec($@"INSERT INTO TBLPaymentDetails (RegStudentID, InstalmentID, DiscountIn, Discount, DiscountAmount, PaidAmount, TottalAmount, InstalmentType) VALUES ('{student}', {id}, 'Cash', 0, 0, 0, {rows.Sum(r => r.Amount)}, 'installment');
                INSERT INTO TBLOtherFeesPayment (EnquiryID, RegStudentID, OtherFees) VALUES ({enquiry}, '{student}', 0);");
            // Instalments are numbered from 1 in the order given; that number follows the
            // underscore in receipt numbers such as id_1.
            int no = 1;
            // A null PaidOn stores PaidDate as NULL, marking the row unpaid. Dates are stored as
            // text with a midnight time.
            foreach (var r in rows)
                s.Exec($@"INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate, PaidAmount, PaidDate, chequeno, bankname, branch)
                    VALUES ({id}, {no++}, {r.Amount}, '{r.Due} 00:00:00', {r.Paid}, {(r.PaidOn == null ? "NULL" : "'" + r.PaidOn + " 00:00:00'")}, '', '', '');");
            return id;
        }

        /// <summary>
        /// Reads a field of any object, public or not, such as a label on a report or dialog form.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Members).GetValue(o);
        }

        /// <summary>
        /// The selection is set inside Dialogs.Answer so boxes shown by the combo's change handlers
        /// are answered.
        /// </summary>
        static void Select(Screen s, string combo, string regStudentId)
        {
            Dialogs.Answer(() => s.Get<ComboBox>(combo).SelectedValue = regStudentId);
        }

        /// <summary>
        /// Changing SelectedIndex raises the tab change as a click would. In these tests, 1 is the
        /// search tab and 2 the refund tab.
        /// </summary>
        static void Tab(Screen s, int index)
        {
            Dialogs.Answer(() => s.Get<TabControl>("tabControl1").SelectedIndex = index);
        }

        /// <summary>
        /// Cell values as invariant-culture text, so 1300.5 reads the same on any machine; null
        /// cells become empty strings.
        /// </summary>
        static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void ReceiptOfAPaidInstalmentShowsItsNumberNameAmountAndDates()
        {
            using (var s = new Screen())
            {
                // Paid with paise: the receipt is in whole rupees.
                int id = Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500.5, "2024-11-10"), ("2024-12-15", 1500, 0, null));
                // Cheque details on the paid row fill the receipt's payment line.
                s.Exec("UPDATE TBLInstallmentDetails SET chequeno = 'CH12', bankname = 'SBI', chequedate = '2024-11-09 00:00:00' WHERE InstallmentNo = 1;");
                s.Open();
                s.Choose("S101");

                // Column 6 is clicked on the paid row, then on the unpaid one; Single below
                // requires that exactly one receipt viewer is then open.
                s.Call("GRDInstallment_CellContentClick_1", new DataGridViewCellEventArgs(6, 0));
                s.Call("GRDInstallment_CellContentClick_1", new DataGridViewCellEventArgs(6, 1));

                var viewer = Application.OpenForms.OfType<CRTViewer.CRTViewerBaseForm>().Single();
                var shown = new[] { "lblreceiptno", "lblname", "lblsubject", "lblamount", "lblwords", "lbldate", "lblinstdate", "lblpayment" }.Select(n => Field<Label>(viewer, n).Text).ToList();
                viewer.Close();
                // The receipt number joins InstalmentID and instalment number with an underscore.
                // Paid and due dates show as day, abbreviated month and year.
                Assert.Equal(new[] { id + "_1", "Asha Rao", "Multiple Subject", "1500/-", "One Thousand Five Hundred Only", "10-Nov-2024", "15-Nov-2024", "Cheque No. CH12, SBI, dated 09-Nov-2024" }, shown);
            }
        }

        [Fact]
        public void ReceiptFromTheSearchTabShowsTheCompanyAndTheAmountInWords()
        {
            using (var s = new Screen())
            {
                // Both mobile numbers appear on the receipt's phone line after "Ph.", separated by
                // a comma.
                s.Exec("UPDATE TBLCompanyDetails SET MbNo1 = '98450', MbNo2 = '98451';");
                // S102's only instalment is unpaid, so row 0 of the search list is S101's paid
                // one.
                Plan(s, "S102", 2, "Single", 1, ("2024-10-15", 900, 0, null));
                int id = Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 12500, 12500.5, "2024-11-10"));
                s.Open();
                Tab(s, 1);

                string[] shown = null;
                // The receipt opens as a dialog; its labels are read in the callback, and it is
                // closed there.
                s.Call("dataGridView1_CellContentClick", new DataGridViewCellEventArgs(0, 0), dialog: f =>
                {
                    shown = new[] { "lblCompanyName", "lbladdress", "lblphone", "lblname", "lblinwords", "lblinnumber", "lblreceipt" }.Select(n => Field<Label>(f, n).Text).ToArray();
                    f.Close();
                });

                // Here lblinwords shows the paid figure with paise and lblinnumber the words. The
                // receipt label ends with the paid date's current-culture ToString, so the
                // expectation is built the same way.
                Assert.Equal(new[] { "Bright Minds", "MG Road", "Ph. 98450, 98451", "Asha Rao(S101)", "12500.5/-Only", "Twelve Thousand Five Hundred/-Only", id + "_" + new DateTime(2024, 11, 10) }, shown);
            }
        }

        [Fact]
        public void AmountInWordsGroupsThousandsLakhsAndCrores()
        {
            // Passing true lets a non-public parameterless constructor be used.
            object words = Activator.CreateInstance(typeof(StudentPaymentFrm).Assembly.GetType("CIMS.Classes.CConvertNoToword"), true);
            // Indian grouping: 250000 is 2 lakh 50 thousand, 12345678 is 1 crore 23 lakh 45
            // thousand 678, and 1000000000 stays in crores as 100 crore. Keys are long, the
            // argument type retWord is invoked with.
            var cases = new Dictionary<long, string>
            {
                { 0, "Zero" }, { 19, "Nineteen" }, { 90, "Ninety" }, { 101, "One Hundred One" }, { 99999, "Ninety Nine Thousand Nine Hundred Ninety Nine" },
                { 250000, "Two Lakh Fifty Thousand" }, { 12345678, "One Crore Twenty Three Lakh Forty Five Thousand Six Hundred Seventy Eight" },
                { 1000000000, "One Hundred Crore" },
            };
            foreach (var c in cases)
                Assert.Equal(c.Value, words.GetType().GetMethod("retWord").Invoke(words, new object[] { c.Key }));
        }

        [Fact]
        public void DeleteRemovesTheStudentsPlanOnlyWhenConfirmed()
        {
            using (var s = new Screen())
            {
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500, "2024-11-10"), ("2024-12-15", 1500, 0, null));
                Plan(s, "S102", 2, "Single", 1, ("2024-12-01", 6600, 0, null));
                s.Open();
                s.Choose("S101");
                var grid = s.Get<DataGridView>("GRDInstallment");

                // Answering No must leave S101's plan in place.
                s.Call("Delete_Click", answer: DialogResult.No);
                Assert.Equal(1L, s.Scalar("SELECT count(*) FROM TBLInstallmentHeader WHERE RegStudentID = 'S101'"));

                // Answering Yes deletes, and the returned texts include the success box.
                var texts = s.Call("Delete_Click", answer: DialogResult.Yes);

                Assert.Contains(texts, t => t.StartsWith("Student Payment Details Are Deleted Successfully"));
                // The chosen student's instalment grid is emptied.
                Assert.Equal(0, grid.Rows.Count);
                // Only S101's rows go from the three tables Plan writes for each student; S102's
                // single plan stays in each.
                foreach (string table in new[] { "TBLInstallmentHeader", "TBLPaymentDetails", "TBLOtherFeesPayment" })
                {
                    Assert.Equal(0L, s.Scalar($"SELECT count(*) FROM {table} WHERE RegStudentID = 'S101'"));
                    Assert.Equal(1L, s.Scalar($"SELECT count(*) FROM {table} WHERE RegStudentID = 'S102'"));
                }
            }
        }

        [Fact]
        public void SearchListsAllPaymentsThenOneStudentsPaidInstalments()
        {
            using (var s = new Screen())
            {
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500, "2024-11-10"), ("2024-12-15", 1500, 1500, "2024-12-14"), ("2025-01-15", 1500, 0, null));
                Plan(s, "S102", 2, "Single", 1, ("2024-12-01", 6600, 6600, "2024-12-01"), ("2025-01-31", 6600, 0, null));
                s.Open();
                var grid = s.Get<DataGridView>("GRDSearch");

                Tab(s, 1);
                // On opening, the search tab lists the paid instalments of all students. S101 has
                // two paid of three and S102 one of two, so there are three rows.
                Assert.Equal(new[] { "Asha Rao(S101)", "Asha Rao(S101)", "Ravi Kumar(S102)" }, Column(grid, "FullName"));
                Assert.Equal(new[] { "1", "2", "1" }, Column(grid, "InstlNo"));

                Select(s, "cbsearchname", "S102");
                // After choosing S102, the search lists just its paid instalment of 6600.
                s.Call("btnsearch_Click");
                Assert.Equal(new[] { "Ravi Kumar(S102)" }, Column(grid, "FullName"));
                Assert.Equal(new[] { "6600" }, Column(grid, "COLPaidAmt"));
            }
        }

        [Fact]
        public void DateRangeSearchReturnsExactlyTheInstalmentsDueInIt()
        {
            using (var s = new Screen())
            {
                // Due dates sit on both sides of each range edge: 30 Nov and 1 Feb fall outside, 1
                // Dec and 31 Jan inside.
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-30", 1000, 1000, "2024-11-30"), ("2024-12-01", 1000, 0, null), ("2025-01-31", 1000, 0, null), ("2025-02-01", 1000, 0, null));
                Plan(s, "S102", 2, "Single", 1, ("2024-11-01", 4000, 4000, "2024-11-01"), ("2024-12-20", 4000, 0, null), ("2025-02-20", 4000, 0, null));
                s.Open();
                Tab(s, 1);
                var grid = s.Get<DataGridView>("GRDSearch");
                s.Get<DateTimePicker>("DTFromDt").Value = new DateTime(2024, 12, 1);
                s.Get<DateTimePicker>("DTToDT").Value = new DateTime(2025, 1, 31);

                Select(s, "cbsearchname", "S101");
                s.Call("btnsearch_Click");
                // Both edges are inclusive, and unpaid rows are listed too: S101's numbers 2 and 3
                // are due 1 Dec and 31 Jan.
                Assert.Equal(new[] { "2", "3" }, Column(grid, "InstlNo"));

                Select(s, "cbsearchname", "S102");
                s.Call("btnsearch_Click");
                // Of S102's three instalments, only number 2, due 20 Dec, falls in the range.
                Assert.Equal(new[] { "2" }, Column(grid, "InstlNo"));
            }
        }

        [Fact]
        public void ModifyingAPaidInstalmentMovesTheDifferenceToTheFirstUnpaidOne()
        {
            using (var s = new Screen())
            {
                int id = Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500, "2024-11-10"), ("2024-12-15", 1500, 0, null), ("2025-01-15", 1500, 0, null));
                s.Open();
                Select(s, "cbsearchname", "S101");
                Tab(s, 1);

                // Kept in a variable so Handled can be checked after the dialog's key handler has
                // run.
                var point = new KeyPressEventArgs('.');
                // The modify dialog opens from the search grid's column 1, and the callback drives
                // it.
                var texts = s.Call("dataGridView1_CellContentClick", new DataGridViewCellEventArgs(1, 0), dialog: f =>
                {
                    // Rupees and paise: a typed "." is let through, and the amount is saved.
                    f.GetType().GetMethod("tbpaidamt_KeyPress", Members).Invoke(f, new object[] { null, point });
                    Field<TextBox>(f, "tbpaidamt").Text = "1300.5";
                    // Save is posted with BeginInvoke, so it runs from the dialog's message loop
                    // after this callback returns, not inside it.
                    f.BeginInvoke((Action)(() => f.GetType().GetMethod("btnsave_Click", Members).Invoke(f, new object[] { null, EventArgs.Empty })));
                });

                // A typed "." is not swallowed by the amount box.
                Assert.False(point.Handled);
                Assert.Equal(new[] { "Instalment Modified Successfully" }, texts);
                var rows = s.Query($"SELECT InstallmentAmt, PaidAmount, InstallmentDate, PaidDate FROM TBLInstallmentDetails WHERE InstalmentID = {id} ORDER BY InstallmentNo").Rows;
                // The paid row keeps its dates and takes 1300.5 as both instalment and paid
                // amount; values come back as float.
                Assert.Equal(new object[] { 1300.5f, 1300.5f, new DateTime(2024, 11, 15), new DateTime(2024, 11, 10) }, rows[0].ItemArray);
                // The 199.5 short of 1500 goes onto the next unpaid row, 1500 + 199.5 = 1699.5,
                // while the third row stays 1500.
                Assert.Equal(new object[] { 1699.5f, 0f }, rows[1].ItemArray.Take(2));
                Assert.Equal(new object[] { 1500f, 0f }, rows[2].ItemArray.Take(2));
                // The search grid is refreshed with the new paid amount.
                Assert.Equal(new[] { "1300.5" }, Column(s.Get<DataGridView>("GRDSearch"), "COLPaidAmt"));
            }
        }

        [Fact]
        public void RefundsShowTheFiguresSaveListAndCancel()
        {
            using (var s = new Screen())
            {
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 22000, 22000, "2024-11-10"));
                s.Exec("INSERT INTO TBLRefundDetails (RegStudentID, RefundAmount, RefundDate) VALUES ('S101', 2000, '2024-12-01 00:00:00'), ('S102', 500, '2024-12-02 00:00:00');");
                s.Open();
                var grid = s.Get<DataGridView>("GRDRefundDetails");
                Func<string[]> figures = () => new[] { "tbtottalpaid", "tbalreadyref", "tbrefundble", "tbrefunding" }.Select(n => s.Get<TextBox>(n).Text).ToArray();

                Tab(s, 2);
                // Opening the refund tab lists the refunds of both students.
                Assert.Equal(new[] { "2000", "500" }, Column(grid, "Amount"));

                Select(s, "cbstdentlist", "S101");
                s.Call("btnshow_Click");
                // 22000 paid less 2000 already refunded leaves 20000 refundable; the refunding box
                // starts empty.
                Assert.Equal(new[] { "22000", "2000", "20000", "" }, figures());
                Assert.Equal(new[] { "S101" }, Column(grid, "RegStudentID"));
                // The grid is narrowed to S101's refund, which holds RefundID 1 as the first row
                // inserted.
                Assert.Equal(new[] { "1" }, Column(grid, "RefundID"));

                s.Get<TextBox>("tbrefunding").Text = "3000";
                s.Get<DateTimePicker>("DTRefDt").Value = new DateTime(2025, 1, 5);
                Assert.Equal(new[] { "Payment is refunded successfully!" }, s.Call("btnrefsave_Click"));
                // The new refund is the third row, hence RefundID 3, and is stored with the chosen
                // amount and date.
                Assert.Equal(new object[] { "S101", 3000f, new DateTime(2025, 1, 5) }, s.Query("SELECT RegStudentID, RefundAmount, RefundDate FROM TBLRefundDetails WHERE RefundID = 3").Rows[0].ItemArray);
                // The list goes back to all refunds, S101's two before S102's; its Date cells hold
                // month/day/year text.
                Assert.Equal(new[] { "2000", "3000", "500" }, Column(grid, "Amount"));
                Assert.Equal(new[] { "12/01/2024", "01/05/2025", "12/02/2024" }, Column(grid, "Date"));
                // Saving resets the student list to its first entry and clears the four figure
                // boxes.
                Assert.Equal(0, s.Get<ComboBox>("cbstdentlist").SelectedIndex);
                Assert.Equal(new[] { "", "", "", "" }, figures());

                Select(s, "cbstdentlist", "S102");
                s.Call("btnshow_Click");
                // Showing S102 lists its refund under the student's name.
                Assert.Equal(new[] { "Ravi Kumar" }, Column(grid, "StudName"));
                s.Call("btncancel_Click");
                Assert.Equal(new[] { "", "", "", "" }, figures());
                Assert.Equal(0, s.Get<ComboBox>("cbstdentlist").SelectedIndex);
                // Cancel clears the figures and brings back all three refunds.
                Assert.Equal(3, grid.Rows.Count);
            }
        }

        [Fact]
        public void EachCloseButtonClosesTheScreen()
        {
            using (var s = new Screen())
            {
                // Each button is tried on a newly opened form, since the click leaves the previous
                // one disposed.
                foreach (string button in new[] { "button7", "button8", "button9" })
                {
                    s.Open();
                    // OnClick is protected, so it is invoked by reflection to raise Click as a
                    // real click would.
                    typeof(Button).GetMethod("OnClick", Members).Invoke(s.Get<Button>(button), new object[] { EventArgs.Empty });
                    // The button's name is the assertion message, showing which one failed.
                    Assert.True(s.Form.IsDisposed, button);
                }
            }
        }

        // Every call of ClassCommand; each entry on a new instance and a fresh copy of the database, calls joined by '+':
        // "Method:arg" (out parameters left out, others "1", 1, 15 Dec 2024 if not given), "field=value" to change a field's value.
        // Left out: sendmail (sends mail over SMTP), updateinstallamt and insertinstallamt (show a message box on success).
        static readonly string[] LeftOut = { "sendmail", "updateinstallamt", "insertinstallamt" };
        /// <summary>
        /// Each non-private method of ClassCommand apart from LeftOut must appear here. The last
        /// test compares the two lists, so a method added to the class needs an entry.
        /// </summary>
        static readonly string[] Calls = (
            "AddStudentId SelectAllEnquiryStudents CreateBatch DeleteStudentsDetails SelectBatch SelectSelectedTrainerDetails SelectBatchDetails " +
            "StudentCopositeSearchEnquirySubjectCoursewise StudentSearchEnquiryall:x UpdateStudentsEnquiryDetails DeleteTrainersDeatils " +
            "InsertExpenseDeatils SelectExpenseDetails SelectOtherFeesDetails InsertOtherFeesDetails SelectSubjectFees SelectSumOfFeesForSelectedStudent " +
            "SelectInstalmentRaw InsertHeader+InsertInstallmentDetails InsertHeader+InsertInstallmentDetailsDirect SearchStudentsInstallment " +
            "deleteinstallment SelectInstallmentChequeDetails ModifyPaidInstallment PayInstallmentCarryingDifference ChequeIFPaymentIsMade SelectSumOFStudentFees " +
            "SelectDataforSingleSubjectPayment OtherFeesForSingleSubject SelectInstalmentDetailsForStudents PayInstallment SelectPaidInstallmentCount " +
            "SelectLastInstallmentDate InsertTacSetting SelectTax DeleteStudentPaymentDetails SelectRefundData insertStudentRefundDetails " +
            "selectRefundDetails selectRefundDetailsForSelectedStudent SelectBatchDetailsForAttaindence SelectBatchStudentsForAttaimdence " +
            "SelectAttaindenceForPerticulerDate InsertAttendance SelectAllBatches SelectTasteName InsertTasteDetails SelectAllTastenameForBatch " +
            "SelectTaste SelectTasteResults selectAllBatchStudets selectAllCourseStudets _subjectids=S101,80+InsertStudentsMarks SelectAllTastes " +
            "InsertIssueItemsDetails SelectAllIssueItemsDetails selectStudentForFollowUp SelectAllRemarksForStudents SelectRemarks insertRemarks " +
            "InsertStudentsRemarks SelectAllStudentsInfo DeleteStudentInfo UpdateFirmDetails SelectCompanyDetails SelectAllRegisteredStudents " +
            "InsertStudentsIssueDetails UpdateBatch SelectExistingBatchToUpdate DeleteBatchDetails SelectSeletedCourseSubjects UpdateStudentsInstallment " +
            "_address=Save+InsertExpenseDeatilswithAount SelectExpenseDetailsWithAmount SelectissuedItemsForStudents SelectAllAvailableForms " +
            "RetreivedTheCreatedUsers SelectCoursedetailsForReporting RetreiveImage SelectProfiteAndLoss getenquiryid:S101 updateinstallment:1:1:1500 " +
            "getsmsconfig savesmsconfig saveSMSTemplate updateSMSTemplate deleteSMSTemplate getAllTemplates getTemplateByID SelectAllUser " +
            "SelectBatchByCourseandSubject todaysduepayments todaysbirthdays Selectdatewiseenquiry Selectcoursewiseenquiry Selectsubjectwiseenquiry " +
            "updateMailSettings selectmailsettings getstudentmailid:S101 gettrainermailid StudentCopositeSearchEnquiryCoursewise:x " +
            "StudentCopositeSearchEnquiryBatchwise StudentCompositeSearchRegNoWiseBoth StudentCopositeSearchNamewiseBoth " +
            "StudentCopositeSearchEnquiryCoursewiseBoth:x StudentCopositeSearchEnquiryBoth StudentCopositeSearchEnquiryBoth2:x SelectEnquirySubjects " +
            "SelectAllStudents SelectCoursedetails UpdateStudentsDetails").Split(' ');

        /// <summary>
        /// Looked up by name in the application's assembly; GetType gives null if the type is
        /// absent.
        /// </summary>
        static readonly Type CommandType = typeof(StudentPaymentFrm).Assembly.GetType("CIMS.ClassCommand");

        /// <summary>A new ClassCommand whose fields hold plausible values for every method (S101's plan 1,
        /// course C1, subject 1, 15 Dec 2024), then the given "field", value pairs.</summary>
        static object Command(params object[] fields)
        {
            object command = Activator.CreateInstance(CommandType, true);
            // Defaults by field type: strings get 1, ints 1, floats 1500, dates 15 Dec 2024 and
            // byte arrays a single byte.
            var values = new Dictionary<Type, object> { { typeof(string), "1" }, { typeof(int), 1 }, { typeof(float), 1500f }, { typeof(DateTime), new DateTime(2024, 12, 15) }, { typeof(byte[]), new byte[] { 1 } } };
            // Fields in the list keep the value the constructor gave them. The error field must
            // stay as constructed, since Run asserts it is null after each call.
            foreach (FieldInfo f in CommandType.GetFields(Members).Where(f => values.ContainsKey(f.FieldType) && !"error mode deter regist CID SID ID image".Split(' ').Contains(f.Name)))
                f.SetValue(command, values[f.FieldType]);
            // Given pairs are applied after the defaults and override them; an odd count throws on
            // the missing value.
            for (int i = 0; i < fields.Length; i += 2)
                CommandType.GetField((string)fields[i], Members).SetValue(command, fields[i + 1]);
            return command;
        }

        /// <summary>Calls a method of the command with the given arguments, out parameters left out.</summary>
        static object Run(object command, string method, params object[] args)
        {
            MethodInfo m = CommandType.GetMethod(method, Members);
            int next = 0;
            // Out parameters get null and are not read back. Each other parameter takes the next
            // given argument in order, so too few arguments throw.
            object result = m.Invoke(command, m.GetParameters().Select(p => p.IsOut ? null : args[next++]).ToArray());
            // A value left in the error field fails the test at the call that set it.
            Assert.Null(CommandType.GetField("error", Members).GetValue(command));
            return result;
        }

        [Fact]
        public void ClassCommandWritesEachValueToItsColumnAndReadsTheRightRows()
        {
            using (var s = new Screen())
            {
                // These UPDATEs have no WHERE, so every enquiry gets the enquiry date, email and a
                // two-byte photo, and every registered subject is marked allotted. S101 is in
                // batch 1 and S102 in batch 2.
                s.Exec(@"UPDATE TBLStudentEnquiryDetails SET EnquiryDate = '2024-12-10 00:00:00', EmailID = 'asha@example.com', Photograph = X'0102';
                    INSERT INTO TBLBatchAllotment (BatchID, TrainerID, CourseID, SubjectID, BatchName) VALUES (1, 1, 'C1', 1, 'Morning'), (2, 1, 'C1', 1, 'Evening');
                    INSERT INTO TBLBatchStudents (BatchID, RegStudentID) VALUES (1, 'S101'), (2, 'S102');
                    UPDATE TBLStudentRegistrationSubject SET BatchAlloted = 1;");
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500, "2024-11-10"), ("2024-12-15", 1500, 0, null), ("2025-01-15", 1500, 0, null));
                Plan(s, "S102", 2, "Single", 1, ("2024-12-01", 6600, 0, null));

                // A lookup that finds nothing gives nothing, not the previous one's answer.
                object command = Command();
                Assert.Equal("asha@example.com", Run(command, "getstudentmailid", "S101"));
                Assert.Null(Run(command, "getstudentmailid", "S999"));
                // _trainerID picks the enquiry whose photo is read: enquiry 1's two bytes come
                // back as a two-byte stream.
                command = Command("_trainerID", 1);
                Assert.Equal(2L, ((MemoryStream)Run(command, "RetreiveImage")).Length);
                CommandType.GetField("_trainerID", Members).SetValue(command, 2);
                // A null photo and, two lines on, a missing enquiry both give null.
                s.Exec("UPDATE TBLStudentEnquiryDetails SET Photograph = NULL WHERE EnquiryID = 2;");
                Assert.Null(Run(command, "RetreiveImage"));
                CommandType.GetField("_trainerID", Members).SetValue(command, 9);
                Assert.Null(Run(command, "RetreiveImage"));

                // An enquiry's parents' numbers, and a student's birth and enquiry dates.
                Run(Command("_trainerID", 1, "_fathermbno", "9000000001", "_mothermbno", "9000000002", "_courseids", null), "UpdateStudentsEnquiryDetails");
                // _trainerID 2 selects enquiry 2 here, whose birth date becomes 4 March 2006.
                Run(Command("_trainerID", 2, "_registrationid", "S102", "_date", new DateTime(2006, 3, 4), "_dateofjion", new DateTime(2024, 12, 10)), "UpdateStudentsDetails");
                Assert.Equal("9000000001 9000000002", string.Join(" ", s.Query("SELECT FathersMobileNo, MothersMobileNo FROM TBLStudentEnquiryDetails WHERE EnquiryID = 1").Rows[0].ItemArray));
                Assert.Equal(new DateTime(2006, 3, 4), s.Scalar("SELECT DateOfBirth FROM TBLStudentEnquiryDetails WHERE EnquiryID = 2"));

                // Registered students enquired between two dates.
                var found = (DataSet)Run(Command("_address", "RDate", "_date", new DateTime(2024, 12, 1), "_dateofjion", new DateTime(2024, 12, 31)), "selectStudentForFollowUp");
                // Both registered students enquired on 10 Dec 2024, inside the range; S103 is not
                // registered and is not expected.
                Assert.Equal(new[] { "S101", "S102" }, found.Tables[0].Rows.Cast<DataRow>().Select(r => r["RegStudentID"].ToString()));

                // The paid sum of the fee breakdown counts each paid instalment once.
                var fees = (DataSet)Run(Command("_registrationid", "S101"), "ChequeIFPaymentIsMade");
                // S101 has one paid instalment of 1500, so the sum is 1500.
                Assert.Equal(1500.0, Convert.ToDouble(fees.Tables["PaidAmount"].Rows[0][0]));

                // The subjects of a single-subject student, after another call filled the command's DataSet.
                command = Command("_registrationid", "S102");
                Run(command, "SelectCompanyDetails");
                // S102's one registered subject is Physics.
                Assert.Equal("Physics", ((DataSet)Run(command, "SelectCoursedetailsForReporting")).Tables["Subjects"].Rows[0]["SubjectName"]);

                // A batch keeps its name while its trainer changes; deleting the other batch unallots its students alone.
                Run(Command("_batchid", 1, "_trainerID", 1, "_expmn", 2, "_expy", 1, "_courseids", "C1", "_subjectfee", "Morning", "_oldstudent", null, "_newstudent", "S101"), "UpdateBatch");
                Run(Command("_batchid", 2, "_expmn", 1, "_expy", 1, "_courseids", "C1"), "DeleteBatchDetails");
                // The batch's new trainer comes from _expmn: passing 1 as _trainerID and 2 as
                // _expmn leaves TrainerID 2.
                Assert.Equal(2L, s.Scalar("SELECT TrainerID FROM TBLBatchAllotment WHERE BatchID = 1"));
                // BatchAlloted reads back as a bool: S101 stays allotted, and S102, in the deleted
                // batch 2, becomes unallotted.
                Assert.Equal("S101 True S102 False", string.Join(" ", s.Query("SELECT RegStudentID, BatchAlloted FROM TBLStudentRegistrationSubject WHERE SubjectID = 1 ORDER BY RegStudentID").Rows.Cast<DataRow>().SelectMany(r => r.ItemArray)));
            }
        }

        [Fact]
        public void ClassCommandDatesMeanTheSameDayWhenTheCultureWritesTheDayFirst()
        {
            using (var s = new Screen())
            {
                Plan(s, "S101", 1, "Multiple", 0, ("2024-02-01", 1500, 1500, "2024-02-05"), ("2024-03-01", 1500, 0, null));
                // Under en-GB, 3 Feb 2024 formats as 03/02/2024, which month-first parsing would
                // read as 2 March; the checks below must still find 3 February.
                Screen.InCulture("en-GB", () =>
                {
                    // Attendance saved twice for 3 February is replaced, and found again.
                    object command = Command("_subjectid", 1, "_expmn", 1, "_date", new DateTime(2024, 2, 3), "_courseids", "S101", "_subjectids", "S102");
                    Run(command, "InsertAttendance");
                    Run(command, "InsertAttendance");
                    // Two rows remain, one for each student given in _courseids and _subjectids,
                    // because the second save replaced the first.
                    Assert.Equal(2, ((DataSet)Run(command, "SelectAttaindenceForPerticulerDate")).Tables[0].Rows.Count);

                    // Payments from 3 to 6 February.
                    var sums = (DataSet)Run(Command("_date", new DateTime(2024, 2, 3), "_dateofjion", new DateTime(2024, 2, 6)), "SelectProfiteAndLoss");
                    // The payment made on 5 Feb lies in the range, giving 1500.
                    Assert.Equal(1500.0, Convert.ToDouble(sums.Tables["Payment"].Rows[0][0]));
                });
                Assert.Equal(2L, s.Scalar("SELECT count(*) FROM TBLStudentAttaindance"));
                // Read back after the culture is restored, the stored attendance date is still 3
                // February.
                Assert.Equal(new DateTime(2024, 2, 3), s.Scalar("SELECT DISTINCT AttendanceDate FROM TBLStudentAttaindance"));
            }
        }

        [Fact]
        public void EveryClassCommandCallRunsItsSqlOnAFreshDatabase()
        {
            // IsSpecialName drops property and event accessors.
            var declared = CommandType.GetMethods(Members | BindingFlags.DeclaredOnly).Where(m => !m.IsSpecialName && !m.IsPrivate).Select(m => m.Name);
            // Field assignments are skipped and ':' arguments cut off, so only method names are
            // compared, sorted and without repeats.
            Assert.Equal(declared.Except(LeftOut).OrderBy(n => n), Calls.SelectMany(c => c.Split('+')).Where(c => !c.Contains("=")).Select(c => c.Split(':')[0]).Distinct().OrderBy(n => n));

            var failures = new List<string>();
            using (var s = new Screen())
            {
                // A photo and email for enquiry 1, and a trainer with an email, give the lookups a
                // row to find.
                s.Exec(@"UPDATE TBLStudentEnquiryDetails SET Photograph = X'01', EmailID = 'asha@example.com' WHERE EnquiryID = 1;
                    INSERT INTO TBLTrainerRegistrationDetails (TrainerID, FullName, EmailID) VALUES (1, 'Meera Iyer', 'meera@example.com');");
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500, "2024-11-10"), ("2024-12-15", 1500, 0, null), ("2025-01-15", 1500, 0, null));
                string database = Path.Combine(s.Folder, "CIMS.mdb");
                // Snapshot of the seeded file, written back before each line so no line sees
                // another line's changes.
                byte[] fresh = File.ReadAllBytes(database);
                foreach (string line in Calls)
                {
                    // Pooled connections are cleared before the file is overwritten, so none still
                    // holds the old contents.
                    SqliteConnection.ClearAllPools();
                    File.WriteAllBytes(database, fresh);
                    object command = Command();
                    // Each line starts with these three field settings; _courseids takes the text
                    // C1,1.
                    foreach (string call in ("_registrationid=S101+_courseid=C1+_courseids=C1,1+" + line).Split('+'))
                    {
                        // given[0] is the method or field name; for a call, the later items are
                        // its arguments in order.
                        string[] given = call.Split(':', '=');
                        if (call.Contains("="))
                        {
                            CommandType.GetField(given[0], Members).SetValue(command, given[1]);
                            continue;
                        }
                        MethodInfo method = CommandType.GetMethod(given[0], Members);
                        int next = 1;
                        // A string[,] gets one row. A by-ref, non-out parameter gets a new object
                        // of its element type, built from an empty string and the command's con
                        // field. Other parameters take the given text or the defaults 1 and
                        // 12/15/2024, converted in the invariant culture so that date reads as 15
                        // Dec 2024.
                        object[] args = method.GetParameters().Select(p => p.IsOut ? null
                            : p.ParameterType == typeof(string[,]) ? new string[,] { { "2", "1500", "12/15/2024", "0", null } }
                            : p.ParameterType.IsByRef ? Activator.CreateInstance(p.ParameterType.GetElementType(), "", CommandType.GetField("con", Members).GetValue(command))
                            : Convert.ChangeType(next < given.Length ? given[next++] : p.ParameterType == typeof(DateTime) ? "12/15/2024" : "1", p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                        try
                        {
                            object result = null;
                            var boxes = Dialogs.Answer(() => result = method.Invoke(command, args));
                            string error = (string)CommandType.GetField("error", Members).GetValue(command);
                            // A call fails when it sets error, shows any box, or returns false,
                            // int 0 or a null string.
                            if (error != null || boxes.Any() || Equals(result, false) || Equals(result, 0) || (method.ReturnType == typeof(string) && result == null))
                                failures.Add(given[0] + ": " + (error ?? string.Join(" ", boxes) + " returned " + (result ?? "null")));
                        }
                        catch (TargetInvocationException e)
                        {
                            // An exception is recorded rather than thrown, so the remaining calls
                            // still run.
                            failures.Add(given[0] + ": " + e.InnerException.GetType().Name + " " + e.InnerException.Message);
                        }
                    }
                    // String fields default to 1, so saving the SMS configuration stores url 1.
                    if (line == "savesmsconfig")
                        Assert.Equal("1", s.Scalar("SELECT url FROM tbl_smsconfig"));
                }
            }
            // A single assertion lists every failure, one per line.
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
