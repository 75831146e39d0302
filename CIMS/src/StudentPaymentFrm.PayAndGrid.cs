/*
 * Handles the refund list, installment payments and receipts of the student payment form. Refunds
 * come from obj into GRDRefundDetails, either for every student or for the one picked in
 * cbstdentlist. For installments, values are first set on the shared obj through its properties,
 * then its method runs. After that, dsInstalment is reloaded and GRDInstallment is redrawn with
 * SendInstallment. The first value of the first installment row is kept in GRDInstallment.Tag and
 * used as the batch id for payments and receipt numbers. listBoxsubjects.Enabled decides whether a
 * call targets the checked subject or SubjectID 0. While btnreset is visible, paying or printing
 * from the grid is blocked.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using CIMS.CRTViewer;
namespace CIMS
{
    public partial class StudentPaymentFrm : Form
    {
        /// <summary>
        /// Refills the refund grid with every refund that selectRefundDetails returns. The grid is
        /// cleared first, so the counter always equals the index of the row just added.
        /// </summary>
        private void BindRefun()
        {
            // The three combos are reset together only when each has at least one item, since
            // setting SelectedIndex to 0 on an empty combo throws.
            if (cbstdentlist.Items.Count > 0 && cbsearchname.Items.Count > 0 && cbstudentname.Items.Count > 0)
            {
                // The chained assignment runs right to left: cbstudentname is set first, then
                // cbsearchname, then cbstdentlist.
                cbstdentlist.SelectedIndex = cbsearchname.SelectedIndex = cbstudentname.SelectedIndex = 0;
            }
            ds = new DataSet();
            GRDRefundDetails.Rows.Clear();
            ds = obj.selectRefundDetails(out error);
            if (!IsEmpty(ds))
            {
                int count = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Rows.Add appends a new row, and the named cells of that row are then filled
                    // from the data row through the counter.
                    GRDRefundDetails.Rows.Add(dr);
                    GRDRefundDetails["RefundID", count].Value = dr["RefundID"];
                    GRDRefundDetails["RegStudentID", count].Value = dr["RegStudentID"];
                    GRDRefundDetails["StudName", count].Value = dr["FullName"];
                    GRDRefundDetails["Amount", count].Value = dr["RefundAmount"];
                    // The refund date is cut to the current culture's short date form, so no time
                    // part is shown.
                    GRDRefundDetails["Date", count].Value = Convert.ToDateTime(dr["RefundDate"]).ToShortDateString();
                    count++;
                }
            }
            else
            {
                // A null error with no data just means there are no refunds, so the grid stays
                // empty. A non-null error is shown to the user.
                if (error == null)
                    GRDRefundDetails.Rows.Clear();
                else
                    MessageBox.Show(error);
            }
        }

        /// <summary>
        /// Loads the refunds of the student selected in cbstdentlist. It needs a selected value,
        /// since ToString on a null SelectedValue throws.
        /// </summary>
        protected void BindSelectedRefund()
        {
            obj.RegistrationID = cbstdentlist.SelectedValue.ToString();
            ds = obj.selectRefundDetailsForSelectedStudent(out error);
            if (!IsEmpty(ds))
            {
                int count = 0;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    GRDRefundDetails.Rows.Add(dr);
                    GRDRefundDetails["RefundID", count].Value = dr["RefundID"];
                    GRDRefundDetails["RegStudentID", count].Value = dr["RegStudentID"];
                    GRDRefundDetails["StudName", count].Value = dr["FullName"];
                    GRDRefundDetails["Amount", count].Value = dr["RefundAmount"];
                    // Unlike BindRefun, the refund date is stored as returned, without cutting it
                    // to a short date.
                    GRDRefundDetails["Date", count].Value = dr["RefundDate"];
                    count++;
                }
            }
            else
            {
                if (error == null)
                {
                    GRDRefundDetails.Rows.Clear();
                }
                else
                {
                    // When the lookup fails, the grid falls back to the full refund list before
                    // the error is shown.
                    BindRefun();
                    MessageBox.Show(error);
                }
            }
        }

        /// <summary>
        /// Redraws the installment grid from the last loaded dsInstalment, which drops unsaved
        /// edits. It then hides reset, disables save and empties the duration and installment-count
        /// boxes.
        /// </summary>
        private void btnreset_Click(object sender, EventArgs e)
        {
            SendInstallment(dsInstalment);
            btnreset.Visible = false; btnsave.Enabled = false; tbduration.Text = tbnoofinst.Text = "";
        }

        private void cbstdentlist_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the refund figures so values from the previously selected student are not
            // left showing.
            tbalreadyref.Text = tbrefundble.Text = tbrefunding.Text = tbtottalpaid.Text = "";
        }

        private void tabPage1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pays the installment in GRDInstallment's current row with the amount typed into payment
        /// panel2. The row's cells 1 and 2 give the installment number and its amount, and the
        /// batch id comes from GRDInstallment.Tag.
        /// </summary>
        private void btnpay_Click(object sender, EventArgs e)
        {

            // The only checks here are that the amount is not blank and is not the exact text "0".
            // txtamount_KeyPress already limits typing to digits.
            if (txtamount.Text.Trim() != "" && txtamount.Text != "0")
            {
                // Convert.ToInt32 returns 0 when Tag is null, that is, when no installment data
                // has been loaded.
                int batchid = Convert.ToInt32(GRDInstallment.Tag);
                DataGridViewRow gridrow = GRDInstallment.CurrentRow;
                int instno = Convert.ToInt32(gridrow.Cells[1].Value);
                int amount = Convert.ToInt32(gridrow.Cells[2].Value);
                int paidamount = Convert.ToInt32(txtamount.Text);
                // The paid date is parsed from the picker's text using the current culture.
                DateTime PaidDate = Convert.ToDateTime(dateTimePicker5.Text);

                // The installment number goes into TrainerID and the batch id into SubjectID.
                // These obj properties are what PayInstallmentCarryingDifference is given here.
                obj.TrainerID = instno;
                obj.SubjectID = batchid;
                obj.InstalAmount = Convert.ToSingle(amount);
                obj.InstalmentPay = Convert.ToSingle(paidamount);
                obj.PadeAmount = Convert.ToSingle(paidamount);
                obj.chequeno = tbchequeno.Text;
                obj.bankname = tbbankname.Text;
                obj.branch = tbbranch.Text;
                obj.chequedate = dtpchequedate.Value;
                // Nothing is sent unless the user answers Yes.
                if (MessageBox.Show("Do you really want to Confirm this installment ?", "Confirm Installment", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {

                    if (obj.PayInstallmentCarryingDifference(out error, out deter, PaidDate))
                    {
                        // With the subject list disabled, installments are reloaded across all
                        // subjects (SubjectID 0) and the grid is made editable. Otherwise they are
                        // reloaded for the checked subject.
                        if (!listBoxsubjects.Enabled)
                        {
                            dsInstalment = new DataSet();
                            obj.SubjectID = 0;
                            dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                            if (!IsEmpty(dsInstalment))
                            {
                                GRDInstallment.ReadOnly = false;
                                GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                                SendInstallment(dsInstalment);
                            }

                        }
                        else
                        {
                            dsInstalment = new DataSet();
                            // This branch does the same reload as fillinstallmentgrid, but sets
                            // SubjectID from the checked subject first.
                            obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                            dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                            if (!IsEmpty(dsInstalment))
                            {
                                GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                                SendInstallment(dsInstalment);
                                btnreset.Tag = "Paid";
                                grdAlldisplay.Enabled = false;
                            }
                            else
                            {
                                // No rows and no error means the subject has no installments yet.
                                // Calculation and creation controls are re-enabled so installments
                                // can be set up.
                                if (error == null)
                                {
                                    btnCalculate.Enabled = true; button2.Enabled = true;
                                    GRDInstallment.Rows.Clear();
                                    btnreset.Tag = "NO"; GRDInstallment.Enabled = grdAlldisplay.Enabled = true;
                                }
                                else
                                {
                                    MessageBox.Show(error);
                                }
                            }
                        }
                        // The panel is hidden and the cheque fields cleared only after a
                        // successful payment, so a failed call leaves the entered values in place.
                        panel2.Visible = false;
                        MessageBox.Show("Installment Updated Successfully");
                        txtamount.Text = "";
                        tbchequeno.Text = "";
                        tbbankname.Text = "";
                        tbbranch.Text = "";
                        dateTimePicker5.Text = "";

                    }
                }
            }
            else
            {
                MessageBox.Show("Enter Amount");
            }
        }
        private void btnclose1_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
        }
        private void txtamount_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Lets only digits and Backspace through. Any other key shows a message and is swallowed
        /// by setting Handled, so amounts can only be whole numbers.
        /// </summary>
        private void txtamount_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            if (char.IsDigit(c) || e.KeyChar == Convert.ToChar(Keys.Back))
            {

            }
            else
            {
                MessageBox.Show("You Can Only Enter A Number!");
                e.Handled = true;
            }
        }
        /// <summary>
        /// Makes the checked list behave as single choice. Before an item becomes checked, every
        /// item already checked is unchecked. The new check is applied after this event returns.
        /// </summary>
        private void listBoxsubjects_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (e.NewValue == CheckState.Checked)
            {
                // CheckedIndices is copied into an ArrayList first, because unchecking items
                // changes that collection while it is being walked. Each uncheck raises ItemCheck
                // again with NewValue Unchecked, so the loop does not repeat.
                foreach (int indexChecked in new System.Collections.ArrayList(listBoxsubjects.CheckedIndices))
                {
                    listBoxsubjects.SetItemChecked(indexChecked, false);

                }
            }
        }
        /// <summary>
        /// Loads installments for whatever obj.SubjectID the caller has already set, then redraws
        /// the grid. When data exists, btnreset.Tag is set to "Paid" and grdAlldisplay is disabled.
        /// When there is none, btnreset.Tag is set to "NO" and the setup controls are re-enabled.
        /// </summary>
        private void fillinstallmentgrid()
        {
            dsInstalment = new DataSet();
            dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
            if (!IsEmpty(dsInstalment))
            {
                // The first column of the first installment row becomes the grid's Tag. Payments
                // and receipt numbers later read it as the batch id.
                GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                SendInstallment(dsInstalment);
                btnreset.Tag = "Paid";
                grdAlldisplay.Enabled = false;
            }
            else
            {
                if (error == null)
                {
                    btnCalculate.Enabled = true; button2.Enabled = true;
                    GRDInstallment.Rows.Clear();
                    btnreset.Tag = "NO"; GRDInstallment.Enabled = grdAlldisplay.Enabled = true;
                }
                else
                {
                    MessageBox.Show(error);
                }
            }
        }
        /// <summary>
        /// listBoxsubjects.Tag chooses the mode. When Tag is null, checking a subject only looks up
        /// its fee for setting up installments. When Tag is set, checking a subject loads its
        /// existing payment state through getreadyforpaysinglesubject.
        /// </summary>
        private void listBoxsubjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxsubjects.Tag == null)
            {
                RDBNo.Enabled = RDBYes.Enabled = true;btnsave.Enabled = true;
                ds = new DataSet();
                // getcheckedsubject returns an empty string when nothing is checked. Otherwise its
                // value is converted to the subject id.
                if (getcheckedsubject()!="")
                {
                    btnsave.Enabled = true;
                    obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                    obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                    ds = obj.SelectSubjectFees(out error);
                    if (!IsEmpty(ds))
                    {
                        tbsubjectfee.Text = ds.Tables[0].Rows[0][0].ToString();
                    }
                    else
                    {
                        if (error != null)
                            MessageBox.Show(error);
                    }
                }
                else
                {
                    btnsave.Enabled = false;
                    // With no subject checked, save is disabled and every fee, discount and total
                    // box is reset to "0".
                    tblastdiscount.Text = tblastdiscount.Text = tbtottalamount.Text = tbpaid.Text = tbotherfeetotal.Text = tblastdiscount.Text = tbdiscount.Text = tbtottalamount.Text = tblastsubfee.Text = tbsubjectfee.Text = "0";
                    GRDInstallment.Rows.Clear();
                }
            }
            else
            {
                if (getcheckedsubject()!="")
                {
                    getreadyforpaysinglesubject();
                }
                else
                {
                    // In payment mode, unchecking all subjects clears the grid and re-enables the
                    // calculation buttons.
                    GRDInstallment.Rows.Clear(); btnCalculate.Enabled = true; button2.Enabled = true;
                    tblastdiscount.Text = tblastdiscount.Text = tbtottalamount.Text = tbpaid.Text = tblastdiscount.Text = tbdiscount.Text = tbtottalamount.Text = tblastsubfee.Text = tbsubjectfee.Text = "0";
                }
                
            }
        }
        /// <summary>
        /// Prepares the form to pay one already-set-up subject for the student in cbstudentname.
        /// First it locks the setup controls and zeroes the totals. Then it ticks the other fees
        /// already linked to the subject and fills discount, total, paid and balance from the saved
        /// data. Finally it reloads the installment grid.
        /// </summary>
        private void getreadyforpaysinglesubject()
        {
            btnsave.Enabled = false;
            RDBNo.Enabled = true; RDBYes.Enabled = false;GRDInstallment.ReadOnly = true;
            btnCalculate.Enabled = false; button2.Enabled = false;
            tblastdiscount.Text = tblastdiscount.Text = tbtottalamount.Text = tbpaid.Text = tblastdiscount.Text = tbdiscount.Text = tbtottalamount.Text = tblastsubfee.Text = tbsubjectfee.Text = "0";
            ds = new DataSet();
            obj.SubjectID = Convert.ToInt32(getcheckedsubject());
            obj.RegistrationID = cbstudentname.SelectedValue.ToString();
            ds = obj.OtherFeesForSingleSubject(out error);
            if (!IsEmpty(ds))
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // Every returned fee id is compared with every row of GRDotherfees, and
                    // matching rows are ticked. Rows that do not match keep their current tick.
                    for (int j = 0; j <= GRDotherfees.Rows.Count - 1; j++)
                    {
                        int OtherFeesID = Convert.ToInt32(ds.Tables[0].Rows[i]["OtherFeesID"]);
                        // int.Equals(object) is true only when the cell holds a boxed int of the
                        // same value. An ID cell holding a long, decimal or string never matches.
                        if (OtherFeesID.Equals(GRDotherfees["ID", j].Value))
                        {
                            GRDotherfees["Chbx", j].Value = true;
                        }
                    }
                }
            }
            // The single-subject payment data is read from the tables named Other, Paid,
            // SubjectFees and OtherFees.
            ds = new DataSet();
            ds = obj.SelectDataforSingleSubjectPayment(out error);
            if (!IsEmpty(ds))
            {
                GRDInstallment.ReadOnly = false;
                // Discount type maps to combo index 0 ("In Percent") for "Percent" and 1 ("In
                // Rupees") for any other value.
                if (ds.Tables["Other"].Rows.Count > 0)
                {
                    if (ds.Tables["Other"].Rows[0]["DiscountIn"].ToString() == "Percent")
                        this.CbDiscount.SelectedIndex = 0;
                    else
                        this.CbDiscount.SelectedIndex = 1;
                    this.tbdiscount.Text = ds.Tables["Other"].Rows[0]["Discount"].ToString();
                    this.tblastdiscount.Text = ds.Tables["Other"].Rows[0]["DiscountAmount"].ToString();
                    // balanceamt keeps the saved total as a float. tbtottalamount shows that same
                    // number.
                    this.balanceamt = Convert.ToSingle(ds.Tables["Other"].Rows[0]["TottalAmount"]);
                    this.tbtottalamount.Text = Convert.ToString(balanceamt);
                    // The paid total is the amount paid so far, and balance = total − paid. For
                    // example 10000 total with 3000 paid gives 7000.
                    this.tbpaid.Text = Convert.ToSingle(ds.Tables["Paid"].Rows[0]["PaidAmount"]).ToString();
                    this.tbbalance.Text = ((balanceamt) - Convert.ToSingle(this.tbpaid.Text)).ToString();
                    // The saved installment type is passed on to Isquickinstallment.
                    Isquickinstallment(ds.Tables["Other"].Rows[0]["InstalmentType"].ToString());


                }
                else
                {
                    // When there are no saved payment details, the discount type defaults to index
                    // 0.
                    this.CbDiscount.SelectedIndex = 0;
                }
            }
            // The subject fee is written to both the current and the last subject-fee boxes. This
            // step reads the first row of SubjectFees.
            tbsubjectfee.Text = tblastsubfee.Text = ds.Tables["SubjectFees"].Rows[0]["SubjectFees"].ToString();
            // The other-fees total is updated only when OtherFees has a row. Otherwise it keeps
            // the "0" set above.
            if (ds.Tables["OtherFees"].Rows.Count > 0)
                tbotherfeetotal.Text = ds.Tables["OtherFees"].Rows[0]["OtherFees"].ToString();
            // obj.SubjectID still holds the checked subject set above, so fillinstallmentgrid
            // loads that subject's installments.
            fillinstallmentgrid();
            RDBNo.Checked = true;

        }
        /// <summary>
        /// Handles clicks in the installment grid. Whatever column is clicked, the row's PayNow
        /// status fills or clears the installment group box. After that, column 7 pays the row and
        /// column 6 prints its receipt, but only while btnreset is hidden.
        /// </summary>
        private void GRDInstallment_CellContentClick_1(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
            {

                // An "Unpaid" or "Pay now" row copies its installment number, amount and due date
                // into groupBox7 and shows it.
                if (GRDInstallment["PayNow", e.RowIndex].Value.ToString() == "Unpaid" || GRDInstallment["PayNow", e.RowIndex].Value.ToString() == "Pay now")
                {
                    groupBox7.Visible = true;
                    txtinstall.Tag = GRDInstallment["InstNo", e.RowIndex].Value;
                    txtinstall.Text = GRDInstallment["InstallmentAmt", e.RowIndex].Value.ToString();
                    label48.Text = GRDInstallment["InstallmentAmt", e.RowIndex].Value.ToString();
                    dateTimePicker6install.Text = GRDInstallment["InstallmentDate", e.RowIndex].Value.ToString();
                }
                if (GRDInstallment["PayNow", e.RowIndex].Value.ToString() == "Paid")
                {
                    txtinstall.Text = "";
                    dateTimePicker6install.Text = dateTimePicker6install.Text;
                }

                // A visible reset button means installments were changed but not saved, so paying
                // and printing are refused with a warning.
                if (btnreset.Visible == false)
                {
                    if (e.ColumnIndex == 7)
                    {
                        // An editable PaidAmount cell means the row can still be paid.
                        if (GRDInstallment.Rows[e.RowIndex].Cells["PaidAmount"].ReadOnly == false)
                        {
                            // The empty-string test comes first, so an empty paid amount is not
                            // converted.
                            if (GRDInstallment["PaidAmount", e.RowIndex].Value.ToString() == "" || Convert.ToSingle(GRDInstallment["PaidAmount", e.RowIndex].Value) == 0)
                            {
                                // With no amount in the grid, the click toggles payment panel2 at
                                // a fixed point. The panel's labels are filled from cells 1 and 2.
                                // btnpay_Click then pays the row that is current in the grid.
                                if (panel2.Visible == false)
                                {
                                    lblinstallmentno.Text = GRDInstallment.Rows[e.RowIndex].Cells[1].Value.ToString();
                                    lblinstallamt.Text = GRDInstallment.Rows[e.RowIndex].Cells[2].Value.ToString();
                                    panel2.Visible = true; panel2.BringToFront();
                                    panel2.Location = new System.Drawing.Point(200, 200);
                                }
                                else
                                    panel2.Visible = false;
                            }
                            else
                            {
                                // An amount typed straight into the grid is paid at once, but a
                                // paid date is required first.
                                if (GRDInstallment["PaidDate", e.RowIndex].Value.ToString() == "")
                                {
                                    MessageBox.Show("Plaese Enter The Date For Installment Payment..!!");
                                    return;
                                }
                                else if (Convert.ToSingle(GRDInstallment["InstallmentAmt", e.RowIndex].Value) != 0)
                                {
                                    // Only the exact text "0" in the balance box counts as fully
                                    // paid. A balance such as "0.00" is not caught here.
                                    if (tbbalance.Text != "0")
                                    {
                                        if (GRDInstallment.Rows[e.RowIndex].ReadOnly == false)
                                        {
                                            // As in btnpay_Click, the installment number travels
                                            // in TrainerID. Here the bank name, branch and cheque
                                            // number go into Lname, Mname and Fname, and the paid
                                            // date into DateOfJoin.
                                            obj.TrainerID = Convert.ToInt32(GRDInstallment["InstNo", e.RowIndex].Value);
                                            if (listBoxsubjects.Enabled)
                                                obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                                            else
                                                obj.SubjectID = 0;
                                            obj.InstalAmount = Convert.ToSingle(GRDInstallment["InstallmentAmt", e.RowIndex].Value);
                                            obj.InstalmentPay = Convert.ToSingle(GRDInstallment["PaidAmount", e.RowIndex].Value);
                                            // The paid date is converted with the invariant
                                            // culture, which reads it month first.
                                            obj.DateOfJoin = Convert.ToDateTime(GRDInstallment["PaidDate", e.RowIndex].Value, System.Globalization.CultureInfo.InvariantCulture);
                                            obj.Lname = tbbankname.Text.Trim();//bank name
                                            obj.Mname = tbbranch.Text.Trim();
                                            obj.Fname = tbchequeno.Text.Trim();
                                            obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                                            obj.BatchID = Convert.ToInt32(GRDInstallment.Tag);
                                            execute = obj.PayInstallment(out error, out mode);
                                            if (execute)
                                            {
                                                // A mode of "LastInstl" means the payment was
                                                // refused because the last installment must be paid
                                                // in full. Any other mode updates the totals on the
                                                // form.
                                                if (mode != "LastInstl")
                                                {
                                                    // Example: balance 7000, paid 3000 and this row paid
                                                    // 2000. The balance becomes 5000 and paid becomes
                                                    // 5000. otherfees only carries the new balance back
                                                    // into the same box.
                                                    balanceamt = Convert.ToSingle(tbbalance.Text);
                                                    subjectfee = Convert.ToSingle(GRDInstallment["PaidAmount", e.RowIndex].Value);
                                                    tbbalance.Text = (Convert.ToSingle(tbbalance.Text) - subjectfee).ToString();
                                                    otherfees = Convert.ToSingle(tbbalance.Text);
                                                    tbpaid.Text = (subjectfee + Convert.ToSingle(tbpaid.Text)).ToString();
                                                    tbbalance.Text = otherfees.ToString();
                                                    // Locking the paid row stops it from being paid
                                                    // twice. A read-only row is also what the receipt
                                                    // branch below looks for.
                                                    GRDInstallment[e.ColumnIndex, e.RowIndex].OwningRow.ReadOnly = true;
                                                    MessageBox.Show("Installment Has Been Paid Successfully..!!");
                                                    dsInstalment = new DataSet();
                                                    dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                                                    if (!IsEmpty(dsInstalment))
                                                    {

                                                        GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                                                        SendInstallment(dsInstalment);

                                                    }
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Installment Can Not Be Paid.Please Pay Tottal Instalment-Amount Of Last Installment.... !!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show(error);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(this.Owner, "You can Not Pay This This Installment Since All The Installments Are Already paid ...!!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);

                                    }
                                }
                                else
                                {
                                    MessageBox.Show("You can Not Pay This This Installment...!!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
                                }
                            }
                        }
                    }
                    if (e.ColumnIndex == 6)
                    {
                        // A receipt is printed only for a locked row whose paid amount text is
                        // neither "0.0000" nor "0".
                        if (GRDInstallment.Rows[e.RowIndex].Cells[1].ReadOnly && GRDInstallment.Rows[e.RowIndex].Cells["PaidAmount"].Value.ToString() != "0.0000" && GRDInstallment.Rows[e.RowIndex].Cells["PaidAmount"].Value.ToString() != "0")
                        {
                            // The receipt number is the batch id, an underscore and the
                            // installment number, so batch 12, installment 3 gives "12_3".
                            receipt.lblreceipt.Text = Convert.ToInt32(GRDInstallment.Tag) + "_" + GRDInstallment["InstNo", e.RowIndex].Value.ToString();
                            receipt.lblinwords.Text = GRDInstallment["PaidAmount", e.RowIndex].Value.ToString() + "/-Only";

                            string intamount = GRDInstallment["PaidAmount", e.RowIndex].Value.ToString();
                            receipt.lbldate.Text = GRDInstallment["PaidDate", e.RowIndex].Value.ToString(); string name = cbstudentname.Text;
                            // The student text must contain '('. The name is everything before it
                            // minus one more character, so "ABC (12)" gives "ABC".
                            name = name.Substring(0, name.IndexOf('(') - 1); receipt.lblname.Text = name;
                            // The amount in words and viv.amount take the whole rupees of the
                            // paid amount, so "1500.5" gives 1500.
                            long number = (long)Convert.ToSingle(intamount);
                            receipt.lblinnumber.Text = tow.retWord(number) + "/-Only";


                            // A new viewer is created for each click and shown without blocking,
                            // as a child of this form's MDI parent.
                            CIMS.CRTViewer.CRTViewerBaseForm viv = new CIMS.CRTViewer.CRTViewerBaseForm("Receipt");
                            viv.amount = (int)Convert.ToSingle(intamount);
                            viv.FromDt = Convert.ToDateTime(GRDInstallment["PaidDate", e.RowIndex].Value.ToString());

                            viv.chequenumber = GRDInstallment["chequeno", e.RowIndex].Value.ToString();
                            viv.bankname = GRDInstallment["bankname", e.RowIndex].Value.ToString();
                            // The cheque date is formatted only when the cell is not empty, and is
                            // then shown as dd-MMM-yyyy.
                            if (!string.IsNullOrEmpty(GRDInstallment["chequedate", e.RowIndex].Value.ToString()))
                                viv.chequedate = Convert.ToDateTime(GRDInstallment["chequedate", e.RowIndex].Value.ToString()).ToString("dd-MMM-yyyy");
                            viv.installmentdate = Convert.ToDateTime(GRDInstallment["InstallmentDate", e.RowIndex].Value.ToString());


                            viv.Fullname = name;
                            viv.receiptno = Convert.ToInt32(GRDInstallment.Tag) + "_" + GRDInstallment["InstNo", e.RowIndex].Value.ToString();

                            // When the subject list is disabled, the payment covered all subjects,
                            // so the fixed label "Multiple Subject" is used.
                            if (listBoxsubjects.Enabled)
                                viv.subjectname = getcheckedsubjecttext();
                            else
                                viv.subjectname = "Multiple Subject";
                            viv.MdiParent = this.MdiParent;
                            viv.Show();
                        }
                    }
                }
                else
                {
                    MessageBox.Show("Your Instalments are Not Saved. If You Want To Set The Installments Please Save The Instalments by Clicking Save Button Or Reset It By Clicking Reset Button", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                }
            }
        }
        /// <summary>
        /// Turns text typed into paid-date column 5 into a DateTime.
        /// </summary>
        private void GRDInstallment_CellParsing_1(object sender, DataGridViewCellParsingEventArgs e)
        {
            DateTime paidate;
            if (e.ColumnIndex == 5)
            {
                // The date is read month first, as CellValidating asks for it, whatever the
                // culture, and the date it parsed is the value stored.
                if (DateTime.TryParseExact(e.Value.ToString(), "M/d/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out paidate) == true)
                {
                    e.Value = paidate;
                    e.ParsingApplied = true;
                }
                else
                {
                    // When parsing fails, e.Value and ParsingApplied are left unchanged, so the
                    // grid falls back to its default parsing.
                    MessageBox.Show("err");
                }
            }
        }
        /// <summary>
        /// Attaches tb_KeyPress to the text editor only while a cell in column 4 is being edited.
        /// </summary>
        private void GRDInstallment_EditingControlShowing_1(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            DataGridView dgvObj = (DataGridView)sender;

            // The editing TextBox is reused for every column, so the handler is taken off first.
            e.Control.KeyPress -= new KeyPressEventHandler(tb_KeyPress);
            if (dgvObj.CurrentCell.ColumnIndex == 4)
            {
                if (e.Control is TextBox)
                {
                    TextBox tbObj = e.Control as TextBox;
                    tbObj.KeyPress += new KeyPressEventHandler(tb_KeyPress);
                }

            }
        }
        /// <summary>
        /// Checks paid-date column 5 before its value is committed. Setting e.Cancel to true keeps
        /// the user in the cell until the text matches or is cleared.
        /// </summary>
        private void GRDInstallment_CellValidating_1(object sender, DataGridViewCellValidatingEventArgs e)
        {
            GRDInstallment.Refresh();
            if (e.ColumnIndex == 5)
            {
                // Column 5 takes dates as month/day/year with a year from 1900 to 9999. February
                // 29 is accepted only in leap years, including centuries divisible by 400. An
                // empty cell is let through below.
                if (System.Text.RegularExpressions.Regex.IsMatch((string)e.FormattedValue, @"^(((0?[1-9]|1[012])/(0?[1-9]|1\d|2[0-8])|(0?[13456789]|1[012])/(29|30)|(0?[13578]|1[02])/31)/(19|[2-9]\d)\d{2}|0?2/29/((19|[2-9]\d)(0[48]|[2468][048]|[13579][26])|(([2468][048]|[3579][26])00)))$", System.Text.RegularExpressions.RegexOptions.CultureInvariant))
                {
                    e.Cancel = false;
                }
                else
                {

                    if (e.FormattedValue.ToString() == "")
                    {
                        e.Cancel = false;
                    }
                    else
                    {
                        MessageBox.Show("Please enter month and year as mm/dd/yyyy");
                        e.Cancel = true;
                    }
                }
            }
        }

        private void cbstudentname_DropDown(object sender, EventArgs e)
        {

        }

        private void lblcloseotherfees_Click(object sender, EventArgs e)
        {
            panotherfees.Visible = false;
        }

        private void tblastdiscount_TextChanged(object sender, EventArgs e)
        {

        }

        private void tbdiscount_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An emptied discount box is put back to "0" when focus leaves, so later conversions get a
        /// number.
        /// </summary>
        private void tbdiscount_Leave(object sender, EventArgs e)
        {
            if (tbdiscount.Text == "")
                tbdiscount.Text = "0";
        }

        /// <summary>
        /// Any text that decimal.Parse rejects in the current culture empties the box. Setting Text
        /// to "" raises this handler again, and it then does nothing because the box is empty.
        /// </summary>
        private void tbdiscount_TextChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (tbdiscount.Text != "" && tbdiscount.Text.ToString() != "")
                {
                    decimal.Parse(tbdiscount.Text);
                }
            }
            catch (Exception)
            {
                tbdiscount.Text = "";
            }
        }

        private void btnotherfeesok_Click(object sender, EventArgs e)
        {
            panotherfees.Visible = false;
        }

        private void button7_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {

        }

        private void button9_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checking the typed key is left to validate.CheckNumeric.
        /// </summary>
        private void tbrefunding_KeyPress(object sender, KeyPressEventArgs e)
        {
            validate.CheckNumeric(sender, e);
        }

        /// <summary>
        /// Index 2 of the discount type disables the discount amount box. Indexes 0 and 1 keep it
        /// editable.
        /// </summary>
        private void CbDiscount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (CbDiscount.SelectedIndex == 2)
            {
                tbdiscount.Enabled = false;
            }
            else
                tbdiscount.Enabled = true;

        }

        private void rdbcreateinstallments_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdbquickpay_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs savepaymentwithoutinstallment, then clears the quick-pay amount. Both payment-mode
        /// radio buttons are disabled after the call, so the mode cannot be switched afterwards.
        /// </summary>
        private void btnquickpay_Click(object sender, EventArgs e)
        {
            savepaymentwithoutinstallment();
            txtquickpayamount.Text = "";
            rdbquickpay.Enabled = false;
            rdbcreateinstallments.Enabled = false;
        }
    }
}
