// Stand-in for the report viewer: CIMS showed its 'Receipt' report through a report engine in
// this form. Here there is no report engine; this plain form shows the receipt itself, from the
// values the caller sets on it before Show().
using System;
using System.Windows.Forms;
using CIMS.Classes;

namespace CIMS.CRTViewer
{
    /// <summary>
    /// Shows a report by name. The only report used is "Receipt", the receipt of a paid
    /// instalment: the caller sets receiptno, Fullname, subjectname, amount, FromDt (the paid
    /// date), installmentdate and, for a cheque, chequenumber, bankname and chequedate, then calls
    /// Show(). The values are put on screen when the form loads.
    /// </summary>
    public class CRTViewerBaseForm : Form
    {
        /// <summary>
        /// Set once by the constructor and used only as caption and heading; the load handler never
        /// reads it, so every name gets the same receipt layout.
        /// </summary>
        private string reportname;

        public string receiptno { get; set; }
        public string Fullname { get; set; }
        public string subjectname { get; set; }
        /// <summary>
        /// Shown twice: in figures with "/-" and in words through retWord, widened to long; 1500
        /// gives "1500/-" and "One Thousand Five Hundred Only", and 0 gives "Zero Only".
        /// </summary>
        public int amount { get; set; }
        /// <summary>The paid date.</summary>
        public DateTime FromDt { get; set; }
        /// <summary>
        /// Shown in the same dd-MMM-yyyy form as FromDt; if never set it shows DateTime.MinValue.
        /// </summary>
        public DateTime installmentdate { get; set; }
        /// <summary>
        /// A null or empty value makes the payment "Cash", and bankname and chequedate are then not
        /// shown.
        /// </summary>
        public string chequenumber { get; set; }
        public string bankname { get; set; }
        /// <summary>Already formatted text; left unset for a cash payment.</summary>
        public string chequedate { get; set; }

        /// <summary>
        /// InitializeComponent must run before lbltitle is touched, since it creates the label;
        /// ReportName must not be null, or ToUpper throws.
        /// </summary>
        public CRTViewerBaseForm(string ReportName)
        {
            reportname = ReportName;
            InitializeComponent();
            this.Text = reportname;
            lbltitle.Text = reportname.ToUpper();
        }

        /// <summary>
        /// Reads the properties once, when the form first loads, so they must be set before Show;
        /// changes made after that are not shown.
        /// </summary>
        private void CRTViewerBaseForm_Load(object sender, EventArgs e)
        {
            CConvertNoToword tow = new CConvertNoToword();
            lblreceiptno.Text = receiptno;
            lbldate.Text = FromDt.ToString("dd-MMM-yyyy");
            lblname.Text = Fullname;
            lblsubject.Text = subjectname;
            lblinstdate.Text = installmentdate.ToString("dd-MMM-yyyy");
            lblamount.Text = amount + "/-";
            lblwords.Text = tow.retWord(amount) + " Only";
            // A cheque payment shows the cheque; a cash payment has no cheque number.
            if (string.IsNullOrEmpty(chequenumber))
            {
                lblpayment.Text = "Cash";
            }
            else
            {
                // Each optional part is appended only when non-empty, so cheque 123456 with no
                // bank gives "Cheque No. 123456, dated " followed by chequedate.
                lblpayment.Text = "Cheque No. " + chequenumber;
                if (!string.IsNullOrEmpty(bankname))
                    lblpayment.Text += ", " + bankname;
                if (!string.IsNullOrEmpty(chequedate))
                    lblpayment.Text += ", dated " + chequedate;
            }
        }

