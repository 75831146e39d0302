/*
 * Loads and shows the fee and payment-schedule state of the student picked in cbstudentname, works
 * out totals, and keeps the paid and balance boxes in step. Each data call first sets properties
 * on obj, such as RegistrationID, SubjectID or Fname, and then reads the result into the shared ds
 * field, with any message in error. The mode returned for the student decides the layout.
 * "Multiple" loads the stored schedule read-only. "Single" and other modes clear the schedule and
 * leave subject selection open. A student with no payment starts from zeroed fields.
 * listBoxsubjects.Tag holds "Single" or null, and btnCalculate_Click uses it to decide whether
 * other fees join the total.
 */
using VallaNo;
using DalveNo;
using System;
using System.Data;
using System.Windows.Forms;
namespace CIMS
{
    public partial class StudentPaymentFrm : Form
    {
        #region Student PaymentSchedule
        /// <summary>
        /// Rebuilds the whole payment panel each time the selected student changes, so no value
        /// from the previous student is kept.
        /// </summary>
        private void cbstudentname_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of 0, or -1 with no selection, skips the database work and resets the panel
            // in the else branch below.
            if (cbstudentname.SelectedIndex > 0)
            {
                this.groupBox7.Visible = false;
                lbotherfees.Visible = true;
                this.btnCalculate.Enabled = true;
                this.button2.Enabled = true;
                this.Grpinst.Visible = true;
                this.tbotherfeetotal.Visible = true;
                this.label2.Visible = true;
                this.lblmode.Visible = true;
                this.RDBYes.Visible = true;
                this.RDBNo.Visible = true;
                this.label4.Visible = true;
                this.listBoxsubjects.Visible = true;
                this.tbsubjectfee.Visible = true;
                this.label3.Visible = true;
                this.label10.Visible = true;
                this.CbDiscount.Visible = true;
                this.tbdiscount.Visible = true;
                this.btnCalculate.Visible = true;
                ds = new DataSet();
                // RegistrationID must be set before ChequeIFPaymentIsMade, because that call reads
                // the student from obj and returns the mode and installment type through its out
                // parameters.
                obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                ds = obj.ChequeIFPaymentIsMade(out mode, out InstallmentType, out error);
                // A null data set or the mode "No" falls through to the error or fresh-entry
                // branch at the end of this method.
                if (ds != null && mode != "No")
                {
                    // In "Multiple" mode the saved schedule is shown, and the controls that would
                    // change it are hidden or disabled.
                    if (ds != null && mode == "Multiple")
                    {
                        this.Grpinst.Visible = false;
                        this.lbotherfees.Visible = false;
                        this.panotherfees.Visible = false;
                        this.btnCalculate.Enabled = false;
                        this.button2.Enabled = false;
                        this.lblmode.Visible = false;
                        this.RDBYes.Visible = false;
                        this.RDBNo.Visible = false;
                        this.label4.Visible = false;
                        this.listBoxsubjects.Visible = false;
                        this.tbsubjectfee.Visible = false;
                        this.label3.Visible = false;
                        this.label10.Visible = false;
                        this.CbDiscount.Visible = false;
                        this.tbdiscount.Visible = false;
                        this.btnCalculate.Visible = false;
                        // Other-fee ticks are first cleared and then set again from the student's
                        // stored fee IDs, so only fees already charged end up ticked.
                        if (!IsEmpty(ds))
                        {
                            foreach (DataGridViewRow row in GRDotherfees.Rows)
                            {
                                row.Cells["Chbx"].Value = 0;
                            }
                            // Each stored OtherFeesID is compared with every grid row, and the
                            // matching rows get a tick.
                            if (ds.Tables["FeeID"].Rows.Count > 0)
                            {
                                for (int i = 0; i < ds.Tables["FeeID"].Rows.Count; i++)
                                {
                                    for (int j = 0; j <= GRDotherfees.Rows.Count - 1; j++)
                                    {
                                        int feeID = Convert.ToInt32(ds.Tables["FeeID"].Rows[i]["OtherFeesID"]);
                                        // Equals on an int is true only when the cell holds a
                                        // boxed Int32 of the same value, so an ID of another
                                        // numeric type or a string does not match.
                                        if (feeID.Equals(GRDotherfees["ID", j].Value))
                                        {
                                            GRDotherfees["Chbx", j].Value = true;
                                        }
                                    }
                                }
                            }
                        }
                        // Subjects are bound before the sums are read, and BindSubjects itself
                        // replaces ds.
                        BindSubjects();
                        obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                        ds = new DataSet();
                        // RegistrationID is set again just above, and a fresh ds receives the
                        // SubjectFees, OtherFees, Other and PaidAmount tables read below.
                        ds = obj.SelectSumOFStudentFees(out error);
                        // The stored DiscountIn decides the discount type: "Percent" picks index
                        // 0, and any other value picks index 1, which btnCalculate_Click treats as
                        // a flat amount.
                        if (ds.Tables["Other"].Rows[0]["DiscountIn"].ToString() == "Percent")
                            CbDiscount.SelectedIndex = 0; /// Discount in Buttons
                        else
                            CbDiscount.SelectedIndex = 1;
                        this.tbsubjectfee.Text = ds.Tables["SubjectFees"].Rows[0][0].ToString();
                        this.tblastsubfee.Text = ds.Tables["SubjectFees"].Rows[0][0].ToString();
                        // A student with no other fees gets "0", so later Convert.ToSingle calls
                        // on this box get a number.
                        if (ds.Tables["OtherFees"].Rows.Count > 0)
                            this.tbotherfeetotal.Text = ds.Tables["OtherFees"].Rows[0][0].ToString(); else this.tbotherfeetotal.Text = "0";
                        this.Grpinst.Enabled = true;
                        // The "Paid" tag marks that this student's schedule came from stored
                        // payments.
                        btnreset.Tag = "Paid";
                        if (InstallmentType == "Days")
                            this.rdbdays.Checked = true; else this.rdbmoth.Checked = true;
                        // The subject fee box is cleared here and filled again by rdbyescheck
                        // below from SelectSumOfFeesForSelectedStudent.
                        tbsubjectfee.Text = "";
                        if (!IsEmpty(ds))
                        {
                            /// Checking its in if hav installment
                            if (ds.Tables["Other"].Rows.Count > 0)
                            {
                                // Discount holds the entered discount value, and DiscountAmount
                                // holds the stored discount amount shown as the last discount.
                                tbdiscount.Text = ds.Tables["Other"].Rows[0]["Discount"].ToString();
                                tblastdiscount.Text = ds.Tables["Other"].Rows[0]["DiscountAmount"].ToString();
                                // Paid is the stored PaidAmount, which holds every payment, other
                                // fees included.
                                tbpaid.Text = Convert.ToSingle(ds.Tables["PaidAmount"].Rows[0]["PaidAmount"]).ToString();
                                // Balance is the stored total minus the paid figure just written.
                                // For example, 2500 - 1000 gives 1500.
                                tbbalance.Text = (Convert.ToSingle(ds.Tables["Other"].Rows[0]["TottalAmount"]) - Convert.ToSingle(tbpaid.Text)).ToString();
                                tbtottalamount.Text = ds.Tables["Other"].Rows[0]["TottalAmount"].ToString();
                                // The stored installment type fixes the quick-pay or installment
                                // choice, and both choices are then locked.
                                Isquickinstallment(ds.Tables["Other"].Rows[0]["InstalmentType"].ToString());
                            }
                            else
                            {
                                // With no Other row, the discount type falls back to index 1, a
                                // flat amount.
                                CbDiscount.SelectedIndex = 1;
                            }
                            dsInstalment = new DataSet();
                            // RegistrationID still holds the selected student, and SubjectID is
                            // set to 0 before the installment details are fetched.
                            obj.SubjectID = 0;
                            dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                            if (!IsEmpty(dsInstalment))
                            {
                                this.GRDInstallment.ReadOnly = false;
                                // The grid's Tag keeps the first column of the first installment
                                // row, and the installments are then copied into the grid.
                                this.GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                                SendInstallment(dsInstalment);
                            }
                        }
                        // Setting Checked to a value it already holds raises no CheckedChanged, so
                        // when RDBYes is already checked rdbyescheck is called directly.
                        if (RDBYes.Checked)
                            rdbyescheck(); else RDBYes.Checked = true;
                        listBoxsubjects.Tag = null;
                        // After loading, the selection, calculate and save controls are all
                        // disabled, which leaves the stored schedule view-only.
                        RDBNo.Enabled = btnsave.Enabled = grdAlldisplay.Enabled = btnCalculate.Enabled = button2.Enabled = listBoxsubjects.Enabled = false;
                    }
                    else
                    {
                        // Any installment rows from the previous student are removed before the
                        // subjects are bound.
                        this.GRDInstallment.Rows.Clear();
                        BindSubjects();
                        if (mode == "Single")
                        {
                            btnCalculate.Enabled = false;
                            button2.Enabled = false;
                            if (InstallmentType == "Days")
                                this.rdbdays.Checked = true; else this.rdbmoth.Checked = true;
                            grdAlldisplay.Enabled = false;
                            // A null reset tag tells this case apart from a stored "Multiple"
                            // schedule ("Paid") and from a fresh student ("NO").
                            btnreset.Tag = null;
                            RDBNo.Checked = true;
                            RDBYes.Checked = false;
                            btnCalculate.Enabled = true;
                            listBoxsubjects.Enabled = true;
                            button2.Enabled = true;
                            // The "Single" tag makes btnCalculate_Click leave other fees out of
                            // the total, and makes rdbnocheck keep the subject fee text.
                            listBoxsubjects.Tag = "Single";
                            listBoxsubjects.Tag = "Single";
                            tbsubjectfee.Text = "";
                            // The counter i follows the foreach position, so each grid row's tick
                            // is cleared by index. RDBYes is disabled so the "all subjects" choice
                            // can't be made.
                            int i = 0; RDBNo.Checked = true; RDBYes.Enabled = false;
                            foreach (DataGridViewRow row in GRDotherfees.Rows)
                            {
                                GRDotherfees["Chbx", i].Value = 0;
                                i++;
                            }
                        }                    
                        else
                        {
                            // Any other mode leaves calculation disabled, clears the "Single"
                            // marker and switches to No, so each subject must be picked by hand.
                            btnCalculate.Enabled = false;
                            button2.Enabled = false;
                            listBoxsubjects.Tag = null;
                            RDBNo.Checked = true; /// Check the No checkbox -- for Make the subjects non editable
                            int i = 0;
                            foreach (DataGridViewRow row in GRDotherfees.Rows)
                            {
                                GRDotherfees["Chbx", i].Value = 0;
                                i++;
                            }
                        }
                    }
                }
                else
                {
                    // The error is shown only when the call reported one. Otherwise the student
                    // has no payment yet and the form starts fresh.
                    if (error != null)
                        MessageBox.Show(error);
                    else
                    {
                        // A fresh student gets the subject list, no other-fee ticks and editable
                        // selection, with RDBYes checked so that all subjects are chosen at first.
                        BindSubjects();
                        foreach (DataGridViewRow row in GRDotherfees.Rows)
                        {
                            row.Cells["Chbx"].Value = 0;
                        }
                        this.btnreset.Tag = "NO";
                        this.grdAlldisplay.Enabled = true;
                        this.btnCalculate.Enabled = true;
                        this.button2.Enabled = true;
                        this.GRDInstallment.ReadOnly = true;
                        this.listBoxsubjects.Enabled = true;
                        this.listBoxsubjects.Tag = null;
                        this.RDBNo.Checked = false;
                        this.RDBYes.Checked = true;
                        GRDInstallment.Rows.Clear();
                        // This chained assignment puts "0" into every listed text box. Some boxes
                        // appear more than once, and each still ends as "0".
                        this.tbnoofinst.Text = this.tbnoofinst.Text = this.tblastdiscount.Text = this.tblastdiscount.Text
                            = this.tbtottalamount.Text = this.tbpaid.Text = this.tbotherfeetotal.Text = this.tblastdiscount.Text = this.tbdiscount.Text
                            = this.tbtottalamount.Text = this.tblastsubfee.Text = this.tbsubjectfee.Text = this.tbbalance.Text = "0";
                        // Called directly so the subject list is fully ticked and the subject fee
                        // total is loaded, even if RDBYes was already checked.
                        rdbyescheck();
                    }
                }
            }
            else
            {
                // With no student chosen, other-fee ticks, installments and totals are reset, and
                // the subject list is locked.
                int i = 0;
                foreach (DataGridViewRow row in GRDotherfees.Rows)
                {
                    GRDotherfees["Chbx", i].Value = 0;
                    i++;
                }
                listBoxsubjects.Tag = null;
                GRDInstallment.Rows.Clear();
                RDBYes.Enabled = RDBNo.Enabled = true;
                listBoxsubjects.Enabled = false;
                this.tbnoofinst.Text = this.tbnoofinst.Text = this.tblastdiscount.Text = this.tblastdiscount.Text
                    = this.tbtottalamount.Text = this.tbpaid.Text = this.tbotherfeetotal.Text = this.tblastdiscount.Text = this.tbdiscount.Text
                    = this.tbtottalamount.Text = this.tblastsubfee.Text = this.tbsubjectfee.Text = this.tbbalance.Text = "0";
            }
        }

