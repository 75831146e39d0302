/*
 * Records and adjusts fee installments for a registered student in an OleDb database, using SQL
 * with `#date#` literals and `@@Identity`. All methods share the class's connection, command,
 * adapter, DataSet and error fields, and read their inputs from fields the caller sets beforehand.
 * InsertHeader opens a transaction and leaves it open; repeated InsertInstallmentDetails calls on
 * the same command add schedule rows and commit once the expected count is reached.
 * ModifyPaidInstallment and PayInstallmentCarryingDifference each run their own transaction and
 * move any difference onto later unpaid installments. The remaining methods read or delete
 * installment rows, return a DataSet, and report failures through the shared error field.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Globalization;
using System.Data;
using System.Windows.Forms;

namespace CIMS
{
    partial class ClassCommand
    {
        /// <summary>
        /// Writes the header side of a new installment plan. It writes other-fee rows (once per
        /// registration), one header row and one payment-details row, then returns the header's
        /// generated key through id. It returns true only after the payment-details insert runs.
        /// The transaction stays uncommitted so that InsertInstallmentDetails can add the schedule
        /// rows to the same unit of work.
        /// </summary>
        internal bool InsertHeader(out string err, out int id)
        {
            bool flag = false;
     
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // The transaction is created on the shared connection and kept in Trans.
                // InsertInstallmentDetails relies on both this transaction and the cmd built
                // below.
                Trans = con.BeginTransaction(IsolationLevel.ReadCommitted);
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
               
                    
                    // The other-fee rows are written only when a comma-separated id list is
                    // supplied.
                    if (_subjectids != null)
                    {
                        cmd.CommandText = "Select True From TBLStudentOtherFees  where RegStudentID=?";
                        AddTextParameter(cmd, _registrationid);
                        // ExecuteScalar yields null when no row matches, and
                        // Convert.ToBoolean(null) gives false. The fee rows and fee payment are
                        // therefore inserted only when the registration has none yet.
                        flag = Convert.ToBoolean(cmd.ExecuteScalar());
                        if (flag == false)
                        {
                            // Each entry of the list must parse as an integer. For example, "3,7"
                            // inserts two rows, with OtherFeesID 3 and 7.
                            string[] values = _subjectids.Split(",".ToCharArray());
                            for (int i = 0; i < values.Length; i++)
                            {
                                // Clearing is needed because the previous statement's parameter is
                                // still attached. Without it, the insert would carry two values
                                // for its one placeholder.
                                cmd.Parameters.Clear();
                                cmd.CommandText = "Insert Into TBLStudentOtherFees(EnquiryID, RegStudentID,OtherFeesID)values(" + _trainerID + ",?," + Convert.ToInt32(values[i]) + ")";
                                AddTextParameter(cmd, _registrationid);
                                cmd.ExecuteNonQuery();
                            }
                            cmd.Parameters.Clear();
                            // One payment row records the other-fees total, taken from _instalamt.
                            cmd.CommandText = "INSERT INTO TBLOtherFeesPayment (EnquiryID,RegStudentID,OtherFees) Values ("+ _trainerID +",?," + _instalamt + ")";
                            AddTextParameter(cmd, _registrationid);
                            cmd.ExecuteNonQuery();
                        }

                    }
                    cmd.Parameters.Clear();
                    // OleDb binds `?` by position, so the three AddTextParameter calls must stay
                    // in the order RegStudentID, PaymentFor, InstallmentType. _trainerID is
                    // written into both EnquiryID and Insatallments.
                    cmd.CommandText = "INSERT INTO TBLInstallmentHeader (EnquiryID,RegStudentID,PaymentFor,SubjectID,Insatallments,InstallmentType) Values(" + _trainerID + ",?,?," + _subjectid + "," + _trainerID + ",?)";
                    AddTextParameter(cmd, _registrationid);
                    AddTextParameter(cmd, _mbno);
                    AddTextParameter(cmd, _days);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                    // `@@Identity` is read on the same connection right after the insert, so it
                    // returns the autonumber of the header row just written.
                    cmd.CommandText = "Select @@Identity";
                    da = new OleDbDataAdapter(cmd);
                    // Fill runs the identity query once into ds. ID itself comes from the separate
                    // ExecuteScalar call below.
                    da.Fill(ds);
                    ID = Convert.ToInt32(cmd.ExecuteScalar());
                    // When all three of CourseName, Subjectname and _address are null, the cheque
                    // columns are left out of the insert. Otherwise the cheque variant is used.
                    if (CourseName == null && Subjectname == null && _address == null)
                    {
                        // Placeholders bind in order: RegStudentID, then DiscountIn from _lname,
                        // then InstalmentType. The numeric fields are spliced into the text.
                        cmd.CommandText = "INSERT INTO TBLPaymentDetails (RegStudentID,InstalmentID,DiscountIn,Discount,DiscountAmount,PaidAmount,TottalAmount,InstalmentType) Values(?," + ID + ",?," + _expmn + "," + _expy + "," + __paidamount + "," + __tottalamount + ",?)";
                        AddTextParameter(cmd, _registrationid);
                        AddTextParameter(cmd, _lname);
                        AddTextParameter(cmd, _InstalmentType);
                    }
                    else
                    {
                        // Placeholders bind in order: RegStudentID, BankName from _coursename,
                        // BranchName from _subjectname, ChequeNumber from _address, DiscountIn
                        // from _lname, then InstalmentType.
                        cmd.CommandText = "INSERT INTO TBLPaymentDetails (RegStudentID,InstalmentID,BankName,BranchName,ChequeNumber,DiscountIn,Discount,DiscountAmount,PaidAmount,TottalAmount,InstalmentType) Values(?," + ID + ",?,?,?,?," + _expmn + "," + _expy + "," + __paidamount + "," + __tottalamount + ",?)";
                        AddTextParameter(cmd, _registrationid);
                        AddTextParameter(cmd, _coursename);
                        AddTextParameter(cmd, _subjectname);
                        AddTextParameter(cmd, _address);
                        AddTextParameter(cmd, _lname);
                        AddTextParameter(cmd, _InstalmentType);
                    }
                    cmd.ExecuteNonQuery();
                    flag = true;
               }
            
            catch (OleDbException oe)
            {
                error = oe.Message;
                 // Only OleDbException is caught here. The rollback undoes every row written
                 // above, including the other-fee rows.
                 Trans.Rollback();

            }
            // If the failure happened before ID was assigned, id reports whatever ID held from an
            // earlier call.
            id = ID;
            err = error;
            return flag;
        }

        /// <summary>
        /// Adds one schedule row per call, using the command and open transaction left by
        /// InsertHeader, so it must be called after InsertHeader succeeds. The count field tracks
        /// how many rows have been added and triggers the commit once _expy rows are in.
        /// </summary>
        internal bool InsertInstallmentDetails(out string err)
        {
            bool flag = false;
            try
            {
                cmd.Parameters.Clear();
                // _dateofjion is turned into text inside quotes, so its format follows the
                // machine's current culture.
                cmd.CommandText = "INSERT INTO TBLInstallmentDetails (InstalmentID,InstallmentNo,InstallmentAmt,InstallmentDate) Values(" + _expmn + "," + _trainerID + "," + _instalamt + ",'" + _dateofjion + "')";
                cmd.ExecuteNonQuery();
                flag = true;
                // With count starting at 1 and _expy = 3, the first two calls raise count to 2 and
                // 3. The third call commits the header and all three rows, closes the connection
                // and resets count to 1.
                if (count == _expy)
                {
                    Trans.Commit();
                    con.Close();
                    count = 1;
                }
                else
                {
                    count++;
                }
               
            }
            catch (Exception oe)
            {
                error = oe.Message;
                // The rollback discards the header rows as well, since they share this
                // transaction. Resetting count lets the next plan start from 1.
                Trans.Rollback();
                count = 1;

            }
            err = error;
            return flag;
        }

        /// <summary>
        /// Returns installment rows for a student, or for all students, depending on
        /// _registrationid and the text in _address. The student's first header row decides which
        /// join is used. Any exception is reported through err, and the connection is closed in all
        /// cases.
        /// </summary>
        internal DataSet SearchStudentsInstallment(out string err)
        {
            try
            {
                ds = new DataSet();
                
                string str;
                if (_registrationid != null)
                {
                    da = new OleDbDataAdapter("Select PaymentFor from TBLInstallmentHeader Where RegStudentID=?", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                    // This first fill leaves a PaymentFor table in ds. Each branch below replaces
                    // ds, so callers receive only the installment table.
                    da.Fill(ds);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string[] strr;
                        // Only the first header row is checked. "Multiple" selects queries without
                        // the subject join, and any other value adds SubjectName.
                        if (ds.Tables[0].Rows[0][0].ToString() == "Multiple")
                        {
                            ds = new DataSet();
                            // "Only" returns the student's rows with a non-zero PaidAmount. Any
                            // other value filters by InstallmentDate between _date and
                            // _dateofjion.
                            if (_address == "Only")
                            {
                                 str = "SELECT TSED.FullName+'('+TSED.RegStudentID+')' AS FullName, TID.InstallmentNo, TID.InstallmentAmt, TID.InstallmentDate, TID.PaidAmount, TID.PaidDate, TIH.InstalmentID FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID) ON TSED.RegStudentID = TIH.RegStudentID WHERE (((TID.PaidAmount)<>0) AND ((TSED.RegStudentID)=?))";
                                da = new OleDbDataAdapter(str, con);
                                AddTextParameter(da.SelectCommand, _registrationid);
                                da.Fill(ds);
                            }
                            else
                            {
                                strr =new string[5];
                                strr[0] = "SELECT TSED.FullName+'('+TSED.RegStudentID+')' AS FullName, TID.InstallmentNo, TID.InstallmentAmt, TID.InstallmentDate, TID.PaidAmount, TID.PaidDate, TIH.InstalmentID FROM (TBLStudentEnquiryDetails AS TSED INNER JOIN TBLInstallmentHeader AS TIH ON TSED.RegStudentID = TIH.RegStudentID) INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID WHERE (((TID.InstallmentDate) Between #";
                                // ToShortDateString follows the current culture, so the `#...#`
                                // date literal is built in the machine's short date format.
                                strr[1]=_date.ToShortDateString();
                                strr[2]="# And #";
                                strr[3]=_dateofjion.ToShortDateString();
                                strr[4]="#) AND ((TSED.RegStudentID)=?))";
                                str = string.Concat(strr);
                                da = new OleDbDataAdapter(str, con);
                                AddTextParameter(da.SelectCommand, _registrationid);
                                da.Fill(ds);

                            }
                        }
                        else
                        {
                            if (_address == "Only")
                            {
                                ds = new DataSet();
                                 // This variant also joins TBLCourseSubject on the header's
                                 // SubjectID to add the subject name to each row.
                                 str = "SELECT TSED.FullName+'('+TSED.RegStudentID+')' AS FullName, TID.InstallmentNo, TID.InstallmentAmt, TID.InstallmentDate, TID.PaidAmount, TID.PaidDate, TIH.InstalmentID, TCS.SubjectName FROM (TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID) ON TSED.RegStudentID = TIH.RegStudentID) INNER JOIN TBLCourseSubject AS TCS ON TIH.SubjectID = TCS.SubjectID WHERE (((TID.PaidAmount)<>0) AND ((TSED.RegStudentID)=?))";
                                da = new OleDbDataAdapter(str, con);
                                AddTextParameter(da.SelectCommand, _registrationid);
                                da.Fill(ds);
                            }
                            else
                            {

                                ds = new DataSet();
                                strr = new string[7];
                                strr[0] = "SELECT TSED.FullName+'('+TSED.RegStudentID+')' AS FullName, TID.InstallmentNo, TID.InstallmentAmt, TID.InstallmentDate, TID.PaidAmount, TID.PaidDate, TIH.InstalmentID FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID) ON TSED.RegStudentID = TIH.RegStudentID WHERE TSED.RegStudentID=";
                                // The placeholder is spliced in as text, and the student id is
                                // still bound to it as a parameter on the next lines.
                                strr[1]="?";
                                strr[2]=" and TID.InstallmentDate Between #";
                                strr[3]= _date.ToShortDateString();
                                strr[4]="# And #";
                                strr[5]= _dateofjion.ToShortDateString();
                                strr[6]= "# ";
                                str = string.Concat(strr);
                                da = new OleDbDataAdapter(str, con);
                                AddTextParameter(da.SelectCommand, _registrationid);
                                da.Fill(ds);
                            }

                        }
                    }
                }
                else
                {
                    
                        // Without a registration id, only "ALLPayment" fills ds, with every paid
                        // installment ordered by InstalmentID. Any other value returns the empty
                        // DataSet.
                        if (_address == "ALLPayment")
                        {
                            str = "SELECT TSED.FullName+'('+TSED.RegStudentID+')' AS FullName, TID.InstallmentNo, TID.InstallmentAmt, TID.InstallmentDate, TID.PaidAmount, TID.PaidDate, TIH.InstalmentID FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID) ON TSED.RegStudentID = TIH.RegStudentID WHERE TID.PaidAmount<>0 order by TID.InstalmentID";
                            da = new OleDbDataAdapter(str, con);
                            da.Fill(ds);
                        }
                    }
                
            }
            catch (Exception oe)
            {
                error = oe.Message;

            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Removes the unpaid schedule rows of one student's installment plan, leaving paid rows in
        /// place. It returns the shared ds as it was before the call.
        /// </summary>
        internal DataSet deleteinstallment(out string err)
        {
            try
            {
                // Open is called without a state check, unlike the transactional methods.
                con.Open();
                cmd.Connection = con;
                cmd.Parameters.Clear();
                cmd.CommandText="Select TBLInstallmentHeader.InstalmentID from TBLInstallmentHeader INNER JOIN TBLInstallmentDetails ON TBLInstallmentDetails.InstalmentID=TBLInstallmentHeader.InstalmentID where TBLInstallmentHeader.RegStudentID=? ";
                AddTextParameter(cmd, RegistrationID);
                // ExecuteScalar takes the first matching InstalmentID. When the student has no
                // schedule rows it returns null, Convert.ToInt32(null) gives 0, and the delete
                // then targets InstalmentID 0.
                int InstalmentID=Convert.ToInt32(cmd.ExecuteScalar());
                // Fill is used only to execute the DELETE. The PaidAmount=0 filter keeps recorded
                // payments.
                da = new OleDbDataAdapter("DELETE * from TBLInstallmentDetails where  InstalmentID=" + InstalmentID + " and PaidAmount=0", con);
                da.Fill(ds);
                con.Close();


            }
            catch (Exception oe)
            {
                error = oe.Message;

            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Reads the bank, branch and cheque number of one schedule row, selected by _subjectid as
        /// InstalmentID and _trainerID as InstallmentNo. It joins payment details to add
        /// RegStudentID, so each matching payment row yields one result row.
        /// </summary>
        internal DataSet SelectInstallmentChequeDetails(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT id.InstalmentID, id.bankname, branch, chequeno,pd.RegStudentID FROM TBLInstallmentDetails id inner join TBLPaymentDetails pd on id.InstalmentID = pd.InstalmentID where id.InstalmentID=" + _subjectid + " AND InstallmentNo=" + _trainerID + "", con);
                da.Fill(ds);
            }
            catch (Exception oe)
            {
                error = oe.Message;

            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Rewrites an already paid installment, _trainerID of plan _subjectid, to the new amount
        /// _instalamt. The difference from __paidamount is carried onto the lowest-numbered unpaid
        /// installment. It returns true whenever no OleDbException occurs, and identi reports
        /// deter, which this method sets only when no unpaid installment exists.
        /// </summary>
        internal bool ModifyPaidInstallment(out string err, out string identi)
        {
            bool flag = false;
            float i = 0;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction(IsolationLevel.ReadCommitted);
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;

                int m;
                cmd.CommandText = "Select min(InstallmentNo) from TBLInstallmentDetails WHERE InstalmentID=" + _subjectid + " and PaidAmount=0";
                // MIN over no matching rows yields DBNull, which means there is no unpaid
                // installment to absorb a difference.
                if (cmd.ExecuteScalar() != DBNull.Value)
                {
                    m = Convert.ToInt32(cmd.ExecuteScalar());
                
                    if (__paidamount > _instalamt)
                    {
                        cmd.CommandText = "Select InstallmentAmt from TBLInstallmentDetails where  InstalmentID=" + _subjectid + " and InstallmentNo=" + m + "";
                        __tottalamount = Convert.ToSingle(cmd.ExecuteScalar());
                        // The paid amount is lowered from __paidamount to _instalamt, so the
                        // difference is added to the first unpaid installment. Example: 1500
                        // lowered to 1300 turns a next installment of 1500 into 1700.
                        i = __paidamount - _instalamt;
                        __tottalamount = __tottalamount + i;
                        cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + __tottalamount + " where InstalmentID=" + _subjectid + " and InstallmentNo=" + m + "";
                        cmd.ExecuteNonQuery();
                        // Dates are formatted as MM/dd/yyyy with InvariantCulture, so the `#...#`
                        // literal does not depend on the machine's locale. The three `?` bind to
                        // cheque number, bank and branch in that order.
                        cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + _instalamt + ", PaidAmount=" + _instalamt + ", chequeno=?, bankname=?, branch=?,InstallmentDate=#" + _instdate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#,PaidDate=#" + _paiddate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# where InstalmentID=" + _subjectid + " and InstallmentNo=" + _trainerID + "";
                        AddTextParameter(cmd, _chequeno);
                        AddTextParameter(cmd, _bankname);
                        AddTextParameter(cmd, _branch);
                        cmd.ExecuteNonQuery();
                    }
                    else if (__paidamount < _instalamt)
                    {
                        cmd.CommandText = "Select InstallmentAmt from TBLInstallmentDetails where  InstalmentID=" + _subjectid + " and InstallmentNo=" + m + "";
                        __tottalamount = Convert.ToSingle(cmd.ExecuteScalar());
                        i = _instalamt - __paidamount;
                        __tottalamount = __tottalamount - i;
                        cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + __tottalamount + " where InstalmentID=" + _subjectid + " and InstallmentNo=" + m + "";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + _instalamt + ", PaidAmount=" + _instalamt + ", chequeno=?, bankname=?, branch=?,InstallmentDate=#" + _instdate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#,PaidDate=#" + _paiddate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# where InstalmentID=" + _subjectid + " and InstallmentNo=" + _trainerID + "";
                        AddTextParameter(cmd, _chequeno);
                        AddTextParameter(cmd, _bankname);
                        AddTextParameter(cmd, _branch);
                        cmd.ExecuteNonQuery();
                    }
                    else if (__paidamount == _instalamt)
                    {
                        cmd.CommandText = "Select InstallmentAmt from TBLInstallmentDetails where  InstalmentID=" + _subjectid + " and InstallmentNo=" + m + "";
                        __tottalamount = Convert.ToSingle(cmd.ExecuteScalar());
                        i = _instalamt - __paidamount;
                        __tottalamount = __tottalamount - i;
                        cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + _instalamt + ", PaidAmount=" + _instalamt + ", chequeno=?, bankname=?, branch=?,InstallmentDate=#" + _instdate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#,PaidDate=#" + _paiddate.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# where InstalmentID=" + _subjectid + " and InstallmentNo=" + _trainerID + "";
                        AddTextParameter(cmd, _chequeno);
                        AddTextParameter(cmd, _bankname);
                        AddTextParameter(cmd, _branch);
                        cmd.ExecuteNonQuery();
                    }
                }
                else
                {
                    deter = "error";
                }
                // Commit runs on both branches, including the "error" case where nothing was
                // written. The connection is left open.
                Trans.Commit();
                flag = true;
                

            }
            catch (OleDbException oe)
            {
                error = oe.Message;
                Trans.Rollback();
            }
            identi = deter;
            err = error;
            return flag;
        }

        /// <summary>
        /// Records a payment of __paidamount against installment _trainerID of plan _subjectid,
        /// stamped with dt. Any excess is spread over, and any shortfall added to, the following
        /// unpaid installments. It may show message boxes while its transaction is open. It returns
        /// true when the payment was fully applied, and "cancelled" through both out strings when
        /// the user declines an overpayment.
        /// </summary>
        internal bool PayInstallmentCarryingDifference(out string err, out string identi,DateTime dt)
        {
            bool flag = false;
            float i = 0;
            try
            {
                int m,nextno,coun;
                if (con.State == ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction(IsolationLevel.ReadCommitted);
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
 
                // If the highest unpaid installment number equals _trainerID, the payment is for
                // the last open installment. That case is handled in the else branch below.
                cmd.CommandText = "Select max(InstallmentNo) from TBLInstallmentDetails WHERE InstalmentID=" + _subjectid + " and PaidAmount=0";

                if (cmd.ExecuteScalar() != DBNull.Value)
                {
                    m = Convert.ToInt32(cmd.ExecuteScalar());

                    if (m != _trainerID)
                    {

                        // nextno is the second-lowest unpaid, non-zero installment, meaning the first
                        // one after the installment currently due. Any adjustment to cover a
                        // difference lands there.
                        cmd.CommandText = "Select min(InstallmentNo) from TBLInstallmentDetails WHERE InstallmentNo > ( SELECT min( InstallmentNo ) FROM TBLInstallmentDetails where InstalmentID=" + _subjectid + " and PaidAmount=0 and InstallmentAmt<>0) and InstalmentID=" + _subjectid + " and PaidAmount=0 and InstallmentAmt<>0";
                        // When no later unpaid installment with a non-zero amount exists, nothing
                        // is written and the method returns false after committing the empty
                        // transaction.
                        if (cmd.ExecuteScalar() != DBNull.Value)
                        {
                            nextno = Convert.ToInt32(cmd.ExecuteScalar());
                            cmd.CommandText = "select count(*) from TBLInstallmentDetails where  InstalmentID=" + _subjectid + "";
                            // The loop below treats this row count as the last installment number,
                            // so it compares installment numbers against it.
                            coun = Convert.ToInt32(cmd.ExecuteScalar());

                            // The payment is recorded before any adjustment. dt is quoted and
                            // turned into text by the current culture, unlike the invariant
                            // literals in ModifyPaidInstallment.
                            cmd.CommandText = "update TBLInstallmentDetails set PaidAmount=" + __paidamount + ",PaidDate='"+dt+"', chequeno=?, bankname=?, branch=?, chequedate='"+_chequedate+"' where InstalmentID=" + _subjectid + " and InstallmentNo=" + _trainerID + "";
                            AddTextParameter(cmd, _chequeno);
                            AddTextParameter(cmd, _bankname);
                            AddTextParameter(cmd, _branch);
                            cmd.ExecuteNonQuery();


                            // The extra amount is spread forward over installments nextno, nextno+1, and
                            // so on until it is used up. Example: an extra 1500 against next
                            // amounts of 1000 and 1000 sets the first to 0 and the second to 500.
                            if (__paidamount > _instalamt)
                            {
                                i =  __paidamount - _instalamt;
                                // Example trace with coun = 5, nextno = 4, an excess of 3000 and
                                // installments 4 and 5 at 1000 each. Installment 4 drops to 0 and
                                // 2000 remains. Installment 5 drops to 0 and 1000 remains, which
                                // triggers the prompt.
                                while (i != 0)
                                {
                                    adjustextrapayment(ref i,nextno);
                                    // The prompt appears whenever the adjustment reaches
                                    // installment coun, even if the excess was used up exactly
                                    // there. Answering Yes keeps all changes and ends the loop.
                                    if (nextno == coun)
                                    {
                                        if (DialogResult.Yes == MessageBox.Show("Payment amount seems more than remaining payment. Do you still want to proceed? ","Just a second", MessageBoxButtons.YesNo))
                                        {
                                            i = 0;
                                        }
                                        else
                                        {
                                            flag = false;
                                            identi = err = "cancelled";
                                            // Rolling back also undoes the payment written above,
                                            // so a cancelled overpayment leaves no trace.
                                            Trans.Rollback();
                                            return flag;
                                        }
                                    }
                                    nextno = nextno + 1;
                                }
                                flag = true;
                                 
                                  
                               
                            }
                            else
                            {
                                if (__paidamount < _instalamt)
                                {
                                    // The three cheque parameters from the earlier update are
                                    // still attached. Without clearing, the SELECT would carry
                                    // stray values and the following update would hold six
                                    // parameters for three placeholders.
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = "Select InstallmentAmt from TBLInstallmentDetails where  InstalmentID=" + _subjectid + " and InstallmentNo=" + nextno + "";
                                    __tottalamount = Convert.ToSingle(cmd.ExecuteScalar());
                                    i = _instalamt - __paidamount;
                                    // A shortfall is added to installment nextno. Example: an
                                    // installment of 1000 paid with 700 adds 300 to the next one.
                                    __tottalamount = __tottalamount + i;
                                    cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + __tottalamount + " where InstalmentID=" + _subjectid + " and InstallmentNo=" + nextno + "";
                                    cmd.ExecuteNonQuery();
                                    // The same row written above is updated again, this time also
                                    // fixing InstallmentAmt at the scheduled amount.
                                    cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + _instalamt + ", PaidAmount=" + __paidamount + ",PaidDate='"+dt+"', chequeno=?, bankname=?, branch=?, chequedate='"+_chequedate+"' where InstalmentID=" + _subjectid + " and InstallmentNo=" + _trainerID + "";
                                    AddTextParameter(cmd, _chequeno);
                                    AddTextParameter(cmd, _bankname);
                                    AddTextParameter(cmd, _branch);
                                    cmd.ExecuteNonQuery();
                                    flag = true;
                                }
                                else
                                {
                                    // An exact payment needs no further change, since the row was
                                    // already updated above.
                                    if (__paidamount == _instalamt)
                                        flag = true;
                                }
                            }

                        }
                    }
                    else
                    {

                        if (m == _trainerID)
                        {
                            // The last open installment is accepted only when the payment equals
                            // InstalAmount exactly. Otherwise the user is told, nothing is written
                            // and the method returns false.
                            if (InstalAmount == __paidamount)
                            {
                                
                                    cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + _instalamt + ", PaidAmount=" + __paidamount + ", PaidDate='"+dt+"', chequeno=?, bankname=?, branch=?, chequedate='"+_chequedate+"' where InstalmentID=" + _subjectid + " and InstallmentNo=" + _trainerID + "";
                                    AddTextParameter(cmd, _chequeno);
                                    AddTextParameter(cmd, _bankname);
                                    AddTextParameter(cmd, _branch);
                                    cmd.ExecuteNonQuery();
                                    flag = true;
                                
                            }
                            else
                            {
                                MessageBox.Show("This is Last Installment. You need to enter Last Installment Amount");
                            }
                        }


                    }

                }
                else
                {
                    deter = "error";
                }
                // Commit runs on every path except the user's cancellation, including paths that
                // return false.
                Trans.Commit();
                 

            }
            catch (OleDbException oe)
            {
                error = oe.Message;
                Trans.Rollback();

            }
            identi = deter;
            err = error;
            return flag;

        }

        /// <summary>
        /// Takes as much of rem as fits into installment instno and writes the reduced amount back.
        /// rem returns the part that is still left. It uses the shared cmd, so it must run inside
        /// PayInstallmentCarryingDifference's open transaction.
        /// </summary>
        private void adjustextrapayment(ref float rem, int instno)
        {
            // Clearing drops the cheque parameters left on cmd by the payment update.
            cmd.Parameters.Clear();
            cmd.CommandText = "Select InstallmentAmt from TBLInstallmentDetails where  InstalmentID=" + _subjectid + " and InstallmentNo=" + instno + "";
            // Convert.ToInt32 rounds any fractional stored amount to an integer, and a missing row
            // (null scalar) becomes 0.
            int instamt = Convert.ToInt32(cmd.ExecuteScalar());
            // With rem 500 and an amount of 1000, the installment becomes 500 and rem becomes 0.
            // With rem 1500 and 1000, the installment becomes 0 and rem becomes 500.
            if (rem <= instamt)
            {
                __tottalamount = instamt - rem;
                rem = 0;
            }
            else
            {
                __tottalamount = 0;
                 rem = rem - instamt;   
            }
            // The new amount passes through the shared __tottalamount field, which is overwritten
            // on each call.
            cmd.CommandText = "update TBLInstallmentDetails set InstallmentAmt=" + __tottalamount + " where InstalmentID=" + _subjectid + " and InstallmentNo=" + instno + "";
            cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// Collects a student's fee and payment figures when an installment header exists.
        /// PaymentMode and InstallmentType come from the first header row. With no header it
        /// returns null, with PaymentMode "No" and InstallmentType null.
        /// </summary>
        internal DataSet ChequeIFPaymentIsMade(out string PaymentMode, out string InstallmentType, out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("Select EnquiryID From TBLStudentEnquiryDetails where RegStudentID=?", con);
                AddTextParameter(da.SelectCommand, _registrationid);
                // Tables are filled by name so that callers can look them up as ds.Tables["..."].
                da.Fill(ds, "EnquiryID");
                da = new OleDbDataAdapter("Select  PaymentFor,InstallmentType from   TBLInstallmentHeader where RegStudentID=?", con);
                AddTextParameter(da.SelectCommand, _registrationid);
                da.Fill(ds, "PaymentFor");
                if (ds.Tables["PaymentFor"].Rows.Count > 0)
                {

                    mode = ds.Tables["PaymentFor"].Rows[0][0].ToString();
                    _InstallmentType = ds.Tables["PaymentFor"].Rows[0][1].ToString();
                    // ds is replaced here, so the EnquiryID and PaymentFor tables read above are
                    // not part of the returned set.
                    ds = new DataSet();
                    da = new OleDbDataAdapter("SELECT TSOF.OtherFeesID, TOFM.FeesType FROM TBLStudentOtherFees AS TSOF INNER JOIN TBLOtherFeesMaster AS TOFM ON TSOF.OtherFeesID = TOFM.OtherFeesID WHERE (((TSOF.RegStudentID)=?))", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                    da.Fill(ds, "FeeID");
                    // Sum over no registered subjects yields a single row holding DBNull.
                    da = new OleDbDataAdapter("SELECT Sum(TCS.SubjectFees) AS SubjectFees FROM TBLCourseSubject AS TCS INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TCS.SubjectID = TSRS.SubjectID WHERE TSRS.RegStudentID=?", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                    da.Fill(ds, "SubjectFees");
                    // PaidAmount sums the schedule rows joined through the payment details of this
                    // registration.
                    da = new OleDbDataAdapter("SELECT Sum(TID.PaidAmount) AS PaidAmount FROM TBLPaymentDetails AS TPD INNER JOIN (TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID) ON TPD.InstalmentID = TID.InstalmentID  WHERE TPD.RegStudentID=?", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                    da.Fill(ds, "PaidAmount");
                    da = new OleDbDataAdapter("SELECT TOFP.OtherFees FROM TBLOtherFeesPayment AS TOFP WHERE (((TOFP.RegStudentID)=?))", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                    da.Fill(ds, "OtherFees");
                    da = new OleDbDataAdapter("SELECT  DiscountIn, DiscountAmount, Discount, PaidAmount,TottalAmount,InstalmentType FROM TBLPaymentDetails WHERE RegStudentID=?", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                    da.Fill(ds, "Other");


                }
                else
                {
                    _InstallmentType = null;
                    mode = "No";
                    ds = null;
                }
            }

            catch (OleDbException oe)
            {
                error = oe.Message;
                // On a database error the result is null, and PaymentMode and InstallmentType
                // report whatever mode and _InstallmentType held before the call.
                ds = null;


            }
            InstallmentType = _InstallmentType;
            err = error;
            PaymentMode = mode;
            return ds;

        }

        /// <summary>
        /// OleDb ignores the "?" name and binds parameters by position, so callers must add them in
        /// placeholder order. A null value is stored as an empty string rather than DBNull.
        /// </summary>
        private static void AddTextParameter(OleDbCommand command, string value)
        {
            command.Parameters.AddWithValue("?", value ?? string.Empty);
        }
    }
}