        /// <summary>
        /// Also the form's CancelButton, so Esc closes it the same way.
        /// </summary>
        private void btnclose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// label1 to label8 hold fixed captions; the other labels stay empty until Load fills them,
        /// and lblwords is 34 pixels high so a long wording can wrap.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbltitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblreceiptno = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbldate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblsubject = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblinstdate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblwords = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblpayment = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblamount = new System.Windows.Forms.Label();
            this.btnclose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lbltitle
            //
            this.lbltitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lbltitle.Location = new System.Drawing.Point(12, 12);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(496, 28);
            this.lbltitle.TabIndex = 0;
            this.lbltitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 56);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.label1.Text = "Receipt No. :";
            //
            // lblreceiptno
            //
            this.lblreceiptno.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblreceiptno.Location = new System.Drawing.Point(100, 56);
            this.lblreceiptno.Name = "lblreceiptno";
            this.lblreceiptno.Size = new System.Drawing.Size(200, 18);
            this.lblreceiptno.TabIndex = 2;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(310, 56);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label2.Text = "Date :";
            //
            // lbldate
            //
            this.lbldate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbldate.Location = new System.Drawing.Point(356, 56);
            this.lbldate.Name = "lbldate";
            this.lbldate.Size = new System.Drawing.Size(152, 18);
            this.lbldate.TabIndex = 4;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 88);
            this.label3.Name = "label3";
            this.label3.TabIndex = 5;
            this.label3.Text = "Received with thanks from :";
            //
            // lblname
            //
            this.lblname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblname.Location = new System.Drawing.Point(170, 88);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(338, 18);
            this.lblname.TabIndex = 6;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 116);
            this.label4.Name = "label4";
            this.label4.TabIndex = 7;
            this.label4.Text = "Towards the fees of :";
            //
            // lblsubject
            //
            this.lblsubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblsubject.Location = new System.Drawing.Point(170, 116);
            this.lblsubject.Name = "lblsubject";
            this.lblsubject.Size = new System.Drawing.Size(338, 18);
            this.lblsubject.TabIndex = 8;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 144);
            this.label5.Name = "label5";
            this.label5.TabIndex = 9;
            this.label5.Text = "Instalment due on :";
            //
            // lblinstdate
            //
            this.lblinstdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblinstdate.Location = new System.Drawing.Point(170, 144);
            this.lblinstdate.Name = "lblinstdate";
            this.lblinstdate.Size = new System.Drawing.Size(338, 18);
            this.lblinstdate.TabIndex = 10;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 172);
            this.label6.Name = "label6";
            this.label6.TabIndex = 11;
            this.label6.Text = "The sum of Rupees :";
            //
            // lblwords
            //
            this.lblwords.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblwords.Location = new System.Drawing.Point(170, 172);
            this.lblwords.Name = "lblwords";
            this.lblwords.Size = new System.Drawing.Size(338, 34);
            this.lblwords.TabIndex = 12;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(12, 212);
            this.label7.Name = "label7";
            this.label7.TabIndex = 13;
            this.label7.Text = "Paid by :";
            //
            // lblpayment
            //
            this.lblpayment.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblpayment.Location = new System.Drawing.Point(170, 212);
            this.lblpayment.Name = "lblpayment";
            this.lblpayment.Size = new System.Drawing.Size(338, 18);
            this.lblpayment.TabIndex = 14;
            //
            // label8
            //
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(12, 248);
            this.label8.Name = "label8";
            this.label8.TabIndex = 15;
            this.label8.Text = "Rs.";
            //
            // lblamount
            //
            this.lblamount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblamount.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblamount.Location = new System.Drawing.Point(45, 243);
            this.lblamount.Name = "lblamount";
            this.lblamount.Size = new System.Drawing.Size(160, 24);
            this.lblamount.TabIndex = 16;
            this.lblamount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnclose
            //
            this.btnclose.Location = new System.Drawing.Point(433, 284);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(75, 25);
            this.btnclose.TabIndex = 17;
            this.btnclose.Text = "Close";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            //
            // CRTViewerBaseForm
            //
            this.CancelButton = this.btnclose;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 321);
            this.Controls.Add(this.lbltitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblreceiptno);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbldate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblname);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblsubject);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblinstdate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblwords);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblpayment);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.lblamount);
            this.Controls.Add(this.btnclose);
            this.Name = "CRTViewerBaseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.CRTViewerBaseForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbltitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblreceiptno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbldate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblsubject;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblinstdate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblwords;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblpayment;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblamount;
        private System.Windows.Forms.Button btnclose;
    }
}