        /// <summary>
        /// Shows the stored installment type. "quick" checks quick pay and shows the pay group. Any
        /// other value checks the installment option and hides it. Both options are disabled either
        /// way.
        /// </summary>
        private void Isquickinstallment(string s)
        {
            if (s == "quick")
            {
                this.rdbquickpay.Checked = true;
                this.rdbcreateinstallments.Enabled = false;
                this.rdbquickpay.Enabled = false;
                this.Grpinst.Visible = true;
                this.grppay.Visible = true;
            }
            else
            {
                this.rdbcreateinstallments.Checked = true;
                this.rdbcreateinstallments.Enabled = false;
                this.rdbquickpay.Enabled = false;
                this.grppay.Visible = false;
            }
        }

        /// <summary>
        /// Copies the installment rows of the first table into GRDInstallment, rebuilding the dtall
        /// column layout first. The parameter hides the ds field inside this method.
        /// </summary>
        private void SendInstallment(DataSet ds)
        {
            DataRow datarow = null;
            // Columns are only present after an earlier call, so the grid and dtall are cleared
            // before the same nine columns are added again. This keeps repeated calls from adding
            // duplicate columns.
            if (dtall.Columns.Count > 0)
            {
                GRDInstallment.Rows.Clear();
                dtall.Columns.Clear();
                dtall.Rows.Clear();
            }

            dtall.Columns.Add("InstNo", System.Type.GetType("System.Int32"));
            dtall.Columns.Add("InstallmentAmt");
            dtall.Columns.Add("InstallmentDate");
            dtall.Columns.Add("PaidAmount");
            dtall.Columns.Add("PaidDate");
            dtall.Columns.Add("chequeno");
            dtall.Columns.Add("bankname");
            dtall.Columns.Add("branch");
            dtall.Columns.Add("chequedate");
            // One DataRow is created once and refilled for every installment, so it is never
            // attached to dtall.
            datarow = dtall.NewRow();
            #region Normarl Inserdata
            int count = 0;
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // The row is filled from the source, then a grid row is added, and each grid cell
                // is set by column name at index count, which moves in step with i.
                datarow["InstNo"] = ds.Tables[0].Rows[i]["InstallmentNo"];
                datarow["InstallmentAmt"] = ds.Tables[0].Rows[i]["InstallmentAmt"];
                datarow["InstallmentDate"] = ds.Tables[0].Rows[i]["InstallmentDate"];
                datarow["PaidDate"] = ds.Tables[0].Rows[i]["PaidDate"];
                datarow["PaidAmount"] = ds.Tables[0].Rows[i]["PaidAmount"];
                datarow["chequeno"] = ds.Tables[0].Rows[i]["chequeno"];
                datarow["bankname"] = ds.Tables[0].Rows[i]["bankname"];
                datarow["branch"] = ds.Tables[0].Rows[i]["branch"];
                datarow["chequedate"] = ds.Tables[0].Rows[i]["chequedate"];
                // Adding a grid row here is what makes index count valid for the cell writes that
                // follow.
                GRDInstallment.Rows.Add(datarow);
                this.GRDInstallment["InstNo", count].Value = ds.Tables[0].Rows[i]["InstallmentNo"];
                this.GRDInstallment["InstallmentAmt", count].Value = ds.Tables[0].Rows[i]["InstallmentAmt"];
                this.GRDInstallment["InstallmentDate", count].Value = Convert.ToDateTime(ds.Tables[0].Rows[i]["InstallmentDate"]).ToShortDateString();
                this.GRDInstallment["PaidAmount", count].Value = ds.Tables[0].Rows[i]["PaidAmount"];
                // A row with a PaidDate shows it as a short date and sets installmentpaid to true.
                // One paid row is enough to set the flag, and this method never clears it.
                if (ds.Tables[0].Rows[i]["PaidDate"] != DBNull.Value)
                {
                    this.GRDInstallment["PaidDate", count].Value = Convert.ToDateTime(ds.Tables[0].Rows[i]["PaidDate"]).ToShortDateString();
                    this.installmentpaid = true;
                }
                else
                {
                    this.GRDInstallment["PaidDate", count].Value = ds.Tables[0].Rows[i]["PaidDate"];
                }
                // Installment number, amount and date become read-only, while payment and cheque
                // cells stay editable because the grid was made editable before this call.
                this.GRDInstallment["InstNo", count].ReadOnly = GRDInstallment["InstallmentAmt", count].ReadOnly = GRDInstallment["InstallmentDate", count].ReadOnly = true;
                this.GRDInstallment["chequeno", count].Value = ds.Tables[0].Rows[i]["chequeno"].ToString();
                this.GRDInstallment["bankname", count].Value = ds.Tables[0].Rows[i]["bankname"].ToString();
                this.GRDInstallment["chequedate", count].Value = ds.Tables[0].Rows[i]["chequedate"].ToString();
                count++;
            }
            #endregion
            // Runs only after every installment row exists in the grid.
            MarkInstallmentRows();
        }
        #endregion
        private void RDBYes_CheckedChanged(object sender, EventArgs e)
        {
            rdbyescheck();
        }
        /// <summary>
        /// When RDBYes is checked, every subject is ticked and locked, and the subject fee becomes
        /// the student's summed fee from SelectSumOfFeesForSelectedStudent.
        /// </summary>
        private void rdbyescheck()
        {
            if (RDBYes.Checked)
            {
                listBoxsubjects.Enabled = false;
                // The ItemCheck handler is taken off while the items are ticked in code, so
                // listBoxsubjects_ItemCheck does not run once per item, and it is attached again
                // afterwards.
                listBoxsubjects.ItemCheck -= new ItemCheckEventHandler(listBoxsubjects_ItemCheck);
                for (int checkitems = 0; checkitems < listBoxsubjects.Items.Count; checkitems++)
                    listBoxsubjects.SetItemChecked(checkitems, true);
                listBoxsubjects.ItemCheck += new ItemCheckEventHandler(listBoxsubjects_ItemCheck);
                listBoxsubjects.Enabled = false;
                ds = new DataSet();
                obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                // RegistrationID is set from the current student just before this query, which
                // replaces the shared ds.
                ds = obj.SelectSumOfFeesForSelectedStudent(out error);
                if (!IsEmpty(ds)) ///Totoal amount --> using to cal discount
                {
                    this.tbsubjectfee.Text = ds.Tables[0].Rows[0][0].ToString(); ///Main Fees    
                }
            }
        }

        private void RDBNo_CheckedChanged(object sender, EventArgs e)
        {
            rdbnocheck();
        }

        /// <summary>
        /// When RDBNo is checked, the subject list is unlocked and every tick cleared, so the user
        /// picks subjects one by one.
        /// </summary>
        private void rdbnocheck()
        {
            if (RDBNo.Checked)
            {
                listBoxsubjects.Enabled = true;
                // The ItemCheck handler stays attached here, so unticking in code raises ItemCheck
                // for each item.
                for (int checkitems = 0; checkitems < listBoxsubjects.Items.Count; checkitems++)
                    listBoxsubjects.SetItemChecked(checkitems, false);
                // In "Single" mode the tag is set and the current subject fee text is kept.
                // Otherwise it is cleared until subjects are picked.
                if (listBoxsubjects.Tag == null)
                    tbsubjectfee.Text = "";
            }
        }

        /// <summary>
        /// Loads the student's "Registered" course rows and binds them to the subject list, with
        /// SubjectName shown and SubjectID as the value. With no rows, the list is emptied and the
        /// installment group disabled.
        /// </summary>
        protected void BindSubjects()
        {
            ds = new DataSet();
            obj.Fname = "Registered";
            obj.RegistrationID = cbstudentname.SelectedValue.ToString();
            ds = obj.SelectCoursedetails(out error);
            if (!IsEmpty(ds))
            {
                if (ds.Tables.Count > 0)
                {
                    listBoxsubjects.DataSource = ds.Tables[0];
                    listBoxsubjects.DisplayMember = "SubjectName";
                    listBoxsubjects.ValueMember = "SubjectID";
                }
                Grpinst.Enabled = true;
            }
            else
            {
                // With no subjects the fee box is cleared, the list is unbound and the user is
                // told, so no schedule can be built.
                tbsubjectfee.Text = "";
                listBoxsubjects.DataSource = null;
                MessageBox.Show("No Subjects Are Selected For This Student.....");
                Grpinst.Enabled = false;
            }
        }
        /// <summary>
        /// Totals the ticked other fees each time a cell in the other-fees grid is clicked, as long
        /// as a subject fee is present.
        /// </summary>
        private void GRDotherfees_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on header cells give a negative index and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;
            if (tbsubjectfee.Text != "")
            {
                // EndEdit commits the checkbox that was just clicked, so its new value is counted
                // in the loop below.
                this.GRDotherfees.EndEdit();
                this.otherfees = 0;
                for (int j = 0; j < this.GRDotherfees.Rows.Count; j++)
                {
                    // A tick value of true or 1 counts, while 0, false and null count as unticked.
                    // For example, ticks on fees of 500 and 300 give a total of 800.
                    if (Convert.ToBoolean(Convert.ToInt32(GRDotherfees["Chbx", j].Value)))
                    {
                        this.otherfees += Convert.ToSingle(GRDotherfees["FeesAmt", j].Value);
                    }
                }
                this.tbotherfeetotal.Text = otherfees.ToString();
                this.subjectfee = Convert.ToSingle(tbsubjectfee.Text);
            }
        }

        /// <summary>
        /// Works out the total and the balance from the subject fee, the tax rate in lbltax, the
        /// other-fee total and the discount, according to CbDiscount. Index 0 is a percent, 1 a
        /// flat amount, and 2 no discount.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            // An empty or "0" subject fee means no student or subjects are chosen, so the fields
            // are zeroed instead.
            if (tbsubjectfee.Text != "" && tbsubjectfee.Text != "0")
            {
                if (CbDiscount.SelectedIndex == 1)
                {
                    // Outside "Single" mode, other fees are part of the total.
                    if (listBoxsubjects.Tag == null)
                    {
                        this.subjectfee = Convert.ToSingle(tbsubjectfee.Text);
                        // The fields PaidAmnt and otherfees are used as scratch values here. For
                        // example, a subject fee of 1000 with tax 18 gives 180 tax, 1180 with tax,
                        // and 1380 once 200 of other fees is added.
                        this.PaidAmnt = this.subjectfee * Convert.ToSingle(lbltax.Text) / 100;
                        this.otherfees = this.subjectfee + this.PaidAmnt;
                        this.PaidAmnt = this.otherfees + Convert.ToSingle(tbotherfeetotal.Text);
                        // The flat discount is subtracted from the full amount, and total and
                        // balance both get the result. For example, 1380 - 100 gives 1280.
                        this.tbbalance.Text = this.tbtottalamount.Text = (this.PaidAmnt - Convert.ToSingle(tbdiscount.Text)).ToString();
                        if (tbdiscount.Text == "0")
                            tblastdiscount.Text = otherfees.ToString();
                        tblastsubfee.Text = tbsubjectfee.Text;
                        // The last-discount box ends up holding the discount as typed.
                        tblastdiscount.Text = tbdiscount.Text;
                        // The scratch fields are zeroed so no value carries over into the next
                        // calculation.
                        this.PaidAmnt = this.otherfees = this.subjectfee = 0;
                    }
                    else
                    {
                        this.subjectfee = Convert.ToSingle(tbsubjectfee.Text);
                        this.PaidAmnt = this.subjectfee * Convert.ToSingle(lbltax.Text) / 100;
                        this.otherfees = this.subjectfee + this.PaidAmnt;
                        // In "Single" mode other fees are left out, so 1000 with 18 percent tax
                        // and a flat discount of 100 gives 1080.
                        this.PaidAmnt = this.otherfees;
                        this.tbbalance.Text = this.tbtottalamount.Text = (this.PaidAmnt - Convert.ToSingle(tbdiscount.Text)).ToString();
                        if (tbdiscount.Text == "0")
                            tblastdiscount.Text = otherfees.ToString();
                        tblastsubfee.Text = tbsubjectfee.Text;
                        tblastdiscount.Text = tbdiscount.Text;
                        this.PaidAmnt = this.otherfees = this.subjectfee = 0;
                    }
                }
                else if (CbDiscount.SelectedIndex == 0)
                {
                    // A percent discount must be a whole number no greater than 100.
                    if (tbdiscount.Text != "" && Convert.ToInt32(tbdiscount.Text) > 100)
                    {
                        MessageBox.Show("Discount can not be greater than 100 percent");
                    }
                    else
                    {
                        this.subjectfee = Convert.ToSingle(tbsubjectfee.Text);
                        this.PaidAmnt = this.subjectfee * Convert.ToSingle(lbltax.Text) / 100;
                        this.otherfees = this.subjectfee + this.PaidAmnt;
                        this.PaidAmnt = this.otherfees + Convert.ToSingle(tbotherfeetotal.Text);
                        // The percent is applied to subject fee plus tax plus other fees. For
                        // example, 10 percent of 1380 is 138, which leaves 1242.
                        this.otherfees = this.PaidAmnt * Convert.ToSingle(tbdiscount.Text) / 100;
                        // The calculated discount amount, not the typed percent, is what goes into
                        // the last-discount box.
                        this.tbbalance.Text = this.tbtottalamount.Text = (this.PaidAmnt - this.otherfees).ToString();
                        tblastsubfee.Text = tbsubjectfee.Text;
                        tblastdiscount.Text = otherfees.ToString();
                        this.PaidAmnt = this.otherfees = this.subjectfee = 0;
                    }
                }
                else if (CbDiscount.SelectedIndex == 2)
                {
                    if (tbdiscount.Text != "" && Convert.ToInt32(tbdiscount.Text) > 100)
                    {
                        MessageBox.Show("Discount can not be greater than 100 percent");
                    }
                    else
                    {
                        this.subjectfee = Convert.ToSingle(tbsubjectfee.Text);
                        this.PaidAmnt = this.subjectfee * Convert.ToSingle(lbltax.Text) / 100;
                        this.otherfees = this.subjectfee + this.PaidAmnt;
                        this.PaidAmnt = this.otherfees + Convert.ToSingle(tbotherfeetotal.Text);
                        // Index 2 applies no discount, so the total is subject fee plus tax plus
                        // other fees, and the last discount is 0.
                        this.otherfees = 0;
                        this.tbbalance.Text = this.tbtottalamount.Text = (this.PaidAmnt - this.otherfees).ToString();
                        tblastsubfee.Text = tbsubjectfee.Text;
                        tblastdiscount.Text = otherfees.ToString();
                        this.PaidAmnt = this.otherfees = this.subjectfee = 0;
                    }
                }
                else
                {
                    MessageBox.Show("Please select one discount option..!!");
                }
            }
            else
            {
                // Zeroing the fee fields leaves a known state after the warning.
                MessageBox.Show("Please select one student and subjects for creating payment schedule!");
                this.tbotherfeetotal.Text = this.tblastdiscount.Text = this.tbdiscount.Text
                    = this.tbtottalamount.Text = this.tblastsubfee.Text = this.tbsubjectfee.Text = "0";
            }
        }

        /// <summary>
        /// Each change to the paid box is filtered and the balance updated through validateText.
        /// </summary>
        private void tbpaid_TextChanged(object sender, EventArgs e)
        {
            validateText(tbpaid);
        }

        /// <summary>
        /// Keeps only digits and points in the box, strips extra leading zeros, keeps the caret in
        /// place and sets balance to total minus paid. Writing box.Text raises TextChanged again,
        /// and the _myTextBoxChanging flag makes that nested call return at once.
        /// </summary>
        private void validateText(TextBox box)
        {
            if (_myTextBoxChanging)
                return;
            _myTextBoxChanging = true;
            string text = box.Text;
            // An empty paid box counts as 0, so the balance equals the total. For example, a total
            // of 2500 gives a balance of 2500.
            if (text == "")
            {
                if (tbtottalamount.Text == "" || tbpaid.Text == "")
                {
                    if (tbpaid.Text == "")
                        paidamt = 0;
                    else
                        paidamt = Convert.ToSingle(tbpaid.Text);
                    if (tbtottalamount.Text == "")
                        totalamt = 0;
                    else
                        totalamt = Convert.ToSingle(tbtottalamount.Text);
                    tbbalance.Text = (totalamt - paidamt).ToString();
                }
                _myTextBoxChanging = false;
            }
            else
            {
                string digits = "";
                // The caret position is kept so it can be moved back after characters are removed.
                pos = box.SelectionStart;
                for (int i = 0; i < text.Length; i++)
                {
                    char c = text[i];
                    if ((c < '0' || c > '9') && c != '.')
                    {
                        // Each dropped character at or before the caret moves the caret one place
                        // left.
                        if (i <= pos)
                            pos--;
                    }
                    else
                    {
                        digits += c;
                        // The balance is recalculated from the kept digits and points once the
                        // last character is reached and that character is a digit.
                        if (i == text.Length - 1)
                        {
                            if (tbtottalamount.Text != "" || tbpaid.Text != "")
                            {
                                if (tbtottalamount.Text != "")
                                    totalamt = Convert.ToSingle(tbtottalamount.Text);
                                else
                                    totalamt = 0;
                                // The balance uses the filtered digits, not the raw text. For
                                // example, typing "1,000" against a total of 2500 gives digits
                                // "1000" and a balance of 1500. A last character that is not a
                                // digit or point leaves the balance unchanged.
                                if (tbpaid.Text != "")
                                    paidamt = Convert.ToSingle(digits);
                                else
                                    paidamt = 0;
                                tbbalance.Text = (totalamt - paidamt).ToString();
                            }
                        }
                    }
                }
                // Leading zeros are stripped one at a time while the text starts with "00", so
                // "007" becomes "07" and one zero is left.
                while (digits.Length >= 2 && digits.StartsWith("00"))
                {
                    digits = digits.Substring(1);
                    if (pos < 2)
                        pos--;
                }
                // The caret is clamped so it can't pass the end of the shorter text.
                if (pos > digits.Length)
                    pos = digits.Length;
                // Writing the filtered text back raises TextChanged, which returns early while the
                // flag is still set.
                box.Text = digits;
                box.SelectionStart = pos;
                _myTextBoxChanging = false;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
        }

        private void chbcheque_CheckedChanged(object sender, EventArgs e)
        {
        }

    }
}
