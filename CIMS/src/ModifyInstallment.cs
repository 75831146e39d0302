using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DalveNo;

namespace CIMS
{
    /// <summary>
    /// Changes the paid amount and the dates of a paid instalment, opened from the search tab of
    /// StudentPaymentFrm. The caller fills the controls from the search grid and keeps the original
    /// values in the Tags (tbpaidamt.Tag, DTInstDT.Tag, DTPayDT.Tag), so the dialog can tell what
    /// the user changed; lblid.Tag holds the InstalmentID of the plan and lblno the instalment
    /// number. Saving goes through ClassCommand.ModifyPaidInstallment: the instalment's amount and
    /// paid amount both become the new paid amount, its dates become the two new dates, and the
    /// difference (original paid amount - new paid amount) is carried onto the first unpaid
    /// instalment of the plan. A paid amount lowered by 200 raises that instalment by 200.
    /// </summary>
    public class ModifyInstallment : Form
    {
        Validations validate = new Validations();

        /// <summary>
        /// The payment screen that opened the dialog. It rebinds its search grid itself once
        /// ShowDialog returns, so the dialog does not call back into it.
        /// </summary>
        public StudentPaymentFrm BindInnst { get; set; }

        public ModifyInstallment()
        {
            InitializeComponent();
            // The caller sets DTInstDT.Text and DTPayDT.Text to the text of a DateTime
            // (ToString(): short date and long time). Mono's DateTimePicker parses Text with its
            // own display format, so until the dialog loads both pickers use that pattern; Load
            // then shows the short date.
            DateTimeFormatInfo dtf = CultureInfo.CurrentCulture.DateTimeFormat;
            DTInstDT.CustomFormat = dtf.ShortDatePattern + " " + dtf.LongTimePattern;
            DTInstDT.Format = DateTimePickerFormat.Custom;
            DTPayDT.CustomFormat = dtf.ShortDatePattern + " " + dtf.LongTimePattern;
            DTPayDT.Format = DateTimePickerFormat.Custom;
        }

