/*
 * Runs the follow-up, remarks, firm, item-issue, batch, installment and expense reads and writes
 * of this class against an Access database through OleDb. Each method takes its inputs from
 * instance fields the caller sets beforehand, such as _address, _subjectid, _courseid and _date.
 * Each method also reuses the shared con, da, ds, cmd and Trans fields. Results come back as a
 * DataSet or a bool, and the shared error field is copied into the out err parameter. The ?
 * placeholders are bound by position, so the order of the AddTextParameter calls must match the
 * order of the ? marks. Writes that take several steps run in one transaction on con.
 */
namespace CIMS
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Globalization;

    internal partial class ClassCommand
    {
        /// <summary>
        /// Builds one enquiry search from a mode code in _address and returns its rows in a single
        /// unnamed table. Name modes match _fname as a prefix, "SC" modes filter by _subjectid and
        /// _courseid, and date modes take the range _date to _dateofjion. The leading letter
        /// selects all enquiries (A), RegistrationStatus True (E, R) or False (EDate, EFN and the
        /// fallback).
        /// </summary>
        internal DataSet selectStudentForFollowUp(out string err)
        {
            ds = new DataSet();
            try
            {
                // Codes are compared exactly and case-sensitively. The ADate, EDate and RDate
                // branches bind no parameters and put both dates inline as inclusive Between
                // bounds. The EDate result has no EnquiryID column, so callers reading that column
                // must handle its absence.
                if (_address == "AFN")
                {
                    // The "%" appended to _fname turns Like into a prefix match. For example,
                    // _fname "Ra" becomes "Ra%", which matches "Raj" and "Ravi". An empty _fname
                    // becomes "%" and matches every row.
                    da = new OleDbDataAdapter("SELECT EnquiryID, RegStudentID,FirstName as FullName,PersonalMobileNo,PhoneNo,EmailID from  TBLStudentEnquiryDetails where FirstName Like ? order by EnquiryID", con);
                    AddTextParameter(da.SelectCommand, _fname + "%");
                }

                else if (_address == "ASC")
                {
                    // The joins keep only enquiries that have a subject row for the chosen course
                    // and subject. An enquiry with several matching subject rows can therefore
                    // appear more than once. The single ? takes _courseid.
                    da = new OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.EmailID FROM (((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLStudentEnquirySubject AS TSES ON (TSEC.CourseID = TSES.CourseID) AND (TSEC.EnquiryID = TSES.EnquiryID)) INNER JOIN TBLCourseSubject AS TCS ON (TSES.CourseID = TCS.CourseID) AND (TSES.SubjectID = TCS.SubjectID)) INNER JOIN TBLCourse AS TC ON TCS.CourseID = TC.CourseID WHERE (((TCS.SubjectID)=" + _subjectid + ") AND ((TCS.CourseID)=?))ORDER BY TSED.EnquiryID", con);
                    AddTextParameter(da.SelectCommand, _courseid);
                }

                else if (_address == "ADate")
                    da = new OleDbDataAdapter("SELECT EnquiryID, RegStudentID,FirstName as FullName,PersonalMobileNo,PhoneNo,EmailID from  TBLStudentEnquiryDetails WHERE EnquiryDate Between #" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# And #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# ORDER BY EnquiryID", con);

                else if (_address == "ESC")
                {
                    // Same join as the ASC branch, with the additional condition
                    // RegistrationStatus=True.
                    da = new OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.EmailID FROM (((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLStudentEnquirySubject AS TSES ON (TSEC.CourseID = TSES.CourseID) AND (TSEC.EnquiryID = TSES.EnquiryID)) INNER JOIN TBLCourseSubject AS TCS ON (TSES.CourseID = TCS.CourseID) AND (TSES.SubjectID = TCS.SubjectID)) INNER JOIN TBLCourse AS TC ON TCS.CourseID = TC.CourseID WHERE (((TSED.RegistrationStatus)=True) and ((TCS.SubjectID)=" + _subjectid + ") AND ((TCS.CourseID)=?))ORDER BY TSED.EnquiryID", con);
                    AddTextParameter(da.SelectCommand, _courseid);
                }

                else if (_address == "EDate")
                    da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.EmailID FROM TBLStudentEnquiryDetails AS TSED WHERE (((TSED.RegistrationStatus)=False) AND ([TSED].[EnquiryDate] Between #" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# And #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#));", con);

                else if (_address == "RFN")
                {
                    // Prefix search on FirstName limited to registered enquiries; FirstName is
                    // returned under the alias FullName, as in the other name modes.
                    da = new OleDbDataAdapter("SELECT EnquiryID,RegStudentID,FirstName as FullName,PersonalMobileNo,PhoneNo,EmailID from  TBLStudentEnquiryDetails WHERE RegistrationStatus=True and  FirstName Like ? order by EnquiryID", con);
                    AddTextParameter(da.SelectCommand, _fname + "%");
                }

                else if (_address == "RSC")
                {
                    da = new OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.EmailID FROM (((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLStudentEnquirySubject AS TSES ON (TSEC.CourseID = TSES.CourseID) AND (TSEC.EnquiryID = TSES.EnquiryID)) INNER JOIN TBLCourseSubject AS TCS ON (TSES.CourseID = TCS.CourseID) AND (TSES.SubjectID = TCS.SubjectID)) INNER JOIN TBLCourse AS TC ON TCS.CourseID = TC.CourseID WHERE (((TSED.RegistrationStatus)=True) and ((TCS.SubjectID)=" + _subjectid + ") AND ((TCS.CourseID)=?))ORDER BY TSED.EnquiryID", con);
                    AddTextParameter(da.SelectCommand, _courseid);
                }

                else if (_address == "RDate")
                    da = new OleDbDataAdapter("SELECT TSED.EnquiryID,TSED.RegStudentID, TSED.FullName, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.EmailID FROM TBLStudentEnquiryDetails AS TSED WHERE (((TSED.RegistrationStatus)=True) AND ([TSED].[EnquiryDate] Between #" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# And #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#));", con);

                else if (_address == "EFN" && _TrainerID ==0)
                {
                    // The EFN code reaches this branch only when _TrainerID is 0. With a non-zero
                    // _TrainerID it falls through to the final branch, which adds a trainer
                    // filter.
                    da = new OleDbDataAdapter("SELECT EnquiryID,RegStudentID,FirstName as FullName,PersonalMobileNo,PhoneNo,EmailID from  TBLStudentEnquiryDetails WHERE RegistrationStatus=False and  FirstName Like ? order by EnquiryID", con);
                    AddTextParameter(da.SelectCommand, _fname + "%");
                }

                else
                {
                    // Any _address not matched above lands here, including EFN with a non-zero
                    // _TrainerID. It returns unregistered enquiries for that trainer whose
                    // FirstName starts with _fname.
                    da = new OleDbDataAdapter("SELECT EnquiryID,RegStudentID,FirstName as FullName,PersonalMobileNo,PhoneNo,EmailID from  TBLStudentEnquiryDetails WHERE RegistrationStatus=False and  FirstName Like ? and TrainerID=" + _TrainerID + " order by EnquiryID ", con);
                    AddTextParameter(da.SelectCommand, _fname + "%");
                }

                    // Fill opens con when it is closed and closes it again afterwards, which is
                    // why this method has no finally block.
                    da.Fill(ds);
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
                // Unlike the other readers here, a failure returns null rather than an empty or
                // partly filled DataSet.
                ds = null;
            }
            // err gets whatever the shared error field holds. This method assigns that field only
            // when an exception occurs.
            err = error;
            return ds;
        }

        /// <summary>
        /// Fills two named tables for one enquiry: "all" holds its follow-up history joined to the
        /// remark text, and "cb" holds the full remark list for a picker.
        /// </summary>
        internal DataSet SelectAllRemarksForStudents(out string err)
        {
            try
            {
                ds = new DataSet();
                // _subjectid is used here as the EnquiryID. The inner joins drop any follow-up
                // whose RemarkID has no row in TBLFollowUpRemarks.
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID,TSED.FullName, TSR.FollowUpDate, TSR.Comments, TSR.Intrested, TFR.Remarks, TFR.Status FROM (TBLStudentsRemarks AS TSR INNER JOIN TBLFollowUpRemarks AS TFR ON TSR.RemarkID = TFR.RemarkID) INNER JOIN TBLStudentEnquiryDetails AS TSED ON TSR.EnquiryID = TSED.EnquiryID WHERE TSED.EnquiryID=" + _subjectid + "", con);
                da.Fill(ds, "all");
                // The second adapter replaces the first in da. Both tables land in the same ds
                // because Fill is given a different table name each time.
                da = new OleDbDataAdapter("SELECT TRD.RemarkID, TRD.Remarks FROM TBLFollowUpRemarks AS TRD", con);
                da.Fill(ds, "cb");
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Returns the same remark list as the "cb" table above, but in the default unnamed table.
        /// </summary>
        internal DataSet SelectRemarks(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TRD.RemarkID, TRD.Remarks FROM TBLFollowUpRemarks AS TRD", con);
                da.Fill(ds);
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Adds one remark definition, taking Remarks from _address and Status from _city in that
        /// positional order. Returns true only if no exception occurs.
        /// </summary>
        internal bool insertRemarks(out string err)
        {
            bool flag = false;
            try
            {
                ds = new DataSet();
                // Fill runs the INSERT as the adapter's select command. The statement returns no
                // rows, so ds stays empty; only the side effect matters.
                da = new OleDbDataAdapter("iNSERT INTO TBLFollowUpRemarks(Remarks,Status) values(?,?)", con);
                AddTextParameter(da.SelectCommand, _address);
                AddTextParameter(da.SelectCommand, _city);
                da.Fill(ds);
                flag = true;
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return flag;
        }
        /// <summary>
        /// Records one follow-up. EnquiryID comes from _expmn, RemarkID from _subjectid and the
        /// date from _date, while the two ? marks take Intrested from _fname and then Comments from
        /// _address.
        /// </summary>
        internal bool InsertStudentsRemarks(out string err)
        {
            bool flag = false;
            try
            {
                ds = new DataSet();
                // The follow-up date becomes an Access #date# literal, written month first as
                // Access reads it.
                da = new OleDbDataAdapter("iNSERT INTO TBLStudentsRemarks(EnquiryID,RemarkID,FollowUpDate,Intrested,Comments) values(" + _expmn + "," + _subjectid + ",#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,?,?)", con);
                AddTextParameter(da.SelectCommand, _fname);
                AddTextParameter(da.SelectCommand, _address);
                da.Fill(ds);
                flag = true;
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return flag;
        }
        /// <summary>
        /// Lists registered students together with their payment totals. Only students that have
        /// payment, installment header and installment detail rows appear, because all of the joins
        /// are inner joins.
        /// </summary>
        internal DataSet SelectAllStudentsInfo(out string err)
        {
            try
            {
                ds = new DataSet();
                // Paid sums PaidAmount over every installment detail row of the student's
                // installment. For example, detail rows of 500, 500 and 0 give Paid 1000 next to
                // TottalAmount.
                da = new OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.EmailID,Sum(TID.PaidAmount) AS Paid,  TPD.TottalAmount, TIH.PaymentFor FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLPaymentDetails AS TPD ON TSED.RegStudentID = TPD.RegStudentID) INNER JOIN TBLInstallmentHeader AS TIH ON (TPD.RegStudentID = TIH.RegStudentID) AND (TPD.InstalmentID = TIH.InstalmentID)) INNER JOIN TBLInstallmentDetails AS TID ON TIH.InstalmentID = TID.InstalmentID GROUP BY TSED.EnquiryID, TSED.FullName, TPD.TottalAmount, TIH.PaymentFor, TSED.RegStudentID, TSED.FullName, TSED.Address, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.EmailID", con);
                da.Fill(ds);
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Deletes the enquiry whose EnquiryID is _subjectid, inside a transaction. It returns
        /// false and rolls back if the delete throws.
        /// </summary>
        internal bool DeleteStudentInfo(out string err)
        {
            bool flag = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                // The transaction is bound to cmd before execution; OleDb requires a command on a
                // connection with a pending transaction to carry that transaction.
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                cmd.CommandText = "DELETE From  TBLStudentEnquiryDetails where EnquiryID=" + _subjectid + "";
                cmd.ExecuteNonQuery();
                Trans.Commit();
                flag = true;
            }
            catch (Exception exception)
            {
                Trans.Rollback();
                flag = false;
                this.error = exception.Message;
            }
            finally
            {
                if (con.State == ConnectionState.Open)
                    con.Close();
            }
            err = error;
            return flag;
        }
        /// <summary>
        /// Overwrites the company row whose ID is _subjectid, including the logo bytes. Nothing is
        /// written if the statement throws.
        /// </summary>
        internal bool UpdateFirmDetails(out string err)
        {
            bool flag = false;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.CommandText = "UPDATE TBLCompanyDetails set CompanyName=?,RegistrationNo=?,Address=?,MbNo1=?,MbNo2=?,PhNo1=?,PhNo2=?,City=?,State=?,MailId=?,WebSite=?,logo=? where ID=" + _subjectid + "";
                // These bind in order to CompanyName, RegistrationNo, Address, MbNo1, MbNo2,
                // PhNo1, PhNo2, City, State, MailId and WebSite. Reordering these calls would
                // shift the values into the wrong columns.
                AddTextParameter(cmd, _fname);
                AddTextParameter(cmd, _lname);
                AddTextParameter(cmd, _address);
                AddTextParameter(cmd, _mname);
                AddTextParameter(cmd, _mbno);
                AddTextParameter(cmd, _mothermbno);
                AddTextParameter(cmd, _fathermbno);
                AddTextParameter(cmd, _city);
                AddTextParameter(cmd, _state);
                AddTextParameter(cmd, _areaofexp);
                AddTextParameter(cmd, _classyear);
                // The logo is the twelfth positional value. The name "@logo" is ignored by OleDb,
                // which binds by position only.
                cmd.Parameters.AddWithValue("@logo", Bytearray);
                cmd.ExecuteNonQuery();
                flag = true;
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return flag;
        }
        /// <summary>
        /// Reads every row of TBLCompanyDetails, including the Logo bytes, into one unnamed table.
        /// </summary>
        internal DataSet SelectCompanyDetails(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT ID,CompanyName,RegistrationNo,Address,MbNo1,MbNo2,PhNo1,Phno2,City,State,MailID, WebSite,Logo from TBLCompanyDetails", con);
                da.Fill(ds);
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Fills three tables for the item-issue screen: "cbstd" (registered students), "cbitem"
        /// (items) and "grd" (existing issues).
        /// </summary>
        internal DataSet SelectAllRegisteredStudents(out string err)
        {
            try
            {
                ds = new DataSet();
                // The display value combines name and ID. For example, FullName "A B" and
                // RegStudentID "R12" give "A B(R12)". In Access, + yields Null if either side is
                // Null.
                da = new OleDbDataAdapter("SELECT RegStudentID, FullName+'('+RegStudentID+')'  as FullName  from  TBLStudentEnquiryDetails where RegistrationStatus=true ", con);
                da.Fill(ds, "cbstd");
                da = new OleDbDataAdapter("SELECT ItemID, ItemName  from  TBLIssueItemMaster", con);
                da.Fill(ds, "cbitem");
                // Only issues whose student and item both still exist appear, because both joins
                // are inner joins.
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName, TSID.IssueDate, TSID.Remarks, TIIM.ItemID, TIIM.ItemName FROM (TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentIssueDetails AS TSID ON TSED.RegStudentID = TSID.RegStudentID) INNER JOIN TBLIssueItemMaster AS TIIM ON TSID.ItemID = TIIM.ItemID", con);
                da.Fill(ds, "grd");
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Saves, updates or deletes one issued-item row, chosen by _city: "Save", "Update", or any
        /// other value for delete. _registrationid identifies the student in every mode.
        /// </summary>
        internal bool InsertStudentsIssueDetails(out string err)
        {
            bool flag = false;
            try
            {
                ds = new DataSet();
                // In Save mode, _subjectid is the item and _address the remarks. The ? marks take
                // the student first and the remarks second.
                if (_city == "Save")
                {
                    da = new OleDbDataAdapter("Insert into TBLStudentIssueDetails (RegStudentID,ItemID,IssueDate,Remarks) values(?," + _subjectid + ",#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,?) ", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                    AddTextParameter(da.SelectCommand, _address);
                }
                else if (_city == "Update")
                {
                    // _subjectid is the new ItemID and _expmn the ItemID being replaced. Remarks
                    // is bound before RegStudentID to follow the ? order.
                    da = new OleDbDataAdapter("UPDATE TBLStudentIssueDetails set ItemID=" + _subjectid + ",IssueDate=#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,Remarks=? where RegStudentID=? and ItemID=" + _expmn + "", con);
                    AddTextParameter(da.SelectCommand, _address);
                    AddTextParameter(da.SelectCommand, _registrationid);
                }
                else
                {
                    // The delete matches issue date, student and item (_expmn) together. A row is
                    // removed only if its stored IssueDate equals the _date day literal.
                    da = new OleDbDataAdapter("DELETE from  TBLStudentIssueDetails  where IssueDate=#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# and RegStudentID=? and ItemID=" + _expmn + "", con);
                    AddTextParameter(da.SelectCommand, _registrationid);
                }
                da.Fill(ds);
                flag = true;
            }
            catch (Exception exception)
            {
                error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return flag;
        }
        /// <summary>
        /// Updates a batch and rewrites its membership in one transaction. _batchid, _trainerID
        /// (current trainer) and _expmn (new trainer) identify the batch and its trainer.
        /// _courseids, _expy, _subjectfee (name), _city and _address (begin and end times) describe
        /// it. _oldstudent and _newstudent hold comma-separated student IDs.
        /// </summary>
        internal bool UpdateBatch(out string err)
        {
            bool flag = false;
            int checkCount=0;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                cmd.Connection = con;
                // Looks for an identical allotment, or another batch already using the chosen name.
                // ExecuteScalar returns the first TrainerID, or null when nothing matches.
                // Convert.ToInt32 turns null into 0.
                cmd.CommandText = "SELECT TrainerID FROM TBLBatchAllotment where (TrainerID=" + _expmn + " and CourseID=? and SubjectID=" + _expy + " and BatchName=? and BeginTime=? and EndTime=?) OR (BatchName=? and BatchID<>" + _batchid + ")";
                // The five ? marks take course, name, begin time, end time and then the name again
                // for the second OR clause.
                AddTextParameter(cmd, _courseids);
                AddTextParameter(cmd, _subjectfee);
                AddTextParameter(cmd, _city);
                AddTextParameter(cmd, _address);
                AddTextParameter(cmd, _subjectfee);
                checkCount = Convert.ToInt32(cmd.ExecuteScalar());
                // checkCount holds the matching TrainerID, not a count. A non-zero value skips the
                // header update, but the student changes below still run and commit.
                if (checkCount == 0)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = "UPDATE TBLBatchAllotment set TrainerID=" + _expmn + " , CourseID=?,SubjectID=" + _expy + " , BatchName=? , BeginTime=?, EndTime=? where TrainerID=" + _trainerID + " and BatchID=" + _batchid + "";
                    AddTextParameter(cmd, _courseids);
                    AddTextParameter(cmd, _subjectfee);
                    AddTextParameter(cmd, _city);
                    AddTextParameter(cmd, _address);
                    cmd.ExecuteNonQuery();                    
                }
                // Each student in _oldstudent is marked as having no batch for _courseid and
                // _subjectid and removed from this batch.
                if (_oldstudent != null)
                {
                    // Entries are upper-cased before binding. For example, "r12,r13" processes
                    // "R12" and "R13". A trailing comma produces an empty entry that is still
                    // processed.
                    string[] strarr = _oldstudent.Split(",".ToCharArray());
                    for(int i= 0;i<strarr.Length;i++)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = "UPDATE  TBLStudentRegistrationSubject set BatchAlloted=false where RegStudentID=? and CourseID=? And SubjectID=" + _subjectid + "";
                        AddTextParameter(cmd, strarr[i].ToUpper());
                        AddTextParameter(cmd, _courseid);
                    cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                    cmd.CommandText = "Delete From TBLBatchStudents WHERE RegStudentID=? and BatchID=" + _batchid + "";
                        AddTextParameter(cmd, strarr[i].ToUpper());
                    cmd.ExecuteNonQuery();
                    }
                }
                // Clearing every membership row of the batch means that after the next loop, the
                // membership is exactly the _newstudent list.
                cmd.Parameters.Clear();
                cmd.CommandText = "Delete from TBLBatchStudents where BatchID=" + _batchid + "";
                cmd.ExecuteNonQuery();
                // Each new student is flagged BatchAlloted=true for the course and subject and
                // then inserted into TBLBatchStudents under _batchid.
                if (_newstudent != null)
                {
                    string[] strarr = _newstudent.Split(",".ToCharArray());
                    for (int i = 0; i < strarr.Length; i++)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = "UPDATE  TBLStudentRegistrationSubject set BatchAlloted=true where RegStudentID=? and CourseID=? And SubjectID=" + _subjectid + "";
                        AddTextParameter(cmd, strarr[i].ToUpper());
                        AddTextParameter(cmd, _courseid);
                        cmd.ExecuteNonQuery();
                        cmd.Parameters.Clear();
                        cmd.CommandText = "Insert into TBLBatchStudents (RegStudentID,BatchID) Values(?," + _batchid + ")";
                        AddTextParameter(cmd, strarr[i].ToUpper());
                        cmd.ExecuteNonQuery();
                    }
                }
                Trans.Commit();
                flag = true;
            }
            catch (Exception exception)
            {
                Trans.Rollback();
                error = exception.Message;
            }
            finally
            {
                con.Close();
            }
                // When error is null, err carries checkCount as text. For example, "0" means the
                // header was updated, and a TrainerID such as "7" means a clash blocked it.
                // Otherwise err carries the exception message.
                if (error == null)
                {
                    err = checkCount.ToString();
                    return flag;
                }
                else
                {
                    err = error;
                    return flag;
                }
            
        }
        /// <summary>
        /// Fills "batchstd" with students of course _courseids and subject _expy who have no batch
        /// yet. It fills "notbatchstd" with students in batch _batchid whose BatchAlloted is true
        /// for that course and subject.
        /// </summary>
        internal DataSet SelectExistingBatchToUpdate(out string err)
        {
            try
            {
                ds = new DataSet();
                // A student with several unallotted registration rows for the same course and
                // subject appears once per row, because of the inner join.
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName FROM TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TSED.RegStudentID = TSRS.RegStudentID WHERE (((TSRS.BatchAlloted)=False) AND ((TSRS.CourseID)=?) AND ((TSRS.SubjectID)=" + _expy + "))", con);
                AddTextParameter(da.SelectCommand, _courseids);
                da.Fill(ds, "batchstd");
                // The join on TBLBatchStudents uses RegStudentID only, and the BatchID filter
                // limits the result to this batch.
                da = new OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName FROM (TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TSED.RegStudentID = TSRS.RegStudentID) INNER JOIN TBLBatchStudents AS TBS ON TSRS.RegStudentID = TBS.RegStudentID WHERE (((TSRS.BatchAlloted)=True) AND ((TBS.BatchID)=" + _batchid + ") AND ((TSRS.CourseID)=?) AND ((TSRS.SubjectID)=" + _expy + "))", con);
                AddTextParameter(da.SelectCommand, _courseids);
                da.Fill(ds, "notbatchstd");
            }
            catch (Exception exception)
            {
                error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Removes the batch row, then clears BatchAlloted for this batch's members in its course
        /// and subject, then removes the membership rows. All of this runs in one transaction.
        /// </summary>
        internal bool DeleteBatchDetails(out string err)
        {
            // checkTrainer is never changed, so a successful call reports err as "0".
            int checkTrainer = 0;
            try
            {
                if (con.State == ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                cmd.Connection = con;
                cmd.CommandText = "DELETE FROM TBLBatchAllotment where TrainerID=" + _expmn + " and BatchID=" + _batchid + "";
                cmd.ExecuteNonQuery();
                // This update must run before the membership delete, because its subquery reads
                // TBLBatchStudents to find the batch's students. The batch-row delete above uses
                // TrainerID=_expmn as well, so a trainer mismatch leaves that row in place while
                // students are still cleared.
                cmd.CommandText = "UPDATE  TBLStudentRegistrationSubject set BatchAlloted=false where  CourseID=? And SubjectID=" + _expy + " And RegStudentID In (SELECT RegStudentID From TBLBatchStudents WHERE BatchID=" + _batchid + ")";
                AddTextParameter(cmd, _courseids);
                cmd.ExecuteNonQuery();
                // Cleared because the next statement has no ? marks and must not carry the course
                // parameter.
                cmd.Parameters.Clear();
                cmd.CommandText = "DELETE From TBLBatchStudents WHERE BatchID=" + _batchid + "";
                cmd.ExecuteNonQuery();
                Trans.Commit();
            }
            catch (Exception exception)
            {
                Trans.Rollback();
                error = exception.Message;
            }
            finally
            {                
                con.Close();
            }
            if (error == null)
            {
                err = checkTrainer.ToString();
                return true;
            }
            else
            {
                err = error;
                return false;
            }
        }
        /// <summary>
        /// Returns each subject of course _courseid with its fees and duration, one row per
        /// course-subject pair.
        /// </summary>
        internal DataSet SelectSeletedCourseSubjects(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TC.CourseID, TC.CourseName, TSM.SubjectID, TSM.SubjectName, TSM.SubjectFees, TSM.Duration FROM TBLCourse AS TC INNER JOIN TBLCourseSubject AS TSM ON TC.CourseID = TSM.CourseID where  TC.CourseID=?", con);
                AddTextParameter(da.SelectCommand, _courseid);
                da.Fill(ds);
            }
            catch (Exception exception)
            {
                error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Replaces the unpaid tail of installment plan _expmn with the rows in Arra, inside one
        /// transaction. Arra is read as rows of five columns, and only the first three are used:
        /// number, amount and date. It returns true only after a commit.
        /// </summary>
        internal bool UpdateStudentsInstallment(out string err, string[,] Arra)
        {
            bool flag = false;
            try
            {            
                int i;
                int j;
                int firstUnpaidNo;
                if (con.State == ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                cmd.Connection = con;
                // Finds the lowest installment number with PaidAmount 0. Min returns DBNull when
                // no such row exists.
                cmd.CommandText = "Select Min(InstallmentNo) from TBLInstallmentDetails where InstalmentID=" + _expmn + " and PaidAmount=0";
                // When every installment is paid, or the plan has no rows, nothing is changed. The
                // method then returns false without committing, and the transaction ends when con
                // is closed.
                if (!cmd.ExecuteScalar().Equals(DBNull.Value))
                {
                firstUnpaidNo = Convert.ToInt32(cmd.ExecuteScalar());
                // Everything from the first unpaid number onward is removed, whatever its
                // PaidAmount. For example, if installments 1 and 2 are paid and 3 is the first
                // unpaid one, rows 3 and above are deleted before the new rows are inserted.
                cmd.CommandText = "Delete from TBLInstallmentDetails where InstalmentID=" + _expmn + " and InstallmentNo>=" + firstUnpaidNo + "";
                cmd.ExecuteNonQuery();
                i = 0;
                j = 0;
                // Arra.Length counts every element of the 2-D array, so j steps by 5 once per row.
                // For example, a [3,5] array has Length 15, and j takes the values 0, 5 and 10,
                // inserting rows 0 to 2.
                while (j <= Arra.Length - (5))
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = "INSERT INTO TBLInstallmentDetails (InstalmentID,InstallmentNo,InstallmentAmt,InstallmentDate) Values(" + _expmn + ",?,?,?)";
                    // The three ? marks take InstallmentNo, InstallmentAmt and InstallmentDate
                    // from columns 0, 1 and 2 of row i, bound as text.
                    AddTextParameter(cmd, Arra[i, 0]);
                    AddTextParameter(cmd, Arra[i, 1]);
                    AddTextParameter(cmd, Arra[i, 2]);
                    cmd.ExecuteNonQuery();
                    i = i + 1;
                    j = j + 5;
                }
                Trans.Commit();
                flag = true;
                }
            }
            catch (Exception exception)
            {
                Trans.Rollback();
                error = exception.Message;
                flag = false;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return flag;
        }
        /// <summary>
        /// Saves, updates or deletes one expense row, chosen by _address: "Save", "Update" or
        /// "Delete". _batchid is the ExpenseTypeID when saving, but it is the row ID when updating
        /// or deleting. _instalamt is written inline as the amount.
        /// </summary>
        internal bool InsertExpenseDeatilswithAount(out string err)
        {
            bool flag = false;
            try
            {
                ds = new DataSet();
                // _date goes into the #...# literal month first and with its time, so the stored
                // value includes the time.
                if (_address == "Save")
                    da = new OleDbDataAdapter("INSERT INTO TBLExpenseDetails(ExpenseTypeID,Amount,DateOfEntry) values(" + _batchid + "," + _instalamt + ",#" + _date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#)", con);

                else if (_address == "Update")
                    da = new OleDbDataAdapter("Update TBLExpenseDetails set Amount=" + _instalamt + ",DateOfEntry=#" + _date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# where  ID=" + _batchid + "", con);

                else if (_address == "Delete")
                    da = new OleDbDataAdapter("DELETE From  TBLExpenseDetails  where  ID=" + _batchid + "", con);

                // Fill executes the chosen write statement; it returns no rows, so only the change
                // to TBLExpenseDetails matters. The method returns true if no exception occurs.
                da.Fill(ds);
                flag = true;
            }
            catch (Exception exception)
            {
                this.error = exception.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return flag;
        }
    }
}
