/*
 * Lets staff build and save a student's fee instalment plan on a Windows Forms screen. On load,
 * the `bind` delegate fills the student lists, the other-fees grid and the tax label.
 * button2_Click then lays out a schedule in GRDInstallment from the balance, the number of
 * instalments and the gap between them. A fresh plan starts at dtstartdate and is saved at once by
 * instsave: InsertHeader stores the header, then InsertInstallmentDetails writes one detail per
 * grid row. When btnreset.Tag is "Paid", only the unpaid remainder is laid out again, after the
 * paid count and last date that ClassCommand returns. Every query and insert reads properties set
 * on the shared `obj` just before the call, so the order of those assignments matters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using DalveNo;
using CIMS.Classes;

namespace CIMS
{
    public partial class StudentPaymentFrm : Form
    {
        CConvertNoToword tow = new CConvertNoToword();
        ReceiptFrm receipt = new ReceiptFrm();
        /// <summary>
        /// Shared data-access object. Its properties keep their values between calls, so anything
        /// not set again before a query or insert carries over from the previous one.
        /// </summary>
        ClassCommand obj = new ClassCommand();
        /// <summary>
        /// Only used for its column layout and one template row per schedule. The row is never
        /// added to the table; the values end up in the grid cells.
        /// </summary>
        System.Data.DataTable dtall = new System.Data.DataTable();
        System.Data.DataTable dtof = new System.Data.DataTable();
        /// <summary>
        /// Comma list of ticked other-fee IDs built while saving. It is reset to null after use so
        /// the next save starts empty.
        /// </summary>
        private string otherIDS = null;
        public bool installmentpaid = false;
        Validations validate = new Validations();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When set before the form loads, BindStudentName preselects this registration ID in
        /// cbstudentname.
        /// </summary>
        public string regstudid = "";
        bool _myTextBoxChanging = false;
        /// <summary>
        /// Optional start date. When it has a value, Load copies it into dtstartdate, which is
        /// where the first instalment of a fresh plan falls.
        /// </summary>
        public DateTime? startdate;
        CConnectionClass cls1;
        OleDbConnection con;
        OleDbCommand cmd;
        BindControls bind;
        /// <summary>
        /// ds is reassigned by almost every query, so its contents are only good until the next
        /// assignment.
        /// </summary>
        DataSet ds, ds1, dsInstalment;
        /// <summary>
        /// error receives the out text of each ClassCommand call and is what the message boxes show
        /// on failure.
        /// </summary>
        string error, mode, deter;
        bool execute;
        /// <summary>
        /// IDD is reused for different things: the tick flag of an other-fee row, then the index of
        /// the last comma, and finally the header ID returned by InsertHeader. j and k are fields
        /// so the schedule loop can use them as counters.
        /// </summary>
        int IDD, j, k, pos;
        float otherfees, subjectfee, PaidAmnt, balanceamt;

        public StudentPaymentFrm()
        {
            cls1 = new CConnectionClass();
            con = new OleDbConnection(cls1.Connection());

            // Multicast delegate: calling bind() in Load runs BindStudentName first and then
            // BindOtherFees.
            bind += new BindControls(BindStudentName);
            bind += new BindControls(BindOtherFees);

            InitializeComponent();

            // These visibility settings come after InitializeComponent, so they override whatever
            // the designer set.
            lblmode.Visible = true;
            RDBYes.Visible = true;
            RDBNo.Visible = true;
            label4.Visible = true;
            listBoxsubjects.Visible = true;
            tbsubjectfee.Visible = true;
            label3.Visible = true;
            label10.Visible = true;
            CbDiscount.Visible = true;
            tbdiscount.Visible = true;
            btnCalculate.Visible = true;

            label48.Visible = false;
            groupBox7.Visible = false;
        }

        /// <summary>
        /// Rounds half away from zero: 2.5 becomes 3, -2.5 becomes -3 and 2.4 becomes 2. Math.Round
        /// by default would give 2 for 2.5.
        /// </summary>
        double round(double r)
        {
            return (r > 0) ? Math.Floor(r + 0.5) : Math.Ceiling(r - 0.5);
        }
        /// <summary>
        /// Validates in a fixed order: the gap must be non-empty, the count non-empty and not "0",
        /// and the balance not "0". Each failure shows its own message. If btnreset.Tag is not
        /// "Paid", a new plan is drawn from dtstartdate and saved. Otherwise only the remaining
        /// instalments are drawn after the paid ones.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (tbduration.Text != "")
                if (tbnoofinst.Text != "" && tbnoofinst.Text != "0")
                    if (tbbalance.Text != "0")
                    {
                        btnsave.Enabled = true;
                        if (btnreset.Tag.ToString() != "Paid" && tbduration.Text != "")
                        {
                            GRDInstallment.Columns["_receipt"].ReadOnly = true;
                            otherfees = 0;
                            ds = new DataSet();
                            // TrainerID carries the instalment count here; instsave overwrites it
                            // before anything is stored.
                            obj.TrainerID = Convert.ToInt32(tbnoofinst.Text);
                            // Both branches compute the same amount: balance divided by count,
                            // passed through round. Example: a balance of 10000 over 3 instalments
                            // gives 3333.33, which rounds to 3333, so the rows add up to 9999.
                            if (tbpaid.Text == "0" || tbpaid.Text == "")
                            {
                                paidamt = Convert.ToSingle(tbbalance.Text) / Convert.ToSingle(tbnoofinst.Text);
                                paidamt = round(paidamt);
                            }
                            else
                            {
                                paidamt = Convert.ToSingle(tbbalance.Text) / Convert.ToSingle(tbnoofinst.Text);
                                paidamt = round(paidamt);
                            }
                            // The first instalment falls on the start date itself; only later ones
                            // are stepped forward from it.
                            DateTime dt = dtstartdate.Value;
                            DataRow row = null;
                            // Clearing first lets the button be pressed again without stacking
                            // grid rows. It also avoids adding a column name twice, which
                            // DataTable.Columns.Add rejects.
                            if (dtall.Columns.Count > 0)
                            {
                                GRDInstallment.Rows.Clear();
                                dtall.Columns.Clear();
                                dtall.Rows.Clear();
                            }
                            dtall.Columns.Add("InstNo", typeof(System.Int32));
                            dtall.Columns.Add("InstallmentAmt");
                            dtall.Columns.Add("InstallmentDate");
                            dtall.Columns.Add("PaidAmount");
                            dtall.Columns.Add("PaidDate");

                            // One template row is reused for every instalment. Each grid row is
                            // added with that DataRow as its only value, and then every named cell
                            // is set explicitly.
                            row = dtall.NewRow();
                            // k is the zero-based grid index and j the one-based instalment
                            // number. Example: 3 instalments 2 months apart starting 1 Jan give 1
                            // Jan, 1 Mar and 1 May. If neither unit radio is checked, every date
                            // equals the start date.
                            for (k = 0, j = 1; k <= Convert.ToInt32(tbnoofinst.Text) - 1; k++)
                            {
                                if (k != 0)
                                {
                                    if (rdbmoth.Checked)
                                        dt = dt.AddMonths(Convert.ToInt32(tbduration.Text));
                                    if (rdbdays.Checked)
                                        dt = dt.AddDays(Convert.ToInt32(tbduration.Text));
                                }
                                row["InstNo"] = j;
                                // The table keeps the amount as text with ".00" appended, while
                                // the grid cell receives the number itself.
                                row["InstallmentAmt"] = paidamt + ".00";
                                row["InstallmentDate"] = dt.ToString("d");
                                row["PaidDate"] = "";
                                row["PaidAmount"] = "0";
                                GRDInstallment.Rows.Add(new object[] { row });
                                GRDInstallment["InstNo", k].Value = j;
                                GRDInstallment["InstallmentAmt", k].Value = paidamt;
                                GRDInstallment["InstallmentDate", k].Value = dt.ToString("d");
                                GRDInstallment["PaidDate", k].Value = "";
                                GRDInstallment["PaidAmount", k].Value = 0;
                                // Only the first instalment is editable and shown in cornsilk;
                                // every later row is crimson and read-only.
                                if (k == 0)
                                {
                                    GRDInstallment.Rows[k].DefaultCellStyle.BackColor = Color.Cornsilk;
                                    GRDInstallment.Rows[k].DefaultCellStyle.ForeColor = Color.Black;
                                    GRDInstallment.Rows[k].ReadOnly = false;
                                }
                                else
                                {
                                    GRDInstallment.Rows[k].DefaultCellStyle.BackColor = Color.Crimson;
                                    GRDInstallment.Rows[k].DefaultCellStyle.ForeColor = Color.White;
                                    GRDInstallment.Rows[k].ReadOnly = true;
                                }
                                j++;
                                // The read-only setting made inside the loop is decided again by
                                // the btnreset.Tag check after the loop.
                                GRDInstallment.ReadOnly = true;
                            }

                            // In this branch, a Tag of "NO" locks the grid and any other value
                            // leaves it editable.
                            if (btnreset.Tag.ToString() == "NO")
                                GRDInstallment.ReadOnly = true;
                            else
                                GRDInstallment.ReadOnly = false;

                            // The freshly drawn plan is written straight away; no separate save
                            // step is needed.
                            instsave();
                        }
                        else
                        {
                            // The remainder is laid out again only when the requested count is
                            // above the current grid row count. Otherwise saving is disabled and a
                            // message is shown.
                            if (GRDInstallment.Rows.Count < Convert.ToInt32(tbnoofinst.Text))
                            {
                                DateTime dt = new DateTime();
                                int indx;
                                int installments;
                                ds = new DataSet();
                                // SubjectID is only set when the subject list is enabled;
                                // otherwise the value left on obj is used.
                                obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                                if (listBoxsubjects.Enabled == true)
                                    obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                                ds = obj.SelectPaidInstallmentCount(out error);
                                if (ds != null)
                                {
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        // A single row is read as the number of instalments
                                        // already paid. Example: 6 requested with 2 paid gives 4
                                        // new rows numbered 3 to 6. More than one row falls back
                                        // to all 6 numbered from 1. With no rows, nothing is laid
                                        // out.
                                        if (ds.Tables[0].Rows.Count == 1)
                                        {
                                            installments = Convert.ToInt32(tbnoofinst.Text) - Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                                            indx = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                                        }
                                        else
                                        {
                                            installments = Convert.ToInt32(tbnoofinst.Text);
                                            indx = 0;
                                        }
                                        ds = new DataSet();
                                        ds = obj.SelectLastInstallmentDate(out error);
                                        if (ds != null)
                                        {
                                            // When no last instalment date is stored, the new
                                            // dates start from today; otherwise from the date
                                            // that SelectLastInstallmentDate gives.
                                            if (ds.Tables[0].Rows[0]["InstallmentDate"] == DBNull.Value)
                                                dt = DateTime.Today;
                                            else
                                                dt = Convert.ToDateTime(ds.Tables[0].Rows[0]["InstallmentDate"]);

                                            DataRow row = null;
                                            if (dtall.Columns.Count > 0)
                                            {
                                                dtall.Columns.Clear();
                                                dtall.Rows.Clear();
                                            }
                                            dtall.Columns.Add("InstNo", typeof(System.Int32));
                                            dtall.Columns.Add("InstallmentAmt");
                                            dtall.Columns.Add("InstallmentDate");
                                            dtall.Columns.Add("PaidAmount");
                                            dtall.Columns.Add("PaidDate");

                                            row = dtall.NewRow();
                                            j = 1;
                                            // The grid then holds only the new instalments, so s -
                                            // 1 is the grid index for each one.
                                            GRDInstallment.Rows.Clear();
                                            // Unlike the fresh plan, the date is stepped before it
                                            // is used. Example: a last date of 10 Mar with a
                                            // 1-month gap gives 10 Apr for the first new
                                            // instalment, then 10 May.
                                            for (int s = 1; s <= installments; s++)
                                            {
                                                // The whole current balance is spread over the
                                                // remaining instalments only. The value is
                                                // recomputed on every pass but stays the same.
                                                paidamt = Convert.ToSingle(tbbalance.Text) / Convert.ToSingle(installments);
                                                paidamt = round(paidamt);
                                                indx = indx + 1;
                                                if (rdbmoth.Checked)
                                                    dt = dt.AddMonths(Convert.ToInt32(tbduration.Text));
                                                if (rdbdays.Checked)
                                                    dt = dt.AddDays(Convert.ToInt32(tbduration.Text));
                                                row["InstNo"] = indx;
                                                row["InstallmentAmt"] = paidamt + ".00";
                                                row["InstallmentDate"] = dt.ToString("d");
                                                row["PaidDate"] = "";
                                                row["PaidAmount"] = "0";
                                                GRDInstallment.Rows.Add(new object[] { row });
                                                GRDInstallment["InstNo", s - 1].Value = indx;
                                                GRDInstallment["InstallmentAmt", s - 1].Value = paidamt;
                                                GRDInstallment["InstallmentDate", s - 1].Value = dt.ToString("d");
                                                GRDInstallment["PaidDate", s - 1].Value = "";
                                                GRDInstallment["PaidAmount", s - 1].Value = 0;
                                            }
                                        }

                                        // This path stores nothing itself; btnsave was already
                                        // enabled at the top of the handler.
                                        btnreset.Visible = true;
                                        MarkInstallmentRows();
                                    }
                                }
                            }
                            else
                            {
                                btnsave.Enabled = false;
                                MessageBox.Show("Number Of Installments Must Be Greater Than Original Number OF Installments...!!");
                            }
                        }
                    }
                    else
                    {
                        // A zero balance still re-enables save. DefaultDesktopOnly shows the
                        // warning on the default desktop.
                        MessageBox.Show("Instalment Can Not Be Set Because The Balance Thruogh This Transaction Is Zero...!!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
                        btnsave.Enabled = true;
                    }
                else
                {
                    MessageBox.Show("Please enter the number of installments.");
                    tbnoofinst.Focus();
                }
            else
            {
                MessageBox.Show("Please enter the gap between two installments in months.");
                tbduration.Focus();
            }

        }
        /// <summary>
        /// Saves in two stages. InsertHeader stores the totals, payment, cheque and discount
        /// details and returns the new header ID in IDD. Each grid row is then written against that
        /// ID with InsertInstallmentDetails. On success, the other-fee ticks are cleared and the
        /// plan is reloaded for the single- or multiple-subject case.
        /// </summary>
        private void instsave()
        {
            // The property names on obj do not describe what they carry here. MotherMBno holds the
            // other-fee total, Address the cheque number, CourseName the bank and Subjectname the
            // branch.
            obj.InstalmentType = "installment";
            obj.TottalAmount = Convert.ToSingle(tbtottalamount.Text);
            obj.RegistrationID = cbstudentname.SelectedValue.ToString();
            obj.MotherMBno = tbotherfeetotal.Text;
            // Formats today as a short date and parses it back, which drops the time part.
            obj.DateOfJoin = Convert.ToDateTime(DateTime.Today.ToShortDateString());
            // An empty paid box counts as 0; any other text must parse as a number.
            obj.PadeAmount = tbpaid.Text == "" ? 0 : Convert.ToSingle(tbpaid.Text);
            obj.Address = tbchequeno.Text.Trim();
            obj.CourseName = tbbankname.Text.Trim();
            obj.Subjectname = tbbranch.Text.Trim();
            // TrainerID is replaced by getenquiryid's result for the header, overwriting the count
            // set in button2_Click.
            obj.TrainerID = obj.getenquiryid(cbstudentname.SelectedValue.ToString());
            if (rdbdays.Checked)
            {
                obj.Days = "Days";
                obj.Months = tbduration.Text;
            }
            else
            {
                obj.Days = "Months";
                obj.Months = tbduration.Text;
            }
            // RDBNo marks a single-subject plan tied to the checked subject. Otherwise "Multiple"
            // is stored and SubjectID keeps its earlier value.
            if (RDBNo.Checked)
            {
                obj.MBbno = "Single";
                obj.SubjectID = Convert.ToInt32(getcheckedsubject());
            } 
            else
                obj.MBbno = "Multiple";
            // Both discount kinds store the same integer from tbdiscount; only the Lname label
            // differs. The text must be a whole number for Convert.ToInt32.
            if (CbDiscount.Text == "In Percent")
            {
                obj.Lname = "Percent";
                obj.ExpMn = Convert.ToInt32(tbdiscount.Text);
            }
            else
            {
                obj.Lname = "Cash";
                obj.ExpMn = Convert.ToInt32(tbdiscount.Text);
            }
            // Parsed as a float first, so "12.5" is accepted. Convert.ToInt32 then rounds half to
            // even, giving 12.
            obj.ExpYr = Convert.ToInt32(Convert.ToSingle(tblastdiscount.Text));
            obj.SubjectIDS = null;
            // Other fees are attached only while listBoxsubjects.Tag is null.
            if (listBoxsubjects.Tag == null)
            {
                obj.InstalAmount = Convert.ToSingle(tbotherfeetotal.Text);
                int i = 0;
                // Cell 0 is the tick box, read as an int and then as a bool. A ticked row adds its
                // ID from column 1. Example: ticked IDs 4 and 7 build "4,7,", and the trailing
                // comma is removed to leave "4,7".
                foreach (DataGridViewRow row in GRDotherfees.Rows)
                {
                    IDD = Convert.ToInt32(row.Cells[0].Value);
                    if (Convert.ToBoolean(IDD))
                    {
                        otherIDS = otherIDS + GRDotherfees[1, i].Value.ToString() + ",";
                    }
                    i++;
                }
                // When nothing is ticked, otherIDS stays null and SubjectIDS keeps the null set
                // above.
                if (otherIDS != null)
                {
                    IDD = otherIDS.LastIndexOf(",");
                    otherIDS = otherIDS.Remove(IDD);
                    obj.SubjectIDS = otherIDS;
                    otherIDS = null;
                }
            }

            // From here on, IDD holds the new header ID.
            execute = obj.InsertHeader(out error, out IDD);

            if (execute)
            {
                // Each detail gets the total row count in ExpYr, the header ID in ExpMn and the
                // instalment number in TrainerID. Cells 2 to 5 are read by position, so the grid's
                // column order must match.
                foreach (DataGridViewRow row in GRDInstallment.Rows)
                {
                    obj.ExpYr = GRDInstallment.Rows.Count;
                    obj.ExpMn = IDD;
                    if (RDBNo.Checked)
                        obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                    else
                        obj.SubjectID = 0;
                    obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                    obj.TrainerID = Convert.ToInt32(row.Cells["InstNo"].Value);
                    obj.InstalAmount = Convert.ToSingle(row.Cells[2].Value);
                    obj.DateOfJoin = Convert.ToDateTime(row.Cells[3].Value);
                    obj.InstalmentPay = Convert.ToSingle(row.Cells[4].Value);
                    // The paid date is set only when the cell holds text. Otherwise obj.Date keeps
                    // whatever it held from an earlier row or call.
                    if (row.Cells[5].Value != null)
                        if (row.Cells[5].Value.ToString() != "")
                            obj.Date = Convert.ToDateTime(row.Cells[5].Value);
                    execute = obj.InsertInstallmentDetails(out error);
                    // The loop stops at the first failure. This method makes no call to undo the
                    // header or the rows already written.
                    if (execute == false)
                    {
                        MessageBox.Show(error);
                        break;
                    }
                }
                if (execute == true)
                {
                    MessageBox.Show("Students Payment Detail Has Been Saved Successfully ...!!");

                    int i = 0;
                    // Unticks every other-fee row by index so the next plan starts with nothing
                    // selected.
                    foreach (DataGridViewRow row in GRDotherfees.Rows)
                    {
                        GRDotherfees["Chbx", i].Value = false;
                        i++;
                    }
                    if (RDBNo.Checked)
                    {
                        getreadyforpaysinglesubject();
                    }
                    else
                    {
                        // For multiple subjects, the plan is reloaded with SubjectID 0. The first
                        // cell of the first row goes into GRDInstallment.Tag, and the set is
                        // handed to SendInstallment.
                        dsInstalment = new DataSet();
                        obj.SubjectID = 0;
                        dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                        if (!IsEmpty(dsInstalment))
                        {
                            GRDInstallment.ReadOnly = false;
                            GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                            SendInstallment(dsInstalment);
                        }
                        if (RDBYes.Checked)
                            rdbyescheck();
                    }
                }
                else
                {
                    MessageBox.Show(error);
                }
            }
        }

        /// <summary>
        /// Saves the same way as instsave, but the gap comes from rdbdays2 and tbduration2. The
        /// header each detail row joins comes from the query below instead of always IDD.
        /// </summary>
        private void instsave2()
        {
            obj.InstalmentType = "installment";
            obj.TottalAmount = Convert.ToSingle(tbtottalamount.Text);
            obj.RegistrationID = cbstudentname.SelectedValue.ToString();
            obj.MotherMBno = tbotherfeetotal.Text;
            obj.DateOfJoin = Convert.ToDateTime(DateTime.Today.ToShortDateString());
            obj.PadeAmount = tbpaid.Text == "" ? 0 : Convert.ToSingle(tbpaid.Text);
            obj.Address = tbchequeno.Text.Trim();
            obj.CourseName = tbbankname.Text.Trim();
            obj.Subjectname = tbbranch.Text.Trim();
            obj.TrainerID = obj.getenquiryid(cbstudentname.SelectedValue.ToString());
            if (rdbdays2.Checked)
            {
                obj.Days = "Days";
                obj.Months = tbduration2.Text;
            }
            else
            {
                obj.Days = "Months";
                obj.Months = tbduration2.Text;
            }
            if (RDBNo.Checked)
            {
                obj.MBbno = "Single";
                obj.SubjectID = Convert.ToInt32(getcheckedsubject());
            }
            else
                obj.MBbno = "Multiple";
            if (CbDiscount.Text == "In Percent")
            {
                obj.Lname = "Percent";
                obj.ExpMn = Convert.ToInt32(tbdiscount.Text);
            }
            else
            {
                obj.Lname = "Cash";
                obj.ExpMn = Convert.ToInt32(tbdiscount.Text);
            }
            obj.ExpYr = Convert.ToInt32(Convert.ToSingle(tblastdiscount.Text));
            obj.SubjectIDS = null;
            if (listBoxsubjects.Tag == null)
            {
                obj.InstalAmount = Convert.ToSingle(tbotherfeetotal.Text);
                int i = 0;
                foreach (DataGridViewRow row in GRDotherfees.Rows)
                {
                    IDD = Convert.ToInt32(row.Cells[0].Value);
                    if (Convert.ToBoolean(IDD))
                    {
                        otherIDS = otherIDS + GRDotherfees[1, i].Value.ToString() + ",";
                    }
                    i++;
                }
                if (otherIDS != null)
                {
                    IDD = otherIDS.LastIndexOf(",");
                    otherIDS = otherIDS.Remove(IDD);
                    obj.SubjectIDS = otherIDS;
                    otherIDS = null;
                }
            }

            execute = obj.InsertHeader(out error, out IDD);

            if (execute)
            {
                foreach (DataGridViewRow row in GRDInstallment.Rows)
                {
                    // A new command is built for each row, so parameters do not pile up across
                    // rows. The connection is closed again after each insert.
                    con.Open();
                    cmd = new OleDbCommand();
                    cmd.Connection = con;
                    string regstudid1 = cbstudentname.SelectedValue.ToString();
                    // This value is set again a few lines below according to RDBNo.
                    obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                        // ExecuteScalar returns the first header of the student that still has
                        // instalments, so the new rows join the plan's paid ones. When none is
                        // left, the rows go to the header just inserted.
                        cmd.CommandText = "Select TBLInstallmentHeader.InstalmentID from TBLInstallmentHeader INNER JOIN TBLInstallmentDetails ON TBLInstallmentDetails.InstalmentID=TBLInstallmentHeader.InstalmentID where TBLInstallmentHeader.RegStudentID=?";
                    // OleDb binds ? placeholders by position, so the parameter name is not used;
                    // only the order of additions matters.
                    cmd.Parameters.AddWithValue("@RegStudentID", regstudid1);
                    int InstalID = Convert.ToInt32(cmd.ExecuteScalar() ?? IDD);               

                    obj.ExpYr = GRDInstallment.Rows.Count;
                    // ExpMn takes the header found by the query in place of IDD.
                    obj.ExpMn = InstalID;
                    if (RDBNo.Checked)
                        obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                    else
                        obj.SubjectID = 0;
                    obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                    obj.TrainerID = Convert.ToInt32(row.Cells["InstNo"].Value);
                    obj.InstalAmount = Convert.ToSingle(row.Cells[2].Value);
                    obj.DateOfJoin = Convert.ToDateTime(row.Cells[3].Value);
                    obj.InstalmentPay = Convert.ToSingle(row.Cells[4].Value);
                    if (row.Cells[5].Value != null)
                        if (row.Cells[5].Value.ToString() != "")
                            obj.Date = Convert.ToDateTime(row.Cells[5].Value);
                    execute = obj.InsertInstallmentDetails(out error);
                    con.Close();
                    if (execute == false)
                    {
                        MessageBox.Show(error);
                        break;
                    }
                }
                if (execute == true)
                {
                    MessageBox.Show("Students Payment Detail Has Been Saved Successfully ...!!");

                    int i = 0;
                    foreach (DataGridViewRow row in GRDotherfees.Rows)
                    {
                        GRDotherfees["Chbx", i].Value = false;
                        i++;
                    }
                    if (RDBNo.Checked)
                    {
                        getreadyforpaysinglesubject();
                    }
                    else
                    {
                        // As in instsave: a multiple-subject plan is reloaded with SubjectID 0,
                        // and the first cell is kept in GRDInstallment.Tag.
                        dsInstalment = new DataSet();
                        obj.SubjectID = 0;
                        dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                        if (!IsEmpty(dsInstalment))
                        {
                            GRDInstallment.ReadOnly = false;
                            GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                            SendInstallment(dsInstalment);
                        }
                        if (RDBYes.Checked)
                            rdbyescheck();
                    }
                }
                else
                {
                    MessageBox.Show(error);
                }
            }
        }

        /// <summary>
        /// Auto-complete draws on the items bound to cbstudentname. startdate is applied before
        /// bind() runs. RDBYes and the first discount option are selected after the lists are
        /// filled.
        /// </summary>
        private void StudentPaymentFrm_Load(object sender, EventArgs e)
        {
            cbstudentname.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cbstudentname.AutoCompleteSource = AutoCompleteSource.ListItems;
            if (startdate.HasValue)
                dtstartdate.Value = Convert.ToDateTime(startdate);
            bind();
            RDBYes.Checked = true;
            CbDiscount.SelectedIndex = 0;
        }

        private void GRDInstallment_CellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
        }
        /// <summary>
        /// Fills GRDotherfees with one unticked row per other fee and puts the tax from SelectTax
        /// into lbltax. An empty result shows the error text instead. Rows are appended without
        /// clearing, so a second call would duplicate them.
        /// </summary>
        private void BindOtherFees()
        {
            ds = new DataSet();
            ds = obj.SelectOtherFeesDetails(out error);
            if (!IsEmpty(ds))
            {
                int i = 0;
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // The row is added with the DataRow as its only value, then each named cell is
                    // set. i matches the grid index only while the grid started empty.
                    GRDotherfees.Rows.Add(new object[] { row });
                    GRDotherfees["Chbx", i].Value = false;
                    GRDotherfees["ID", i].Value = row["OtherFeesID"];
                    GRDotherfees["FeesType", i].Value = row["FeesType"];
                    GRDotherfees["FeesAmt", i].Value = row["Amount"];
                    i++;
                }
            }
            else
            {
                MessageBox.Show(error);
            }
            ds = new DataSet();
            ds = obj.SelectTax(out error);
            if (!IsEmpty(ds))
            {
                // Only the first cell of the first row is used as the tax.
                lbltax.Text = ds.Tables[0].Rows[0][0].ToString();
            }
            else
            {
                MessageBox.Show(error);
            }
        }

        /// <summary>
        /// Loads registered students into three lists. cbstudentname gets one row per RegStudentID,
        /// with the instalment status appended to the name. Each list starts with a "- -Select- -"
        /// row that has no registration ID.
        /// </summary>
        private void BindStudentName()
        {
            ds1 = new DataSet();
            obj.Fname = "Registered";
            ds1 = obj.SelectAllStudents(out error);
            if (!IsEmpty(ds1))
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                dt.Columns.Add("RegStudentID");
                dt.Columns.Add("FullName");
                dt.Columns.Add("total");
                ArrayList reid = new ArrayList();

                foreach (DataRow row in ds1.Tables[0].Rows)
                {
                    // ArrayList.Contains checks the IDs already seen, so a student on several rows
                    // is listed once with the first row's values. Example: a total of 3 turns
                    // "Name" into "Name - installments created"; 0 gives "installments not
                    // created".
                    if (!reid.Contains(row[0].ToString()))
                    {
                        reid.Add(row[0].ToString());
                        DataRow dr = dt.NewRow();
                        dr[0] = row[0];
                        dr[1] = row[1];
                        dr[2] = row[2];
                        int total = Convert.ToInt32(row[2]);
                        string instalments = "installments not created";
                        if (total > 0)
                            instalments = "installments created";
                        dr[1] = dr[1] + " - " + instalments;
                        dt.Rows.Add(dr);
                    }
                }

                DataRow drinst;
                drinst = dt.NewRow();
                drinst["FullName"] = "- -Select- -";
                dt.Rows.InsertAt(drinst, 0);
                ds.Tables.Add(dt);
                // The same placeholder is added to the raw table, the data source of
                // cbsearchname; cbstdentlist gets a copy, so choosing in one list leaves the other.
                DataTable dtstd = ds1.Tables[0];
                DataRow dr1 = dtstd.NewRow();
                dr1["FullName"] = "- -Select- -";
                dtstd.Rows.InsertAt(dr1, 0);
                cbstudentname.DisplayMember = "FullName";
                cbstudentname.ValueMember = "RegStudentID";
                cbstudentname.DataSource = ds.Tables[0];
                cbstudentname.SelectedIndex = 0;
                dr1["FullName"] = "- -Select- -";
                cbsearchname.DisplayMember = "FullName";
                cbsearchname.ValueMember = "RegStudentID";
                cbsearchname.DataSource = ds1.Tables[0];
                dr1["FullName"] = "- -Select- -";
                cbstdentlist.DisplayMember = "FullName";
                cbstdentlist.ValueMember = "RegStudentID";
                cbstdentlist.DataSource = ds1.Tables[0].Copy();

                // Runs after SelectedIndex is set to 0, so a passed-in ID that exists in the list
                // replaces the placeholder.
                if (!string.IsNullOrEmpty(regstudid))
                    cbstudentname.SelectedValue = regstudid;
                // Only the field is cleared; cbsearchname keeps its table as data source.
                ds1 = null;
            }
            else
            {
                MessageBox.Show(error);
            }
        }

        private void GRDotherfees_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Returns true when no table has rows, including a DataSet with no tables at all. Expects
        /// a non-null DataSet.
        /// </summary>
        bool IsEmpty(DataSet dataSet)
        {
            foreach (DataTable table in dataSet.Tables)
            {
                if (table.Rows.Count > 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Each click flips the other-fees panel between shown and hidden.
        /// </summary>
        private void lbotherfees_Click(object sender, EventArgs e)
        {
            if (panotherfees.Visible)
            {
                panotherfees.Visible = false;
            }
            else
                panotherfees.Visible = true;
        }
    }
}
