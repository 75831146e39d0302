/*
 * Runs the SQL for installment dates, the tax setting, payment deletion, refunds, batch
 * attendance, batch tests with their marks, and issue items. Each method reads its inputs from
 * underscore fields that the caller sets before the call. The methods share the instance's con,
 * da, ds, cmd and Trans fields, so calls on one instance must not overlap, and each call replaces
 * whatever ds and da held before. Failures are caught, the message goes into the error field and
 * out through err, and the method returns a DataSet or a bool success flag. Multi-statement writes
 * open con themselves, run inside a transaction and close con afterwards, while single-statement
 * methods let the data adapter open and close the connection.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Globalization;

namespace CIMS
{
    partial class ClassCommand
    {
        /// <summary>
        /// Returns a one-row, one-column DataSet whose column is named InstallmentDate. It first
        /// finds the latest date among installments with a paid amount above zero. If such a date
        /// exists, the set is replaced by the earliest installment date among all of the student's
        /// installments, paid or not. If no installment is paid, the first result, holding DBNull,
        /// is what comes back. A _subjectid above zero limits both queries to that subject; zero or
        /// below covers every subject.
        /// </summary>
        internal DataSet SelectLastInstallmentDate(out string err)
        {
            try
            {


                ds = new DataSet();
                if (_subjectid > 0)
                    da = new OleDbDataAdapter("SELECT Max(InstallmentDate) AS InstallmentDate FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID WHERE TIH.RegStudentID=? AND TIH.SubjectID=" + _subjectid + " AND TID.PaidAmount>0; ", con);
                else
                    da = new OleDbDataAdapter("SELECT Max(InstallmentDate) AS InstallmentDate FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID WHERE TIH.RegStudentID=? AND   TID.PaidAmount>0; ", con);
                // The single ? binds the student registration ID; a null _registrationid is sent
                // as an empty string rather than as DBNull.
                da.SelectCommand.Parameters.AddWithValue("?", _registrationid ?? "");
                    da.Fill(ds);
                // Max over an empty set still yields one row holding DBNull, so Rows[0] exists
                // either way; this test is what chooses between the two results.
                if (!ds.Tables[0].Rows[0][0].Equals(DBNull.Value))
                {
                    // A fresh DataSet is needed because filling the old one would add the Min row
                    // to the existing table instead of replacing the Max value.
                    ds = new DataSet();
                    if (_subjectid > 0)
                        da = new OleDbDataAdapter("SELECT Min(InstallmentDate) AS InstallmentDate FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID WHERE TIH.RegStudentID=? AND TIH.SubjectID=" + _subjectid + "", con);
                    else
                        da = new OleDbDataAdapter("SELECT MIN(InstallmentDate) AS InstallmentDate FROM TBLInstallmentDetails AS TID INNER JOIN TBLInstallmentHeader AS TIH ON TID.InstalmentID = TIH.InstalmentID WHERE TIH.RegStudentID=?", con);
                    da.SelectCommand.Parameters.AddWithValue("?", _registrationid ?? "");
                    da.Fill(ds);
                }
            }
            catch (Exception ee)
            {
                // On failure the caller gets null together with the message, never a partly filled
                // DataSet.
                error = ee.Message;
                ds = null;
            }
            finally
            { 

            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Overwrites the tax settings: FinancialYearFrom comes from _city, FinancialYearTo from
        /// _coursename, and Tax from _instalamt, which is concatenated into the SQL text. The
        /// UPDATE has no WHERE clause, so every row of TBLTaxSetting takes the same values. Fill
        /// only executes the statement and gets no rows back, and resu becomes true when no
        /// exception is raised.
        /// </summary>
        internal bool InsertTacSetting(out string err)
        {
            bool resu = false;

            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("Update TBLTaxSetting set FinancialYearFrom=?, FinancialYearTo=?, Tax=" + _instalamt + "", con);
                da.SelectCommand.Parameters.AddWithValue("?", _city ?? "");
                da.SelectCommand.Parameters.AddWithValue("?", _coursename ?? "");
                da.Fill(ds);
                resu = true;
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            finally
            {

            }
            err = error;
            return resu;
        }

        /// <summary>
        /// Reads every row of TBLTaxSetting with no filter; these are the same three columns that
        /// InsertTacSetting writes.
        /// </summary>
        internal DataSet SelectTax(out string err)
        {
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("Select Tax,FinancialYearFrom,FinancialYearTo from  TBLTaxSetting", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Removes a student's installment headers and payment details in one ReadCommitted
        /// transaction. Both deletes and the optional other-fees delete commit together, or all of
        /// them are rolled back on an OleDbException.
        /// </summary>
        internal bool DeleteStudentPaymentDetails(out string err)
        {
            bool result = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction(IsolationLevel.ReadCommitted);
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                // The parameter is added once and never cleared, so the same registration ID binds
                // the ? in each of the commands below.
                cmd.Parameters.AddWithValue("?", _registrationid ?? "");
                cmd.CommandText = "Delete From TBLInstallmentHeader where RegStudentID=?";
                cmd.ExecuteNonQuery();

                cmd.CommandText = "Delete From TBLPaymentDetails where RegStudentID=?";
                cmd.ExecuteNonQuery();

                // This check runs after the header rows were deleted in the same transaction, so
                // it sees the table without them. Other-fees rows are removed only when
                // ExecuteScalar returns null, that is, when no header row with this ID is found.
                cmd.CommandText = "Select PaymentFor from TBLInstallmentHeader where RegStudentID=?";
                if (cmd.ExecuteScalar() == null)
                {
                    cmd.CommandText = "Delete From TBLOtherFeesPayment where RegStudentID=?";
                    cmd.ExecuteNonQuery();
                }

                Trans.Commit();
                result = true;
            }
            catch (OleDbException olede)
            {
                // Only OleDbException is handled here; other exception types reach the caller
                // after finally closes the connection.
                error = olede.Message;
                Trans.Rollback();
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return result;
        }

        /// <summary>
        /// Builds a DataSet with two single-row tables. "Tottal" holds the sum of TottalAmount over
        /// the student's payments, and "Refund" holds the sum of RefundAmount over the student's
        /// refunds. Each sum is DBNull when the student has no rows in that table.
        /// </summary>
        internal DataSet SelectRefundData(out string err)
        {




            try
            {
                ds = new DataSet();
                cmd = new OleDbCommand("SELECT  Sum(TottalAmount) as TottalAmount FROM TBLPaymentDetails WHERE RegStudentID=?", con);
                cmd.Parameters.AddWithValue("?", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);


                // Callers find each sum by these names, as ds.Tables["Tottal"] and
                // ds.Tables["Refund"].
                da.Fill(ds, "Tottal");

                cmd = new OleDbCommand("Select Sum(RefundAmount) as RefundAmount from TBLRefundDetails where RegStudentID=?", con);
                cmd.Parameters.AddWithValue("?", _registrationid ?? "");
                da = new OleDbDataAdapter(cmd);


                da.Fill(ds, "Refund");

            }
            catch (OleDbException oleDbEx)
            {
                // Unlike most readers here, a failure does not set ds to null. The caller may get
                // a DataSet with only the first table filled, so err must be checked.
                error = oleDbEx.Message;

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
        /// Adds one refund row for _registrationid. The amount (_instalamt) is concatenated as
        /// text, and the date goes in as _date.ToShortDateString() in quotes. The stored date text
        /// therefore follows the current culture's short date pattern, not the invariant
        /// #MM/dd/yyyy# form used elsewhere in this class.
        /// </summary>
        internal bool insertStudentRefundDetails(out string err)
        {
            bool resu = false;
            try
            {
                ds = new DataSet();
                if (con.State == ConnectionState.Closed)
                {
                    con.Open();
                }
                cmd = new OleDbCommand("Insert into TBLRefundDetails(RegStudentID,RefundAmount,RefundDate) values (?," + _instalamt + ",'" + _date.ToShortDateString()+"')", con);
                cmd.Parameters.AddWithValue("?", _registrationid ?? "");
                cmd.ExecuteNonQuery();
                resu = true;

            }
            catch (OleDbException Ex)
            {
                this.error = Ex.Message;
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return resu;
        }

        /// <summary>
        /// Lists every refund with the student's FullName, ordered by student ID and then refund
        /// date, so each student's refunds come together in date order. Because of the inner join,
        /// only students with at least one refund appear.
        /// </summary>
        internal DataSet selectRefundDetails(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName, TRD.RefundID, TRD.RefundAmount, TRD.RefundDate FROM TBLStudentEnquiryDetails AS TSED INNER JOIN TBLRefundDetails AS TRD ON TSED.RegStudentID = TRD.RegStudentID ORDER BY TSED.RegStudentID, TRD.RefundDate", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns the same columns as selectRefundDetails for the one student bound through ?.
        /// Ordering by a student ID that is already fixed leaves the row order to the database.
        /// </summary>
        internal DataSet selectRefundDetailsForSelectedStudent(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName, TRD.RefundID, TRD.RefundAmount, TRD.RefundDate FROM TBLStudentEnquiryDetails AS TSED INNER JOIN TBLRefundDetails AS TRD ON TSED.RegStudentID = TRD.RegStudentID where  TSED.RegStudentID=? order by TSED.RegStudentID", con);
                da.SelectCommand.Parameters.AddWithValue("?", _registrationid ?? "");
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns one batch's header: course, subject, trainer name, times and dates, with
        /// _subjectid supplying the BatchID. DISTINCT collapses duplicate join rows. A batch that
        /// lacks a matching course, subject or trainer row returns no row.
        /// </summary>
        internal DataSet SelectBatchDetailsForAttaindence(out string err)
        {
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT DISTINCT TBA.BatchID, TC.CourseName, TCS.SubjectName, TTRD.FullName, TBA.BeginTime, TBA.EndTime, TBA.StartDate, TBA.EndDate FROM ((TBLBatchAllotment AS TBA INNER JOIN TBLCourse AS TC ON TBA.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TBA.SubjectID = TCS.SubjectID) INNER JOIN TBLTrainerRegistrationDetails AS TTRD ON TBA.TrainerID = TTRD.TrainerID WHERE (((TBA.BatchID)=" + _subjectid + "))", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Lists the students of batch _subjectid whose RegistrationStatus is True. Each row gives
        /// RegStudentID and a display FullName with the ID appended in parentheses.
        /// </summary>
        internal DataSet SelectBatchStudentsForAttaimdence(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName +'('+TSED.RegStudentID+ ')' as FullName  FROM (TBLBatchAllotment AS TBA INNER JOIN TBLBatchStudents AS TBS ON TBA.BatchID = TBS.BatchID) INNER JOIN TBLStudentEnquiryDetails AS TSED ON TBS.RegStudentID = TSED.RegStudentID WHERE (((TSED.RegistrationStatus)=True) AND ((TBA.BatchID)=" + _subjectid + "))", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns the saved attendance of batch _subjectid on _date, or null when no attendance
        /// exists for that date. Null is also returned on error, so callers tell the two cases
        /// apart by err. The connection is opened and the transaction begun before the try, so a
        /// failure there reaches the caller instead of err.
        /// </summary>
        internal DataSet SelectAttaindenceForPerticulerDate(out string err)
        {
            if(con.State==ConnectionState.Closed)
            con.Open();
            Trans = con.BeginTransaction(IsolationLevel.ReadCommitted);
            cmd = new OleDbCommand();
            cmd.Connection = con;
            cmd.Transaction = Trans;
            


            try
            {

                ds=new DataSet();
                if (con.State == ConnectionState.Closed)
                  con.Open();
                // Selecting the literal 'True' makes ExecuteScalar return that string when any
                // matching row exists and null otherwise; Convert.ToBoolean turns null into false
                // and "True" into true. The date is written month first with the invariant
                // culture, so the # literal reads the same under every machine locale.
                cmd.CommandText = "SELECT 'True',  TBLStudentAttaindance.AttendanceDate FROM TBLStudentAttaindance WHERE (((TBLStudentAttaindance.BatchID)=" + _subjectid + ") AND ((TBLStudentAttaindance.AttendanceDate)=#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#))";
                if (Convert.ToBoolean(cmd.ExecuteScalar()))
                {
                    cmd.CommandText = "SELECT TSED.FullName+'('+TSED.RegStudentID+')' AS FullName, TSED.RegStudentID, TSA.Status FROM TBLStudentAttaindance AS TSA INNER JOIN TBLStudentEnquiryDetails AS TSED ON TSA.RegStudentID = TSED.RegStudentID WHERE (((TSA.BatchID)=" + _subjectid + ") AND ((TSA.AttendanceDate)=#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#))";
                    da = new OleDbDataAdapter(cmd);
                    da.Fill(ds);
                    }
                else
                {
                    ds = null;
                }

                // The transaction wraps only reads here. The commit and close are explicit because
                // this method has no finally block.
                Trans.Commit();
                con.Close();
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
                Trans.Rollback();
                if (con.State == ConnectionState.Open)
                {
                    con.Close();
                }
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Saves attendance for one batch and date inside a transaction. If rows already exist for
        /// batch _subjectid on _date, they are deleted first and the rows are inserted again, so a
        /// second call for the same day replaces rather than adds. Inserted rows take their BatchID
        /// from _expmn, while the check and the delete use _subjectid. IDs in _courseids get Status
        /// false and IDs in _subjectids get Status true.
        /// </summary>
        internal bool InsertAttendance(out string err)
        {
            bool resu = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();

               Trans = con.BeginTransaction(IsolationLevel.ReadCommitted);
                cmd = new OleDbCommand();

                // Set the Connection to the new OleDbConnection.
                cmd.Connection = con;

                // Establish the transaction.
                cmd.Transaction = Trans;
                // ExecuteScalar returns True when any row matches and null when none does;
                // Convert.ToBoolean maps null to false.
                cmd.CommandText = "Select True From TBLStudentAttaindance where BatchID=" + _subjectid + " and AttendanceDate=#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                resu = Convert.ToBoolean(cmd.ExecuteScalar());



                if (resu != true)
                {
                    
                    // resu is reset here so that, from this point on, only the commit below turns
                    // it true.
                    resu = false;

                    if (_courseids != null)
                    {
                        // Each comma-separated item gives one insert, so "A,B" yields two rows. An
                        // empty string splits into one empty item and inserts one row with an
                        // empty student ID. Items are not trimmed, so a space after a comma stays
                        // in the ID.
                        string[] sourc = _courseids.Split(",".ToCharArray());
                        for (int p = 0; p < sourc.Length; p++)
                        {
                            CID = sourc[p].ToString();
                            
                            // In this branch the date is written as _date.ToShortDateString() in
                            // quotes and follows the current culture. The replace branch below
                            // uses the invariant #MM/dd/yyyy# form.
                            cmd.CommandText = "INSERT INTO TBLStudentAttaindance (BatchID,RegStudentID,AttendanceDate,Status) Values(" + _expmn + ",?,'" + _date.ToShortDateString() + "',false)";
                            // Clearing is required because the same command object is reused;
                            // without it each pass would add another ? value and the first one
                            // would keep binding.
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("?", CID);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (_subjectids != null)
                    {
                        string[] d = _subjectids.Split(",".ToCharArray());
                        for (int f = 0; f < d.Length; f++)
                        {
                            CID = d[f].ToString();
                            cmd.CommandText = "INSERT INTO TBLStudentAttaindance (BatchID,RegStudentID,AttendanceDate,Status) Values(" + _expmn + ",?,'" + _date.ToShortDateString() + "',true)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("?", CID);
                            cmd.ExecuteNonQuery();

                        }
                    }
                }
                else
                {
                    // Deleting the day's existing rows before the inserts makes the stored day
                    // match exactly the two lists passed in.
                    cmd.CommandText = "Delete from TBLStudentAttaindance where BatchID=" + _subjectid + " and AttendanceDate=#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
                    cmd.ExecuteNonQuery();

                    if (_courseids != null)
                    {
                        string[] sourc = _courseids.Split(",".ToCharArray());
                        for (int p = 0; p < sourc.Length; p++)
                        {
                            CID = sourc[p].ToString();

                            cmd.CommandText = "INSERT INTO TBLStudentAttaindance (BatchID,RegStudentID,AttendanceDate,Status) Values(" + _expmn + ",?,#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,false)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("?", CID);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    if (_subjectids != null)
                    {
                        string[] d = _subjectids.Split(",".ToCharArray());
                        for (int f = 0; f < d.Length; f++)
                        {
                            CID = d[f].ToString();
                            cmd.CommandText = "INSERT INTO TBLStudentAttaindance (BatchID,RegStudentID,AttendanceDate,Status) Values(" + _expmn + ",?,#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,true)";
                            cmd.Parameters.Clear();
                            cmd.Parameters.AddWithValue("?", CID);
                            cmd.ExecuteNonQuery();

                        }
                    }
                }
                

                // Nothing is visible to other connections until this commit. An OleDbException
                // anywhere above rolls back the delete and every insert together.
                Trans.Commit();
                resu = true;
            }
            catch (OleDbException Ex)
            {
                error = Ex.Message;
                Trans.Rollback();

                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return resu;
        }

        /// <summary>
        /// When _subjectid is above zero, returns the batches of course _courseid and subject
        /// _subjectid; otherwise returns every batch in TBLBatchAllotment. Each row carries BatchID
        /// and BatchName.
        /// </summary>
        internal DataSet SelectAllBatches(out string err)
        {
            try
            {
                ds = new DataSet();
                if (_subjectid > 0)
                {
                    da = new OleDbDataAdapter("SELECT Distinct(TBA.BatchID) as BatchID , TBA.BatchName FROM TBLBatchAllotment AS TBA WHERE (((TBA.CourseID)=?) AND ((TBA.SubjectID)=" + _subjectid + "))", con);
                    da.SelectCommand.Parameters.AddWithValue("?", _courseid ?? "");
                }
                else
                    da = new OleDbDataAdapter("SELECT Distinct(TBA.BatchID) as BatchID , TBA.BatchName FROM TBLBatchAllotment AS TBA", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns the same BatchID and BatchName rows as the filtered branch of SelectAllBatches.
        /// It always filters by _courseid and _subjectid and has no unfiltered fallback.
        /// </summary>
        internal DataSet SelectTasteName(out string err)
        {
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT Distinct(TBA.BatchID) as BatchID , TBA.BatchName FROM TBLBatchAllotment AS TBA WHERE (((TBA.CourseID)=?) AND ((TBA.SubjectID)=" + _subjectid + "))", con);
                da.SelectCommand.Parameters.AddWithValue("?", _courseid ?? "");
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Creates one test master row. TasteName comes from _address, BatchID from _subjectid,
        /// CourseID from _courseid, SubjectID from _expy and Marks from _expmn. The insert runs
        /// through Fill, which gets no rows back, and resu becomes true when no exception is
        /// raised.
        /// </summary>
        internal bool InsertTasteDetails(out string err)
        {
            ds = new DataSet();
            bool resu = false;
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("INSERT INTO TBLStudentTasteMaster(TasteName,BatchID,CourseID,SubjectID,Marks)values(?," + _subjectid + ",?," + _expy + "," + _expmn + ")", con);
                da.SelectCommand.Parameters.AddWithValue("?", _address ?? "");
                da.SelectCommand.Parameters.AddWithValue("?", _courseid ?? "");
                da.Fill(ds);
                resu = true;
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return resu;
        }

        /// <summary>
        /// Lists TasteID, TasteName and Marks for every test of batch _subjectid.
        /// </summary>
        internal DataSet SelectAllTastenameForBatch(out string err)
        {
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT TSM.TasteID, TSM.TasteName,TSM.Marks FROM TBLStudentTasteMaster AS TSM WHERE (((TSM.BatchID)=" + _subjectid + "))", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns the test whose TasteID is _subjectid, or an empty table when there is none.
        /// </summary>
        internal DataSet SelectTaste(out string err)
        {
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT TSM.TasteID, TSM.TasteName,TSM.Marks FROM TBLStudentTasteMaster AS TSM WHERE (((TSM.TasteID)=" + _subjectid + "))", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Returns every result row stored for test _subjectid, with all columns of
        /// TBLTasteResults.
        /// </summary>
        internal DataSet SelectTasteResults(out string err)
        {
             try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT * FROM TBLTasteResults AS TSM WHERE (((TSM.TasteID)=" + _subjectid + "))", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Lists every student assigned to batch _subjectid, with the ID appended in parentheses to
        /// FullName. Unlike SelectBatchStudentsForAttaimdence, it does not filter on
        /// RegistrationStatus.
        /// </summary>
        internal DataSet selectAllBatchStudets(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName+'('+TSED.RegStudentID+')' as FullName FROM TBLStudentEnquiryDetails AS TSED INNER JOIN TBLBatchStudents AS TBS ON TSED.RegStudentID = TBS.RegStudentID WHERE (((TBS.BatchID)=" + _subjectid + "));", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Lists the students registered for course _courseid, in the same ID and display-name
        /// shape as selectAllBatchStudets.
        /// </summary>
        internal DataSet selectAllCourseStudets(out string err)
        {
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName+'('+TSED.RegStudentID+')' as FullName FROM TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentRegistrationCourse AS SRC ON TSED.RegStudentID = SRC.RegStudentID WHERE (((SRC.CourseID)=?));", con);
                da.SelectCommand.Parameters.AddWithValue("?", _courseid ?? "");
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Stores marks for one test inside one transaction. _subjectids holds student IDs and
        /// marks in turn, so "A,45,B,60" gives the rows (A,45) and (B,60). The list must have an
        /// even number of items: with an odd count the mark read goes past the end of the array and
        /// throws IndexOutOfRangeException, which the OleDbException handler does not catch. A null
        /// _subjectids throws before any insert.
        /// </summary>
        internal bool InsertStudentsMarks(out string err)
        {
            bool resu = false;
          

            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Transaction = Trans;
                cmd.Connection = con;
                  
                    string[] d = _subjectids.Split(",".ToCharArray());
                    for (int f = 0; f < d.Length; f++)
                    {
                        CID = d[f].ToString();
                        // The counter moves twice per pass, once here and once in the for header,
                        // so each pass takes an ID and the mark after it.
                        f++;
                        SID = d[f].ToString();
                        // _subjectid is the TasteID. _date is written with its time, month first,
                        // inside the # delimiters.
                        cmd.CommandText = "INSERT INTO TBLTasteResults(TasteID,RegStudentID,MarksObtained,TasteDate)values(" + _subjectid + ",?,?,#" + _date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#)";
                        cmd.Parameters.Clear();
                        cmd.Parameters.AddWithValue("?", CID);
                        cmd.Parameters.AddWithValue("?", SID);
                        cmd.ExecuteNonQuery();

                    }
                
                // The single commit after the loop means an OleDbException on any pair rolls back
                // every mark inserted by this call.
                Trans.Commit();
                resu = true;
            }
            catch (OleDbException Ex)
            {
                error = Ex.Message;
                Trans.Rollback();

            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return resu;
        }

        /// <summary>
        /// Lists every test with its batch, subject and course names, and returns TasteName under
        /// the column name Test-Name. The subject join matches on both SubjectID and CourseID, so a
        /// test whose subject is not listed under its course is left out.
        /// </summary>
        internal DataSet SelectAllTastes(out string err)
        {
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT TBA.BatchName, TSTM.TasteName as [Test-Name], TSTM.Marks, TCS.SubjectName, TC.CourseName FROM ((TBLBatchAllotment AS TBA INNER JOIN TBLStudentTasteMaster AS TSTM ON TBA.BatchID = TSTM.BatchID) INNER JOIN TBLCourseSubject AS TCS ON (TSTM.SubjectID = TCS.SubjectID) AND (TSTM.CourseID = TCS.CourseID)) INNER JOIN TBLCourse AS TC ON TCS.CourseID = TC.CourseID ", con);
                da.Fill(ds);


            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Adds, edits or removes one issue item depending on _courseids. "-1" deletes ItemID
        /// _subjectid, "0" inserts a new item, and any other value, null included, updates ItemID
        /// _subjectid. ItemName comes from _address and ItemDetails from _city; the delete takes no
        /// parameters.
        /// </summary>
        internal bool InsertIssueItemsDetails(out string err)
        {
            ds = new DataSet();
            bool resu = false;
            try
            {
                ds = new DataSet();
                if (_courseids == "-1")
                    da = new OleDbDataAdapter("DELETE From  TBLIssueItemMaster where ItemID=" + _subjectid + "", con);
                else
                {
                    if (_courseids == "0")
                        da = new OleDbDataAdapter("INSERT INTO TBLIssueItemMaster(ItemName,ItemDetails)values(?,?)", con);
                    else
                        da = new OleDbDataAdapter("UPDATE TBLIssueItemMaster set ItemName=?,ItemDetails=? where ItemID=" + _subjectid + "", con);
                    da.SelectCommand.Parameters.AddWithValue("?", _address ?? "");
                    da.SelectCommand.Parameters.AddWithValue("?", _city ?? "");
                }
                da.Fill(ds);
                resu = true;
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return resu;
        }

        /// <summary>
        /// Returns every issue item with its ID, name and details, unfiltered.
        /// </summary>
        internal DataSet SelectAllIssueItemsDetails(out string err)
        {
            ds = new DataSet();
            try
            {
                ds = new DataSet();
                 da = new OleDbDataAdapter("SELECT ItemID, ItemName,ItemDetails from  TBLIssueItemMaster", con);
                da.Fill(ds);
            }
            catch (Exception ee)
            {
                error = ee.Message;
                ds = null;
            }
            err = error;
            return ds;
        }

       
    }
}
