using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;


namespace CIMS
{
    public partial class StudentPaymentFrm : System.Windows.Forms.Form
    {
        static double spareamt = 0.0, paidamt = 0;
       

        private void savepaymentwithoutinstallment()
        {
            if (txtquickpayamount.Text != "")
            {
                obj.InstalmentType = "quick"; obj.TottalAmount = Convert.ToSingle(tbtottalamount.Text); obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                obj.MotherMBno = tbotherfeetotal.Text; obj.DateOfJoin = Convert.ToDateTime(DateTime.Today.ToShortDateString());
                obj.PadeAmount = Convert.ToSingle(tbpaid.Text); obj.Address = tbchequeno.Text.Trim(); obj.CourseName = tbbankname.Text.Trim();
                obj.Subjectname = tbbranch.Text.Trim();
                obj.TrainerID = obj.getenquiryid(cbstudentname.SelectedValue.ToString());

                if (rdbdays.Checked == true)
                {
                    obj.Days = "Days"; obj.Months = tbduration.Text;
                }
                else
                {
                    obj.Days = "Months"; obj.Months = tbduration.Text;
                }

                if (RDBNo.Checked == true)
                {
                    obj.MBbno = "Single";
                    obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                }
                else
                {
                    obj.MBbno = "Multiple";
                }

                if (CbDiscount.Text == "In Percent")
                {
                    obj.Lname = "Percent";
                    obj.ExpMn = Convert.ToInt32(tbdiscount.Text);
                }
                else
                {
                    if (CbDiscount.Text == "In Rupees")
                    {
                        obj.Lname = "Cash";
                        obj.ExpMn = Convert.ToInt32(tbdiscount.Text);
                    }
                }

                obj.State = tblastdiscount.Text;
                if (listBoxsubjects.Tag != null)
                {
                    obj.InstalAmount = Convert.ToSingle(tbotherfeetotal.Text);
                    int j = 0;
                    foreach (DataGridViewRow itemrow in GRDotherfees.Rows)
                    {

                        IDD = Convert.ToInt32(itemrow.Cells[0].Value);

                        if (Convert.ToBoolean(IDD) == true)
                        {
                            otherIDS = otherIDS + GRDotherfees[1, j].Value.ToString() + ",";
                        }

                        j = j + 1;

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
                if (execute == true)
                {

                    obj.ExpYr = 1;
                    obj.ExpMn = IDD;
                    if (RDBNo.Checked == true)
                        obj.SubjectID = Convert.ToInt32(getcheckedsubject());
                    else
                        obj.SubjectID = 0;

                    obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                    obj.InstalAmount = Convert.ToSingle(txtquickpayamount.Text);
                    obj.DateOfJoin = System.DateTime.Now;
                    obj.InstalmentPay = Convert.ToSingle(txtquickpayamount.Text);
                    obj.Date = System.DateTime.Now;

                    execute = obj.InsertInstallmentDetailsDirect(out error);
                    if (execute == false)
                    {
                        MessageBox.Show(error);
                    }
                    if (execute == true)
                    {
                        MessageBox.Show("Students Payment Detail Has Been Saved Successfully ...!!");

                        int j = 0;
                        foreach (DataGridViewRow itemrow in GRDotherfees.Rows)
                        {
                            GRDotherfees["Chbx", j].Value = false;
                            j = j + 1;
                        }


                        if (RDBNo.Checked == true)
                        {

                            getreadyforpaysinglesubject();
                        }
                        else
                        {

                            dsInstalment = new DataSet();
                            obj.SubjectID = 0;
                            dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                            if (IsEmpty(dsInstalment) == false)
                            {
                                GRDInstallment.ReadOnly = false;
                                GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                                SendInstallment(dsInstalment);
                            }

                            if (RDBYes.Checked == true)
                                rdbyescheck();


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
                MessageBox.Show("Please enter payment amount"

                );
                txtquickpayamount.Focus();
            }


        }

        private void rdbcreateinstallments_CheckedChanged_1(object sender, EventArgs e)
        {
            if (rdbcreateinstallments.Checked)
            {
                Grpinst.Visible = true;
                grppay.Visible = false;
            }
        }

        private void rdbquickpay_CheckedChanged_1(object sender, EventArgs e)
        {
            if (rdbquickpay.Checked)
            {
                Grpinst.Visible = false;

                grppay.Visible = true;
            }
        }

        private void btnupdate_Click(object sender, EventArgs e)
        {

            if (txtinstall.Text != "")
            {
                obj.installmentid = Convert.ToInt32(GRDInstallment.Tag);
                obj.installmentno = Convert.ToInt32(txtinstall.Tag);
                obj._updateinstall = txtinstall.Text;
                obj._updateddate = Convert.ToDateTime(dateTimePicker6install.Text);
                obj.updateinstallamt(out error);
                fillinstallmentgrid();
                int tot = Convert.ToInt32(label48.Text);
                int val = Convert.ToInt32(txtinstall.Text);
                int result = tot - val;


                txtbalance.Text = Convert.ToString(result);
            }
            else
            {
                MessageBox.Show("Already paid");
            }
        }

        private void btnadd_Click(object sender, EventArgs e)
        {
            if (txtbalance.Text != "")
            {
                obj.installmentid = Convert.ToInt32(GRDInstallment.Tag);
                int row = GRDInstallment.Rows.Count;
                obj.installmentno = row + 1;
                obj._updateinstall = txtbalance.Text;
                obj._updateddate = Convert.ToDateTime(dateTimePicker6install.Text);
                obj.insertinstallamt(out error);
                fillinstallmentgrid();
                groupBox7.Visible = false;

            }
            else
            {
                MessageBox.Show("Already paid");
            }
        }

        private void btninstallment_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show("Do you Realy Want to Save this Students Payment Information?", "Confirmation",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button1,
                                        MessageBoxOptions.DefaultDesktopOnly) == DialogResult.Yes)
            {
                if (tbduration2.Text != "")
                {
                    if ((tbnoofinst2.Text != "") && (tbnoofinst2.Text != "0"))
                    {

                       
                        j = 1;
                        int paidcount = 0;
                        foreach (DataGridViewRow row in GRDInstallment.Rows)
                        {
                            string status = row.Cells[7].Value.ToString();

                            if (status == "Paid")
                            {

                                paidcount = Convert.ToInt32(row.Cells[1].Value);
                            }


                        }


                        obj.RegistrationID = cbstudentname.SelectedValue.ToString();

                        obj.deleteinstallment(out error);

                        dsInstalment = new DataSet();
                        obj.SubjectID = 0;
                        dsInstalment = obj.SelectInstalmentDetailsForStudents(out error);
                        if (IsEmpty(dsInstalment) == false)
                        {
                            GRDInstallment.ReadOnly = false;
                            GRDInstallment.Tag = dsInstalment.Tables[0].Rows[0][0];
                            SendInstallment(dsInstalment);                         

                        }

                        if (tbbalance.Text != "0")
                        {
                            btnsave.Enabled = true;
                            if (tbduration2.Text != "")
                            {

                                GRDInstallment.Columns["_receipt"].ReadOnly = true;
                                otherfees = 0;
                                ds = new DataSet();
                                obj.TrainerID = Convert.ToInt32(tbnoofinst2.Text);
                                if ((tbpaid.Text != "0") && (tbpaid.Text != ""))
                                {
                                    paidamt = Convert.ToSingle(tbbalance.Text) / Convert.ToSingle(tbnoofinst2.Text); paidamt = round(paidamt);
                                }
                                else
                                {
                                    paidamt = Convert.ToSingle(tbbalance.Text) / Convert.ToSingle(tbnoofinst2.Text); paidamt = round(paidamt);
                                }
                                DateTime dt = dtstartdate2.Value;


                                DataRow dr = null;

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
                                dr = dtall.NewRow();




                                for (k = 0, j = paidcount+1; k <= Convert.ToInt32(tbnoofinst2.Text) - 1; k++, j++)
                                {

                                    if (k != 0)
                                    {

                                        if (rdbmoth2.Checked == true)
                                            dt = dt.AddMonths(Convert.ToInt32(tbduration2.Text));

                                        if (rdbdays2.Checked == true)
                                            dt = dt.AddDays(Convert.ToInt32(tbduration2.Text));


                                    }



                                        dr["InstNo"] = j;
                                        dr["InstallmentAmt"] = paidamt + ".00";
                                        dr["InstallmentDate"] = dt.ToString("d");
                                        dr["PaidDate"] = "";
                                        dr["PaidAmount"] = "0";
                                        GRDInstallment.Rows.Add(dr);
                                        int count = GRDInstallment.Rows.Count;
                                        GRDInstallment["InstNo", k].Value = j;
                                        GRDInstallment["InstallmentAmt", k].Value = paidamt;
                                        GRDInstallment["InstallmentDate", k].Value = dt.ToString("d");
                                        GRDInstallment["PaidDate", k].Value = "";
                                        GRDInstallment["PaidAmount", k].Value = 0;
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

                                        GRDInstallment.ReadOnly = true;
                                }

                                if (btnreset.Tag.ToString() == "NO")
                                    GRDInstallment.ReadOnly = true;
                                else
                                    GRDInstallment.ReadOnly = false;
                                instsave2();
                                pnlreset.Visible = false;




                            }
                            else
                            {
                                DateTime cdt2 = default(DateTime);
                                if (GRDInstallment.Rows.Count < Convert.ToInt32(tbnoofinst2.Text))
                                {
                                ds = new DataSet();

                                obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                                if (listBoxsubjects.Enabled == true)
                                    obj.SubjectID = Convert.ToInt32(getcheckedsubject());

                                ds = obj.SelectPaidInstallmentCount(out error);

                                if (ds != null)
                                {

                                    if (ds.Tables[0].Rows.Count > 0)
                                    {
                                        int pendingcount;

                                        if (ds.Tables[0].Rows.Count == 1)
                                        {
                                            pendingcount = Convert.ToInt32(tbnoofinst2.Text) - Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                                            paidcount = Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                                        }
                                        else
                                        {
                                            pendingcount = Convert.ToInt32(tbnoofinst2.Text);
                                            paidcount = 0;
                                        }



                                        ds = new DataSet();
                                        ds = obj.SelectLastInstallmentDate(out error);

                                        if (ds != null)
                                        {

                                            if (ds.Tables[0].Rows[0]["InstallmentDate"] == DBNull.Value)
                                            {
                                                cdt2 = System.DateTime.Today;
                                            }



                                            DataRow dr = null;

                                            if (dtall.Columns.Count > 0)
                                            {

                                                dtall.Columns.Clear();
                                                dtall.Rows.Clear();

                                            }

                                            dtall.Columns.Add("InstNo", System.Type.GetType("System.Int32"));
                                            dtall.Columns.Add("InstallmentAmt");
                                            dtall.Columns.Add("InstallmentDate");
                                            dtall.Columns.Add("PaidAmount");
                                            dtall.Columns.Add("PaidDate");
                                            dr = dtall.NewRow();
                                            
                                            j = 1;
                                            GRDInstallment.Rows.Clear();
                                            for (int k = 1; k <= pendingcount; k++)
                                            {
                                                paidamt = Convert.ToSingle(tbbalance.Text) / Convert.ToSingle(pendingcount); paidamt = round(paidamt);
                                                paidcount = paidcount + 1;

                                                if (rdbmoth2.Checked == true)
                                                    cdt2 = cdt2.AddMonths(Convert.ToInt32(tbduration2.Text));

                                                if (rdbdays2.Checked == true)
                                                    cdt2 = cdt2.AddDays(Convert.ToInt32(tbduration2.Text));


                                                dr["InstNo"] = paidcount;
                                                dr["InstallmentAmt"] = paidamt + ".00";
                                                dr["InstallmentDate"] = cdt2.ToString("d");
                                                dr["PaidDate"] = "";
                                                dr["PaidAmount"] = "0";
                                                GRDInstallment.Rows.Add(dr);
                                                int count = GRDInstallment.Rows.Count;
                                                GRDInstallment["InstNo", paidcount - 1].Value = (paidcount - 1) + 1;
                                                paidcount = paidcount - 1;
                                                GRDInstallment["InstallmentAmt", paidcount].Value = paidamt;
                                                GRDInstallment["InstallmentDate", paidcount].Value = cdt2.ToString("d");
                                                GRDInstallment["PaidDate", paidcount].Value = "";
                                                GRDInstallment["PaidAmount", paidcount].Value = 0;
                                                paidcount = paidcount + 1;
                                            }

                                        }

                                        btnreset.Visible = true;
                                        UNIVERSAL();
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
                            MessageBox.Show("Instalment Can Not Be Set Because The Balance Thruogh This Transaction Is Zero...!!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, MessageBoxOptions.DefaultDesktopOnly);
                            btnsave.Enabled = true;
                        }






                    }
                    else
                    {
                        MessageBox.Show("Please enter the number of installments.");
                        tbnoofinst2.Focus();
                    }
                }
                else
                {
                    MessageBox.Show("Please enter the gap between two installments in months.");
                    tbduration2.Focus();
                }

            }
            else
            {
                MessageBox.Show("Cancel process");

            }

        }

        private void label47_Click(object sender, EventArgs e)
        {
            pnlreset.Visible = false;
        }

        private void button10_Click(object sender, EventArgs e)
        {
            pnlreset.Visible = true;
        }


        private void label10_Click(object sender, EventArgs e)
        {

        }

        

        public delegate void BindControls();

        private static string InstallmentType = null;



       

    }
}