        private void ModifyInstallment_Load(object sender, EventArgs e)
        {
            DTInstDT.Format = DateTimePickerFormat.Short;
            DTPayDT.Format = DateTimePickerFormat.Short;
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
            float paid;
            if (!float.TryParse(tbpaidamt.Text.Trim(), out paid) || paid <= 0)
            {
                MessageBox.Show("Please Enter The Paid Amount", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tbpaidamt.Focus();
                return;
            }
            float oldpaid = Convert.ToSingle(tbpaidamt.Tag);
            // An unpaid instalment has nothing to modify: ModifyPaidInstallment would take it as
            // the first unpaid one and move the difference onto itself. It is paid on the payment tab.
            if (oldpaid == 0)
            {
                MessageBox.Show("This Instalment Is Not Paid Yet. Please Pay It From The Payment Tab.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DateTime instdate = DTInstDT.Value.Date;
            DateTime paiddate = DTPayDT.Value.Date;
            // Nothing changed: close without touching the database.
            if (paid == oldpaid && instdate == Convert.ToDateTime(DTInstDT.Tag).Date && paiddate == Convert.ToDateTime(DTPayDT.Tag).Date)
            {
                this.Close();
                return;
            }

            // A new ClassCommand for each save: its error and result fields are never reset, so a
            // message left by an earlier attempt would be read as this one's.
            ClassCommand obj = new ClassCommand();
            string error, identi;
            obj.SubjectID = Convert.ToInt32(lblid.Tag);
            obj.TrainerID = Convert.ToInt32(lblno.Text);

            // ModifyPaidInstallment rewrites the cheque number, bank and branch of the row, so the
            // stored ones are read first and passed back unchanged.
            DataSet ds = obj.SelectInstallmentChequeDetails(out error);
            if (error != null)
            {
                MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("This Instalment Was Not Found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            obj.chequeno = ds.Tables[0].Rows[0]["chequeno"].ToString();
            obj.bankname = ds.Tables[0].Rows[0]["bankname"].ToString();
            obj.branch = ds.Tables[0].Rows[0]["branch"].ToString();

            obj.InstalAmount = paid;
            obj.PadeAmount = oldpaid;
            obj.instdate = instdate;
            obj.paiddate = paiddate;
            if (obj.ModifyPaidInstallment(out error, out identi) == false)
            {
                MessageBox.Show(error, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // "error" means the plan has no unpaid instalment left to take the difference; nothing
            // was changed then.
            if (identi == "error")
            {
                MessageBox.Show("No Unpaid Instalment Is Left To Adjust The Difference, So The Instalment Was Not Modified.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MessageBox.Show("Instalment Modified Successfully", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tbpaidamt_KeyPress(object sender, KeyPressEventArgs e)
        {
            validate.ValidateNumericWithDecimal(sender, e);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblno = new System.Windows.Forms.Label();
            this.lblid = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbistamt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.DTInstDT = new System.Windows.Forms.DateTimePicker();
            this.label5 = new System.Windows.Forms.Label();
            this.tbpaidamt = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.DTPayDT = new System.Windows.Forms.DateTimePicker();
            this.btnsave = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Student :";
            //
            // lblname
            //
            this.lblname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblname.Location = new System.Drawing.Point(130, 15);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(238, 18);
            this.lblname.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 42);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "Instalment No. :";
            //
            // lblno
            //
            this.lblno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblno.Location = new System.Drawing.Point(130, 42);
            this.lblno.Name = "lblno";
            this.lblno.Size = new System.Drawing.Size(80, 18);
            this.lblno.TabIndex = 3;
            //
            // lblid
            //
            // Holds the InstalmentID of the plan in its Tag; never shown.
            this.lblid.Location = new System.Drawing.Point(220, 42);
            this.lblid.Name = "lblid";
            this.lblid.Size = new System.Drawing.Size(10, 18);
            this.lblid.TabIndex = 4;
            this.lblid.Visible = false;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 72);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Instalment Amount :";
            //
            // tbistamt
            //
            // Shown only: the saved amount becomes the paid amount.
            this.tbistamt.Location = new System.Drawing.Point(130, 69);
            this.tbistamt.Name = "tbistamt";
            this.tbistamt.ReadOnly = true;
            this.tbistamt.Size = new System.Drawing.Size(120, 20);
            this.tbistamt.TabIndex = 6;
            this.tbistamt.TabStop = false;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 102);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Instalment Date :";
            //
            // DTInstDT
            //
            this.DTInstDT.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTInstDT.Location = new System.Drawing.Point(130, 99);
            this.DTInstDT.Name = "DTInstDT";
            this.DTInstDT.Size = new System.Drawing.Size(120, 20);
            this.DTInstDT.TabIndex = 8;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 132);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Paid Amount :";
            //
            // tbpaidamt
            //
            this.tbpaidamt.Location = new System.Drawing.Point(130, 129);
            this.tbpaidamt.Name = "tbpaidamt";
            this.tbpaidamt.Size = new System.Drawing.Size(120, 20);
            this.tbpaidamt.TabIndex = 10;
            this.tbpaidamt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbpaidamt_KeyPress);
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 162);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "Paid Date :";
            //
            // DTPayDT
            //
            this.DTPayDT.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.DTPayDT.Location = new System.Drawing.Point(130, 159);
            this.DTPayDT.Name = "DTPayDT";
            this.DTPayDT.Size = new System.Drawing.Size(120, 20);
            this.DTPayDT.TabIndex = 12;
            //
            // btnsave
            //
            this.btnsave.Location = new System.Drawing.Point(212, 200);
            this.btnsave.Name = "btnsave";
            this.btnsave.Size = new System.Drawing.Size(75, 25);
            this.btnsave.TabIndex = 13;
            this.btnsave.Text = "Save";
            this.btnsave.UseVisualStyleBackColor = true;
            this.btnsave.Click += new System.EventHandler(this.btnsave_Click);
            //
            // btnclose
            //
            this.btnclose.Location = new System.Drawing.Point(293, 200);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(75, 25);
            this.btnclose.TabIndex = 14;
            this.btnclose.Text = "Close";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            //
            // ModifyInstallment
            //
            this.AcceptButton = this.btnsave;
            this.CancelButton = this.btnclose;
            this.ClientSize = new System.Drawing.Size(380, 237);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblno);
            this.Controls.Add(this.lblid);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbistamt);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.DTInstDT);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbpaidamt);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.DTPayDT);
            this.Controls.Add(this.btnsave);
            this.Controls.Add(this.btnclose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModifyInstallment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify Instalment";
            this.Load += new System.EventHandler(this.ModifyInstallment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label lblno;
        internal System.Windows.Forms.Label lblid;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.TextBox tbistamt;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.DateTimePicker DTInstDT;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.TextBox tbpaidamt;
        private System.Windows.Forms.Label label6;
        internal System.Windows.Forms.DateTimePicker DTPayDT;
        private System.Windows.Forms.Button btnsave;
        private System.Windows.Forms.Button btnclose;
    }
}
