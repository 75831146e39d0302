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
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>A plan as instsave and the payments save it; gives its InstalmentID.</summary>
        static int Plan(Screen s, string student, int enquiry, string paymentFor, int subject, params (string Due, double Amount, double Paid, string PaidOn)[] rows)
        {
            s.Exec($@"INSERT INTO TBLInstallmentHeader (EnquiryID, RegStudentID, PaymentFor, SubjectID, Insatallments, InstallmentType) VALUES ({enquiry}, '{student}', '{paymentFor}', {subject}, {enquiry}, 'Months');");
            int id = Convert.ToInt32(s.Scalar("SELECT max(InstalmentID) FROM TBLInstallmentHeader"));
            s.Exec($@"INSERT INTO TBLPaymentDetails (RegStudentID, InstalmentID, DiscountIn, Discount, DiscountAmount, PaidAmount, TottalAmount, InstalmentType) VALUES ('{student}', {id}, 'Cash', 0, 0, 0, {rows.Sum(r => r.Amount)}, 'installment');
                INSERT INTO TBLOtherFeesPayment (EnquiryID, RegStudentID, OtherFees) VALUES ({enquiry}, '{student}', 0);");
            int no = 1;
            foreach (var r in rows)
                s.Exec($@"INSERT INTO TBLInstallmentDetails (InstalmentID, InstallmentNo, InstallmentAmt, InstallmentDate, PaidAmount, PaidDate, chequeno, bankname, branch)
                    VALUES ({id}, {no++}, {r.Amount}, '{r.Due} 00:00:00', {r.Paid}, {(r.PaidOn == null ? "NULL" : "'" + r.PaidOn + " 00:00:00'")}, '', '', '');");
            return id;
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Members).GetValue(o);
        }

        static void Select(Screen s, string combo, string regStudentId)
        {
            Dialogs.Answer(() => s.Get<ComboBox>(combo).SelectedValue = regStudentId);
        }

        static void Tab(Screen s, int index)
        {
            Dialogs.Answer(() => s.Get<TabControl>("tabControl1").SelectedIndex = index);
        }

        static string[] Column(DataGridView grid, string column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value, CultureInfo.InvariantCulture)).ToArray();
        }

        [Fact]
        public void ReceiptOfAPaidInstalmentShowsItsNumberNameAmountAndDates()
        {
            using (var s = new Screen())
            {
                int id = Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500, "2024-11-10"), ("2024-12-15", 1500, 0, null));
                s.Exec("UPDATE TBLInstallmentDetails SET chequeno = 'CH12', bankname = 'SBI', chequedate = '2024-11-09 00:00:00' WHERE InstallmentNo = 1;");
                s.Open();
                s.Choose("S101");

                s.Call("GRDInstallment_CellContentClick_1", new DataGridViewCellEventArgs(6, 0));
                s.Call("GRDInstallment_CellContentClick_1", new DataGridViewCellEventArgs(6, 1));

                var viewer = Application.OpenForms.OfType<CRTViewer.CRTViewerBaseForm>().Single();
                var shown = new[] { "lblreceiptno", "lblname", "lblsubject", "lblamount", "lblwords", "lbldate", "lblinstdate", "lblpayment" }.Select(n => Field<Label>(viewer, n).Text).ToList();
                viewer.Close();
                Assert.Equal(new[] { id + "_1", "Asha Rao", "Multiple Subject", "1500/-", "One Thousand Five Hundred Only", "10-Nov-2024", "15-Nov-2024", "Cheque No. CH12, SBI, dated 09-Nov-2024" }, shown);
            }
        }

        [Fact]
        public void ReceiptFromTheSearchTabShowsTheCompanyAndTheAmountInWords()
        {
            using (var s = new Screen())
            {
                s.Exec("UPDATE TBLCompanyDetails SET MbNo1 = '98450', MbNo2 = '98451';");
                Plan(s, "S102", 2, "Single", 1, ("2024-10-15", 900, 0, null));
                int id = Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 12500, 12500, "2024-11-10"));
                s.Open();
                Tab(s, 1);

                string[] shown = null;
                s.Call("dataGridView1_CellContentClick", new DataGridViewCellEventArgs(0, 0), dialog: f =>
                {
                    shown = new[] { "lblCompanyName", "lbladdress", "lblphone", "lblname", "lblinwords", "lblinnumber", "lblreceipt" }.Select(n => Field<Label>(f, n).Text).ToArray();
                    f.Close();
                });

                Assert.Equal(new[] { "Bright Minds", "MG Road", "Ph. 98450, 98451", "Asha Rao(S101)", "12500/-Only", "Twelve Thousand Five Hundred/-Only", id + "_" + new DateTime(2024, 11, 10) }, shown);
            }
        }

        [Fact]
        public void AmountInWordsGroupsThousandsLakhsAndCrores()
        {
            object words = Activator.CreateInstance(typeof(StudentPaymentFrm).Assembly.GetType("CIMS.Classes.CConvertNoToword"), true);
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

                s.Call("Delete_Click", answer: DialogResult.No);
                Assert.Equal(1L, s.Scalar("SELECT count(*) FROM TBLInstallmentHeader WHERE RegStudentID = 'S101'"));

                var texts = s.Call("Delete_Click", answer: DialogResult.Yes);

                Assert.Contains(texts, t => t.StartsWith("Student Payment Details Are Deleted Successfully"));
                Assert.Equal(0, grid.Rows.Count);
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
                Assert.Equal(new[] { "Asha Rao(S101)", "Asha Rao(S101)", "Ravi Kumar(S102)" }, Column(grid, "FullName"));
                Assert.Equal(new[] { "1", "2", "1" }, Column(grid, "InstlNo"));

                Select(s, "cbsearchname", "S102");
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
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-30", 1000, 1000, "2024-11-30"), ("2024-12-01", 1000, 0, null), ("2025-01-31", 1000, 0, null), ("2025-02-01", 1000, 0, null));
                Plan(s, "S102", 2, "Single", 1, ("2024-11-01", 4000, 4000, "2024-11-01"), ("2024-12-20", 4000, 0, null), ("2025-02-20", 4000, 0, null));
                s.Open();
                Tab(s, 1);
                var grid = s.Get<DataGridView>("GRDSearch");
                s.Get<DateTimePicker>("DTFromDt").Value = new DateTime(2024, 12, 1);
                s.Get<DateTimePicker>("DTToDT").Value = new DateTime(2025, 1, 31);

                Select(s, "cbsearchname", "S101");
                s.Call("btnsearch_Click");
                Assert.Equal(new[] { "2", "3" }, Column(grid, "InstlNo"));

                Select(s, "cbsearchname", "S102");
                s.Call("btnsearch_Click");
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

                var point = new KeyPressEventArgs('.');
                var texts = s.Call("dataGridView1_CellContentClick", new DataGridViewCellEventArgs(1, 0), dialog: f =>
                {
                    // Whole rupees only: a typed "." is refused, and a pasted one is not saved.
                    f.GetType().GetMethod("tbpaidamt_KeyPress", Members).Invoke(f, new object[] { null, point });
                    Action save = () => f.GetType().GetMethod("btnsave_Click", Members).Invoke(f, new object[] { null, EventArgs.Empty });
                    Field<TextBox>(f, "tbpaidamt").Text = "1300.5";
                    f.BeginInvoke(save);
                    f.BeginInvoke((Action)(() => Field<TextBox>(f, "tbpaidamt").Text = "1300"));
                    f.BeginInvoke(save);
                });

                Assert.True(point.Handled);
                Assert.Equal(new[] { "Please Enter The Paid Amount", "Instalment Modified Successfully" }, texts);
                var rows = s.Query($"SELECT InstallmentAmt, PaidAmount, InstallmentDate, PaidDate FROM TBLInstallmentDetails WHERE InstalmentID = {id} ORDER BY InstallmentNo").Rows;
                Assert.Equal(new object[] { 1300f, 1300f, new DateTime(2024, 11, 15), new DateTime(2024, 11, 10) }, rows[0].ItemArray);
                Assert.Equal(new object[] { 1700f, 0f }, rows[1].ItemArray.Take(2));
                Assert.Equal(new object[] { 1500f, 0f }, rows[2].ItemArray.Take(2));
                Assert.Equal(new[] { "1300" }, Column(s.Get<DataGridView>("GRDSearch"), "COLPaidAmt"));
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
                Assert.Equal(new[] { "2000", "500" }, Column(grid, "Amount"));

                Select(s, "cbstdentlist", "S101");
                s.Call("btnshow_Click");
                Assert.Equal(new[] { "22000", "2000", "20000", "" }, figures());
                Assert.Equal(new[] { "S101" }, Column(grid, "RegStudentID"));

                s.Get<TextBox>("tbrefunding").Text = "3000";
                s.Get<DateTimePicker>("DTRefDt").Value = new DateTime(2025, 1, 5);
                Assert.Equal(new[] { "Payment is refunded successfully!" }, s.Call("btnrefsave_Click"));
                Assert.Equal(new object[] { "S101", 3000f, new DateTime(2025, 1, 5) }, s.Query("SELECT RegStudentID, RefundAmount, RefundDate FROM TBLRefundDetails WHERE RefundID = 3").Rows[0].ItemArray);
                Assert.Equal(new[] { "2000", "3000", "500" }, Column(grid, "Amount"));
                Assert.Equal(new[] { "12/01/2024", "01/05/2025", "12/02/2024" }, Column(grid, "Date"));
                Assert.Equal(0, s.Get<ComboBox>("cbstdentlist").SelectedIndex);
                Assert.Equal(new[] { "", "", "", "" }, figures());

                Select(s, "cbstdentlist", "S102");
                s.Call("btnshow_Click");
                Assert.Equal(new[] { "Ravi Kumar" }, Column(grid, "StudName"));
                s.Call("btncancel_Click");
                Assert.Equal(new[] { "", "", "", "" }, figures());
                Assert.Equal(0, s.Get<ComboBox>("cbstdentlist").SelectedIndex);
                Assert.Equal(3, grid.Rows.Count);
            }
        }

        [Fact]
        public void EachCloseButtonClosesTheScreen()
        {
            using (var s = new Screen())
            {
                foreach (string button in new[] { "button7", "button8", "button9" })
                {
                    s.Open();
                    typeof(Button).GetMethod("OnClick", Members).Invoke(s.Get<Button>(button), new object[] { EventArgs.Empty });
                    Assert.True(s.Form.IsDisposed, button);
                }
            }
        }

        // Job 21: every call of ClassCommand; each entry on a new instance and a fresh copy of the database, calls joined by '+':
        // "Method:arg" (out parameters left out, others "1", 1, 15 Dec 2024 if not given), "field=value" to change a field's value.
        // Left out: sendmail (sends mail over SMTP), updateinstallamt and insertinstallamt (show a message box on success).
        static readonly string[] LeftOut = { "sendmail", "updateinstallamt", "insertinstallamt" };
        static readonly string[] Calls = (
            "AddStudentId SelectAllEnquiryStudents CreateBatch DeleteStudentsDetails SelectBatch SelectSelectedTrainerDetails SelectBatchDetails " +
            "StudentCopositeSearchEnquirySubjectCoursewise StudentSearchEnquiryall:x UpdateStudentsEnquiryDetails DeleteTrainersDeatils " +
            "InsertExpenseDeatils SelectExpenseDetails SelectOtherFeesDetails InsertOtherFeesDetails SelectSubjectFees SelectSumOfFeesForSelectedStudent " +
            "SelectInstalmentRaw InsertHeader+InsertInstallmentDetails InsertHeader+InsertInstallmentDetailsDirect SearchStudentsInstallment " +
            "deleteinstallment SelectSomeData DoSomeOddCoding DoSomeOddCoding1 ChequeIFPaymentIsMade SelectSumOFStudentFees " +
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

        [Fact]
        public void EveryClassCommandCallRunsItsSqlOnAFreshDatabase()
        {
            Type type = typeof(StudentPaymentFrm).Assembly.GetType("CIMS.ClassCommand");
            const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
            var declared = type.GetMethods(Members | BindingFlags.DeclaredOnly).Where(m => !m.IsSpecialName && !m.IsPrivate).Select(m => m.Name);
            Assert.Equal(declared.Except(LeftOut).OrderBy(n => n), Calls.SelectMany(c => c.Split('+')).Where(c => !c.Contains("=")).Select(c => c.Split(':')[0]).Distinct().OrderBy(n => n));

            var failures = new List<string>();
            using (var s = new Screen())
            {
                s.Exec("UPDATE TBLStudentEnquiryDetails SET Photograph = X'01', EmailID = 'asha@example.com' WHERE EnquiryID = 1;");
                Plan(s, "S101", 1, "Multiple", 0, ("2024-11-15", 1500, 1500, "2024-11-10"), ("2024-12-15", 1500, 0, null), ("2025-01-15", 1500, 0, null));
                string database = Path.Combine(s.Folder, "CIMS.mdb");
                byte[] fresh = File.ReadAllBytes(database);
                foreach (string line in Calls)
                {
                    SqliteConnection.ClearAllPools();
                    File.WriteAllBytes(database, fresh);
                    object command = Activator.CreateInstance(type, true);
                    // Plausible values for every field the methods read: S101's plan 1, course C1, subject 1, 15 Dec 2024.
                    var values = new Dictionary<Type, object> { { typeof(string), "1" }, { typeof(int), 1 }, { typeof(float), 1500f }, { typeof(DateTime), new DateTime(2024, 12, 15) }, { typeof(byte[]), new byte[] { 1 } } };
                    foreach (FieldInfo f in type.GetFields(own).Where(f => values.ContainsKey(f.FieldType) && !"error mode deter regist CID SID ID image".Split(' ').Contains(f.Name)))
                        f.SetValue(command, values[f.FieldType]);
                    foreach (string call in ("_registrationid=S101+_courseid=C1+_courseids=C1,1+" + line).Split('+'))
                    {
                        string[] given = call.Split(':', '=');
                        if (call.Contains("="))
                        {
                            type.GetField(given[0], own).SetValue(command, given[1]);
                            continue;
                        }
                        MethodInfo method = type.GetMethod(given[0], Members);
                        int next = 1;
                        object[] args = method.GetParameters().Select(p => p.IsOut ? null
                            : p.ParameterType == typeof(string[,]) ? new string[,] { { "2", "1500", "12/15/2024", "0", null } }
                            : p.ParameterType.IsByRef ? Activator.CreateInstance(p.ParameterType.GetElementType(), "", type.GetField("con", own).GetValue(command))
                            : Convert.ChangeType(next < given.Length ? given[next++] : p.ParameterType == typeof(DateTime) ? "12/15/2024" : "1", p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
                        try
                        {
                            object result = null;
                            var boxes = Dialogs.Answer(() => result = method.Invoke(command, args));
                            string error = (string)type.GetField("error", own).GetValue(command);
                            if (error != null || boxes.Any() || Equals(result, false) || Equals(result, 0) || (method.ReturnType == typeof(string) && result == null))
                                failures.Add(given[0] + ": " + (error ?? string.Join(" ", boxes) + " returned " + (result ?? "null")));
                        }
                        catch (TargetInvocationException e)
                        {
                            failures.Add(given[0] + ": " + e.InnerException.GetType().Name + " " + e.InnerException.Message);
                        }
                    }
                    if (line == "savesmsconfig")
                        Assert.Equal("1", s.Scalar("SELECT url FROM tbl_smsconfig"));
                }
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }
    }
}
