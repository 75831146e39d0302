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
        static double totalamt = 0.0, paidamt = 0;
       

        private void savepaymentwithoutinstallment()
        {
            if (txtquickpayamount.Text != "")
            {
                obj.InstalmentType = "quick"; obj.TottalAmount = Convert.ToSingle(tbtottalamount.Text); obj.RegistrationID = cbstudentname.SelectedValue.ToString();
                obj.MotherMBno = tbotherfeetotal.Text; obj.DateOfJoin = Convert.ToDateTime(DateTime.Today.ToShortDateString());
                obj.PadeAmount = tbpaid.Text == "" ? 0 : Convert.ToSingle(tbpaid.Text); obj.Address = tbchequeno.Text.Trim(); obj.CourseName = tbbankname.Text.Trim();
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

                obj.ExpYr = Convert.ToInt32(Convert.ToSingle(tblastdiscount.Text));
                obj.SubjectIDS = null;
                if (listBoxsubjects.Tag == null)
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
                    obj.TrainerID = 1;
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
                else
                {
                    MessageBox.Show(error);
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
                if (!obj.updateinstallamt(out error))
                {
                    MessageBox.Show(error);
                    return;
                }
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
                obj.installmentno = GRDInstallment.Rows.Count + 1;
                obj._updateinstall = txtbalance.Text;
                obj._updateddate = Convert.ToDateTime(dateTimePicker6install.Text);
                if (!obj.insertinstallamt(out error))
                {
                    MessageBox.Show(error);
                    return;
                }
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

        /// <summary>
        /// Disposes the components container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls. Tab 0 is the payment page, tab 1 the search and tab 2 the refunds.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label20 = new System.Windows.Forms.Label();
            this.lblinstallmentno = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.lblinstallamt = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtamount = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.dateTimePicker5 = new System.Windows.Forms.DateTimePicker();
            this.btnpay = new System.Windows.Forms.Button();
            this.btnclose1 = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label24 = new System.Windows.Forms.Label();
            this.txtinstall = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.dateTimePicker6install = new System.Windows.Forms.DateTimePicker();
            this.btnupdate = new System.Windows.Forms.Button();
            this.label26 = new System.Windows.Forms.Label();
            this.txtbalance = new System.Windows.Forms.TextBox();
            this.btnadd = new System.Windows.Forms.Button();
            this.label48 = new System.Windows.Forms.Label();
            this.pnlreset = new System.Windows.Forms.Panel();
            this.label30 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.tbnoofinst2 = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.tbduration2 = new System.Windows.Forms.TextBox();
            this.rdbmoth2 = new System.Windows.Forms.RadioButton();
            this.rdbdays2 = new System.Windows.Forms.RadioButton();
            this.label29 = new System.Windows.Forms.Label();
            this.dtstartdate2 = new System.Windows.Forms.DateTimePicker();
            this.btninstallment = new System.Windows.Forms.Button();
            this.panotherfees = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.lblcloseotherfees = new System.Windows.Forms.Label();
            this.GRDotherfees = new System.Windows.Forms.DataGridView();
            this.btnotherfeesok = new System.Windows.Forms.Button();
            this.GRDInstallment = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.cbstudentname = new System.Windows.Forms.ComboBox();
            this.grdAlldisplay = new System.Windows.Forms.GroupBox();
            this.lblmode = new System.Windows.Forms.Label();
            this.RDBYes = new System.Windows.Forms.RadioButton();
            this.RDBNo = new System.Windows.Forms.RadioButton();
            this.rdbcreateinstallments = new System.Windows.Forms.RadioButton();
            this.rdbquickpay = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.listBoxsubjects = new System.Windows.Forms.CheckedListBox();
            this.lbotherfees = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbsubjectfee = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lbltax = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbotherfeetotal = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.CbDiscount = new System.Windows.Forms.ComboBox();
            this.tbdiscount = new System.Windows.Forms.TextBox();
            this.btnCalculate = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.tblastdiscount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tblastsubfee = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbtottalamount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbpaid = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbbalance = new System.Windows.Forms.TextBox();
            this.chbcheque = new System.Windows.Forms.CheckBox();
            this.dtpchequedate = new System.Windows.Forms.DateTimePicker();
            this.label12 = new System.Windows.Forms.Label();
            this.tbchequeno = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbbankname = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.tbbranch = new System.Windows.Forms.TextBox();
            this.Grpinst = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.tbnoofinst = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.tbduration = new System.Windows.Forms.TextBox();
            this.rdbmoth = new System.Windows.Forms.RadioButton();
            this.rdbdays = new System.Windows.Forms.RadioButton();
            this.label17 = new System.Windows.Forms.Label();
            this.dtstartdate = new System.Windows.Forms.DateTimePicker();
            this.button2 = new System.Windows.Forms.Button();
            this.grppay = new System.Windows.Forms.GroupBox();
            this.label18 = new System.Windows.Forms.Label();
            this.txtquickpayamount = new System.Windows.Forms.TextBox();
            this.btnquickpay = new System.Windows.Forms.Button();
            this.btnsave = new System.Windows.Forms.Button();
            this.btnreset = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.btnnew = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.cbsearchname = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.DTFromDt = new System.Windows.Forms.DateTimePicker();
            this.label33 = new System.Windows.Forms.Label();
            this.DTToDT = new System.Windows.Forms.DateTimePicker();
            this.btnsearch = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.GRDSearch = new System.Windows.Forms.DataGridView();
            this.label34 = new System.Windows.Forms.Label();
            this.cbstdentlist = new System.Windows.Forms.ComboBox();
            this.btnshow = new System.Windows.Forms.Button();
            this.label35 = new System.Windows.Forms.Label();
            this.tbtottalpaid = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.tbalreadyref = new System.Windows.Forms.TextBox();
            this.label37 = new System.Windows.Forms.Label();
            this.tbrefundble = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.tbrefunding = new System.Windows.Forms.TextBox();
            this.label39 = new System.Windows.Forms.Label();
            this.DTRefDt = new System.Windows.Forms.DateTimePicker();
            this.btnrefsave = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.GRDRefundDetails = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstallmentAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstallmentDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaidAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaidDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._receipt = new System.Windows.Forms.DataGridViewButtonColumn();
            this.PayNow = new System.Windows.Forms.DataGridViewButtonColumn();
            this.chequeno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bankname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chequedate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Chbx = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FeesType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FeesAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLReceipt = new System.Windows.Forms.DataGridViewButtonColumn();
            this.COLModify = new System.Windows.Forms.DataGridViewButtonColumn();
            this.InstlNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InstalmentID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InsAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InsDT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLPaidAmt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COLPatDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RegStudentID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StudName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Amount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RefundID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.GRDotherfees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDInstallment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDRefundDetails)).BeginInit();
            this.SuspendLayout();
            //
            // tabControl1
            //
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            //
            // tabPage1
            //
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Text = "Payment";
            this.tabPage1.Click += new System.EventHandler(this.tabPage1_Click);
            this.tabPage1.Controls.Add(this.panel2);
            this.tabPage1.Controls.Add(this.groupBox7);
            this.tabPage1.Controls.Add(this.pnlreset);
            this.tabPage1.Controls.Add(this.panotherfees);
            this.tabPage1.Controls.Add(this.GRDInstallment);
            this.tabPage1.Controls.Add(this.label1);
            this.tabPage1.Controls.Add(this.cbstudentname);
            this.tabPage1.Controls.Add(this.grdAlldisplay);
            this.tabPage1.Controls.Add(this.rdbcreateinstallments);
            this.tabPage1.Controls.Add(this.rdbquickpay);
            this.tabPage1.Controls.Add(this.label4);
            this.tabPage1.Controls.Add(this.listBoxsubjects);
            this.tabPage1.Controls.Add(this.lbotherfees);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.tbsubjectfee);
            this.tabPage1.Controls.Add(this.label5);
            this.tabPage1.Controls.Add(this.lbltax);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.tbotherfeetotal);
            this.tabPage1.Controls.Add(this.label10);
            this.tabPage1.Controls.Add(this.CbDiscount);
            this.tabPage1.Controls.Add(this.tbdiscount);
            this.tabPage1.Controls.Add(this.btnCalculate);
            this.tabPage1.Controls.Add(this.label6);
            this.tabPage1.Controls.Add(this.tblastdiscount);
            this.tabPage1.Controls.Add(this.label7);
            this.tabPage1.Controls.Add(this.tblastsubfee);
            this.tabPage1.Controls.Add(this.label8);
            this.tabPage1.Controls.Add(this.tbtottalamount);
            this.tabPage1.Controls.Add(this.label9);
            this.tabPage1.Controls.Add(this.tbpaid);
            this.tabPage1.Controls.Add(this.label11);
            this.tabPage1.Controls.Add(this.tbbalance);
            this.tabPage1.Controls.Add(this.chbcheque);
            this.tabPage1.Controls.Add(this.dtpchequedate);
            this.tabPage1.Controls.Add(this.label12);
            this.tabPage1.Controls.Add(this.tbchequeno);
            this.tabPage1.Controls.Add(this.label13);
            this.tabPage1.Controls.Add(this.tbbankname);
            this.tabPage1.Controls.Add(this.label14);
            this.tabPage1.Controls.Add(this.tbbranch);
            this.tabPage1.Controls.Add(this.Grpinst);
            this.tabPage1.Controls.Add(this.grppay);
            this.tabPage1.Controls.Add(this.btnsave);
            this.tabPage1.Controls.Add(this.btnreset);
            this.tabPage1.Controls.Add(this.Delete);
            this.tabPage1.Controls.Add(this.btnnew);
            this.tabPage1.Controls.Add(this.button10);
            this.tabPage1.Controls.Add(this.button7);
            this.tabPage1.Controls.Add(this.btnClose);
            this.tabPage1.Controls.Add(this.textBox1);
            //
            // tabPage2
            //
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Text = "Search";
            this.tabPage2.Controls.Add(this.label31);
            this.tabPage2.Controls.Add(this.cbsearchname);
            this.tabPage2.Controls.Add(this.label32);
            this.tabPage2.Controls.Add(this.DTFromDt);
            this.tabPage2.Controls.Add(this.label33);
            this.tabPage2.Controls.Add(this.DTToDT);
            this.tabPage2.Controls.Add(this.btnsearch);
            this.tabPage2.Controls.Add(this.button8);
            this.tabPage2.Controls.Add(this.GRDSearch);
            //
            // tabPage3
            //
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Text = "Refund";
            this.tabPage3.Controls.Add(this.label34);
            this.tabPage3.Controls.Add(this.cbstdentlist);
            this.tabPage3.Controls.Add(this.btnshow);
            this.tabPage3.Controls.Add(this.label35);
            this.tabPage3.Controls.Add(this.tbtottalpaid);
            this.tabPage3.Controls.Add(this.label36);
            this.tabPage3.Controls.Add(this.tbalreadyref);
            this.tabPage3.Controls.Add(this.label37);
            this.tabPage3.Controls.Add(this.tbrefundble);
            this.tabPage3.Controls.Add(this.label38);
            this.tabPage3.Controls.Add(this.tbrefunding);
            this.tabPage3.Controls.Add(this.label39);
            this.tabPage3.Controls.Add(this.DTRefDt);
            this.tabPage3.Controls.Add(this.btnrefsave);
            this.tabPage3.Controls.Add(this.btncancel);
            this.tabPage3.Controls.Add(this.button9);
            this.tabPage3.Controls.Add(this.GRDRefundDetails);
            //
            // panel2
            //
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Location = new System.Drawing.Point(200, 200);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(280, 165);
            this.panel2.Visible = false;
            this.panel2.Controls.Add(this.label20);
            this.panel2.Controls.Add(this.lblinstallmentno);
            this.panel2.Controls.Add(this.label21);
            this.panel2.Controls.Add(this.lblinstallamt);
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.txtamount);
            this.panel2.Controls.Add(this.label23);
            this.panel2.Controls.Add(this.dateTimePicker5);
            this.panel2.Controls.Add(this.btnpay);
            this.panel2.Controls.Add(this.btnclose1);
            //
            // label20
            //
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(10, 12);
            this.label20.Name = "label20";
            this.label20.Text = "Instalment No";
            //
            // lblinstallmentno
            //
            this.lblinstallmentno.AutoSize = true;
            this.lblinstallmentno.Location = new System.Drawing.Point(120, 12);
            this.lblinstallmentno.Name = "lblinstallmentno";
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(10, 37);
            this.label21.Name = "label21";
            this.label21.Text = "Instalment Amt";
            //
            // lblinstallamt
            //
            this.lblinstallamt.AutoSize = true;
            this.lblinstallamt.Location = new System.Drawing.Point(120, 37);
            this.lblinstallamt.Name = "lblinstallamt";
            //
            // label22
            //
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(10, 63);
            this.label22.Name = "label22";
            this.label22.Text = "Pay Amount";
            //
            // txtamount
            //
            this.txtamount.Location = new System.Drawing.Point(120, 60);
            this.txtamount.Name = "txtamount";
            this.txtamount.Size = new System.Drawing.Size(140, 20);
            this.txtamount.TextChanged += new System.EventHandler(this.txtamount_TextChanged);
            this.txtamount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtamount_KeyPress);
            //
            // label23
            //
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(10, 89);
            this.label23.Name = "label23";
            this.label23.Text = "Paid Date";
            //
            // dateTimePicker5
            //
            this.dateTimePicker5.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker5.Location = new System.Drawing.Point(120, 86);
            this.dateTimePicker5.Name = "dateTimePicker5";
            this.dateTimePicker5.Size = new System.Drawing.Size(140, 20);
            //
            // btnpay
            //
            this.btnpay.Location = new System.Drawing.Point(120, 120);
            this.btnpay.Name = "btnpay";
            this.btnpay.Size = new System.Drawing.Size(65, 25);
            this.btnpay.Text = "Pay";
            this.btnpay.Click += new System.EventHandler(this.btnpay_Click);
            //
            // btnclose1
            //
            this.btnclose1.Location = new System.Drawing.Point(195, 120);
            this.btnclose1.Name = "btnclose1";
            this.btnclose1.Size = new System.Drawing.Size(65, 25);
            this.btnclose1.Text = "Close";
            this.btnclose1.Click += new System.EventHandler(this.btnclose1_Click);
            //
            // groupBox7
            //
            this.groupBox7.Location = new System.Drawing.Point(590, 300);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(390, 112);
            this.groupBox7.Text = "Edit Instalment";
            this.groupBox7.Controls.Add(this.label24);
            this.groupBox7.Controls.Add(this.txtinstall);
            this.groupBox7.Controls.Add(this.label25);
            this.groupBox7.Controls.Add(this.dateTimePicker6install);
            this.groupBox7.Controls.Add(this.btnupdate);
            this.groupBox7.Controls.Add(this.label26);
            this.groupBox7.Controls.Add(this.txtbalance);
            this.groupBox7.Controls.Add(this.btnadd);
            this.groupBox7.Controls.Add(this.label48);
            //
            // label24
            //
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(8, 23);
            this.label24.Name = "label24";
            this.label24.Text = "Amount";
            //
            // txtinstall
            //
            this.txtinstall.Location = new System.Drawing.Point(75, 20);
            this.txtinstall.Name = "txtinstall";
            this.txtinstall.Size = new System.Drawing.Size(90, 20);
            //
            // label25
            //
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(175, 23);
            this.label25.Name = "label25";
            this.label25.Text = "Due Date";
            //
            // dateTimePicker6install
            //
            this.dateTimePicker6install.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePicker6install.Location = new System.Drawing.Point(240, 20);
            this.dateTimePicker6install.Name = "dateTimePicker6install";
            this.dateTimePicker6install.Size = new System.Drawing.Size(140, 20);
            //
            // btnupdate
            //
            this.btnupdate.Location = new System.Drawing.Point(75, 46);
            this.btnupdate.Name = "btnupdate";
            this.btnupdate.Size = new System.Drawing.Size(90, 25);
            this.btnupdate.Text = "Update";
            this.btnupdate.Click += new System.EventHandler(this.btnupdate_Click);
            //
            // label26
            //
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(175, 52);
            this.label26.Name = "label26";
            this.label26.Text = "Balance";
            //
            // txtbalance
            //
            this.txtbalance.Location = new System.Drawing.Point(240, 49);
            this.txtbalance.Name = "txtbalance";
            this.txtbalance.Size = new System.Drawing.Size(140, 20);
            //
            // btnadd
            //
            this.btnadd.Location = new System.Drawing.Point(240, 76);
            this.btnadd.Name = "btnadd";
            this.btnadd.Size = new System.Drawing.Size(140, 25);
            this.btnadd.Text = "Add Instalment";
            this.btnadd.Click += new System.EventHandler(this.btnadd_Click);
            //
            // label48
            //
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(8, 82);
            this.label48.Name = "label48";
            //
            // pnlreset
            //
            this.pnlreset.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlreset.Location = new System.Drawing.Point(590, 418);
            this.pnlreset.Name = "pnlreset";
            this.pnlreset.Size = new System.Drawing.Size(390, 150);
            this.pnlreset.Visible = false;
            this.pnlreset.Controls.Add(this.label30);
            this.pnlreset.Controls.Add(this.label47);
            this.pnlreset.Controls.Add(this.label27);
            this.pnlreset.Controls.Add(this.tbnoofinst2);
            this.pnlreset.Controls.Add(this.label28);
            this.pnlreset.Controls.Add(this.tbduration2);
            this.pnlreset.Controls.Add(this.rdbmoth2);
            this.pnlreset.Controls.Add(this.rdbdays2);
            this.pnlreset.Controls.Add(this.label29);
            this.pnlreset.Controls.Add(this.dtstartdate2);
            this.pnlreset.Controls.Add(this.btninstallment);
            //
            // label30
            //
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(5, 6);
            this.label30.Name = "label30";
            this.label30.Text = "Reschedule the unpaid instalments";
            //
            // label47
            //
            this.label47.AutoSize = true;
            this.label47.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label47.Location = new System.Drawing.Point(368, 4);
            this.label47.Name = "label47";
            this.label47.Text = "X";
            this.label47.Click += new System.EventHandler(this.label47_Click);
            //
            // label27
            //
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(10, 34);
            this.label27.Name = "label27";
            this.label27.Text = "No. of Inst.";
            //
            // tbnoofinst2
            //
            this.tbnoofinst2.Location = new System.Drawing.Point(100, 31);
            this.tbnoofinst2.Name = "tbnoofinst2";
            this.tbnoofinst2.Size = new System.Drawing.Size(80, 20);
            //
            // label28
            //
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(10, 60);
            this.label28.Name = "label28";
            this.label28.Text = "Gap";
            //
            // tbduration2
            //
            this.tbduration2.Location = new System.Drawing.Point(100, 57);
            this.tbduration2.Name = "tbduration2";
            this.tbduration2.Size = new System.Drawing.Size(80, 20);
            //
            // rdbmoth2
            //
            this.rdbmoth2.Checked = true;
            this.rdbmoth2.Location = new System.Drawing.Point(190, 58);
            this.rdbmoth2.Name = "rdbmoth2";
            this.rdbmoth2.Size = new System.Drawing.Size(75, 20);
            this.rdbmoth2.Text = "Months";
            //
            // rdbdays2
            //
            this.rdbdays2.Location = new System.Drawing.Point(270, 58);
            this.rdbdays2.Name = "rdbdays2";
            this.rdbdays2.Size = new System.Drawing.Size(60, 20);
            this.rdbdays2.Text = "Days";
            //
            // label29
            //
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(10, 86);
            this.label29.Name = "label29";
            this.label29.Text = "Start Date";
            //
            // dtstartdate2
            //
            this.dtstartdate2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtstartdate2.Location = new System.Drawing.Point(100, 83);
            this.dtstartdate2.Name = "dtstartdate2";
            this.dtstartdate2.Size = new System.Drawing.Size(120, 20);
            //
            // btninstallment
            //
            this.btninstallment.Location = new System.Drawing.Point(100, 112);
            this.btninstallment.Name = "btninstallment";
            this.btninstallment.Size = new System.Drawing.Size(120, 25);
            this.btninstallment.Text = "Reschedule";
            this.btninstallment.Click += new System.EventHandler(this.btninstallment_Click);
            //
            // panotherfees
            //
            this.panotherfees.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panotherfees.Location = new System.Drawing.Point(10, 290);
            this.panotherfees.Name = "panotherfees";
            this.panotherfees.Size = new System.Drawing.Size(460, 230);
            this.panotherfees.Visible = false;
            this.panotherfees.Controls.Add(this.label19);
            this.panotherfees.Controls.Add(this.lblcloseotherfees);
            this.panotherfees.Controls.Add(this.GRDotherfees);
            this.panotherfees.Controls.Add(this.btnotherfeesok);
            //
            // label19
            //
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(5, 6);
            this.label19.Name = "label19";
            this.label19.Text = "Other Fees";
            //
            // lblcloseotherfees
            //
            this.lblcloseotherfees.AutoSize = true;
            this.lblcloseotherfees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblcloseotherfees.Location = new System.Drawing.Point(438, 4);
            this.lblcloseotherfees.Name = "lblcloseotherfees";
            this.lblcloseotherfees.Text = "X";
            this.lblcloseotherfees.Click += new System.EventHandler(this.lblcloseotherfees_Click);
            //
            // GRDotherfees
            //
            this.GRDotherfees.AllowUserToAddRows = false;
            this.GRDotherfees.Location = new System.Drawing.Point(5, 25);
            this.GRDotherfees.Name = "GRDotherfees";
            this.GRDotherfees.Size = new System.Drawing.Size(448, 165);
            this.GRDotherfees.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GRDotherfees_CellContentClick_1);
            this.GRDotherfees.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Chbx,
            this.ID,
            this.FeesType,
            this.FeesAmt});
            //
            // Chbx
            //
            this.Chbx.HeaderText = "";
            this.Chbx.Name = "Chbx";
            this.Chbx.Width = 30;
            //
            // ID
            //
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.Visible = false;
            //
            // FeesType
            //
            this.FeesType.HeaderText = "Fee";
            this.FeesType.Name = "FeesType";
            this.FeesType.Width = 250;
            this.FeesType.ReadOnly = true;
            //
            // FeesAmt
            //
            this.FeesAmt.HeaderText = "Amount";
            this.FeesAmt.Name = "FeesAmt";
            this.FeesAmt.Width = 100;
            this.FeesAmt.ReadOnly = true;
            //
            // btnotherfeesok
            //
            this.btnotherfeesok.Location = new System.Drawing.Point(378, 196);
            this.btnotherfeesok.Name = "btnotherfeesok";
            this.btnotherfeesok.Size = new System.Drawing.Size(75, 25);
            this.btnotherfeesok.Text = "OK";
            this.btnotherfeesok.Click += new System.EventHandler(this.btnotherfeesok_Click);
            //
            // GRDInstallment
            //
            this.GRDInstallment.AllowUserToAddRows = false;
            this.GRDInstallment.Location = new System.Drawing.Point(10, 290);
            this.GRDInstallment.Name = "GRDInstallment";
            this.GRDInstallment.Size = new System.Drawing.Size(975, 305);
            this.GRDInstallment.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.GRDInstallment_CellContentClick_1);
            this.GRDInstallment.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.GRDInstallment_CellParsing_1);
            this.GRDInstallment.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.GRDInstallment_CellValidating_1);
            this.GRDInstallment.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.GRDInstallment_EditingControlShowing_1);
            this.GRDInstallment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.InstNo,
            this.InstallmentAmt,
            this.InstallmentDate,
            this.PaidAmount,
            this.PaidDate,
            this._receipt,
            this.PayNow,
            this.chequeno,
            this.bankname,
            this.chequedate});
            //
            // Column1
            //
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Visible = false;
            //
            // InstNo
            //
            this.InstNo.HeaderText = "No.";
            this.InstNo.Name = "InstNo";
            this.InstNo.Width = 45;
            //
            // InstallmentAmt
            //
            this.InstallmentAmt.HeaderText = "Amount";
            this.InstallmentAmt.Name = "InstallmentAmt";
            this.InstallmentAmt.Width = 85;
            //
            // InstallmentDate
            //
            this.InstallmentDate.HeaderText = "Due Date";
            this.InstallmentDate.Name = "InstallmentDate";
            this.InstallmentDate.Width = 90;
            //
            // PaidAmount
            //
            this.PaidAmount.HeaderText = "Paid Amount";
            this.PaidAmount.Name = "PaidAmount";
            this.PaidAmount.Width = 85;
            //
            // PaidDate
            //
            this.PaidDate.HeaderText = "Paid Date";
            this.PaidDate.Name = "PaidDate";
            this.PaidDate.Width = 90;
            //
            // _receipt
            //
            this._receipt.HeaderText = "Receipt";
            this._receipt.Name = "_receipt";
            this._receipt.Width = 75;
            //
            // PayNow
            //
            this.PayNow.HeaderText = "Pay";
            this.PayNow.Name = "PayNow";
            this.PayNow.Width = 75;
            //
            // chequeno
            //
            this.chequeno.HeaderText = "Cheque No";
            this.chequeno.Name = "chequeno";
            this.chequeno.Width = 110;
            //
            // bankname
            //
            this.bankname.HeaderText = "Bank";
            this.bankname.Name = "bankname";
            this.bankname.Width = 140;
            //
            // chequedate
            //
            this.chequedate.HeaderText = "Cheque Date";
            this.chequedate.Name = "chequedate";
            this.chequedate.Width = 95;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Student";
            //
            // cbstudentname
            //
            this.cbstudentname.Location = new System.Drawing.Point(70, 12);
            this.cbstudentname.Name = "cbstudentname";
            this.cbstudentname.Size = new System.Drawing.Size(400, 21);
            this.cbstudentname.SelectedIndexChanged += new System.EventHandler(this.cbstudentname_SelectedIndexChanged);
            this.cbstudentname.DropDown += new System.EventHandler(this.cbstudentname_DropDown);
            //
            // grdAlldisplay
            //
            this.grdAlldisplay.Location = new System.Drawing.Point(485, 2);
            this.grdAlldisplay.Name = "grdAlldisplay";
            this.grdAlldisplay.Size = new System.Drawing.Size(255, 40);
            this.grdAlldisplay.Controls.Add(this.lblmode);
            this.grdAlldisplay.Controls.Add(this.RDBYes);
            this.grdAlldisplay.Controls.Add(this.RDBNo);
            //
            // lblmode
            //
            this.lblmode.AutoSize = true;
            this.lblmode.Location = new System.Drawing.Point(8, 17);
            this.lblmode.Name = "lblmode";
            this.lblmode.Text = "All subjects:";
            //
            // RDBYes
            //
            this.RDBYes.Checked = true;
            this.RDBYes.Location = new System.Drawing.Point(110, 15);
            this.RDBYes.Name = "RDBYes";
            this.RDBYes.Size = new System.Drawing.Size(50, 20);
            this.RDBYes.Text = "Yes";
            this.RDBYes.CheckedChanged += new System.EventHandler(this.RDBYes_CheckedChanged);
            //
            // RDBNo
            //
            this.RDBNo.Location = new System.Drawing.Point(170, 15);
            this.RDBNo.Name = "RDBNo";
            this.RDBNo.Size = new System.Drawing.Size(50, 20);
            this.RDBNo.Text = "No";
            this.RDBNo.CheckedChanged += new System.EventHandler(this.RDBNo_CheckedChanged);
            //
            // rdbcreateinstallments
            //
            this.rdbcreateinstallments.Checked = true;
            this.rdbcreateinstallments.Location = new System.Drawing.Point(755, 14);
            this.rdbcreateinstallments.Name = "rdbcreateinstallments";
            this.rdbcreateinstallments.Size = new System.Drawing.Size(140, 20);
            this.rdbcreateinstallments.Text = "Create Instalments";
            this.rdbcreateinstallments.CheckedChanged += new System.EventHandler(this.rdbcreateinstallments_CheckedChanged_1);
            //
            // rdbquickpay
            //
            this.rdbquickpay.Location = new System.Drawing.Point(900, 14);
            this.rdbquickpay.Name = "rdbquickpay";
            this.rdbquickpay.Size = new System.Drawing.Size(85, 20);
            this.rdbquickpay.Text = "Quick Pay";
            this.rdbquickpay.CheckedChanged += new System.EventHandler(this.rdbquickpay_CheckedChanged_1);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 51);
            this.label4.Name = "label4";
            this.label4.Text = "Subjects";
            //
            // listBoxsubjects
            //
            this.listBoxsubjects.CheckOnClick = true;
            this.listBoxsubjects.Location = new System.Drawing.Point(10, 68);
            this.listBoxsubjects.Name = "listBoxsubjects";
            this.listBoxsubjects.Size = new System.Drawing.Size(300, 214);
            this.listBoxsubjects.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listBoxsubjects_ItemCheck);
            this.listBoxsubjects.SelectedIndexChanged += new System.EventHandler(this.listBoxsubjects_SelectedIndexChanged);
            //
            // lbotherfees
            //
            this.lbotherfees.AutoSize = true;
            this.lbotherfees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbotherfees.ForeColor = System.Drawing.Color.Blue;
            this.lbotherfees.Location = new System.Drawing.Point(320, 51);
            this.lbotherfees.Name = "lbotherfees";
            this.lbotherfees.Text = "Other Fees >>";
            this.lbotherfees.Click += new System.EventHandler(this.lbotherfees_Click);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(320, 77);
            this.label3.Name = "label3";
            this.label3.Text = "Subject Fee";
            //
            // tbsubjectfee
            //
            this.tbsubjectfee.Location = new System.Drawing.Point(410, 74);
            this.tbsubjectfee.Name = "tbsubjectfee";
            this.tbsubjectfee.Size = new System.Drawing.Size(95, 20);
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(320, 103);
            this.label5.Name = "label5";
            this.label5.Text = "Tax %";
            //
            // lbltax
            //
            this.lbltax.AutoSize = true;
            this.lbltax.Location = new System.Drawing.Point(410, 103);
            this.lbltax.Name = "lbltax";
            this.lbltax.Text = "0";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(320, 129);
            this.label2.Name = "label2";
            this.label2.Text = "Other Fees";
            //
            // tbotherfeetotal
            //
            this.tbotherfeetotal.Location = new System.Drawing.Point(410, 126);
            this.tbotherfeetotal.Name = "tbotherfeetotal";
            this.tbotherfeetotal.Size = new System.Drawing.Size(95, 20);
            //
            // label10
            //
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(320, 155);
            this.label10.Name = "label10";
            this.label10.Text = "Discount";
            this.label10.Click += new System.EventHandler(this.label10_Click);
            //
            // CbDiscount
            //
            this.CbDiscount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbDiscount.Items.AddRange(new object[] {
            "In Percent",
            "In Rupees",
            "No Discount"});
            this.CbDiscount.Location = new System.Drawing.Point(410, 152);
            this.CbDiscount.Name = "CbDiscount";
            this.CbDiscount.Size = new System.Drawing.Size(95, 21);
            this.CbDiscount.SelectedIndexChanged += new System.EventHandler(this.CbDiscount_SelectedIndexChanged);
            //
            // tbdiscount
            //
            this.tbdiscount.Location = new System.Drawing.Point(410, 178);
            this.tbdiscount.Name = "tbdiscount";
            this.tbdiscount.Size = new System.Drawing.Size(95, 20);
            this.tbdiscount.TextChanged += new System.EventHandler(this.tbdiscount_TextChanged_1);
            this.tbdiscount.Leave += new System.EventHandler(this.tbdiscount_Leave);
            //
            // btnCalculate
            //
            this.btnCalculate.Location = new System.Drawing.Point(410, 204);
            this.btnCalculate.Name = "btnCalculate";
            this.btnCalculate.Size = new System.Drawing.Size(95, 25);
            this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(520, 51);
            this.label6.Name = "label6";
            this.label6.Text = "Discount Amt";
            //
            // tblastdiscount
            //
            this.tblastdiscount.Location = new System.Drawing.Point(610, 48);
            this.tblastdiscount.Name = "tblastdiscount";
            this.tblastdiscount.Size = new System.Drawing.Size(90, 20);
            this.tblastdiscount.TextChanged += new System.EventHandler(this.tblastdiscount_TextChanged);
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(520, 77);
            this.label7.Name = "label7";
            this.label7.Text = "Fee Charged";
            //
            // tblastsubfee
            //
            this.tblastsubfee.Location = new System.Drawing.Point(610, 74);
            this.tblastsubfee.Name = "tblastsubfee";
            this.tblastsubfee.Size = new System.Drawing.Size(90, 20);
            this.tblastsubfee.TextChanged += new System.EventHandler(this.tblastsubfee_TextChanged);
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(520, 103);
            this.label8.Name = "label8";
            this.label8.Text = "Total";
            //
            // tbtottalamount
            //
            this.tbtottalamount.Location = new System.Drawing.Point(610, 100);
            this.tbtottalamount.Name = "tbtottalamount";
            this.tbtottalamount.Size = new System.Drawing.Size(90, 20);
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(520, 129);
            this.label9.Name = "label9";
            this.label9.Text = "Paid";
            //
            // tbpaid
            //
            this.tbpaid.Location = new System.Drawing.Point(610, 126);
            this.tbpaid.Name = "tbpaid";
            this.tbpaid.Size = new System.Drawing.Size(90, 20);
            this.tbpaid.TextChanged += new System.EventHandler(this.tbpaid_TextChanged);
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(520, 155);
            this.label11.Name = "label11";
            this.label11.Text = "Balance";
            //
            // tbbalance
            //
            this.tbbalance.Location = new System.Drawing.Point(610, 152);
            this.tbbalance.Name = "tbbalance";
            this.tbbalance.Size = new System.Drawing.Size(90, 20);
            //
            // chbcheque
            //
            this.chbcheque.Location = new System.Drawing.Point(520, 180);
            this.chbcheque.Name = "chbcheque";
            this.chbcheque.Size = new System.Drawing.Size(80, 20);
            this.chbcheque.Text = "Cheque";
            this.chbcheque.CheckedChanged += new System.EventHandler(this.chbcheque_CheckedChanged);
            //
            // dtpchequedate
            //
            this.dtpchequedate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpchequedate.Location = new System.Drawing.Point(610, 178);
            this.dtpchequedate.Name = "dtpchequedate";
            this.dtpchequedate.Size = new System.Drawing.Size(90, 20);
            //
            // label12
            //
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(520, 207);
            this.label12.Name = "label12";
            this.label12.Text = "Cheque No";
            //
            // tbchequeno
            //
            this.tbchequeno.Location = new System.Drawing.Point(610, 204);
            this.tbchequeno.Name = "tbchequeno";
            this.tbchequeno.Size = new System.Drawing.Size(90, 20);
            //
            // label13
            //
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(520, 233);
            this.label13.Name = "label13";
            this.label13.Text = "Bank";
            //
            // tbbankname
            //
            this.tbbankname.Location = new System.Drawing.Point(610, 230);
            this.tbbankname.Name = "tbbankname";
            this.tbbankname.Size = new System.Drawing.Size(90, 20);
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(520, 259);
            this.label14.Name = "label14";
            this.label14.Text = "Branch";
            //
            // tbbranch
            //
            this.tbbranch.Location = new System.Drawing.Point(610, 256);
            this.tbbranch.Name = "tbbranch";
            this.tbbranch.Size = new System.Drawing.Size(90, 20);
            //
            // Grpinst
            //
            this.Grpinst.Location = new System.Drawing.Point(710, 44);
            this.Grpinst.Name = "Grpinst";
            this.Grpinst.Size = new System.Drawing.Size(275, 155);
            this.Grpinst.Text = "Instalments";
            this.Grpinst.Controls.Add(this.label15);
            this.Grpinst.Controls.Add(this.tbnoofinst);
            this.Grpinst.Controls.Add(this.label16);
            this.Grpinst.Controls.Add(this.tbduration);
            this.Grpinst.Controls.Add(this.rdbmoth);
            this.Grpinst.Controls.Add(this.rdbdays);
            this.Grpinst.Controls.Add(this.label17);
            this.Grpinst.Controls.Add(this.dtstartdate);
            this.Grpinst.Controls.Add(this.button2);
            //
            // label15
            //
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(10, 24);
            this.label15.Name = "label15";
            this.label15.Text = "No. of Inst.";
            //
            // tbnoofinst
            //
            this.tbnoofinst.Location = new System.Drawing.Point(100, 21);
            this.tbnoofinst.Name = "tbnoofinst";
            this.tbnoofinst.Size = new System.Drawing.Size(80, 20);
            //
            // label16
            //
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(10, 50);
            this.label16.Name = "label16";
            this.label16.Text = "Gap";
            //
            // tbduration
            //
            this.tbduration.Location = new System.Drawing.Point(100, 47);
            this.tbduration.Name = "tbduration";
            this.tbduration.Size = new System.Drawing.Size(80, 20);
            //
            // rdbmoth
            //
            this.rdbmoth.Checked = true;
            this.rdbmoth.Location = new System.Drawing.Point(100, 72);
            this.rdbmoth.Name = "rdbmoth";
            this.rdbmoth.Size = new System.Drawing.Size(75, 20);
            this.rdbmoth.Text = "Months";
            //
            // rdbdays
            //
            this.rdbdays.Location = new System.Drawing.Point(180, 72);
            this.rdbdays.Name = "rdbdays";
            this.rdbdays.Size = new System.Drawing.Size(60, 20);
            this.rdbdays.Text = "Days";
            //
            // label17
            //
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(10, 100);
            this.label17.Name = "label17";
            this.label17.Text = "Start Date";
            //
            // dtstartdate
            //
            this.dtstartdate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtstartdate.Location = new System.Drawing.Point(100, 97);
            this.dtstartdate.Name = "dtstartdate";
            this.dtstartdate.Size = new System.Drawing.Size(100, 20);
            //
            // button2
            //
            this.button2.Location = new System.Drawing.Point(100, 122);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(100, 25);
            this.button2.Text = "Create";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            //
            // grppay
            //
            this.grppay.Location = new System.Drawing.Point(710, 204);
            this.grppay.Name = "grppay";
            this.grppay.Size = new System.Drawing.Size(275, 78);
            this.grppay.Text = "Quick Pay";
            this.grppay.Visible = false;
            this.grppay.Controls.Add(this.label18);
            this.grppay.Controls.Add(this.txtquickpayamount);
            this.grppay.Controls.Add(this.btnquickpay);
            //
            // label18
            //
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(10, 24);
            this.label18.Name = "label18";
            this.label18.Text = "Amount";
            //
            // txtquickpayamount
            //
            this.txtquickpayamount.Location = new System.Drawing.Point(100, 21);
            this.txtquickpayamount.Name = "txtquickpayamount";
            this.txtquickpayamount.Size = new System.Drawing.Size(100, 20);
            //
            // btnquickpay
            //
            this.btnquickpay.Location = new System.Drawing.Point(100, 46);
            this.btnquickpay.Name = "btnquickpay";
            this.btnquickpay.Size = new System.Drawing.Size(100, 25);
            this.btnquickpay.Text = "Pay";
            this.btnquickpay.Click += new System.EventHandler(this.btnquickpay_Click);
            //
            // btnsave
            //
            this.btnsave.Location = new System.Drawing.Point(10, 603);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(80, 25);
            this.btnsave.Text = "Save";
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            //
            // btnreset
            //
            this.btnreset.Tag = "NO";
            this.btnreset.Location = new System.Drawing.Point(95, 603);
            this.btnreset.Name = "btnreset";
            this.btnreset.Size = new System.Drawing.Size(80, 25);
            this.btnreset.Text = "Reset";
            this.btnreset.Visible = false;
            this.btnreset.Click += new System.EventHandler(this.btnreset_Click);
            //
            // Delete
            //
            this.Delete.Location = new System.Drawing.Point(180, 603);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(80, 25);
            this.Delete.Text = "Delete";
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            //
            // btnnew
            //
            this.btnnew.Location = new System.Drawing.Point(265, 603);
            this.btnnew.Name = "btnnew";
            this.btnnew.Size = new System.Drawing.Size(80, 25);
            this.btnnew.Text = "New";
            this.btnnew.Click += new System.EventHandler(this.btnnew_Click);
            //
            // button10
            //
            this.button10.Location = new System.Drawing.Point(350, 603);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(90, 25);
            this.button10.Text = "Reschedule";
            this.button10.Click += new System.EventHandler(this.button10_Click);
            //
            // button7
            //
            this.button7.Location = new System.Drawing.Point(905, 603);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(80, 25);
            this.button7.Text = "Close";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(820, 603);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 25);
            this.btnClose.Text = "Close";
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // textBox1
            //
            this.textBox1.Location = new System.Drawing.Point(700, 605);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.Visible = false;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            //
            // label31
            //
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(10, 15);
            this.label31.Name = "label31";
            this.label31.Text = "Student";
            //
            // cbsearchname
            //
            this.cbsearchname.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbsearchname.Location = new System.Drawing.Point(70, 12);
            this.cbsearchname.Name = "cbsearchname";
            this.cbsearchname.Size = new System.Drawing.Size(400, 21);
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(490, 15);
            this.label32.Name = "label32";
            this.label32.Text = "From";
            //
            // DTFromDt
            //
            this.DTFromDt.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTFromDt.Location = new System.Drawing.Point(530, 12);
            this.DTFromDt.Name = "DTFromDt";
            this.DTFromDt.Size = new System.Drawing.Size(110, 20);
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(655, 15);
            this.label33.Name = "label33";
            this.label33.Text = "To";
            //
            // DTToDT
            //
            this.DTToDT.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTToDT.Location = new System.Drawing.Point(685, 12);
            this.DTToDT.Name = "DTToDT";
            this.DTToDT.Size = new System.Drawing.Size(110, 20);
            //
            // btnsearch
            //
            this.btnsearch.Location = new System.Drawing.Point(810, 10);
            this.btnsearch.Name = "btnsearch";
            this.btnsearch.Size = new System.Drawing.Size(80, 25);
            this.btnsearch.Text = "Search";
            this.btnsearch.Click += new System.EventHandler(this.btnsearch_Click);
            //
            // button8
            //
            this.button8.Location = new System.Drawing.Point(900, 10);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(80, 25);
            this.button8.Text = "Close";
            this.button8.Click += new System.EventHandler(this.button8_Click);
            //
            // GRDSearch
            //
            this.GRDSearch.AllowUserToAddRows = false;
            this.GRDSearch.Location = new System.Drawing.Point(10, 45);
            this.GRDSearch.Name = "GRDSearch";
            this.GRDSearch.Size = new System.Drawing.Size(975, 580);
            this.GRDSearch.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.GRDSearch.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.COLReceipt,
            this.COLModify,
            this.InstlNo,
            this.FullName,
            this.InstalmentID,
            this.InsAmt,
            this.InsDT,
            this.COLPaidAmt,
            this.COLPatDate});
            //
            // COLReceipt
            //
            this.COLReceipt.HeaderText = "";
            this.COLReceipt.Name = "COLReceipt";
            this.COLReceipt.Width = 70;
            this.COLReceipt.Text = "Receipt";
            this.COLReceipt.UseColumnTextForButtonValue = true;
            //
            // COLModify
            //
            this.COLModify.HeaderText = "";
            this.COLModify.Name = "COLModify";
            this.COLModify.Width = 70;
            this.COLModify.Text = "Modify";
            this.COLModify.UseColumnTextForButtonValue = true;
            //
            // InstlNo
            //
            this.InstlNo.HeaderText = "No.";
            this.InstlNo.Name = "InstlNo";
            this.InstlNo.Width = 45;
            this.InstlNo.DataPropertyName = "InstallmentNo";
            //
            // FullName
            //
            this.FullName.HeaderText = "Student";
            this.FullName.Name = "FullName";
            this.FullName.Width = 250;
            this.FullName.DataPropertyName = "FullName";
            //
            // InstalmentID
            //
            this.InstalmentID.HeaderText = "ID";
            this.InstalmentID.Name = "InstalmentID";
            this.InstalmentID.DataPropertyName = "InstalmentID";
            this.InstalmentID.Visible = false;
            //
            // InsAmt
            //
            this.InsAmt.HeaderText = "Amount";
            this.InsAmt.Name = "InsAmt";
            this.InsAmt.Width = 90;
            this.InsAmt.DataPropertyName = "InstallmentAmt";
            //
            // InsDT
            //
            this.InsDT.HeaderText = "Due Date";
            this.InsDT.Name = "InsDT";
            this.InsDT.Width = 95;
            this.InsDT.DataPropertyName = "InstallmentDate";
            //
            // COLPaidAmt
            //
            this.COLPaidAmt.HeaderText = "Paid Amount";
            this.COLPaidAmt.Name = "COLPaidAmt";
            this.COLPaidAmt.Width = 90;
            this.COLPaidAmt.DataPropertyName = "PaidAmount";
            //
            // COLPatDate
            //
            this.COLPatDate.HeaderText = "Paid Date";
            this.COLPatDate.Name = "COLPatDate";
            this.COLPatDate.Width = 95;
            this.COLPatDate.DataPropertyName = "PaidDate";
            //
            // label34
            //
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(10, 15);
            this.label34.Name = "label34";
            this.label34.Text = "Student";
            //
            // cbstdentlist
            //
            this.cbstdentlist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbstdentlist.Location = new System.Drawing.Point(70, 12);
            this.cbstdentlist.Name = "cbstdentlist";
            this.cbstdentlist.Size = new System.Drawing.Size(400, 21);
            this.cbstdentlist.SelectedIndexChanged += new System.EventHandler(this.cbstdentlist_SelectedIndexChanged);
            //
            // btnshow
            //
            this.btnshow.Location = new System.Drawing.Point(480, 10);
            this.btnshow.Name = "btnshow";
            this.btnshow.Size = new System.Drawing.Size(80, 25);
            this.btnshow.Text = "Show";
            this.btnshow.Click += new System.EventHandler(this.btnshow_Click);
            //
            // label35
            //
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(10, 53);
            this.label35.Name = "label35";
            this.label35.Text = "Total Paid";
            //
            // tbtottalpaid
            //
            this.tbtottalpaid.Location = new System.Drawing.Point(120, 50);
            this.tbtottalpaid.Name = "tbtottalpaid";
            this.tbtottalpaid.Size = new System.Drawing.Size(100, 20);
            //
            // label36
            //
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(240, 53);
            this.label36.Name = "label36";
            this.label36.Text = "Already Refunded";
            //
            // tbalreadyref
            //
            this.tbalreadyref.Location = new System.Drawing.Point(360, 50);
            this.tbalreadyref.Name = "tbalreadyref";
            this.tbalreadyref.Size = new System.Drawing.Size(100, 20);
            //
            // label37
            //
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(480, 53);
            this.label37.Name = "label37";
            this.label37.Text = "Refundable";
            //
            // tbrefundble
            //
            this.tbrefundble.Location = new System.Drawing.Point(570, 50);
            this.tbrefundble.Name = "tbrefundble";
            this.tbrefundble.Size = new System.Drawing.Size(100, 20);
            //
            // label38
            //
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(10, 83);
            this.label38.Name = "label38";
            this.label38.Text = "Refund Amount";
            //
            // tbrefunding
            //
            this.tbrefunding.Location = new System.Drawing.Point(120, 80);
            this.tbrefunding.Name = "tbrefunding";
            this.tbrefunding.Size = new System.Drawing.Size(100, 20);
            this.tbrefunding.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbrefunding_KeyPress);
            //
            // label39
            //
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(240, 83);
            this.label39.Name = "label39";
            this.label39.Text = "Refund Date";
            //
            // DTRefDt
            //
            this.DTRefDt.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTRefDt.Location = new System.Drawing.Point(360, 80);
            this.DTRefDt.Name = "DTRefDt";
            this.DTRefDt.Size = new System.Drawing.Size(100, 20);
            //
            // btnrefsave
            //
            this.btnrefsave.Location = new System.Drawing.Point(480, 78);
            this.btnrefsave.Name = "btnrefsave";
            this.btnrefsave.Size = new System.Drawing.Size(80, 25);
            this.btnrefsave.Text = "Save";
            this.btnrefsave.Click += new System.EventHandler(this.btnrefsave_Click);
            //
            // btncancel
            //
            this.btncancel.Location = new System.Drawing.Point(570, 78);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(80, 25);
            this.btncancel.Text = "Cancel";
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            //
            // button9
            //
            this.button9.Location = new System.Drawing.Point(900, 78);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(80, 25);
            this.button9.Text = "Close";
            this.button9.Click += new System.EventHandler(this.button9_Click);
            //
            // GRDRefundDetails
            //
            this.GRDRefundDetails.AllowUserToAddRows = false;
            this.GRDRefundDetails.Location = new System.Drawing.Point(10, 115);
            this.GRDRefundDetails.Name = "GRDRefundDetails";
            this.GRDRefundDetails.Size = new System.Drawing.Size(975, 510);
            this.GRDRefundDetails.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RegStudentID,
            this.StudName,
            this.Amount,
            this.Date,
            this.RefundID});
            //
            // RegStudentID
            //
            this.RegStudentID.HeaderText = "Reg. ID";
            this.RegStudentID.Name = "RegStudentID";
            this.RegStudentID.Width = 90;
            //
            // StudName
            //
            this.StudName.HeaderText = "Student";
            this.StudName.Name = "StudName";
            this.StudName.Width = 300;
            //
            // Amount
            //
            this.Amount.HeaderText = "Amount";
            this.Amount.Name = "Amount";
            this.Amount.Width = 100;
            //
            // Date
            //
            this.Date.HeaderText = "Date";
            this.Date.Name = "Date";
            this.Date.Width = 100;
            //
            // RefundID
            //
            this.RefundID.HeaderText = "Refund ID";
            this.RefundID.Name = "RefundID";
            this.RefundID.Width = 80;
            //
            // StudentPaymentFrm
            //
            this.ClientSize = new System.Drawing.Size(1000, 690);
            this.Controls.Add(this.tabControl1);
            this.Name = "StudentPaymentFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Student Payment";
            this.Load += new System.EventHandler(this.StudentPaymentFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GRDotherfees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDInstallment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDRefundDetails)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblinstallmentno;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblinstallamt;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtamount;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.DateTimePicker dateTimePicker5;
        private System.Windows.Forms.Button btnpay;
        private System.Windows.Forms.Button btnclose1;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtinstall;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.DateTimePicker dateTimePicker6install;
        private System.Windows.Forms.Button btnupdate;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtbalance;
        private System.Windows.Forms.Button btnadd;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Panel pnlreset;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox tbnoofinst2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox tbduration2;
        private System.Windows.Forms.RadioButton rdbmoth2;
        private System.Windows.Forms.RadioButton rdbdays2;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.DateTimePicker dtstartdate2;
        private System.Windows.Forms.Button btninstallment;
        private System.Windows.Forms.Panel panotherfees;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label lblcloseotherfees;
        private System.Windows.Forms.DataGridView GRDotherfees;
        private System.Windows.Forms.Button btnotherfeesok;
        private System.Windows.Forms.DataGridView GRDInstallment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbstudentname;
        private System.Windows.Forms.GroupBox grdAlldisplay;
        private System.Windows.Forms.Label lblmode;
        private System.Windows.Forms.RadioButton RDBYes;
        private System.Windows.Forms.RadioButton RDBNo;
        private System.Windows.Forms.RadioButton rdbcreateinstallments;
        private System.Windows.Forms.RadioButton rdbquickpay;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckedListBox listBoxsubjects;
        private System.Windows.Forms.Label lbotherfees;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbsubjectfee;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbltax;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbotherfeetotal;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox CbDiscount;
        private System.Windows.Forms.TextBox tbdiscount;
        private System.Windows.Forms.Button btnCalculate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tblastdiscount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tblastsubfee;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbtottalamount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbpaid;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbbalance;
        private System.Windows.Forms.CheckBox chbcheque;
        private System.Windows.Forms.DateTimePicker dtpchequedate;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox tbchequeno;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox tbbankname;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox tbbranch;
        private System.Windows.Forms.GroupBox Grpinst;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox tbnoofinst;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox tbduration;
        private System.Windows.Forms.RadioButton rdbmoth;
        private System.Windows.Forms.RadioButton rdbdays;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.DateTimePicker dtstartdate;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.GroupBox grppay;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtquickpayamount;
        private System.Windows.Forms.Button btnquickpay;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnreset;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.Button btnnew;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.ComboBox cbsearchname;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.DateTimePicker DTFromDt;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DateTimePicker DTToDT;
        private System.Windows.Forms.Button btnsearch;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.DataGridView GRDSearch;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.ComboBox cbstdentlist;
        private System.Windows.Forms.Button btnshow;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox tbtottalpaid;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TextBox tbalreadyref;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.TextBox tbrefundble;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.TextBox tbrefunding;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.DateTimePicker DTRefDt;
        private System.Windows.Forms.Button btnrefsave;
        private System.Windows.Forms.Button btncancel;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.DataGridView GRDRefundDetails;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstallmentAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstallmentDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaidAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PaidDate;
        private System.Windows.Forms.DataGridViewButtonColumn _receipt;
        private System.Windows.Forms.DataGridViewButtonColumn PayNow;
        private System.Windows.Forms.DataGridViewTextBoxColumn chequeno;
        private System.Windows.Forms.DataGridViewTextBoxColumn bankname;
        private System.Windows.Forms.DataGridViewTextBoxColumn chequedate;
        private System.Windows.Forms.DataGridViewCheckBoxColumn Chbx;
        private System.Windows.Forms.DataGridViewTextBoxColumn ID;
        private System.Windows.Forms.DataGridViewTextBoxColumn FeesType;
        private System.Windows.Forms.DataGridViewTextBoxColumn FeesAmt;
        private System.Windows.Forms.DataGridViewButtonColumn COLReceipt;
        private System.Windows.Forms.DataGridViewButtonColumn COLModify;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstlNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn InstalmentID;
        private System.Windows.Forms.DataGridViewTextBoxColumn InsAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn InsDT;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLPaidAmt;
        private System.Windows.Forms.DataGridViewTextBoxColumn COLPatDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn RegStudentID;
        private System.Windows.Forms.DataGridViewTextBoxColumn StudName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Amount;
        private System.Windows.Forms.DataGridViewTextBoxColumn Date;
        private System.Windows.Forms.DataGridViewTextBoxColumn RefundID;



       

    }
}
