/*
 * Drives the payment, search, receipt, delete and refund actions of the student payment form
 * through the shared obj, whose properties each handler sets before the call that reads them.
 * Saving inserts a header and then one instalment per GRDInstallment row when btnreset.Tag is
 * "NO"; otherwise it sends only the unpaid rows as a string array for update. Searches call
 * SearchStudentsInstallment with obj.Address choosing the mode ("Only", "" or "ALLPayment") and
 * bind GRDSearch, whose cells open an edit dialog or fill the receipt form. Refund actions read
 * paid and refunded totals, save a refund and reset the refund tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CIMS
{
    public partial class StudentPaymentFrm : Form
    {
        /// <summary>
        /// Saves the schedule in one of two modes chosen by btnreset.Tag. "NO" inserts everything
        /// after a confirmation, and any other value updates the unpaid rows without asking. Values
        /// travel in fields of obj, so each call sees only what was assigned to obj before it.
        /// </summary>
        private void btnsave_Click(object sender, EventArgs e)
        {
            int j;
            string amount, cutinstpaid;
            int l;
            string[,] data;
            int i, p;
            if (btnreset.Tag.ToString() == "NO")
            {
                if (MessageBox.Show("Do you Realy Want to Save this Students Payment Information?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly) == System.Windows.Forms.DialogResult.Yes)
                {
                    // Nothing is saved, and no message is shown, when the balance box is blank or
                    // "0" or the subject fee box is blank.
                    if (tbbalance.Text != "" && tbbalance.Text != "0" && tbbalance.Text != "0" && tbsubjectfee.Text != "")
                    {
                        // Convert.ToSingle throws FormatException on blank or non-numeric text, so
                        // tbtottalamount must hold a number by this point.
                        obj.TottalAmount = Convert.ToSingle(tbtottalamount.Text);
                        obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                        obj.MotherMBno = tbotherfeetotal.Text;
                        // Round-tripping Today through its short date string still yields today's
                        // date at midnight.
                        obj.DateOfJoin = Convert.ToDateTime(DateTime.Today.ToShortDateString());
                        // A blank paid box counts as 0 instead of failing the conversion.
                        obj.PadeAmount = tbpaid.Text == "" ? 0 : Convert.ToSingle(tbpaid.Text);
                        obj.Address = tbchequeno.Text.Trim();
                        obj.CourseName = tbbankname.Text.Trim();
                        obj.Subjectname = tbbranch.Text.Trim();
                        if (rdbquickpay.Checked == true) obj.InstalmentType = "quick"; else   obj.InstalmentType = "installment";
                        // TrainerID holds the getenquiryid result only for InsertHeader. The
                        // instalment loop below overwrites it with each row's InstNo.
                        obj.TrainerID = obj.getenquiryid(cbstudentname.SelectedValue.ToString());
                        // The radio button chooses only the unit word stored in obj.Days;
                        // obj.Months gets the duration text in both branches.
                        if (rdbdays.Checked == true)
                        {
                            obj.Days = "Days";
                            obj.Months = tbduration.Text;
                        }
                        else
                        {
                            obj.Days = "Months";
                            obj.Months = tbduration.Text;
                        }
                        // In single-subject mode SubjectID comes from the checked list item. With
                        // none checked, getcheckedsubject returns "" and Convert.ToInt32 throws
                        // FormatException.
                        if (RDBNo.Checked == true)
                        {
                            obj.MBbno = "Single";
                            obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                        }
                        else
                        {
                            obj.MBbno = "Multiple";
                        }
                        // Both discount kinds read tbdiscount as a whole number; non-integer text
                        // there throws FormatException. ExpYr then takes the discount amount,
                        // rounded to whole rupees, for InsertHeader's DiscountAmount.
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
                        // Convert.ToInt32 on a float rounds to the nearest integer, and halves go
                        // to the even one: "12.5" gives 12 and "13.5" gives 14.
                        obj.ExpYr = Convert.ToInt32(Convert.ToSingle(tblastdiscount.Text));
                        obj.SubjectIDS = null;
                        // A null listBoxsubjects.Tag sends the other-fee total and the IDs of the
                        // checked other-fee rows. Otherwise neither is assigned here and
                        // SubjectIDS stays null.
                        if (listBoxsubjects.Tag == null)
                        {
                            obj.InstalAmount = Convert.ToSingle(tbotherfeetotal.Text);
                            i = 0;
                            // i tracks the row index alongside foreach, so GRDotherfees[1, i]
                            // reads column 1 of the same row.
                            foreach (DataGridViewRow dgrs in GRDotherfees.Rows)
                            {
                                // Cell 0 is converted to int and then to bool, so a checked box
                                // (true becomes 1) or any nonzero value counts as selected, and a
                                // null cell gives 0. IDD serves only as scratch here.
                                IDD = Convert.ToInt32(dgrs.Cells[0].Value);
                                if (Convert.ToBoolean(IDD) == true)
                                {
                                    // The column 1 value of each selected row is appended with a
                                    // comma after it, building the list that is trimmed below.
                                    otherIDS = otherIDS + GRDotherfees[1, i].Value.ToString() + ",";
                                }
                                i++;
                            }
                            // otherIDS stays null when no row is checked, so SubjectIDS stays
                            // null. When it is set, the trailing comma is removed, for example
                            // "3,7," becomes "3,7". It is then reset to null so the next save
                            // starts empty.
                            if (otherIDS != null)
                            {
                                IDD = otherIDS.LastIndexOf(",");
                                otherIDS = otherIDS.Remove(IDD);
                                obj.SubjectIDS = otherIDS;
                                otherIDS = null;
                            }
                        }
                        // InsertHeader reports success and writes an out value into IDD. That
                        // value is copied into ExpMn for every instalment row, so the header must
                        // be inserted before any row.
                        execute = obj.InsertHeader(out error, out IDD);
                        if (execute == true)
                        {
                            // Makes one InsertInstallmentDetails call per grid row. ExpYr gets the
                            // total row count on each pass, so it is the same for every row.
                            foreach (DataGridViewRow dr1s in GRDInstallment.Rows)
                            {
                                obj.ExpYr = GRDInstallment.Rows.Count;
                                obj.ExpMn = IDD;
                                if (RDBNo.Checked == true) obj.SubjectID = Convert.ToInt32(getcheckedsubject()); else obj.SubjectID = 0;
                                obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                                // Column mapping: InstNo goes to TrainerID, cell 2 is the amount,
                                // cell 3 the due date, cell 4 the paid amount and cell 5 the paid
                                // date.
                                obj.TrainerID = Convert.ToInt32(dr1s.Cells["InstNo"].Value);
                                obj.InstalAmount = Convert.ToSingle(dr1s.Cells[2].Value);
                                obj.DateOfJoin = Convert.ToDateTime(dr1s.Cells[3].Value);
                                obj.InstalmentPay = Convert.ToSingle(dr1s.Cells[4].Value);
                                // When cell 5 is null or blank, obj.Date is not assigned and keeps
                                // whatever value it already held.
                                if (dr1s.Cells[5].Value != null)
                                    if (dr1s.Cells[5].Value.ToString() != "")
                                        obj.Date = Convert.ToDateTime(dr1s.Cells[5].Value);
                                execute = obj.InsertInstallmentDetails(out error);
                                // The first failed row shows its error and ends the loop. execute
                                // stays false, so the success branch below is skipped and later
                                // rows are not sent.
                                if (execute == false)
                                {
                                    MessageBox.Show(error); break;
                                }
                            }
                            // With an empty GRDInstallment the loop never runs and execute still
                            // holds the InsertHeader result, so the success path runs.
                            if (execute == true)
                            {

                                MessageBox.Show("Students Payment Detail Has Been Saved Successfully ...!!");
                                // After a successful insert the form returns to an empty state:
                                // every other-fee box is unchecked, the instalment grid and
                                // subject list are cleared, and the disabled buttons are turned
                                // back on.
                                j = 0;
                                foreach (DataGridViewRow dr8 in GRDotherfees.Rows)
                                {
                                    GRDotherfees["Chbx", j].Value = false;
                                    j++;
                                }
                                BindStudentName();
                                // With the Tag cleared, a later update-path read converts it to 0
                                // until Delete_Click sets it again.
                                GRDInstallment.Tag = null;
                                GRDInstallment.Rows.Clear();
                                listBoxsubjects.Tag = null;
                                listBoxsubjects.DataSource = null;
                                tbsubjectfee.Text = "";
                                grdAlldisplay.Enabled = true;
                                btnCalculate.Enabled = true;
                                button2.Enabled = true;
                                // The chained assignment sets every listed box to "0", so
                                // tbsubjectfee ends as "0" even though it was set to "" above.
                                tblastdiscount.Text = tblastdiscount.Text = tbtottalamount.Text = tbpaid.Text = tblastdiscount.Text = tbdiscount.Text = tbtottalamount.Text = tblastsubfee.Text = tbsubjectfee.Text = "0";
                            }
                            else
                            {
                                MessageBox.Show(error);
                            }
                        }
                    }
                }
                else
                {
                    foreach (DataGridViewRow dr in GRDInstallment.Rows)
                    {
                        if (dr.ReadOnly == true)
                        {
                            j = Convert.ToInt32(dr.Cells["InstNo"].Value);
                            amount = dr.Cells["InstallmentAmt"].Value.ToString();
                            if (amount == "")
                            {
                                cutinstpaid = cbstdentlist.SelectedValue.ToString();
                            }
                        }
                    }
                }
            }
            else
            {
                // Update path. l counts the rows whose PaidAmount is blank or zero and sizes the
                // data array; the same rows are then filled.
                l = 0;
                foreach (DataGridViewRow dr1s in GRDInstallment.Rows)
                {
                    // The blank-text test comes first and short-circuits, so Convert.ToSingle
                    // never receives an empty string.
                    if (dr1s.Cells["PaidAmount"].Value.ToString() == "" || Convert.ToSingle(dr1s.Cells["PaidAmount"].Value) == 0)
                    {
                        l++;
                    }
                }
                // For example, four rows of which two are already paid give l = 2 and a 2 by 5
                // array. If every row is paid, the array has zero rows.
                data = new string[l, 5];
                i = 0;
                foreach (DataGridViewRow dr1 in GRDInstallment.Rows)
                {
                    // Each data row holds five columns: instalment number, amount, due date, paid
                    // amount, and paid date. The paid date slot stays null when cell 5 is blank.
                    p = 0;
                    // This test matches the counting loop exactly, which keeps i below l and fills
                    // every array row.
                    if (dr1.Cells["PaidAmount"].Value.ToString() == "" || Convert.ToSingle(dr1.Cells["PaidAmount"].Value) == 0)
                    {
                        // These obj fields get the same values on every pass. They are assigned
                        // only when at least one row is unpaid; otherwise obj keeps its earlier
                        // values.
                        obj.ExpYr = l;
                        // Delete_Click sets GRDInstallment.Tag from the first cell of the loaded
                        // instalment data, and a null Tag converts to 0.
                        obj.ExpMn = Convert.ToInt32(GRDInstallment.Tag);
                        if (RDBNo.Checked == true) obj.SubjectID = Convert.ToInt32(getcheckedsubject()); else obj.SubjectID = 0;
                        obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                        data[i, p] = dr1.Cells["InstNo"].Value.ToString();
                        p++;
                        data[i, p] = dr1.Cells["InstallmentAmt"].Value.ToString();
                        p++;
                        data[i, p] = dr1.Cells["InstallmentDate"].Value.ToString();
                        p++;
                        data[i, p] = dr1.Cells["PaidAmount"].Value.ToString();
                        p++;
                        if (dr1.Cells[5].Value.ToString() != "") data[i, p] = dr1.Cells["PaidDate"].Value.ToString();
                        i++;
                    }
                }
                // The whole array goes to UpdateStudentsInstallment in a single call, and rows
                // already paid are not in it.
                execute = obj.UpdateStudentsInstallment(out error, data);
                if (execute == false)
                {
                    MessageBox.Show(error);
                }
                else
                {

                    // After the update the form is reset: other-fee boxes are cleared, the first
                    // student entry is selected, btnreset is hidden and the totals are zeroed.
                    foreach (DataGridViewRow dr8 in GRDotherfees.Rows)
                    {
                        dr8.Cells["Chbx"].Value = 0;
                    }
                    // Index 0 is the same entry that btnnew_Click selects and that Delete_Click
                    // and the refund handlers treat as no student.
                    cbstudentname.SelectedIndex = 0;
                    btnreset.Visible = false;
                    GRDInstallment.Rows.Clear();
                    listBoxsubjects.Tag = null;
                    tbsubjectfee.Text = "";
                    grdAlldisplay.Enabled = true;
                    btnCalculate.Enabled = true;
                    button2.Enabled = true;
                    tblastdiscount.Text = tblastdiscount.Text = tbtottalamount.Text = tbpaid.Text = tblastdiscount.Text = tbdiscount.Text = tbtottalamount.Text = tblastsubfee.Text = tbsubjectfee.Text = "0";
                    MessageBox.Show("SAved Successfullu...!!");
                }
            }
        }
        /// <summary>
        /// Returns the SubjectID of the last item in CheckedItems, or "" when nothing is checked;
        /// single-subject mode expects one checked item. Items must be DataRowView, because as
        /// gives null for any other type and the indexer then throws.
        /// </summary>
        string getcheckedsubject()
        {
            string subids = "";
            foreach (var item in listBoxsubjects.CheckedItems)
            {
                DataRowView drv = item as DataRowView;
                subids = drv["SubjectID"].ToString();
            }
            return subids;
        }
        /// <summary>
        /// Walks the checked items like getcheckedsubject but returns SubjectName, which the
        /// receipt uses for its subject line.
        /// </summary>
        string getcheckedsubjecttext()
        {
            string subjectname = "";
            foreach (var item in listBoxsubjects.CheckedItems)
            {
                DataRowView drv = item as DataRowView;
                subjectname = drv["SubjectName"].ToString();
            }
            return subjectname;
        }
        private void btnsearch_Click(object sender, EventArgs e)
        {
            
            bindGRDSearch();
        }
        /// <summary>
        /// Shows GRDSearch first and hides it again when the chosen query returns no rows. The two
        /// date pickers are compared by their text, so equal text means a student-only search that
        /// ignores the dates.
        /// </summary>
        private void bindGRDSearch()
        {
            GRDSearch.Visible = true;
            ds = new DataSet();
            if (DTFromDt.Text == DTToDT.Text)
            {
                // No placeholder check is made in this branch, so when nothing is chosen the value
                // at index 0 is sent as RegistrationID.
                obj.RegistrationID = cbsearchname.SelectedValue.ToString();
                obj.Address = "Only";
                // Address "Only" selects the single-student mode of SearchStudentsInstallment.
                ds = obj.SearchStudentsInstallment(out error);
                if (IsEmpty(ds) == false)
                {
                    GRDSearch.DataSource = ds.Tables[0];
                }
                else GRDSearch.Visible = false;
            }
            else
            {
                // A date-range search runs only when a real student is chosen. Index 0 is the
                // list's placeholder. When the range returns nothing, the grid is hidden.
                if (cbsearchname.SelectedIndex > 0)
                {
                    // An empty Address with both dates assigned selects the date-range mode. The
                    // from date goes into obj.Date and the to date into obj.DateOfJoin.
                    obj.Address = "";
                    obj.RegistrationID = cbsearchname.SelectedValue.ToString();
                    obj.Date = Convert.ToDateTime(DTFromDt.Text);
                    obj.DateOfJoin = Convert.ToDateTime(DTToDT.Text);
                    ds = obj.SearchStudentsInstallment(out error);
                    if (IsEmpty(ds) == false)
                    {
                        GRDSearch.DataSource = ds.Tables[0];
                    }
                    else GRDSearch.Visible = false;
                }
            }
        }
        /// <summary>
        /// Handles clicks on GRDSearch cells. Column 1 opens ModifyInstallment for the row and
        /// column 0 fills and shows the receipt. Header clicks (RowIndex -1) and other columns do
        /// nothing.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            ModifyInstallment mi;
            string paidamount;


            if (e.RowIndex >= 0 && e.ColumnIndex == 1)
            {
                mi = new ModifyInstallment();
                // BindInnst receives this form, which gives the dialog a reference back to it.
                mi.BindInnst = this;
                mi.lblno.Text = GRDSearch["InstlNo", e.RowIndex].Value.ToString();
                mi.lblname.Text = GRDSearch["FullName", e.RowIndex].Value.ToString();
                mi.lblid.Tag = GRDSearch["InstalmentID", e.RowIndex].Value.ToString();
                mi.tbistamt.Text = GRDSearch["InsAmt", e.RowIndex].Value.ToString();
                mi.DTInstDT.Text = GRDSearch["InsDT", e.RowIndex].Value.ToString();
                // Each Tag gets a second copy of the loaded value: the Text can be edited in the
                // dialog while the Tag stays as loaded.
                mi.DTInstDT.Tag = GRDSearch["InsDT", e.RowIndex].Value.ToString();
                mi.tbpaidamt.Text = GRDSearch["COLPaidAmt", e.RowIndex].Value.ToString();
                mi.tbpaidamt.Tag = GRDSearch["COLPaidAmt", e.RowIndex].Value.ToString();
                mi.DTPayDT.Text = GRDSearch["COLPatDate", e.RowIndex].Value.ToString();
                mi.DTPayDT.Tag = GRDSearch["COLPatDate", e.RowIndex].Value.ToString();
                // ShowDialog blocks until the dialog closes, and the grid is then queried again so
                // any change shows.
                mi.ShowDialog();
                bindGRDSearch();
            }
            else if ((e.RowIndex >= 0 && e.ColumnIndex == 0))
            {
                // The receipt number is the row's InstalmentID and the paid date joined by "_". For
                // example, an InstalmentID of 12 and a paid date of 05/03 give "12_05/03".
                receipt.lblreceipt.Text = Convert.ToInt32(GRDSearch["InstalmentID", e.RowIndex].Value) + "_" + GRDSearch["COLPatDate", e.RowIndex].Value.ToString();
                // lblinwords gets the paid amount as digits with "/-Only" appended, and
                // lblinnumber below gets the amount in words.
                receipt.lblinwords.Text = GRDSearch["COLPaidAmt", e.RowIndex].Value.ToString() + "/-Only"; ;
                paidamount = GRDSearch["COLPaidAmt", e.RowIndex].Value.ToString();
                receipt.lbldate.Text = GRDSearch["COLPatDate", e.RowIndex].Value.ToString();
                receipt.lblname.Text = GRDSearch["FullName", e.RowIndex].Value.ToString();
                // retWord takes a whole number, so the whole rupees of the paid amount are put
                // in words: "1500.50" gives 1500.
                long number = (long)Convert.ToSingle(paidamount);
                receipt.lblinnumber.Text = tow.retWord(number) + "/-Only"; ;
                ds = new DataSet();
                // Company details are taken from the first row only. When the query returns
                // nothing the receipt is not shown, even though its labels were already filled.
                ds = obj.SelectCompanyDetails(out error);
                if (IsEmpty(ds) == false)
                {
                    receipt.lblCompanyName.Text = ds.Tables[0].Rows[0]["CompanyName"].ToString();
                    receipt.lblphone.Text = "Ph. " + ds.Tables[0].Rows[0]["MbNo1"].ToString() + ", " + ds.Tables[0].Rows[0]["MbNo2"].ToString();
                    receipt.lbladdress.Text = ds.Tables[0].Rows[0]["Address"].ToString();
                    // An enabled subject list puts the checked subject's name on the receipt, and
                    // a disabled one prints "Multiple-Subject".
                    if (listBoxsubjects.Enabled == true) receipt.lblsubject.Text = getcheckedsubjecttext(); else receipt.lblsubject.Text = "Multiple-Subject";
                    receipt.ShowDialog();
                }
            }
        }

        private void GRDInstallment_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

        }

        /// <summary>
        /// Lets through only digits and backspace (character 8). Any other typed key, including the
        /// decimal point and minus sign, is marked handled and dropped.
        /// </summary>
        private void tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar))
            {
                if (e.KeyChar != 8)
                {
                    e.Handled = true;
                }
            }
        }

        private void GRDInstallment_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void tblastsubfee_TextChanged(object sender, EventArgs e)
        {

        }

        private void GRDInstallment_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }
        /// <summary>
        /// Styles the instalment rows in grid order. first becomes 1 at the first unpaid row with a
        /// nonzero InstallmentAmt, which is marked payable, and paid rows before it are marked
        /// paid. Example: paid 500, unpaid 500, unpaid 500 give Paid, Pay now, Unpaid.
        /// </summary>
        protected void MarkInstallmentRows()
        {
            int pay = 0;
            int first = 0;
            foreach (DataGridViewRow dr in GRDInstallment.Rows)
            {
                if (first == 0)
                {
                    // Before the payable row is found, a row with zero PaidAmount and zero
                    // InstallmentAmt matches neither branch and is left unstyled.
                    if (Convert.ToInt32(dr.Cells["PaidAmount"].Value) == 0 && Convert.ToInt32(dr.Cells["InstallmentAmt"].Value) != 0)
                    {
                        dr.DefaultCellStyle.BackColor = Color.Cornsilk;
                        dr.DefaultCellStyle.ForeColor = Color.Black;
                        // Cell 7 holds the status text, and only the payable row is left editable.
                        dr.Cells[7].Value = "Pay now";
                        dr.ReadOnly = false;
                        first = first + 1;
                        pay = pay + 1;
                    }
                    else if (Convert.ToInt32(dr.Cells["PaidAmount"].Value) != 0)
                    {
                        dr.DefaultCellStyle.BackColor = Color.DarkSeaGreen;
                        dr.DefaultCellStyle.ForeColor = Color.White;
                        
                        dr.Cells[7].Value = "Paid";
                        dr.Cells[6].Value = "Receipt";
                        // z walks the cells by index and makes every cell read-only except cell 6,
                        // which holds the "Receipt" text and stays writable.
                        int z = 0;
                        foreach (DataGridViewCell dc in dr.Cells)
                        {
                            if (z == 6)
                            {
                                dr.Cells[z].ReadOnly = false;
                            }
                            else
                            {
                                dr.Cells[z].ReadOnly = true;
                            }
                            z++;
                        }
                    }
                }
                else
                {
                    // After the payable row, any paid row or zero-amount row is styled as paid,
                    // with only cell 6 left writable.
                    if (Convert.ToInt32(dr.Cells["PaidAmount"].Value) != 0 || Convert.ToInt32(dr.Cells["InstallmentAmt"].Value) == 0)
                    {
                        dr.DefaultCellStyle.BackColor = Color.DarkSeaGreen;
                        dr.DefaultCellStyle.ForeColor = Color.White;
                        int z = 0;
                        dr.Cells[7].Value = "Paid";
                        dr.Cells[6].Value = "Receipt";
                        foreach (DataGridViewCell dc in dr.Cells)
                        {
                            if (z == 6)
                            {
                                dr.Cells[z].ReadOnly = false;
                            }
                            else
                            {
                                dr.Cells[z].ReadOnly = true;
                            }
                            z++;
                        }
                    }
                    else if (first == 1 && pay == 1)
                    {
                        // Once the payable row is found, first and pay are both 1, so each later
                        // unpaid row with a nonzero amount lands here and becomes read-only and
                        // marked "Unpaid".
                        dr.ReadOnly = true;
                        dr.Cells[7].Value = "Unpaid";
                    }
                    else
                    {
                        pay = pay + 1;
                        dr.DefaultCellStyle.BackColor = Color.Cornsilk;
                        dr.DefaultCellStyle.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected student's payment details after confirmation and then reloads a
        /// blank schedule. obj must already hold the student's values from earlier handlers,
        /// because nothing is assigned to it before DeleteStudentPaymentDetails.
        /// </summary>
        private void Delete_Click(object sender, EventArgs e)
        {
            int j;
            if (cbstudentname.SelectedIndex > 0)
            {
                if (MessageBox.Show("Do you Realy Want to delete this Students Payment Information?", "Confirmation", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    execute = obj.DeleteStudentPaymentDetails(out error);
                    if (execute == true)
                    {
                        MessageBox.Show("Student Payment Details Are Deleted Successfully.Now You Can Create New Payment-Schedule For This Student ...!!");
                        j = 0;
                        foreach (DataGridViewRow dr8 in GRDotherfees.Rows)
                        {
                            GRDotherfees["Chbx", j].Value = false;
                            j++;
                        }
                        // Single-subject mode hands over to getreadyforpaysinglesubject, while
                        // multiple mode reloads the instalment template here with SubjectID 0.
                        if (RDBNo.Checked == true)
                        {
                            getreadyforpaysinglesubject();
                        }
                        else
                        {
                            GRDInstallment.Rows.Clear();
                            dsInstalment = new DataSet();
                            obj.SubjectID = 0;
                            dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                            if (IsEmpty(dsInstalment) == false)
                            {
                                GRDInstallment.ReadOnly = false;
                                // The first cell of the first row is stored in GRDInstallment.Tag,
                                // and the update path of btnsave_Click later reads it as ExpMn.
                                GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                                SendInstallment(dsInstalment);
                            }
                            if (RDBYes.Checked == true) rdbyescheck();
                            rdbcreateinstallments.Enabled = true;
                            rdbquickpay.Enabled = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(error);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the payment tab for a new entry. btnreset.Tag becomes "", and btnsave_Click takes
        /// its insert path only when Tag is "NO".
        /// </summary>
        private void btnnew_Click(object sender, EventArgs e)
        {
            int i = 0;
            foreach (DataGridViewRow dr in GRDotherfees.Rows)
            {
                GRDotherfees["Chbx", i].Value = 0;
                i++;
            }
            cbstudentname.SelectedIndex = 0;
            tbnoofinst.Text = "0";
            tbdiscount.Text = "0";
            tbduration.Text = "-";
            RDBNo.Enabled = RDBYes.Enabled = true;
            cbsearchname.SelectedIndex = 0;
            btnreset.Tag = "";
            GRDInstallment.Rows.Clear();
            CbDiscount.SelectedIndex = 0;
            listBoxsubjects.Tag = null;
            listBoxsubjects.DataSource = null;
            tbsubjectfee.Text = "";
            grdAlldisplay.Enabled = true;
            btnCalculate.Enabled = true;
            button2.Enabled = true;
            tblastdiscount.Text = tblastdiscount.Text = tbtottalamount.Text = tbpaid.Text = tblastdiscount.Text = tbdiscount.Text = tbtottalamount.Text = tblastsubfee.Text = tbsubjectfee.Text = "0";
        }
        /// <summary>
        /// Loads refund totals for the chosen student, then rebinds the refund details grid whether
        /// or not any totals were found.
        /// </summary>
        private void btnshow_Click(object sender, EventArgs e)
        {
            if (cbstdentlist.SelectedIndex > 0)
            {
                ds = new DataSet();
                obj.RegistrationID = cbstdentlist.SelectedValue.ToString();
                ds = obj.SelectRefundData(out error);
                if (!IsEmpty(ds))
                {
                    // Both the "Refund" and "Tottal" tables must have a row; otherwise the three
                    // boxes keep their previous text.
                    if (ds.Tables["Refund"].Rows.Count > 0 && ds.Tables["Tottal"].Rows.Count >0 )
                    {
                        tbtottalpaid.Text = ds.Tables["Tottal"].Rows[0]["TottalAmount"].ToString();
                        tbalreadyref.Text = ds.Tables["Refund"].Rows[0]["RefundAmount"].ToString();
                        // Blank values count as 0 so the subtraction can run. A DBNull value also
                        // becomes "" through ToString.
                        if (tbalreadyref.Text == "") tbalreadyref.Text = "0";
                        if (tbtottalpaid.Text == "") tbtottalpaid.Text = "0";
                        // The refundable amount is total paid minus already refunded, computed in
                        // decimal: 5000 paid and 1500 refunded give 3500.
                        tbrefundble.Text = (Convert.ToDecimal(tbtottalpaid.Text) - Convert.ToDecimal(tbalreadyref.Text)).ToString();
                    }
                }
                ds = new DataSet();
                GRDRefundDetails.Rows.Clear();
                BindSelectedRefund();
            }
        }
        /// <summary>
        /// Saves a refund when a student is chosen and the amount box is neither blank nor exactly
        /// "0". Text such as "0.0" still passes this test.
        /// </summary>
        private void btnrefsave_Click(object sender, EventArgs e)
        {

            if (cbstdentlist.SelectedIndex > 0 && tbrefunding.Text != "0" && tbrefunding.Text != "")
            {
                obj.RegistrationID = cbstdentlist.SelectedValue.ToString();
                // The amount goes in InstalAmount and the refund date in Date before
                // insertStudentRefundDetails is called. Non-numeric amount text throws
                // FormatException.
                obj.InstalAmount = Convert.ToSingle(tbrefunding.Text);
                obj.Date = Convert.ToDateTime(DTRefDt.Text);
                execute = obj.insertStudentRefundDetails(out error);
                if (execute)
                {
                    // On success the refund list is rebound and the student choice and four amount
                    // boxes are cleared, the same reset that btncancel_Click performs.
                    BindRefun();
                    cbstdentlist.SelectedIndex = 0;
                    tbalreadyref.Text = tbtottalpaid.Text = tbrefundble.Text = tbrefunding.Text = "";
                    MessageBox.Show("Payment is refunded successfully!");
                }
                else
                {
                    MessageBox.Show(error);
                }
            }
        }
        /// <summary>
        /// Performs the same reset as a successful refund save, without saving anything.
        /// </summary>
        private void btncancel_Click(object sender, EventArgs e)
        {
            BindRefun();
            cbstdentlist.SelectedIndex = 0;
            tbalreadyref.Text = tbtottalpaid.Text = tbrefundble.Text = tbrefunding.Text = "";
        }

        /// <summary>
        /// Tab 2 rebinds the refund list and tab 1 reloads GRDSearch. Any other tab does nothing.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(tabControl1.SelectedIndex == 2)
            {
                BindRefun();
            }
            else
            {
                if(tabControl1.SelectedIndex == 1)
                {
                    // With a student chosen, only that student's instalments are loaded. With the
                    // placeholder, RegistrationID null and mode "ALLPayment" load all payments.
                    // Unlike bindGRDSearch, an empty result leaves the grid's previous data and
                    // visibility unchanged.
                    if (cbsearchname.SelectedIndex > 0)
                    {
                        ds = new DataSet();
                        obj.RegistrationID = cbsearchname.SelectedValue.ToString();
                        obj.Address = "Only";
                        ds = obj.SearchStudentsInstallment(out error);
                        if (IsEmpty(ds) == false)
                        {
                            GRDSearch.DataSource = ds.Tables[0];
                        }
                    }
                    else
                    {
                        obj.RegistrationID = null;
                        obj.Address = "ALLPayment";
                        ds = obj.SearchStudentsInstallment(out error);
                        if (IsEmpty(ds) == false)
                        {
                            GRDSearch.DataSource = ds.Tables[0];
                        }
                    }
                }
            }
        }
    }
}
