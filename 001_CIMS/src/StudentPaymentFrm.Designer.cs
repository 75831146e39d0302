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

                obj.ExpYr = Convert.ToInt32(Convert.ToSingle(tblastdiscount.Text));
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
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.tabPage3 = new TabPage();
            this.panel2 = new Panel();
            this.label20 = new Label();
            this.lblinstallmentno = new Label();
            this.label21 = new Label();
            this.lblinstallamt = new Label();
            this.label22 = new Label();
            this.txtamount = new TextBox();
            this.label23 = new Label();
            this.dateTimePicker5 = new DateTimePicker();
            this.btnpay = new Button();
            this.btnclose1 = new Button();
            this.groupBox7 = new GroupBox();
            this.label24 = new Label();
            this.txtinstall = new TextBox();
            this.label25 = new Label();
            this.dateTimePicker6install = new DateTimePicker();
            this.btnupdate = new Button();
            this.label26 = new Label();
            this.txtbalance = new TextBox();
            this.btnadd = new Button();
            this.label48 = new Label();
            this.pnlreset = new Panel();
            this.label30 = new Label();
            this.label47 = new Label();
            this.label27 = new Label();
            this.tbnoofinst2 = new TextBox();
            this.label28 = new Label();
            this.tbduration2 = new TextBox();
            this.rdbmoth2 = new RadioButton();
            this.rdbdays2 = new RadioButton();
            this.label29 = new Label();
            this.dtstartdate2 = new DateTimePicker();
            this.btninstallment = new Button();
            this.panotherfees = new Panel();
            this.label19 = new Label();
            this.lblcloseotherfees = new Label();
            this.GRDotherfees = new DataGridView();
            this.btnotherfeesok = new Button();
            this.GRDInstallment = new DataGridView();
            this.label1 = new Label();
            this.cbstudentname = new ComboBox();
            this.grdAlldisplay = new GroupBox();
            this.lblmode = new Label();
            this.RDBYes = new RadioButton();
            this.RDBNo = new RadioButton();
            this.rdbcreateinstallments = new RadioButton();
            this.rdbquickpay = new RadioButton();
            this.label4 = new Label();
            this.listBoxsubjects = new CheckedListBox();
            this.lbotherfees = new Label();
            this.label3 = new Label();
            this.tbsubjectfee = new TextBox();
            this.label5 = new Label();
            this.lbltax = new Label();
            this.label2 = new Label();
            this.tbotherfeetotal = new TextBox();
            this.label10 = new Label();
            this.CbDiscount = new ComboBox();
            this.tbdiscount = new TextBox();
            this.btnCalculate = new Button();
            this.label6 = new Label();
            this.tblastdiscount = new TextBox();
            this.label7 = new Label();
            this.tblastsubfee = new TextBox();
            this.label8 = new Label();
            this.tbtottalamount = new TextBox();
            this.label9 = new Label();
            this.tbpaid = new TextBox();
            this.label11 = new Label();
            this.tbbalance = new TextBox();
            this.chbcheque = new CheckBox();
            this.dtpchequedate = new DateTimePicker();
            this.label12 = new Label();
            this.tbchequeno = new TextBox();
            this.label13 = new Label();
            this.tbbankname = new TextBox();
            this.label14 = new Label();
            this.tbbranch = new TextBox();
            this.Grpinst = new GroupBox();
            this.label15 = new Label();
            this.tbnoofinst = new TextBox();
            this.label16 = new Label();
            this.tbduration = new TextBox();
            this.rdbmoth = new RadioButton();
            this.rdbdays = new RadioButton();
            this.label17 = new Label();
            this.dtstartdate = new DateTimePicker();
            this.button2 = new Button();
            this.grppay = new GroupBox();
            this.label18 = new Label();
            this.txtquickpayamount = new TextBox();
            this.btnquickpay = new Button();
            this.btnsave = new Button();
            this.btnreset = new Button();
            this.Delete = new Button();
            this.btnnew = new Button();
            this.button10 = new Button();
            this.button7 = new Button();
            this.btnClose = new Button();
            this.textBox1 = new TextBox();
            this.label31 = new Label();
            this.cbsearchname = new ComboBox();
            this.label32 = new Label();
            this.DTFromDt = new DateTimePicker();
            this.label33 = new Label();
            this.DTToDT = new DateTimePicker();
            this.btnsearch = new Button();
            this.button8 = new Button();
            this.GRDSearch = new DataGridView();
            this.label34 = new Label();
            this.cbstdentlist = new ComboBox();
            this.btnshow = new Button();
            this.label35 = new Label();
            this.tbtottalpaid = new TextBox();
            this.label36 = new Label();
            this.tbalreadyref = new TextBox();
            this.label37 = new Label();
            this.tbrefundble = new TextBox();
            this.label38 = new Label();
            this.tbrefunding = new TextBox();
            this.label39 = new Label();
            this.DTRefDt = new DateTimePicker();
            this.btnrefsave = new Button();
            this.btncancel = new Button();
            this.button9 = new Button();
            this.GRDRefundDetails = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.InstNo = new DataGridViewTextBoxColumn();
            this.InstallmentAmt = new DataGridViewTextBoxColumn();
            this.InstallmentDate = new DataGridViewTextBoxColumn();
            this.PaidAmount = new DataGridViewTextBoxColumn();
            this.PaidDate = new DataGridViewTextBoxColumn();
            this._receipt = new DataGridViewButtonColumn();
            this.PayNow = new DataGridViewButtonColumn();
            this.chequeno = new DataGridViewTextBoxColumn();
            this.bankname = new DataGridViewTextBoxColumn();
            this.chequedate = new DataGridViewTextBoxColumn();
            this.Chbx = new DataGridViewCheckBoxColumn();
            this.ID = new DataGridViewTextBoxColumn();
            this.FeesType = new DataGridViewTextBoxColumn();
            this.FeesAmt = new DataGridViewTextBoxColumn();
            this.COLReceipt = new DataGridViewButtonColumn();
            this.COLModify = new DataGridViewButtonColumn();
            this.InstlNo = new DataGridViewTextBoxColumn();
            this.FullName = new DataGridViewTextBoxColumn();
            this.InstalmentID = new DataGridViewTextBoxColumn();
            this.InsAmt = new DataGridViewTextBoxColumn();
            this.InsDT = new DataGridViewTextBoxColumn();
            this.COLPaidAmt = new DataGridViewTextBoxColumn();
            this.COLPatDate = new DataGridViewTextBoxColumn();
            this.RegStudentID = new DataGridViewTextBoxColumn();
            this.StudName = new DataGridViewTextBoxColumn();
            this.Amount = new DataGridViewTextBoxColumn();
            this.Date = new DataGridViewTextBoxColumn();
            this.RefundID = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.GRDotherfees)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDInstallment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDRefundDetails)).BeginInit();
            this.SuspendLayout();
            // tabControl1
            this.tabControl1.Dock = DockStyle.Fill; this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.Controls.AddRange(new Control[] { this.tabPage1, this.tabPage2, this.tabPage3 });
            // tabPage1
            this.tabPage1.Name = "tabPage1"; this.tabPage1.Text = "Payment";
            this.tabPage1.Click += new EventHandler(this.tabPage1_Click);
            this.tabPage1.Controls.AddRange(new Control[] { this.panel2, this.groupBox7, this.pnlreset, this.panotherfees,
                this.GRDInstallment, this.label1, this.cbstudentname, this.grdAlldisplay, this.rdbcreateinstallments,
                this.rdbquickpay, this.label4, this.listBoxsubjects, this.lbotherfees, this.label3, this.tbsubjectfee,
                this.label5, this.lbltax, this.label2, this.tbotherfeetotal, this.label10, this.CbDiscount, this.tbdiscount,
                this.btnCalculate, this.label6, this.tblastdiscount, this.label7, this.tblastsubfee, this.label8,
                this.tbtottalamount, this.label9, this.tbpaid, this.label11, this.tbbalance, this.chbcheque, this.dtpchequedate,
                this.label12, this.tbchequeno, this.label13, this.tbbankname, this.label14, this.tbbranch, this.Grpinst,
                this.grppay, this.btnsave, this.btnreset, this.Delete, this.btnnew, this.button10, this.button7, this.btnClose,
                this.textBox1 });
            // tabPage2
            this.tabPage2.Name = "tabPage2"; this.tabPage2.Text = "Search";
            this.tabPage2.Controls.AddRange(new Control[] { this.label31, this.cbsearchname, this.label32, this.DTFromDt,
                this.label33, this.DTToDT, this.btnsearch, this.button8, this.GRDSearch });
            // tabPage3
            this.tabPage3.Name = "tabPage3"; this.tabPage3.Text = "Refund";
            this.tabPage3.Controls.AddRange(new Control[] { this.label34, this.cbstdentlist, this.btnshow, this.label35,
                this.tbtottalpaid, this.label36, this.tbalreadyref, this.label37, this.tbrefundble, this.label38,
                this.tbrefunding, this.label39, this.DTRefDt, this.btnrefsave, this.btncancel, this.button9,
                this.GRDRefundDetails });
            // panel2
            this.panel2.BorderStyle = BorderStyle.FixedSingle; this.panel2.Location = new Point(200, 200);
                this.panel2.Name = "panel2"; this.panel2.Size = new Size(280, 165); this.panel2.Visible = false;
            this.panel2.Controls.AddRange(new Control[] { this.label20, this.lblinstallmentno, this.label21, this.lblinstallamt,
                this.label22, this.txtamount, this.label23, this.dateTimePicker5, this.btnpay, this.btnclose1 });
            this.label20.AutoSize = true; this.label20.Location = new Point(10, 12); this.label20.Name = "label20";
                this.label20.Text = "Instalment No";
            this.lblinstallmentno.AutoSize = true; this.lblinstallmentno.Location = new Point(120, 12);
                this.lblinstallmentno.Name = "lblinstallmentno";
            this.label21.AutoSize = true; this.label21.Location = new Point(10, 37); this.label21.Name = "label21";
                this.label21.Text = "Instalment Amt";
            this.lblinstallamt.AutoSize = true; this.lblinstallamt.Location = new Point(120, 37);
                this.lblinstallamt.Name = "lblinstallamt";
            this.label22.AutoSize = true; this.label22.Location = new Point(10, 63); this.label22.Name = "label22";
                this.label22.Text = "Pay Amount";
            this.txtamount.Location = new Point(120, 60); this.txtamount.Name = "txtamount";
                this.txtamount.Size = new Size(140, 20);
            this.txtamount.TextChanged += new EventHandler(this.txtamount_TextChanged);
            this.txtamount.KeyPress += new KeyPressEventHandler(this.txtamount_KeyPress);
            this.label23.AutoSize = true; this.label23.Location = new Point(10, 89); this.label23.Name = "label23";
                this.label23.Text = "Paid Date";
            this.dateTimePicker5.Format = DateTimePickerFormat.Short; this.dateTimePicker5.Location = new Point(120, 86);
                this.dateTimePicker5.Name = "dateTimePicker5"; this.dateTimePicker5.Size = new Size(140, 20);
            this.btnpay.Location = new Point(120, 120); this.btnpay.Name = "btnpay"; this.btnpay.Size = new Size(65, 25);
                this.btnpay.Text = "Pay";
            this.btnpay.Click += new EventHandler(this.btnpay_Click);
            this.btnclose1.Location = new Point(195, 120); this.btnclose1.Name = "btnclose1";
                this.btnclose1.Size = new Size(65, 25); this.btnclose1.Text = "Close";
            this.btnclose1.Click += new EventHandler(this.btnclose1_Click);
            // groupBox7
            this.groupBox7.Location = new Point(590, 300); this.groupBox7.Name = "groupBox7";
                this.groupBox7.Size = new Size(390, 112); this.groupBox7.Text = "Edit Instalment";
            this.groupBox7.Controls.AddRange(new Control[] { this.label24, this.txtinstall, this.label25,
                this.dateTimePicker6install, this.btnupdate, this.label26, this.txtbalance, this.btnadd, this.label48 });
            this.label24.AutoSize = true; this.label24.Location = new Point(8, 23); this.label24.Name = "label24";
                this.label24.Text = "Amount";
            this.txtinstall.Location = new Point(75, 20); this.txtinstall.Name = "txtinstall";
                this.txtinstall.Size = new Size(90, 20);
            this.label25.AutoSize = true; this.label25.Location = new Point(175, 23); this.label25.Name = "label25";
                this.label25.Text = "Due Date";
            this.dateTimePicker6install.Format = DateTimePickerFormat.Short;
                this.dateTimePicker6install.Location = new Point(240, 20);
                this.dateTimePicker6install.Name = "dateTimePicker6install"; this.dateTimePicker6install.Size = new Size(140, 20);
            this.btnupdate.Location = new Point(75, 46); this.btnupdate.Name = "btnupdate";
                this.btnupdate.Size = new Size(90, 25); this.btnupdate.Text = "Update";
            this.btnupdate.Click += new EventHandler(this.btnupdate_Click);
            this.label26.AutoSize = true; this.label26.Location = new Point(175, 52); this.label26.Name = "label26";
                this.label26.Text = "Balance";
            this.txtbalance.Location = new Point(240, 49); this.txtbalance.Name = "txtbalance";
                this.txtbalance.Size = new Size(140, 20);
            this.btnadd.Location = new Point(240, 76); this.btnadd.Name = "btnadd"; this.btnadd.Size = new Size(140, 25);
                this.btnadd.Text = "Add Instalment";
            this.btnadd.Click += new EventHandler(this.btnadd_Click);
            this.label48.AutoSize = true; this.label48.Location = new Point(8, 82); this.label48.Name = "label48";
            // pnlreset
            this.pnlreset.BorderStyle = BorderStyle.FixedSingle; this.pnlreset.Location = new Point(590, 418);
                this.pnlreset.Name = "pnlreset"; this.pnlreset.Size = new Size(390, 150); this.pnlreset.Visible = false;
            this.pnlreset.Controls.AddRange(new Control[] { this.label30, this.label47, this.label27, this.tbnoofinst2,
                this.label28, this.tbduration2, this.rdbmoth2, this.rdbdays2, this.label29, this.dtstartdate2,
                this.btninstallment });
            this.label30.AutoSize = true; this.label30.Location = new Point(5, 6); this.label30.Name = "label30";
                this.label30.Text = "Reschedule the unpaid instalments";
            this.label47.AutoSize = true; this.label47.Cursor = Cursors.Hand; this.label47.Location = new Point(368, 4);
                this.label47.Name = "label47"; this.label47.Text = "X";
            this.label47.Click += new EventHandler(this.label47_Click);
            this.label27.AutoSize = true; this.label27.Location = new Point(10, 34); this.label27.Name = "label27";
                this.label27.Text = "No. of Inst.";
            this.tbnoofinst2.Location = new Point(100, 31); this.tbnoofinst2.Name = "tbnoofinst2";
                this.tbnoofinst2.Size = new Size(80, 20);
            this.label28.AutoSize = true; this.label28.Location = new Point(10, 60); this.label28.Name = "label28";
                this.label28.Text = "Gap";
            this.tbduration2.Location = new Point(100, 57); this.tbduration2.Name = "tbduration2";
                this.tbduration2.Size = new Size(80, 20);
            this.rdbmoth2.Checked = true; this.rdbmoth2.Location = new Point(190, 58); this.rdbmoth2.Name = "rdbmoth2";
                this.rdbmoth2.Size = new Size(75, 20); this.rdbmoth2.Text = "Months";
            this.rdbdays2.Location = new Point(270, 58); this.rdbdays2.Name = "rdbdays2"; this.rdbdays2.Size = new Size(60, 20);
                this.rdbdays2.Text = "Days";
            this.label29.AutoSize = true; this.label29.Location = new Point(10, 86); this.label29.Name = "label29";
                this.label29.Text = "Start Date";
            this.dtstartdate2.Format = DateTimePickerFormat.Short; this.dtstartdate2.Location = new Point(100, 83);
                this.dtstartdate2.Name = "dtstartdate2"; this.dtstartdate2.Size = new Size(120, 20);
            this.btninstallment.Location = new Point(100, 112); this.btninstallment.Name = "btninstallment";
                this.btninstallment.Size = new Size(120, 25); this.btninstallment.Text = "Reschedule";
            this.btninstallment.Click += new EventHandler(this.btninstallment_Click);
            // panotherfees
            this.panotherfees.BorderStyle = BorderStyle.FixedSingle; this.panotherfees.Location = new Point(10, 290);
                this.panotherfees.Name = "panotherfees"; this.panotherfees.Size = new Size(460, 230);
                this.panotherfees.Visible = false;
            this.panotherfees.Controls.AddRange(new Control[] { this.label19, this.lblcloseotherfees, this.GRDotherfees,
                this.btnotherfeesok });
            this.label19.AutoSize = true; this.label19.Location = new Point(5, 6); this.label19.Name = "label19";
                this.label19.Text = "Other Fees";
            this.lblcloseotherfees.AutoSize = true; this.lblcloseotherfees.Cursor = Cursors.Hand;
                this.lblcloseotherfees.Location = new Point(438, 4); this.lblcloseotherfees.Name = "lblcloseotherfees";
                this.lblcloseotherfees.Text = "X";
            this.lblcloseotherfees.Click += new EventHandler(this.lblcloseotherfees_Click);
            // GRDotherfees
            this.GRDotherfees.AllowUserToAddRows = false; this.GRDotherfees.Location = new Point(5, 25);
                this.GRDotherfees.Name = "GRDotherfees"; this.GRDotherfees.Size = new Size(448, 165);
            this.GRDotherfees.CellContentClick += new DataGridViewCellEventHandler(this.GRDotherfees_CellContentClick_1);
            this.GRDotherfees.Columns.AddRange(new DataGridViewColumn[] { this.Chbx, this.ID, this.FeesType, this.FeesAmt });
            this.Chbx.HeaderText = ""; this.Chbx.Name = "Chbx"; this.Chbx.Width = 30;
            this.ID.HeaderText = "ID"; this.ID.Name = "ID"; this.ID.Visible = false;
            this.FeesType.HeaderText = "Fee"; this.FeesType.Name = "FeesType"; this.FeesType.Width = 250;
                this.FeesType.ReadOnly = true;
            this.FeesAmt.HeaderText = "Amount"; this.FeesAmt.Name = "FeesAmt"; this.FeesAmt.Width = 100;
                this.FeesAmt.ReadOnly = true;
            this.btnotherfeesok.Location = new Point(378, 196); this.btnotherfeesok.Name = "btnotherfeesok";
                this.btnotherfeesok.Size = new Size(75, 25); this.btnotherfeesok.Text = "OK";
            this.btnotherfeesok.Click += new EventHandler(this.btnotherfeesok_Click);
            // GRDInstallment
            this.GRDInstallment.AllowUserToAddRows = false; this.GRDInstallment.Location = new Point(10, 290);
                this.GRDInstallment.Name = "GRDInstallment"; this.GRDInstallment.Size = new Size(975, 305);
            this.GRDInstallment.CellContentClick += new DataGridViewCellEventHandler(this.GRDInstallment_CellContentClick_1);
            this.GRDInstallment.CellParsing += new DataGridViewCellParsingEventHandler(this.GRDInstallment_CellParsing_1);
            this.GRDInstallment.CellValidating += new DataGridViewCellValidatingEventHandler(this.GRDInstallment_CellValidating_1);
            this.GRDInstallment.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.GRDInstallment_EditingControlShowing_1);
            this.GRDInstallment.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.InstNo, this.InstallmentAmt,
                this.InstallmentDate, this.PaidAmount, this.PaidDate, this._receipt, this.PayNow, this.chequeno, this.bankname,
                this.chequedate });
            this.Column1.HeaderText = ""; this.Column1.Name = "Column1"; this.Column1.Visible = false;
            this.InstNo.HeaderText = "No."; this.InstNo.Name = "InstNo"; this.InstNo.Width = 45;
            this.InstallmentAmt.HeaderText = "Amount"; this.InstallmentAmt.Name = "InstallmentAmt";
                this.InstallmentAmt.Width = 85;
            this.InstallmentDate.HeaderText = "Due Date"; this.InstallmentDate.Name = "InstallmentDate";
                this.InstallmentDate.Width = 90;
            this.PaidAmount.HeaderText = "Paid Amount"; this.PaidAmount.Name = "PaidAmount"; this.PaidAmount.Width = 85;
            this.PaidDate.HeaderText = "Paid Date"; this.PaidDate.Name = "PaidDate"; this.PaidDate.Width = 90;
            this._receipt.HeaderText = "Receipt"; this._receipt.Name = "_receipt"; this._receipt.Width = 75;
            this.PayNow.HeaderText = "Pay"; this.PayNow.Name = "PayNow"; this.PayNow.Width = 75;
            this.chequeno.HeaderText = "Cheque No"; this.chequeno.Name = "chequeno"; this.chequeno.Width = 110;
            this.bankname.HeaderText = "Bank"; this.bankname.Name = "bankname"; this.bankname.Width = 140;
            this.chequedate.HeaderText = "Cheque Date"; this.chequedate.Name = "chequedate"; this.chequedate.Width = 95;
            this.label1.AutoSize = true; this.label1.Location = new Point(10, 15); this.label1.Name = "label1";
                this.label1.Text = "Student";
            this.cbstudentname.Location = new Point(70, 12); this.cbstudentname.Name = "cbstudentname";
                this.cbstudentname.Size = new Size(400, 21);
            this.cbstudentname.SelectedIndexChanged += new EventHandler(this.cbstudentname_SelectedIndexChanged);
            this.cbstudentname.DropDown += new EventHandler(this.cbstudentname_DropDown);
            // grdAlldisplay
            this.grdAlldisplay.Location = new Point(485, 2); this.grdAlldisplay.Name = "grdAlldisplay";
                this.grdAlldisplay.Size = new Size(255, 40);
            this.grdAlldisplay.Controls.AddRange(new Control[] { this.lblmode, this.RDBYes, this.RDBNo });
            this.lblmode.AutoSize = true; this.lblmode.Location = new Point(8, 17); this.lblmode.Name = "lblmode";
                this.lblmode.Text = "All subjects:";
            this.RDBYes.Checked = true; this.RDBYes.Location = new Point(110, 15); this.RDBYes.Name = "RDBYes";
                this.RDBYes.Size = new Size(50, 20); this.RDBYes.Text = "Yes";
            this.RDBYes.CheckedChanged += new EventHandler(this.RDBYes_CheckedChanged);
            this.RDBNo.Location = new Point(170, 15); this.RDBNo.Name = "RDBNo"; this.RDBNo.Size = new Size(50, 20);
                this.RDBNo.Text = "No";
            this.RDBNo.CheckedChanged += new EventHandler(this.RDBNo_CheckedChanged);
            this.rdbcreateinstallments.Checked = true; this.rdbcreateinstallments.Location = new Point(755, 14);
                this.rdbcreateinstallments.Name = "rdbcreateinstallments"; this.rdbcreateinstallments.Size = new Size(140, 20);
                this.rdbcreateinstallments.Text = "Create Instalments";
            this.rdbcreateinstallments.CheckedChanged += new EventHandler(this.rdbcreateinstallments_CheckedChanged_1);
            this.rdbquickpay.Location = new Point(900, 14); this.rdbquickpay.Name = "rdbquickpay";
                this.rdbquickpay.Size = new Size(85, 20); this.rdbquickpay.Text = "Quick Pay";
            this.rdbquickpay.CheckedChanged += new EventHandler(this.rdbquickpay_CheckedChanged_1);
            this.label4.AutoSize = true; this.label4.Location = new Point(10, 51); this.label4.Name = "label4";
                this.label4.Text = "Subjects";
            this.listBoxsubjects.CheckOnClick = true; this.listBoxsubjects.Location = new Point(10, 68);
                this.listBoxsubjects.Name = "listBoxsubjects"; this.listBoxsubjects.Size = new Size(300, 214);
            this.listBoxsubjects.ItemCheck += new ItemCheckEventHandler(this.listBoxsubjects_ItemCheck);
            this.listBoxsubjects.SelectedIndexChanged += new EventHandler(this.listBoxsubjects_SelectedIndexChanged);
            this.lbotherfees.AutoSize = true; this.lbotherfees.Cursor = Cursors.Hand;
                this.lbotherfees.ForeColor = System.Drawing.Color.Blue; this.lbotherfees.Location = new Point(320, 51);
                this.lbotherfees.Name = "lbotherfees"; this.lbotherfees.Text = "Other Fees >>";
            this.lbotherfees.Click += new EventHandler(this.lbotherfees_Click);
            this.label3.AutoSize = true; this.label3.Location = new Point(320, 77); this.label3.Name = "label3";
                this.label3.Text = "Subject Fee";
            this.tbsubjectfee.Location = new Point(410, 74); this.tbsubjectfee.Name = "tbsubjectfee";
                this.tbsubjectfee.Size = new Size(95, 20);
            this.label5.AutoSize = true; this.label5.Location = new Point(320, 103); this.label5.Name = "label5";
                this.label5.Text = "Tax %";
            this.lbltax.AutoSize = true; this.lbltax.Location = new Point(410, 103); this.lbltax.Name = "lbltax";
                this.lbltax.Text = "0";
            this.label2.AutoSize = true; this.label2.Location = new Point(320, 129); this.label2.Name = "label2";
                this.label2.Text = "Other Fees";
            this.tbotherfeetotal.Location = new Point(410, 126); this.tbotherfeetotal.Name = "tbotherfeetotal";
                this.tbotherfeetotal.Size = new Size(95, 20);
            this.label10.AutoSize = true; this.label10.Location = new Point(320, 155); this.label10.Name = "label10";
                this.label10.Text = "Discount";
            this.label10.Click += new EventHandler(this.label10_Click);
            this.CbDiscount.DropDownStyle = ComboBoxStyle.DropDownList;
                this.CbDiscount.Items.AddRange(new object[] { "In Percent", "In Rupees", "No Discount" });
                this.CbDiscount.Location = new Point(410, 152); this.CbDiscount.Name = "CbDiscount";
                this.CbDiscount.Size = new Size(95, 21);
            this.CbDiscount.SelectedIndexChanged += new EventHandler(this.CbDiscount_SelectedIndexChanged);
            this.tbdiscount.Location = new Point(410, 178); this.tbdiscount.Name = "tbdiscount";
                this.tbdiscount.Size = new Size(95, 20);
            this.tbdiscount.TextChanged += new EventHandler(this.tbdiscount_TextChanged_1);
            this.tbdiscount.Leave += new EventHandler(this.tbdiscount_Leave);
            this.btnCalculate.Location = new Point(410, 204); this.btnCalculate.Name = "btnCalculate";
                this.btnCalculate.Size = new Size(95, 25); this.btnCalculate.Text = "Calculate";
            this.btnCalculate.Click += new EventHandler(this.btnCalculate_Click);
            this.label6.AutoSize = true; this.label6.Location = new Point(520, 51); this.label6.Name = "label6";
                this.label6.Text = "Discount Amt";
            this.tblastdiscount.Location = new Point(610, 48); this.tblastdiscount.Name = "tblastdiscount";
                this.tblastdiscount.Size = new Size(90, 20);
            this.tblastdiscount.TextChanged += new EventHandler(this.tblastdiscount_TextChanged);
            this.label7.AutoSize = true; this.label7.Location = new Point(520, 77); this.label7.Name = "label7";
                this.label7.Text = "Fee Charged";
            this.tblastsubfee.Location = new Point(610, 74); this.tblastsubfee.Name = "tblastsubfee";
                this.tblastsubfee.Size = new Size(90, 20);
            this.tblastsubfee.TextChanged += new EventHandler(this.tblastsubfee_TextChanged);
            this.label8.AutoSize = true; this.label8.Location = new Point(520, 103); this.label8.Name = "label8";
                this.label8.Text = "Total";
            this.tbtottalamount.Location = new Point(610, 100); this.tbtottalamount.Name = "tbtottalamount";
                this.tbtottalamount.Size = new Size(90, 20);
            this.label9.AutoSize = true; this.label9.Location = new Point(520, 129); this.label9.Name = "label9";
                this.label9.Text = "Paid";
            this.tbpaid.Location = new Point(610, 126); this.tbpaid.Name = "tbpaid"; this.tbpaid.Size = new Size(90, 20);
            this.tbpaid.TextChanged += new EventHandler(this.tbpaid_TextChanged);
            this.label11.AutoSize = true; this.label11.Location = new Point(520, 155); this.label11.Name = "label11";
                this.label11.Text = "Balance";
            this.tbbalance.Location = new Point(610, 152); this.tbbalance.Name = "tbbalance";
                this.tbbalance.Size = new Size(90, 20);
            this.chbcheque.Location = new Point(520, 180); this.chbcheque.Name = "chbcheque";
                this.chbcheque.Size = new Size(80, 20); this.chbcheque.Text = "Cheque";
            this.chbcheque.CheckedChanged += new EventHandler(this.chbcheque_CheckedChanged);
            this.dtpchequedate.Format = DateTimePickerFormat.Short; this.dtpchequedate.Location = new Point(610, 178);
                this.dtpchequedate.Name = "dtpchequedate"; this.dtpchequedate.Size = new Size(90, 20);
            this.label12.AutoSize = true; this.label12.Location = new Point(520, 207); this.label12.Name = "label12";
                this.label12.Text = "Cheque No";
            this.tbchequeno.Location = new Point(610, 204); this.tbchequeno.Name = "tbchequeno";
                this.tbchequeno.Size = new Size(90, 20);
            this.label13.AutoSize = true; this.label13.Location = new Point(520, 233); this.label13.Name = "label13";
                this.label13.Text = "Bank";
            this.tbbankname.Location = new Point(610, 230); this.tbbankname.Name = "tbbankname";
                this.tbbankname.Size = new Size(90, 20);
            this.label14.AutoSize = true; this.label14.Location = new Point(520, 259); this.label14.Name = "label14";
                this.label14.Text = "Branch";
            this.tbbranch.Location = new Point(610, 256); this.tbbranch.Name = "tbbranch"; this.tbbranch.Size = new Size(90, 20);
            // Grpinst
            this.Grpinst.Location = new Point(710, 44); this.Grpinst.Name = "Grpinst"; this.Grpinst.Size = new Size(275, 155);
                this.Grpinst.Text = "Instalments";
            this.Grpinst.Controls.AddRange(new Control[] { this.label15, this.tbnoofinst, this.label16, this.tbduration,
                this.rdbmoth, this.rdbdays, this.label17, this.dtstartdate, this.button2 });
            this.label15.AutoSize = true; this.label15.Location = new Point(10, 24); this.label15.Name = "label15";
                this.label15.Text = "No. of Inst.";
            this.tbnoofinst.Location = new Point(100, 21); this.tbnoofinst.Name = "tbnoofinst";
                this.tbnoofinst.Size = new Size(80, 20);
            this.label16.AutoSize = true; this.label16.Location = new Point(10, 50); this.label16.Name = "label16";
                this.label16.Text = "Gap";
            this.tbduration.Location = new Point(100, 47); this.tbduration.Name = "tbduration";
                this.tbduration.Size = new Size(80, 20);
            this.rdbmoth.Checked = true; this.rdbmoth.Location = new Point(100, 72); this.rdbmoth.Name = "rdbmoth";
                this.rdbmoth.Size = new Size(75, 20); this.rdbmoth.Text = "Months";
            this.rdbdays.Location = new Point(180, 72); this.rdbdays.Name = "rdbdays"; this.rdbdays.Size = new Size(60, 20);
                this.rdbdays.Text = "Days";
            this.label17.AutoSize = true; this.label17.Location = new Point(10, 100); this.label17.Name = "label17";
                this.label17.Text = "Start Date";
            this.dtstartdate.Format = DateTimePickerFormat.Short; this.dtstartdate.Location = new Point(100, 97);
                this.dtstartdate.Name = "dtstartdate"; this.dtstartdate.Size = new Size(100, 20);
            this.button2.Location = new Point(100, 122); this.button2.Name = "button2"; this.button2.Size = new Size(100, 25);
                this.button2.Text = "Create";
            this.button2.Click += new EventHandler(this.button2_Click);
            // grppay
            this.grppay.Location = new Point(710, 204); this.grppay.Name = "grppay"; this.grppay.Size = new Size(275, 78);
                this.grppay.Text = "Quick Pay"; this.grppay.Visible = false;
            this.grppay.Controls.AddRange(new Control[] { this.label18, this.txtquickpayamount, this.btnquickpay });
            this.label18.AutoSize = true; this.label18.Location = new Point(10, 24); this.label18.Name = "label18";
                this.label18.Text = "Amount";
            this.txtquickpayamount.Location = new Point(100, 21); this.txtquickpayamount.Name = "txtquickpayamount";
                this.txtquickpayamount.Size = new Size(100, 20);
            this.btnquickpay.Location = new Point(100, 46); this.btnquickpay.Name = "btnquickpay";
                this.btnquickpay.Size = new Size(100, 25); this.btnquickpay.Text = "Pay";
            this.btnquickpay.Click += new EventHandler(this.btnquickpay_Click);
            this.btnsave.Location = new Point(10, 603); this.btnsave.Name = "btnsave"; this.btnsave.Size = new Size(80, 25);
                this.btnsave.Text = "Save";
            this.btnsave.Click += new EventHandler(this.btnsave_Click);
            this.btnreset.Tag = "NO"; this.btnreset.Location = new Point(95, 603); this.btnreset.Name = "btnreset";
                this.btnreset.Size = new Size(80, 25); this.btnreset.Text = "Reset"; this.btnreset.Visible = false;
            this.btnreset.Click += new EventHandler(this.btnreset_Click);
            this.Delete.Location = new Point(180, 603); this.Delete.Name = "Delete"; this.Delete.Size = new Size(80, 25);
                this.Delete.Text = "Delete";
            this.Delete.Click += new EventHandler(this.Delete_Click);
            this.btnnew.Location = new Point(265, 603); this.btnnew.Name = "btnnew"; this.btnnew.Size = new Size(80, 25);
                this.btnnew.Text = "New";
            this.btnnew.Click += new EventHandler(this.btnnew_Click);
            this.button10.Location = new Point(350, 603); this.button10.Name = "button10"; this.button10.Size = new Size(90, 25);
                this.button10.Text = "Reschedule";
            this.button10.Click += new EventHandler(this.button10_Click);
            this.button7.Location = new Point(905, 603); this.button7.Name = "button7"; this.button7.Size = new Size(80, 25);
                this.button7.Text = "Close";
            this.button7.Click += new EventHandler(this.button7_Click);
            this.btnClose.Location = new Point(820, 603); this.btnClose.Name = "btnClose"; this.btnClose.Size = new Size(80, 25);
                this.btnClose.Text = "Close"; this.btnClose.Visible = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.textBox1.Location = new Point(700, 605); this.textBox1.Name = "textBox1"; this.textBox1.Size = new Size(100, 20);
                this.textBox1.Visible = false;
            this.textBox1.TextChanged += new EventHandler(this.textBox1_TextChanged);
            this.label31.AutoSize = true; this.label31.Location = new Point(10, 15); this.label31.Name = "label31";
                this.label31.Text = "Student";
            this.cbsearchname.DropDownStyle = ComboBoxStyle.DropDownList; this.cbsearchname.Location = new Point(70, 12);
                this.cbsearchname.Name = "cbsearchname"; this.cbsearchname.Size = new Size(400, 21);
            this.label32.AutoSize = true; this.label32.Location = new Point(490, 15); this.label32.Name = "label32";
                this.label32.Text = "From";
            this.DTFromDt.Format = DateTimePickerFormat.Short; this.DTFromDt.Location = new Point(530, 12);
                this.DTFromDt.Name = "DTFromDt"; this.DTFromDt.Size = new Size(110, 20);
            this.label33.AutoSize = true; this.label33.Location = new Point(655, 15); this.label33.Name = "label33";
                this.label33.Text = "To";
            this.DTToDT.Format = DateTimePickerFormat.Short; this.DTToDT.Location = new Point(685, 12);
                this.DTToDT.Name = "DTToDT"; this.DTToDT.Size = new Size(110, 20);
            this.btnsearch.Location = new Point(810, 10); this.btnsearch.Name = "btnsearch";
                this.btnsearch.Size = new Size(80, 25); this.btnsearch.Text = "Search";
            this.btnsearch.Click += new EventHandler(this.btnsearch_Click);
            this.button8.Location = new Point(900, 10); this.button8.Name = "button8"; this.button8.Size = new Size(80, 25);
                this.button8.Text = "Close";
            this.button8.Click += new EventHandler(this.button8_Click);
            // GRDSearch
            this.GRDSearch.AllowUserToAddRows = false; this.GRDSearch.Location = new Point(10, 45);
                this.GRDSearch.Name = "GRDSearch"; this.GRDSearch.Size = new Size(975, 580);
            this.GRDSearch.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.GRDSearch.Columns.AddRange(new DataGridViewColumn[] { this.COLReceipt, this.COLModify, this.InstlNo,
                this.FullName, this.InstalmentID, this.InsAmt, this.InsDT, this.COLPaidAmt, this.COLPatDate });
            this.COLReceipt.HeaderText = ""; this.COLReceipt.Name = "COLReceipt"; this.COLReceipt.Width = 70;
                this.COLReceipt.Text = "Receipt"; this.COLReceipt.UseColumnTextForButtonValue = true;
            this.COLModify.HeaderText = ""; this.COLModify.Name = "COLModify"; this.COLModify.Width = 70;
                this.COLModify.Text = "Modify"; this.COLModify.UseColumnTextForButtonValue = true;
            this.InstlNo.HeaderText = "No."; this.InstlNo.Name = "InstlNo"; this.InstlNo.Width = 45;
                this.InstlNo.DataPropertyName = "InstallmentNo";
            this.FullName.HeaderText = "Student"; this.FullName.Name = "FullName"; this.FullName.Width = 250;
                this.FullName.DataPropertyName = "FullName";
            this.InstalmentID.HeaderText = "ID"; this.InstalmentID.Name = "InstalmentID";
                this.InstalmentID.DataPropertyName = "InstalmentID"; this.InstalmentID.Visible = false;
            this.InsAmt.HeaderText = "Amount"; this.InsAmt.Name = "InsAmt"; this.InsAmt.Width = 90;
                this.InsAmt.DataPropertyName = "InstallmentAmt";
            this.InsDT.HeaderText = "Due Date"; this.InsDT.Name = "InsDT"; this.InsDT.Width = 95;
                this.InsDT.DataPropertyName = "InstallmentDate";
            this.COLPaidAmt.HeaderText = "Paid Amount"; this.COLPaidAmt.Name = "COLPaidAmt"; this.COLPaidAmt.Width = 90;
                this.COLPaidAmt.DataPropertyName = "PaidAmount";
            this.COLPatDate.HeaderText = "Paid Date"; this.COLPatDate.Name = "COLPatDate"; this.COLPatDate.Width = 95;
                this.COLPatDate.DataPropertyName = "PaidDate";
            this.label34.AutoSize = true; this.label34.Location = new Point(10, 15); this.label34.Name = "label34";
                this.label34.Text = "Student";
            this.cbstdentlist.DropDownStyle = ComboBoxStyle.DropDownList; this.cbstdentlist.Location = new Point(70, 12);
                this.cbstdentlist.Name = "cbstdentlist"; this.cbstdentlist.Size = new Size(400, 21);
            this.cbstdentlist.SelectedIndexChanged += new EventHandler(this.cbstdentlist_SelectedIndexChanged);
            this.btnshow.Location = new Point(480, 10); this.btnshow.Name = "btnshow"; this.btnshow.Size = new Size(80, 25);
                this.btnshow.Text = "Show";
            this.btnshow.Click += new EventHandler(this.btnshow_Click);
            this.label35.AutoSize = true; this.label35.Location = new Point(10, 53); this.label35.Name = "label35";
                this.label35.Text = "Total Paid";
            this.tbtottalpaid.Location = new Point(120, 50); this.tbtottalpaid.Name = "tbtottalpaid";
                this.tbtottalpaid.Size = new Size(100, 20);
            this.label36.AutoSize = true; this.label36.Location = new Point(240, 53); this.label36.Name = "label36";
                this.label36.Text = "Already Refunded";
            this.tbalreadyref.Location = new Point(360, 50); this.tbalreadyref.Name = "tbalreadyref";
                this.tbalreadyref.Size = new Size(100, 20);
            this.label37.AutoSize = true; this.label37.Location = new Point(480, 53); this.label37.Name = "label37";
                this.label37.Text = "Refundable";
            this.tbrefundble.Location = new Point(570, 50); this.tbrefundble.Name = "tbrefundble";
                this.tbrefundble.Size = new Size(100, 20);
            this.label38.AutoSize = true; this.label38.Location = new Point(10, 83); this.label38.Name = "label38";
                this.label38.Text = "Refund Amount";
            this.tbrefunding.Location = new Point(120, 80); this.tbrefunding.Name = "tbrefunding";
                this.tbrefunding.Size = new Size(100, 20);
            this.tbrefunding.KeyPress += new KeyPressEventHandler(this.tbrefunding_KeyPress);
            this.label39.AutoSize = true; this.label39.Location = new Point(240, 83); this.label39.Name = "label39";
                this.label39.Text = "Refund Date";
            this.DTRefDt.Format = DateTimePickerFormat.Short; this.DTRefDt.Location = new Point(360, 80);
                this.DTRefDt.Name = "DTRefDt"; this.DTRefDt.Size = new Size(100, 20);
            this.btnrefsave.Location = new Point(480, 78); this.btnrefsave.Name = "btnrefsave";
                this.btnrefsave.Size = new Size(80, 25); this.btnrefsave.Text = "Save";
            this.btnrefsave.Click += new EventHandler(this.btnrefsave_Click);
            this.btncancel.Location = new Point(570, 78); this.btncancel.Name = "btncancel";
                this.btncancel.Size = new Size(80, 25); this.btncancel.Text = "Cancel";
            this.btncancel.Click += new EventHandler(this.btncancel_Click);
            this.button9.Location = new Point(900, 78); this.button9.Name = "button9"; this.button9.Size = new Size(80, 25);
                this.button9.Text = "Close";
            this.button9.Click += new EventHandler(this.button9_Click);
            // GRDRefundDetails
            this.GRDRefundDetails.AllowUserToAddRows = false; this.GRDRefundDetails.Location = new Point(10, 115);
                this.GRDRefundDetails.Name = "GRDRefundDetails"; this.GRDRefundDetails.Size = new Size(975, 510);
            this.GRDRefundDetails.Columns.AddRange(new DataGridViewColumn[] { this.RegStudentID, this.StudName, this.Amount,
                this.Date, this.RefundID });
            this.RegStudentID.HeaderText = "Reg. ID"; this.RegStudentID.Name = "RegStudentID"; this.RegStudentID.Width = 90;
            this.StudName.HeaderText = "Student"; this.StudName.Name = "StudName"; this.StudName.Width = 300;
            this.Amount.HeaderText = "Amount"; this.Amount.Name = "Amount"; this.Amount.Width = 100;
            this.Date.HeaderText = "Date"; this.Date.Name = "Date"; this.Date.Width = 100;
            this.RefundID.HeaderText = "Refund ID"; this.RefundID.Name = "RefundID"; this.RefundID.Width = 80;
            // StudentPaymentFrm
            this.ClientSize = new Size(1000, 690); this.Controls.Add(this.tabControl1); this.Name = "StudentPaymentFrm";
                this.StartPosition = FormStartPosition.CenterScreen; this.Text = "Student Payment";
            this.Load += new EventHandler(this.StudentPaymentFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.GRDotherfees)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDInstallment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GRDRefundDetails)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private TabControl tabControl1;
        private TabPage tabPage1, tabPage2, tabPage3;
        private Panel panel2, pnlreset, panotherfees;
        private Label label20, lblinstallmentno, label21, lblinstallamt, label22, label23, label24, label25, label26, label48,
            label30, label47, label27, label28, label29, label19, lblcloseotherfees, label1, lblmode, label4, lbotherfees, label3,
            label5, lbltax, label2, label10, label6, label7, label8, label9, label11, label12, label13, label14, label15, label16,
            label17, label18, label31, label32, label33, label34, label35, label36, label37, label38, label39;
        private TextBox txtamount, txtinstall, txtbalance, tbnoofinst2, tbduration2, tbsubjectfee, tbotherfeetotal, tbdiscount,
            tblastdiscount, tblastsubfee, tbtottalamount, tbpaid, tbbalance, tbchequeno, tbbankname, tbbranch, tbnoofinst,
            tbduration, txtquickpayamount, textBox1, tbtottalpaid, tbalreadyref, tbrefundble, tbrefunding;
        private DateTimePicker dateTimePicker5, dateTimePicker6install, dtstartdate2, dtpchequedate, dtstartdate, DTFromDt,
            DTToDT, DTRefDt;
        private Button btnpay, btnclose1, btnupdate, btnadd, btninstallment, btnotherfeesok, btnCalculate, button2, btnquickpay,
            btnsave, btnreset, Delete, btnnew, button10, button7, btnClose, btnsearch, button8, btnshow, btnrefsave, btncancel,
            button9;
        private GroupBox groupBox7, grdAlldisplay, Grpinst, grppay;
        private RadioButton rdbmoth2, rdbdays2, RDBYes, RDBNo, rdbcreateinstallments, rdbquickpay, rdbmoth, rdbdays;
        private DataGridView GRDotherfees, GRDInstallment, GRDSearch, GRDRefundDetails;
        private ComboBox cbstudentname, CbDiscount, cbsearchname, cbstdentlist;
        private CheckedListBox listBoxsubjects;
        private CheckBox chbcheque;
        private DataGridViewTextBoxColumn Column1, InstNo, InstallmentAmt, InstallmentDate, PaidAmount, PaidDate, chequeno,
            bankname, chequedate, ID, FeesType, FeesAmt, InstlNo, FullName, InstalmentID, InsAmt, InsDT, COLPaidAmt, COLPatDate,
            RegStudentID, StudName, Amount, Date, RefundID;
        private DataGridViewButtonColumn _receipt, PayNow, COLReceipt, COLModify;
        private DataGridViewCheckBoxColumn Chbx;



       

    }
}
