/*
 * Reads a student's fees and instalments from an Access database and records instalment payments
 * there. Callers set shared fields first, chiefly _registrationid and _subjectid, and every method
 * reuses the shared con, cmd, da and ds fields. Failures are reported through the out err string,
 * copied from the shared error field, rather than thrown, for OleDbException at least. The Select
 * methods fill a new DataSet with named tables. PayInstallment changes instalment rows and inserts
 * a bank-details row inside one transaction, moving any shortfall or excess onto the next
 * instalment, and it also moves _trainerID, so calls on one instance depend on what earlier calls
 * left behind.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
namespace CIMS
{
    partial class ClassCommand
    {
        #region ClassCommand

        /// <summary>
        /// Fills four tables for the whole registration, across all subjects: "SubjectFees" (one
        /// summed row), "PaidAmount" (one summed row), "OtherFees" (one row per fee row, not
        /// summed) and "Other" (the payment-details rows).
        /// </summary>
        internal DataSet SelectSumOFStudentFees(out string err)
        {

            try
            {
                // A new DataSet on each call keeps tables from an earlier call out of this result.
                ds = new DataSet();

                // Sum over every subject the student is registered for; with no matching rows Sum
                // still returns one row, holding DBNull, so callers must test for DBNull rather
                // than for an empty table.
                cmd = new OleDbCommand("SELECT Sum(TCS.SubjectFees) AS SubjectFees FROM TBLCourseSubject AS TCS INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TCS.SubjectID = TSRS.SubjectID WHERE TSRS.RegStudentID=?", con);
                // OleDb binds ? markers by position, so the "@RSID" name is not used for matching;
                // ?? "" keeps the parameter a string when _registrationid is null.
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                // Fill opens a closed connection itself and closes it again afterwards, which is
                // why no explicit con.Open is needed here.
                da.Fill(ds, "SubjectFees");

                // Sums PaidAmount over the instalment rows of every instalment header belonging to
                // the registration, so payments for all subjects add up together.
                cmd = new OleDbCommand("SELECT  sum(TID.PaidAmount) as PaidAmount FROM TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID WHERE TIH.RegStudentID=?", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "PaidAmount");

                cmd = new OleDbCommand("SELECT TOFP.OtherFees FROM TBLOtherFeesPayment AS TOFP WHERE (((TOFP.RegStudentID)=?))", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "OtherFees");

                cmd = new OleDbCommand("SELECT  DiscountIn, DiscountAmount, Discount, PaidAmount,TottalAmount,InstalmentType FROM TBLPaymentDetails WHERE RegStudentID=?", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "Other");
            }
            catch (OleDbException ex)
            {
                // Tables filled before the failing query stay in ds, so a failure can return a
                // partly filled DataSet together with a message.
                error = ex.Message;
            }
            finally
            {
                // Only has an effect when con was already open on entry, because Fill leaves a
                // connection it opened itself closed again; a caller's open connection is
                // therefore closed here.
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            // error is only written on failure in this method, so after a success err carries
            // whatever the shared field already held.
            err = error;
            return ds;
        }

        /// <summary>
        /// Same four-step shape as SelectSumOFStudentFees, narrowed to the subject in _subjectid,
        /// with tables "SubjectFees", "Paid", "OtherFees" and "Other".
        /// </summary>
        internal DataSet SelectDataforSingleSubjectPayment(out string err)
        {

            try
            {
                ds = new DataSet();

                // _subjectid is written into the SQL text as a number, while the registration id
                // still goes through the positional ? parameter.
                cmd = new OleDbCommand("SELECT TCS.SubjectFees FROM TBLCourseSubject AS TCS INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TCS.SubjectID = TSRS.SubjectID WHERE TSRS.RegStudentID=? and TSRS.SubjectID=" + _subjectid + "", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "SubjectFees");

                cmd = new OleDbCommand("SELECT Sum(TID.PaidAmount) AS PaidAmount FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID WHERE (((TIH.RegStudentID)=?) AND ((TIH.SubjectID)=" + _subjectid + "))", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "Paid");

                // Other fees are filtered only by registration, so this table matches the
                // whole-student query whatever the subject.
                cmd = new OleDbCommand("SELECT TOFP.OtherFees FROM TBLOtherFeesPayment AS TOFP WHERE (((TOFP.RegStudentID)=?))", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "OtherFees");

                // Payment details are reached through the subject's instalment header, so a
                // subject without a header gives an empty "Other" table.
                cmd = new OleDbCommand("SELECT TPD.DiscountIn, TPD.Discount, TPD.DiscountAmount, TPD.PaidAmount,TPD.TottalAmount,InstalmentType FROM TBLInstallmentHeader AS TIH INNER JOIN TBLPaymentDetails AS TPD ON TIH.InstalmentID = TPD.InstalmentID WHERE (((TIH.RegStudentID)=?) AND ((TIH.SubjectID)=" + _subjectid + "))", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "Other");
            }
            catch (OleDbException ex)
            {
                error = ex.Message;
            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns the OtherFeesID rows for the registration in the DataSet's default first table;
        /// the query has no subject filter.
        /// </summary>
        internal DataSet OtherFeesForSingleSubject(out string err)
        {

            try
            {
                ds = new DataSet();

                cmd = new OleDbCommand("SELECT OtherFeesID FROM TBLStudentOtherFees where RegStudentID=?", con);
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);
            }
            catch (OleDbException ex)
            {
                error = ex.Message;
            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns the instalment rows, including the cheque fields, sorted by instalment number,
        /// for one subject or for all of them.
        /// </summary>
        internal DataSet SelectInstalmentDetailsForStudents(out string err)
        {

            try
            {
                ds = new DataSet();
                // Opens the connection explicitly, so the finally block always closes it, even if
                // it was open before the call.
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                // Only exactly 0 takes the all-subjects query; any other value, negative values
                // included, is used as a SubjectID filter.
                if (_subjectid == 0)
                {
                    // Rows from several headers are merged and ordered only by InstallmentNo, so
                    // the same number can appear once for each subject.
                    cmd = new OleDbCommand("SELECT TID.InstalmentID, TID.InstallmentNo, TID.InstallmentAmt, TID.InstallmentDate, TID.PaidAmount, TID.PaidDate,TID.chequeno,TID.bankname,TID.branch,TID.chequedate FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID   where TIH.RegStudentID=? order by  TID.InstallmentNo", con);


                }
                else
                {
                    cmd = new OleDbCommand("SELECT TID.InstalmentID, TID.InstallmentNo, TID.InstallmentAmt, TID.InstallmentDate, TID.PaidAmount, TID.PaidDate,TID.chequeno,TID.bankname,TID.branch,TID.chequedate FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID   where TIH.RegStudentID=? and TIH.SubjectID=" + _subjectid + " order by  TID.InstallmentNo", con);

                }
                // Both query texts hold a single ?, so one parameter added after the text is
                // chosen serves either branch.
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");

                da = new OleDbDataAdapter(cmd);
                da.Fill(ds);

            }
            catch (OleDbException ex)
            {
                error = ex.Message;
            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Records one instalment payment inside a single transaction. Reads the instalment number
        /// from _trainerID, the amount due from _instalamt, the amount paid from _instpay and the
        /// pay date from _dateofjion. _lname, _mname and _fname carry the bank name, branch and
        /// cheque number. On success, Trans.Commit runs; on OleDbException the whole set of updates
        /// and inserts is rolled back. modee is "LastInstl" only when a carry is needed but no next
        /// instalment row exists, and null otherwise.
        /// </summary>
        internal bool PayInstallment(out string err,out string modee)
        {
            // Set to true only once Commit has run; every failure path returns false.
            bool success = false;
            // Reset at the start so that a "LastInstl" left by an earlier call does not come back
            // through modee.
            mode = null;
            float nextinstalamt;
            int instlmntID;

            try
            {
                if (con.State == ConnectionState.Closed)
                { con.Open(); }
                
                // Every statement below must run on this transaction, so one command is created
                // and bound to Trans, then reused by swapping CommandText and parameters.
                Trans = con.BeginTransaction(IsolationLevel.ReadCommitted);

                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;

                nextinstalamt = 0;

                // Finds the instalment header of this registration and subject. ExecuteScalar
                // gives null when no header matches, and Convert.ToInt32(null) yields 0. The
                // filter uses _subjectid even on the path for a subject id of 0 or less.
                cmd.CommandText = "SELECT TIH.InstalmentID FROM TBLInstallmentHeader AS TIH  WHERE (((TIH.RegStudentID)=?) AND ((TIH.SubjectID)=" + _subjectid + "))";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                instlmntID = Convert.ToInt32(cmd.ExecuteScalar());

                
                // Positive subject ids use statements filtered by SubjectID. Otherwise the
                // statements match on registration and instalment number only. Each path then
                // compares the amount due (_instalamt) with the amount paid (_instpay).
                if (_subjectid>0)
                {
                    // Underpaid: the shortfall is added to the next instalment. Example: 1000 due
                    // and 600 paid with a next instalment of 1000 leaves this row at 600/600 and
                    // the next at 1400.
                    if (_instalamt > _instpay)
                    {
                        // The prefix ++ moves _trainerID to the next instalment number before it
                        // is written into the text; this query has no ?, so the parameters are
                        // cleared.
                        cmd.CommandText = "SELECT InstallmentAmt from TBLInstallmentDetails where InstallmentNo=" + ++_trainerID +" and InstalmentID=" + instlmntID;
                        cmd.Parameters.Clear();
                        // ExecuteScalar is null only when no next row exists. In that case nothing
                        // is written, mode becomes "LastInstl" and _trainerID stays one above its
                        // value on entry.
                        if (cmd.ExecuteScalar() != null)
                        {
                            nextinstalamt = Convert.ToSingle(cmd.ExecuteScalar());
                            __paidamount = _instalamt - _instpay;
                            __tottalamount = nextinstalamt + __paidamount;


                            // Steps back to the instalment being paid for its update and for the
                            // bank-details insert.
                            --_trainerID;

                            // Rewrites this row's InstallmentAmt to the amount actually paid, so
                            // the row reads as fully paid and the difference lives on in the next
                            // row.
                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + _instpay.ToString(CultureInfo.InvariantCulture) + " ,TID.PaidAmount = " + _instpay.ToString(CultureInfo.InvariantCulture) + ", TID.PaidDate = #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + ") AND ((TIH.SubjectID)=" + _subjectid + "))";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");

                            cmd.ExecuteNonQuery();

                          

                            // A null field counts as filled here, since null != "" is true, and
                            // the ?? "" below then stores it as an empty string.
                            if (_lname != ""||_mname!=""||_fname!="")
                            {
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo,BankName,BranchName,ChequeNumber) values(" + instlmntID + "," + TrainerID + ",?,?,?)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@BankName", _lname ?? "");
                                cmd.Parameters.AddWithValue("@BranchName", _mname ?? "");
                                cmd.Parameters.AddWithValue("@ChequeNumber", _fname ?? "");
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                // With no bank data a bank-details row is still inserted, holding
                                // only the two ids, so each recorded payment gets one.
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo) values(" + instlmntID + "," + TrainerID + ")";
                                cmd.Parameters.Clear();
                                cmd.ExecuteNonQuery();

                            }
                            // The prefix ++ moves to the next instalment again and gives it the
                            // carried total; _trainerID is left one higher than on entry.
                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + __tottalamount.ToString(CultureInfo.InvariantCulture) + " WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + ++_trainerID + ") AND ((TIH.SubjectID)=" + _subjectid + "))";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");

                            cmd.ExecuteNonQuery();
                        }
                        else {
                            // The transaction still commits, with no changes, and the method
                            // returns true, so callers must check modee to learn nothing was
                            // recorded.
                            mode = "LastInstl";
                        }
                        

                    }
                    else if (_instalamt < _instpay)
                    {
                        // Overpaid: the excess is taken off the next instalment. This lookup also
                        // joins TBLPaymentDetails, so the next row is found only when a
                        // payment-details row exists for the same registration and InstalmentID.
                        cmd.CommandText = "SELECT TID.InstallmentAmt FROM (TBLPaymentDetails AS TPD INNER JOIN TBLInstallmentHeader AS TIH ON (TPD.RegStudentID = TIH.RegStudentID) AND (TPD.InstalmentID = TIH.InstalmentID)) INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID WHERE (((TIH.SubjectID)=" + _subjectid + ") AND ((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + ++_trainerID +"))";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                        if (cmd.ExecuteScalar() != null)
                        {
                            // Example: 1000 due and 1300 paid with a next instalment of 1000 gives
                            // an excess of 300 and a next amount of 700. Paying 2500 would give
                            // -500, since the result is not limited.
                            __paidamount = Convert.ToSingle(cmd.ExecuteScalar());
                            __tottalamount = _instpay - _instalamt;
                            __tottalamount = __paidamount - __tottalamount;

                            // The next row is updated first, while _trainerID still points at it.
                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + __tottalamount.ToString(CultureInfo.InvariantCulture) + " WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + ") AND ((TIH.SubjectID)=" + _subjectid + "))";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                            cmd.ExecuteNonQuery();

                            // Back to the paid instalment. In this case _trainerID ends at its
                            // value on entry.
                            --_trainerID;

                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + _instpay.ToString(CultureInfo.InvariantCulture) + " ,TID.PaidAmount = " + _instpay.ToString(CultureInfo.InvariantCulture) + ", TID.PaidDate = #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + ") AND ((TIH.SubjectID)=" + _subjectid + "))";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                            cmd.ExecuteNonQuery();




                             // Same bank-details rule as in the underpaid case: any non-empty or
                             // null field takes the three-parameter insert.
                             if (_lname != ""||_mname!=""||_fname!="")
                            {
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo,BankName,BranchName,ChequeNumber) values(" + instlmntID + "," + TrainerID + ",?,?,?)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@BankName", _lname ?? "");
                                cmd.Parameters.AddWithValue("@BranchName", _mname ?? "");
                                cmd.Parameters.AddWithValue("@ChequeNumber", _fname ?? "");
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo) values(" + instlmntID + "," + TrainerID + ")";
                                cmd.Parameters.Clear();
                                cmd.ExecuteNonQuery();
                            }
                        }
                        else {
                            mode = "LastInstl";
                        }
                    }
                    else if (_instalamt == _instpay)
                    {
                        // Access reads # literals as month/day/year, so _dateofjion is written in
                        // that form whatever the culture, and the amounts with a "." for decimals.
                        cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET TID.PaidAmount = " + _instpay.ToString(CultureInfo.InvariantCulture) + ", TID.PaidDate = #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + ") AND ((TIH.SubjectID)=" + _subjectid + "))";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                        // Exact payment: InstallmentAmt stays as stored and no other instalment
                        // changes, only this row's PaidAmount and PaidDate.
                        cmd.ExecuteNonQuery();

                        // The bank-details row is written whether or not any bank data was given.
                        if (_lname != "" || _mname != "" || _fname != "")
                        {
                            cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo,BankName,BranchName,ChequeNumber) values(" + instlmntID + "," + TrainerID + ",?,?,?)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@BankName", _lname ?? "");
                            cmd.Parameters.AddWithValue("@BranchName", _mname ?? "");
                            cmd.Parameters.AddWithValue("@ChequeNumber", _fname ?? "");
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo) values(" + instlmntID + "," + TrainerID + ")";
                            cmd.Parameters.Clear();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                else
                {
                    // From here on the SubjectID filter is dropped, except in one lookup, so reads
                    // and updates match every header of the registration that holds this
                    // instalment number.
                    if (_instalamt > _instpay)
                    {
                        // If several headers hold this number, ExecuteScalar returns the amount
                        // from the first row the query yields.
                        cmd.CommandText = "SELECT TID.InstallmentAmt FROM TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + ++_trainerID + "))";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                        if (cmd.ExecuteScalar() != null)
                        {
                            nextinstalamt = Convert.ToSingle(cmd.ExecuteScalar());
                            __paidamount = _instalamt - _instpay;
                            __tottalamount = nextinstalamt + __paidamount;

                            --_trainerID;

                            // This update can change the same-numbered instalment in every header
                            // of the registration, not just one.
                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + _instpay.ToString(CultureInfo.InvariantCulture) + " ,TID.PaidAmount = " + _instpay.ToString(CultureInfo.InvariantCulture) + ", TID.PaidDate = #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + "))";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");

                            cmd.ExecuteNonQuery();
                          

                            if (_lname != ""||_mname!=""||_fname!="")
                            {
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo,BankName,BranchName,ChequeNumber) values(" + instlmntID + "," + TrainerID + ",?,?,?)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@BankName", _lname ?? "");
                                cmd.Parameters.AddWithValue("@BranchName", _mname ?? "");
                                cmd.Parameters.AddWithValue("@ChequeNumber", _fname ?? "");
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo) values(" + instlmntID + "," + TrainerID + ")";
                                cmd.Parameters.Clear();
                                cmd.ExecuteNonQuery();

                            }
                            // Carries the shortfall onto the next number, again in every matching
                            // header; _trainerID is left one higher.
                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + __tottalamount.ToString(CultureInfo.InvariantCulture) + " WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + ++_trainerID + "))";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");

                            cmd.ExecuteNonQuery();
                        }
                        else {
                            mode = "LastInstl";
                        }
                    }
                    else if (_instalamt < _instpay)
                    {
                        // Unlike the other statements on this path, this lookup still filters on
                        // SubjectID = _subjectid and joins TBLPaymentDetails, so it matches only
                        // rows whose header has that subject id.
                        cmd.CommandText = "SELECT TID.InstallmentAmt FROM (TBLPaymentDetails AS TPD INNER JOIN TBLInstallmentHeader AS TIH ON (TPD.RegStudentID = TIH.RegStudentID) AND (TPD.InstalmentID = TIH.InstalmentID)) INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID WHERE (((TIH.SubjectID)=" + _subjectid + ") AND ((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + ++_trainerID + "))";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                        if (cmd.ExecuteScalar() != null)
                        {
                            __paidamount = Convert.ToSingle(cmd.ExecuteScalar());
                            __tottalamount = _instpay - _instalamt;
                            // Same arithmetic as on the subject path: the next amount minus the
                            // excess paid, with no lower limit.
                            __tottalamount = __paidamount - __tottalamount;

                            // The next row is updated before _trainerID steps back to the
                            // instalment being paid.
                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + __tottalamount.ToString(CultureInfo.InvariantCulture) + " WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + ") )";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                            cmd.ExecuteNonQuery();

                            --_trainerID;

                            cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET  TID.InstallmentAmt = " + _instpay.ToString(CultureInfo.InvariantCulture) + " ,TID.PaidAmount = " + _instpay.ToString(CultureInfo.InvariantCulture) + ", TID.PaidDate = #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + "))";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                            cmd.ExecuteNonQuery();

                            


                            if (_lname != ""||_mname!=""||_fname!="")
                            {
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo,BankName,BranchName,ChequeNumber) values(" + instlmntID + "," + TrainerID + ",?,?,?)";
                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@BankName", _lname ?? "");
                                cmd.Parameters.AddWithValue("@BranchName", _mname ?? "");
                                cmd.Parameters.AddWithValue("@ChequeNumber", _fname ?? "");
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo) values(" + instlmntID + "," + TrainerID + ")";
                                cmd.Parameters.Clear();
                                cmd.ExecuteNonQuery();
                            }
                        }
                        else {
                            mode = "LastInstl";
                        }
                    }
                    else if (_instalamt == _instpay)
                    {
                        // Exact payment without the subject filter: only PaidAmount and PaidDate
                        // change, on every matching row of the registration.
                        cmd.CommandText = "UPDATE TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID SET TID.PaidAmount = " + _instpay.ToString(CultureInfo.InvariantCulture) + ", TID.PaidDate = #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# WHERE (((TIH.RegStudentID)=?) AND ((TID.InstallmentNo)=" + _trainerID + "))";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("@RSID", _registrationid ?? "");
                        cmd.ExecuteNonQuery();


                        if (_lname != "" || _mname != "" || _fname != "")
                        {
                            cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo,BankName,BranchName,ChequeNumber) values(" + instlmntID + "," + TrainerID + ",?,?,?)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("@BankName", _lname ?? "");
                            cmd.Parameters.AddWithValue("@BranchName", _mname ?? "");
                            cmd.Parameters.AddWithValue("@ChequeNumber", _fname ?? "");
                            cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            cmd.CommandText = "Insert into TBLInstallmentBankDetails (InstalmentID,InstallmentNo) values(" + instlmntID + "," + TrainerID + ")";
                            cmd.Parameters.Clear();
                            cmd.ExecuteNonQuery();
                        }
                    }
                }

                // Reached on the "LastInstl" paths too, where nothing was written.
                Trans.Commit();
                success = true;
            }
            catch (OleDbException ex)
            {
                error = ex.Message;
                // Rollback undoes every update and insert made so far, but not the changes made to
                // _trainerID or mode.
                Trans.Rollback();
                if (con.State == ConnectionState.Open) { con.Close(); }
            }
            finally
            {
                if (con.State == ConnectionState.Open) { con.Close(); }
            }
            // modee and err are copied out after finally, so they carry the values set on
            // whichever path ran.
            modee=mode;
            err = error;
            return success;
        }

        /// <summary>
        /// Counts instalment rows with PaidAmount &lt;&gt; 0, in a column named InstalmentID. Rows
        /// whose PaidAmount is NULL fail the &lt;&gt; test and are not counted, like rows holding
        /// 0.
        /// </summary>
        internal DataSet SelectPaidInstallmentCount(out string err)
        {
            try
            {
                ds = new DataSet();
                // Here 0 and negative subject ids both count across all subjects, unlike
                // SelectInstalmentDetailsForStudents, where only 0 does.
                if (_subjectid > 0)
                {
                     da = new OleDbDataAdapter("SELECT Count(TID.InstalmentID) AS InstalmentID FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID WHERE (((TIH.RegStudentID)=?) AND ((TIH.SubjectID)=" + _subjectid + ") AND ((TID.PaidAmount)<>0)); ", con);
                }
                else
                da = new OleDbDataAdapter("SELECT Count(TID.InstalmentID) AS InstalmentID FROM TBLInstallmentHeader AS TIH INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID WHERE (((TIH.RegStudentID)=?) and((TID.PaidAmount)<>0))", con);
                // The adapter constructor built SelectCommand from the text, so the single
                // positional parameter is added to it afterwards.
                da.SelectCommand.Parameters.AddWithValue("@RSID", _registrationid ?? "");

                // The connection is never opened in this method; Fill opens and closes it, which
                // is why there is no finally block.
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
                // Any exception returns a null DataSet, unlike the other Select methods, which
                // return a possibly partial one, so callers must check for null.
                ds = null;
            }
            err = error;
            return ds;
        }

        #endregion
    }
}
