/*
 * Lays out a fixed receipt whose value labels are internal, so the caller writes them directly.
 * The form sets no values itself and has no load handler. Text written for one receipt stays on
 * its labels until the caller overwrites it, so each value label has to be refilled before every
 * showing.
 */
using System;
using System.Windows.Forms;

namespace CIMS
{
    /// <summary>
    /// The receipt of a paid instalment. StudentPaymentFrm keeps one instance and fills its labels
    /// before each ShowDialog: the institute (lblCompanyName, lbladdress, lblphone), the receipt
    /// number and paid date (lblreceipt, lbldate), the student (lblname), the subject (lblsubject),
    /// the amount in figures (lblinwords) and the amount in words (lblinnumber). The two amount
    /// labels keep the names the caller uses, although each holds the other's kind of text.
    /// </summary>
    public class ReceiptFrm : Form
    {
        public ReceiptFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Close hides the dialog; the same instance is shown again for the next receipt.
        /// </summary>
        private void btnclose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Enter and Esc both close the receipt, since btnclose is both AcceptButton and
        /// CancelButton; lblinnumber is 34 pixels high so long wordings can wrap to a second line.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.lbladdress = new System.Windows.Forms.Label();
            this.lblphone = new System.Windows.Forms.Label();
            this.lbltitle = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblreceipt = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lbldate = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblname = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblinnumber = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblsubject = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblinwords = new System.Windows.Forms.Label();
            this.btnclose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // lblCompanyName
            //
            this.lblCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblCompanyName.Location = new System.Drawing.Point(12, 9);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(496, 26);
            this.lblCompanyName.TabIndex = 0;
            this.lblCompanyName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbladdress
            //
            this.lbladdress.Location = new System.Drawing.Point(12, 37);
            this.lbladdress.Name = "lbladdress";
            this.lbladdress.Size = new System.Drawing.Size(496, 18);
            this.lbladdress.TabIndex = 1;
            this.lbladdress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lblphone
            //
            this.lblphone.Location = new System.Drawing.Point(12, 56);
            this.lblphone.Name = "lblphone";
            this.lblphone.Size = new System.Drawing.Size(496, 18);
            this.lblphone.TabIndex = 2;
            this.lblphone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // lbltitle
            //
            this.lbltitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lbltitle.Location = new System.Drawing.Point(12, 82);
            this.lbltitle.Name = "lbltitle";
            this.lbltitle.Size = new System.Drawing.Size(496, 22);
            this.lbltitle.TabIndex = 3;
            this.lbltitle.Text = "RECEIPT";
            this.lbltitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 118);
            this.label1.Name = "label1";
            this.label1.TabIndex = 4;
            this.label1.Text = "Receipt No. :";
            //
            // lblreceipt
            //
            this.lblreceipt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblreceipt.Location = new System.Drawing.Point(100, 118);
            this.lblreceipt.Name = "lblreceipt";
            this.lblreceipt.Size = new System.Drawing.Size(200, 18);
            this.lblreceipt.TabIndex = 5;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(310, 118);
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            this.label2.Text = "Date :";
            //
            // lbldate
            //
            this.lbldate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbldate.Location = new System.Drawing.Point(356, 118);
            this.lbldate.Name = "lbldate";
            this.lbldate.Size = new System.Drawing.Size(152, 18);
            this.lbldate.TabIndex = 7;
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 150);
            this.label3.Name = "label3";
            this.label3.TabIndex = 8;
            this.label3.Text = "Received with thanks from :";
            //
            // lblname
            //
            this.lblname.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblname.Location = new System.Drawing.Point(170, 150);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(338, 18);
            this.lblname.TabIndex = 9;
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 180);
            this.label4.Name = "label4";
            this.label4.TabIndex = 10;
            this.label4.Text = "The sum of Rupees :";
            //
            // lblinnumber
            //
            this.lblinnumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblinnumber.Location = new System.Drawing.Point(170, 180);
            this.lblinnumber.Name = "lblinnumber";
            this.lblinnumber.Size = new System.Drawing.Size(338, 34);
            this.lblinnumber.TabIndex = 11;
            //
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 222);
            this.label5.Name = "label5";
            this.label5.TabIndex = 12;
            this.label5.Text = "Towards the fees of :";
            //
            // lblsubject
            //
            this.lblsubject.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblsubject.Location = new System.Drawing.Point(170, 222);
            this.lblsubject.Name = "lblsubject";
            this.lblsubject.Size = new System.Drawing.Size(338, 18);
            this.lblsubject.TabIndex = 13;
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 256);
            this.label6.Name = "label6";
            this.label6.TabIndex = 14;
            this.label6.Text = "Rs.";
            //
            // lblinwords
            //
            this.lblinwords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblinwords.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblinwords.Location = new System.Drawing.Point(45, 251);
            this.lblinwords.Name = "lblinwords";
            this.lblinwords.Size = new System.Drawing.Size(160, 24);
            this.lblinwords.TabIndex = 15;
            this.lblinwords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // btnclose
            //
            this.btnclose.Location = new System.Drawing.Point(433, 290);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(75, 25);
            this.btnclose.TabIndex = 16;
            this.btnclose.Text = "Close";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            //
            // ReceiptFrm
            //
            this.AcceptButton = this.btnclose;
            this.CancelButton = this.btnclose;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(520, 327);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.lbladdress);
            this.Controls.Add(this.lblphone);
            this.Controls.Add(this.lbltitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblreceipt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbldate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblname);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblinnumber);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.lblsubject);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblinwords);
            this.Controls.Add(this.btnclose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReceiptFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Receipt";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label lblCompanyName;
        internal System.Windows.Forms.Label lbladdress;
        internal System.Windows.Forms.Label lblphone;
        private System.Windows.Forms.Label lbltitle;
        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label lblreceipt;
        private System.Windows.Forms.Label label2;
        internal System.Windows.Forms.Label lbldate;
        private System.Windows.Forms.Label label3;
        internal System.Windows.Forms.Label lblname;
        private System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label lblinnumber;
        private System.Windows.Forms.Label label5;
        internal System.Windows.Forms.Label lblsubject;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// The bordered box beside the "Rs." caption.
        /// </summary>
        internal System.Windows.Forms.Label lblinwords;
        private System.Windows.Forms.Button btnclose;
    }
}
