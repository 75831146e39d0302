/*
 * Reads report data and settings from an OLE DB database, and writes instalment rows, SMS
 * templates, SMS settings and mail settings. Every method works through the connection con and the
 * command, adapter, DataSet and error fields that the whole class shares. Most inputs are not
 * parameters but fields that callers must set first, such as _registrationid, _date, _dateofjion,
 * _fromdate and _todate. Reads fill a new DataSet through an OleDbDataAdapter and writes run a
 * command; each method then closes con in finally, so the next call starts from a closed
 * connection. Failures come back as an err out parameter, a false result or a rethrown exception,
 * depending on the method, and sendmail relies on the single settings row that selectmailsettings
 * reads.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Net;
namespace CIMS
{
    partial class ClassCommand
    {
        /// <summary>
        /// Counts calls to InsertInstallmentDetailsDirect within one transaction. Being static, it
        /// is shared by every ClassCommand instance; it starts at 1 and goes back to 1 after a
        /// commit or a rollback.
        /// </summary>
        static int count=1;
        static int indicater = 0;
        static string identifer = null;
        
        /// <summary>
        /// Returns one row per expense entry, joined to its expense type. Entries whose
        /// ExpenseTypeID has no master row are dropped by the inner join.
        /// </summary>
        internal DataSet SelectExpenseDetailsWithAmount(out string err)
        {
            // Clearing the shared error field first makes err null after a successful fill. Most
            // other methods here do not clear it, so on success their err carries whatever message
            // the field already held.
            error = null;
            try
            {
                ds= new DataSet();
                // Fill opens con if it is closed and then returns it to that state, so no explicit
                // Open is needed; the finally still closes con in case it was left open.
                da = new OleDbDataAdapter("SELECT TEM.ExpenseID, TEM.ExpenseType, TED.ID, TED.Amount, TED.DateOfEntry FROM TBLExpenseDetails AS TED INNER JOIN TBLExpenseMaster AS TEM ON TED.ExpenseTypeID = TEM.ExpenseID", con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            // When the fill fails, ds is the DataSet created above rather than null, so callers
            // should check err before indexing Tables[0].
            err=error;
            return ds;
        }
        /// <summary>
        /// Lists the items issued to the student in _registrationid, one row per issue record, so
        /// an item issued twice appears twice.
        /// </summary>
        internal DataSet SelectissuedItemsForStudents(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TIIM.ItemID, TIIM.ItemName FROM TBLStudentIssueDetails AS TSID INNER JOIN TBLIssueItemMaster AS TIIM ON TSID.ItemID = TIIM.ItemID WHERE (((TSID.RegStudentID)=?))", con);
                // OLE DB binds ? markers by position, not by name, so the parameter name is only a
                // label. A null _registrationid is sent as an empty string.
                da.SelectCommand.Parameters.AddWithValue("@RegStudentID", _registrationid ?? string.Empty);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        internal DataSet SelectAllAvailableForms(out string err)
        {
            try
            {
                ds = new DataSet();
                // Returns every form ID and name with no filter.
                da = new OleDbDataAdapter("SELECT FormID,FormName From TBLProjectForms", con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Returns every login row, including UserPassword exactly as it is stored in TBLLogin.
        /// </summary>
        internal DataSet RetreivedTheCreatedUsers(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT UserID,UserName,UserPassword From TBLLogin", con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Retreive all the subjects registered with the course, used for the student done reporting - subjectwise & coursewise
        /// </summary>
        internal DataSet SelectCoursedetailsForReporting(out string err)
        {
            try
            {
                // A fresh DataSet, so Tables[0] below is the PaymentFor table.
                ds = new DataSet();
                // Reads how the student's fee is paid. Only the first row's PaymentFor value is
                // checked below.
                da = new OleDbDataAdapter("Select  PaymentFor from   TBLInstallmentHeader where RegStudentID=?",con);
                da.SelectCommand.Parameters.AddWithValue("@RegStudentID", _registrationid ?? string.Empty);
                da.Fill(ds, "PaymentFor");
                // This throws when the student has no instalment header row, because Rows[0] does
                // not exist. The exception message then goes to err, and ds holds the empty
                // PaymentFor table.
                if (ds.Tables[0].Rows[0][0].ToString() == "Single")
                {
                    // For a Single payment the first DataSet is replaced, so the caller gets only
                    // the "Subjects" table of subjects the student registered for.
                    ds = new DataSet();
                    da = new OleDbDataAdapter("SELECT TCS.SubjectID, TCS.SubjectName FROM TBLCourseSubject AS TCS INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TCS.SubjectID = TSRS.SubjectID WHERE (((TSRS.RegStudentID)=?))", con);
                    da.SelectCommand.Parameters.AddWithValue("@RegStudentID", _registrationid ?? string.Empty);
                    da.Fill(ds, "Subjects");
                }
                else
                {
                    // Any other PaymentFor value returns null without setting error, so callers
                    // must read null as "no subject-wise report", not as a failure.
                    ds = null;
                }
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally 
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// used in dashboard: Retreieve the photo of the students who are peresent in dashboard
        /// </summary>
        /// <param name="err">returns the error message</param>
        /// <returns>return the images of the students in the format of memory stream</returns>
        internal MemoryStream RetreiveImage(out string err)
        {
            try
            {

                // The command runs directly rather than through an adapter, so con must be opened
                // here. If con is already open, Open throws and the message goes to err.
                con.Open();
                ds = new DataSet();
                // A positive _trainerID is used as an enquiry ID and concatenated into the SQL as
                // a number; for example, 12 gives "where EnquiryID=12". Otherwise the student is
                // looked up by _registrationid.
                if (_trainerID > 0)
                    cmd = new OleDbCommand("Select  Photograph From TBLStudentEnquiryDetails where EnquiryID=" + _trainerID + "", con);
                else
                {
                    cmd = new OleDbCommand("Select  Photograph From TBLStudentEnquiryDetails where RegStudentID=?", con);
                    cmd.Parameters.AddWithValue("@RegStudentID", _registrationid ?? string.Empty);
                }

                // ExecuteScalar returns null when no row matches, and DBNull for a student
                // without a photo; both leave image null.
                image = cmd.ExecuteScalar() as byte[];
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            finally
            {
                con.Close();
            }
            err = error;          
            // No row, or a student without a photo, gives null.
            return image == null ? null : new MemoryStream(image); 
        }

        /// <summary>
        /// Returns three one-row tables, Payment, Refund and Expense, each holding one sum for the
        /// period from _date to _dateofjion. A period with no matching rows gives DBNull for that
        /// sum, so callers must handle DBNull before subtracting. On failure ds is null.
        /// </summary>
        internal DataSet SelectProfiteAndLoss(out string err)
        {
            try
            {
                ds = new DataSet();
                 // The payment and refund ranges use _date and _dateofjion with their time, while
                 // the expense range below uses only the date part. Both ends of each BETWEEN are
                 // inclusive.
                 da = new OleDbDataAdapter("SELECT sum(TBLInstallmentDetails.PaidAmount) AS PaidAmount FROM TBLInstallmentDetails where TBLInstallmentDetails.PaidDate between #" + _date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# and #" + _dateofjion.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#", con);
                 
                da.Fill(ds, "Payment");
                da = new OleDbDataAdapter("SELECT Sum(TBLRefundDetails.RefundAmount) AS RefundAmount FROM TBLRefundDetails where TBLRefundDetails.RefundDate between #" + _date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "# and #" + _dateofjion.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#", con);
                da.Fill(ds, "Refund");
                da = new OleDbDataAdapter("SELECT Sum(TBLExpenseDetails.Amount) AS  Amount1 FROM TBLExpenseDetails where TBLExpenseDetails.DateOfEntry between #" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# and #" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#", con);
                da.Fill(ds, "Expense");
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            finally
            {
                con.Close();
            }
            err=error;
           return ds;
        }
        /// <summary>
        /// Returns the EnquiryID for a registration ID, or 0. No match makes ExecuteScalar return
        /// null, which Convert.ToInt32 turns into 0; a DBNull or non-numeric value throws inside
        /// the try and also leaves 0.
        /// </summary>
        internal int getenquiryid(string registartionid)
        {
            int i = 0;
            string q = "Select EnquiryID from TBLStudentEnquiryDetails where RegStudentID=?";
            OleDbCommand cmd = new OleDbCommand(q, con);
            cmd.Parameters.AddWithValue("@RegStudentID", registartionid ?? string.Empty);
            // Open happens before the try, so a failed Open reaches the caller instead of
            // returning 0.
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                i = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch
            {
            }
            finally
            {
                con.Close();            
            }
            return i;
        }
        /// <summary>
        /// update the value used in Edit Fee Structure
        /// </summary>
        public bool updateinstallment(int installid,int installno,int paidamt,DateTime dt)
        {
            Boolean blresult = false;
            // The values are concatenated into the SQL. dt goes in through DateTime.ToString()
            // inside quotes, so the text sent follows the current culture's date format.
            string query = "update TBLInstallmentDetails set PaidAmount=" + paidamt + ", PaidDate='"+ dt +"' where InstalmentID=" + installid + " and InstallmentNo=" + installno + "";
            OleDbCommand cmd = new OleDbCommand(query, con);
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                // A true result only means the statement ran without an exception; it is still
                // true when no row matched installid and installno.
                cmd.ExecuteNonQuery();
                blresult = true;
            }
            catch
            {
            }
            finally
            {
                con.Close();
            }
            return blresult;
        }
        #region SMS functions
        /// <summary>
        /// Returns the single SMS settings row with ID 1. A failure sets only the error field,
        /// which this method does not return, and the DataSet built so far still comes back.
        /// </summary>
        public DataSet getsmsconfig()
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT * From tbl_smsconfig where ID=1", con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            return ds;
        }
        public void savesmsconfig()
        {
            // The row with ID 1 must already exist, because this only updates. [password] is
            // bracketed so the name is read as a column, and the parameters are added in the same
            // order as the ? markers, since OLE DB binds by position.
            string q = "update tbl_smsconfig set url=?,username=?,[password]=?,senderid=? where ID = 1";
            OleDbCommand cmd = new OleDbCommand(q, con);
            cmd.Parameters.AddWithValue("@url", _smsurl ?? string.Empty);
            cmd.Parameters.AddWithValue("@username", _smsusername ?? string.Empty);
            cmd.Parameters.AddWithValue("@password", _smspassword ?? string.Empty);
            cmd.Parameters.AddWithValue("@senderid", _smssenderid ?? string.Empty);
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                // Any failure is swallowed, and nothing tells the caller whether the update
                // happened.
                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            finally
            {
                con.Close();
            }
        }
        public bool saveSMSTemplate()
        {
            Boolean b = false;
            // Inserts a template built from _templatetitle and templatemessage. The result is true
            // only when the insert ran without an exception.
            string q = "insert into TBLSMSTemplates(title,message) values(?,?)";
            OleDbCommand cmd = new OleDbCommand(q, con);
            cmd.Parameters.AddWithValue("@title", _templatetitle ?? string.Empty);
            cmd.Parameters.AddWithValue("@message", templatemessage ?? string.Empty);
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                cmd.ExecuteNonQuery();
                b = true;
            }
            catch
            {
            }
            finally
            {
                con.Close();
            }
            return b;
        }
        public bool updateSMSTemplate(string id)
        {
            Boolean b = false;
            string q = "update TBLSMSTemplates set title =?, message=? where ID=?";
            OleDbCommand cmd = new OleDbCommand(q, con);
            cmd.Parameters.AddWithValue("@title", _templatetitle ?? string.Empty);
            cmd.Parameters.AddWithValue("@message", templatemessage ?? string.Empty);
            // The string id is assigned to an Integer parameter and converted when the command
            // runs. A non-numeric id therefore fails inside the try, and the method returns false.
            cmd.Parameters.Add("@ID", OleDbType.Integer).Value = id;
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                cmd.ExecuteNonQuery();
                b = true;
            }
            catch
            {
            }
            finally
            {
                con.Close();
            }
            return b;
        }
        public bool deleteSMSTemplate(string id)
        {
            Boolean b = false;
            string q = "delete from TBLSMSTemplates where ID=?";
            OleDbCommand cmd = new OleDbCommand(q, con);
            // Deleting an ID that has no row still returns true, because only an exception makes
            // the result false.
            cmd.Parameters.Add("@ID", OleDbType.Integer).Value = id;
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                cmd.ExecuteNonQuery();
                b = true;
            }
            catch
            {
            }
            finally
            {
                con.Close();
            }
            return b;
        }
        public DataSet getAllTemplates()
        {
            try
            {
                ds= new DataSet();
                da = new OleDbDataAdapter("SELECT * From TBLSMSTemplates", con);
                da.Fill(ds);
            }
            catch(Exception ex)
            {
                // Unlike most readers here, this one rethrows failures as a plain Exception
                // carrying only the message, so callers must catch it.
                throw(new Exception(ex.Message));
            }
            finally
            {
                con.Close();
            }
            return ds;
        }
        public DataSet getTemplateByID(string id)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT * From TBLSMSTemplates where ID = ?", con);
                // An ID with no row gives a table with no rows. A non-numeric id makes Fill throw,
                // and the catch rethrows it as a plain Exception.
                da.SelectCommand.Parameters.Add("@ID", OleDbType.Integer).Value = id;
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                throw (new Exception(ex.Message));
            }
            finally
            {
                con.Close();
            }
            return ds;
        }
        #endregion
        internal DataSet SelectAllUser(out string err)
        {
            try
            {
                // con is opened here before Fill, so Fill leaves it open and the finally closes
                // it. If con was already open, Open throws and the message goes out through err.
                con.Open();
                ds = new DataSet();
                da = new OleDbDataAdapter("Select * from TBLLogin", con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            err=error;   
            return ds;
        }
        public DataSet SelectBatchByCourseandSubject(out string err)
        {
            try
            {
                con.Open();
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT * from TBLBatchAllotment where CourseID=? and SubjectID=?", con);
                da.SelectCommand.Parameters.AddWithValue("@CourseID", courseID ?? string.Empty);
                // The cast to object lets ?? choose between the field and an empty string whatever
                // the field's type. Rows must match both courseID and SubjectID.
                da.SelectCommand.Parameters.AddWithValue("@SubjectID", (object)SubjectID ?? string.Empty);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            err=error;   
            return ds;
        }
        public DataSet todaysduepayments()
        {
            try
            {
                // The #...# literal is built in M/d/yyyy form with "/" whatever the culture, the
                // month-first layout Access date literals expect, for example #3/7/2024#. Only
                // unpaid instalments (PaidAmount = 0) dated exactly today are returned.
                string q = "SELECT TBLStudentEnquiryDetails.FullName, TBLStudentEnquiryDetails.PersonalMobileNo, TBLInstallmentDetails.InstallmentAmt, TBLInstallmentDetails.InstallmentDate FROM (TBLStudentEnquiryDetails INNER JOIN TBLInstallmentHeader ON TBLStudentEnquiryDetails.EnquiryID = TBLInstallmentHeader.EnquiryID AND TBLStudentEnquiryDetails.RegStudentID = TBLInstallmentHeader.RegStudentID)  INNER JOIN TBLInstallmentDetails ON TBLInstallmentHeader.InstalmentID = TBLInstallmentDetails.InstalmentID WHERE (((TBLInstallmentDetails.PaidAmount)=0) AND ((TBLInstallmentDetails.InstallmentDate)=#"+DateTime.Now.ToString("M/d/yyyy", CultureInfo.InvariantCulture)+"#)) GROUP BY TBLStudentEnquiryDetails.FullName, TBLStudentEnquiryDetails.PersonalMobileNo, TBLInstallmentDetails.InstallmentAmt, TBLInstallmentDetails.InstallmentDate";
                // If Open fails, ds has not been replaced yet, so the DataSet from the previous
                // call on this object is returned. The join matches header rows on both EnquiryID
                // and RegStudentID, and the GROUP BY merges identical name, mobile, amount and
                // date rows into one.
                con.Open();
                ds = new DataSet();
                da = new OleDbDataAdapter(q, con);
                da.Fill(ds);
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }           
            return ds;
        }
        public DataSet todaysbirthdays()
        {
            try
            {
                string q;
                // A student with enquiries for several courses appears once per course, because
                // CourseName is part of each row.
                q = "SELECT TBLStudentEnquiryDetails.FullName, TBLStudentEnquiryDetails.PersonalMobileNo, TBLCourse.CourseName FROM TBLCourse INNER JOIN (TBLStudentEnquiryDetails INNER JOIN TBLStudentEnquiryCourse ON (TBLStudentEnquiryDetails.EnquiryID = TBLStudentEnquiryCourse.EnquiryID) AND (TBLStudentEnquiryDetails.EnquiryID = TBLStudentEnquiryCourse.EnquiryID)) ON TBLCourse.CourseID = TBLStudentEnquiryCourse.CourseID WHERE Month([DateOfBirth])=" + DateTime.Now.Date.Month + " and Day([DateOfBirth])=" + DateTime.Now.Date.Day +" GROUP BY TBLStudentEnquiryDetails.FullName, TBLStudentEnquiryDetails.PersonalMobileNo, TBLCourse.CourseName ";
                con.Open();
                ds = new DataSet();
                da = new OleDbDataAdapter(q, con);
                da.Fill(ds,"student");
                // If the student query throws, this query never runs, so the "trainer" table is
                // missing rather than empty.
                q = "SELECT TBLTrainerRegistrationDetails.FullName, TBLTrainerRegistrationDetails.MobileNo, TBLTrainerRegistrationDetails.EmailID FROM TBLTrainerRegistrationDetails WHERE Month([DateOfBirth])=" + DateTime.Now.Date.Month + " and Day([DateOfBirth])=" + DateTime.Now.Date.Day;
                da = new OleDbDataAdapter(q, con);
                da.Fill(ds,"trainer");
            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            return ds;
        }
        /// <summary>
        /// Lists enquiries not yet registered whose EnquiryDate lies from _fromdate to _todate.
        /// Both ends are inclusive, the bounds use only the date part, and the rows go into table
        /// "Enquiry" sorted by FullName.
        /// </summary>
        public DataSet Selectdatewiseenquiry(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT EnquiryID, FullName,PersonalMobileNo,TBLStudentEnquiryDetails.FathersMobileNo,TBLStudentEnquiryDetails.MothersMobileNo from  TBLStudentEnquiryDetails where RegistrationStatus=false and EnquiryDate>=#" + _fromdate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) +"# and EnquiryDate<=#" + _todate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# order by FullName ", con);
                da.Fill(ds, "Enquiry");
            }
            catch (Exception err1)
            {
                error = err1.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;   
        }
        /// <summary>
        /// Gives the same list as the date-wise enquiry report, narrowed to course _courseid
        /// through TBLStudentEnquiryCourse. An enquiry with two course rows for that course appears
        /// twice.
        /// </summary>
        public DataSet Selectcoursewiseenquiry(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TBLStudentEnquiryDetails.EnquiryID, TBLStudentEnquiryDetails.FullName,TBLStudentEnquiryDetails.PersonalMobileNo,TBLStudentEnquiryDetails.FathersMobileNo,TBLStudentEnquiryDetails.MothersMobileNo FROM TBLStudentEnquiryDetails INNER JOIN TBLStudentEnquiryCourse ON (TBLStudentEnquiryDetails.EnquiryID = TBLStudentEnquiryCourse.EnquiryID) AND (TBLStudentEnquiryDetails.EnquiryID = TBLStudentEnquiryCourse.EnquiryID) WHERE (((TBLStudentEnquiryDetails.[RegistrationStatus])=False) AND ((TBLStudentEnquiryCourse.CourseID)=?)) and EnquiryDate>=#" + _fromdate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# and EnquiryDate<=#" + _todate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# order by FullName ", con);
                da.SelectCommand.Parameters.AddWithValue("@CourseID", _courseid ?? string.Empty);
                da.Fill(ds, "Enquiry");
            }
            catch (Exception err1)
            {
                error = err1.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;   
        }
        /// <summary>
        /// Gives the same list, narrowed to subject _subjectid through TBLStudentEnquirySubject.
        /// The date bounds and the "Enquiry" table name are the same as in the other two enquiry
        /// reports.
        /// </summary>
        public DataSet Selectsubjectwiseenquiry(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new OleDbDataAdapter("SELECT TBLStudentEnquiryDetails.EnquiryID, TBLStudentEnquiryDetails.FullName,TBLStudentEnquiryDetails.PersonalMobileNo,TBLStudentEnquiryDetails.FathersMobileNo,TBLStudentEnquiryDetails.MothersMobileNo FROM TBLStudentEnquiryDetails INNER JOIN TBLStudentEnquirySubject ON (TBLStudentEnquiryDetails.EnquiryID = TBLStudentEnquirySubject.EnquiryID) WHERE (((TBLStudentEnquiryDetails.[RegistrationStatus])=False) AND ((TBLStudentEnquirySubject.SubjectID)=?)) and EnquiryDate>=#" + _fromdate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# and EnquiryDate<=#" + _todate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "# order by FullName ", con);
                da.SelectCommand.Parameters.AddWithValue("@SubjectID", (object)_subjectid ?? string.Empty);
                da.Fill(ds, "Enquiry");
            }
            catch (Exception err1)
            {
                error = err1.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;   
        }
        internal bool updateMailSettings(out string err,string smtp,string userid,string password,string port)
        {
            Boolean b = false;
            // Overwrites the single mail settings row with ID 1, which sendmail reads. The port is
            // stored as given, but sendmail later needs it to parse as an integer.
            string q = "update tbl_mailsettings set smtp=?, userid=?,password1=?,port=? where ID=1";
            OleDbCommand cmd = new OleDbCommand(q, con);
            cmd.Parameters.AddWithValue("@smtp", smtp ?? string.Empty);
            cmd.Parameters.AddWithValue("@userid", userid ?? string.Empty);
            cmd.Parameters.AddWithValue("@password1", password ?? string.Empty);
            cmd.Parameters.AddWithValue("@port", port ?? string.Empty);
            if (con.State == ConnectionState.Closed)
                con.Open();
            try
            {
                // The result is true when the update ran without an exception, even if no row with
                // ID 1 exists.
                cmd.ExecuteNonQuery();
                b = true;
            }
            catch(Exception ex)
            {
                error = ex.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return b;
        }
        internal DataSet selectmailsettings(out string err)
        {
            try
            {
                ds = new DataSet();
                // Returns the "mailsettings" table filtered to ID 1. sendmail indexes Rows[0], so
                // this row must exist before any mail can be sent.
                da = new OleDbDataAdapter("select * from tbl_mailsettings where ID=1", con);
                da.Fill(ds, "mailsettings");
            }
            catch (Exception err1)
            {
                error = err1.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Sends one plain-text email using the stored settings, with userid as both the sender
        /// address and the login, and SSL always on. Nothing here catches exceptions, so a missing
        /// settings row, a non-numeric port, an invalid address or an SMTP failure all reach the
        /// caller.
        /// </summary>
        internal void sendmail(string to, string subject, string msg)
        {
            ds = new DataSet();
            // A read failure only lands in the error field; the missing row then throws at Rows[0]
            // below.
            ds = selectmailsettings(out error);
            MailMessage mailmessage = new MailMessage();
            mailmessage.To.Add(to);
            mailmessage.Subject = subject;
            mailmessage.From = new MailAddress(ds.Tables[0].Rows[0]["userid"].ToString());
            mailmessage.Body = msg;
            SmtpClient smpt = new SmtpClient(ds.Tables[0].Rows[0]["smtp"].ToString(), Convert.ToInt32(ds.Tables[0].Rows[0]["port"].ToString()));
            smpt.Credentials = new NetworkCredential(ds.Tables[0].Rows[0]["userid"].ToString(), ds.Tables[0].Rows[0]["password1"].ToString());
            smpt.EnableSsl = true;
            smpt.Send(mailmessage);
        }
        internal string getstudentmailid(string regid)
        {
            // Returns the EmailID of the first enquiry row with this RegStudentID. A DBNull email
            // comes back as an empty string, and _emailid is cleared first so an earlier lookup is
            // never returned.
            try
            {
                ds = new DataSet();
                _emailid = null;
                da = new OleDbDataAdapter("SELECT TBLStudentEnquiryDetails.EmailID FROM TBLStudentEnquiryDetails WHERE TBLStudentEnquiryDetails.RegStudentID=?", con);
                da.SelectCommand.Parameters.AddWithValue("@RegStudentID", regid ?? string.Empty);
                da.Fill(ds, "email");
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // _emailid is set only when a row is found. Otherwise null is returned.
                        _emailid = ds.Tables[0].Rows[0][0].ToString();
                    }
                }
            }
            catch (Exception err1)
            {
                error = err1.Message;
            }
            finally
            {
                con.Close();
            }
            return _emailid;
        }
        internal string gettrainermailid(string regid)
        {
            try
            {
                ds = new DataSet();
                _emailid = null;
                da = new OleDbDataAdapter("SELECT TBLTrainerRegistrationDetails.EmailID FROM TBLTrainerRegistrationDetails WHERE TBLTrainerRegistrationDetails.TrainerID=?", con);
                // TrainerID is bound as an Integer, so regid must be numeric text. Otherwise the
                // fill fails, the error field gets the message and null is returned.
                da.SelectCommand.Parameters.Add("@TrainerID", OleDbType.Integer).Value = regid;
                da.Fill(ds, "email");
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // As with students, a trainer with no row gives null.
                        _emailid = ds.Tables[0].Rows[0][0].ToString();
                    }
                }
            }
            catch (Exception err1)
            {
                error = err1.Message;
            }
            finally
            {
                con.Close();
            }
            return _emailid;
        }
        /// <summary>
        /// Insert the Installment details for Trainer
        /// </summary>
        internal bool InsertInstallmentDetailsDirect(out string err)
        {
            // Adds one instalment row through the shared cmd and Trans, which must already be set
            // up on an open con inside a transaction before the first call. The call that makes
            // count equal _expy commits and closes. For example, with _expy = 3, the first two
            // calls raise count to 2 and 3, and the third commits and resets it to 1.
            Boolean b = false;
            try
            {
                // The row stores _expmn as InstalmentID and _trainerID as InstallmentNo, with
                // _instalamt as both the due and the paid amount. _dateofjion's short date, in the
                // current culture's format, fills both date columns.
                cmd.CommandText = "INSERT INTO TBLInstallmentDetails (InstalmentID,InstallmentNo,InstallmentAmt,InstallmentDate,PaidAmount,PaidDate) Values("
                                    +_expmn+","+_trainerID+","+_instalamt+",'"+_dateofjion.ToShortDateString()+"',"+_instalamt+",'"+_dateofjion.ToShortDateString()+"')";
                cmd.ExecuteNonQuery();
                b = true;
                if (count == _expy)
                { 
                  Trans.Commit();
                  con.Close();
                  count=1;
                }
                else
                {
                    count++;
                }
            }
            catch (Exception e)
            {
                // Any failure rolls back every row inserted since the last commit and resets
                // count, so the next call starts a new batch and needs a new transaction.
                error = e.Message;
                Trans.Rollback();
                con.Close();
                count = 1;
            }
            err = error;
            return b;
        }

        internal bool updateinstallamt(out string err)
        {
            bool b = false;
            try
            {
                ds = new DataSet();
                // The UPDATE runs through the adapter's select command, so Fill executes it and ds
                // receives no tables. Fill opens and closes con itself, and the parameters follow
                // the ? order: amount, date, instalment ID, then number.
                da = new OleDbDataAdapter("Update TBLInstallmentDetails set InstallmentAmt=?, InstallmentDate=? where InstalmentID=? and InstallmentNo=?", con);
                da.SelectCommand.Parameters.AddWithValue("@InstallmentAmt", updateinstall ?? string.Empty);
                // updateddate goes in as text from Convert.ToString, so its format follows the
                // current culture.
                da.SelectCommand.Parameters.AddWithValue("@InstallmentDate", Convert.ToString(updateddate) ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@InstalmentID", (object)installmentid ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@InstallmentNo", (object)_installmentno ?? string.Empty);
                da.Fill(ds);
                // This message box appears after every run that did not throw, including one where
                // no row matched.
                MessageBox.Show("updated succesfully");
                b = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            finally
            {
            }
            err = error;
            return b;
        }
        internal bool insertinstallamt(out string err)
        {
            bool b = false;
            try
            {
                ds = new DataSet();
                // Adds an instalment with only its amount and due date, so PaidAmount and PaidDate
                // take the table's defaults. Here the parameter order follows the column list: ID,
                // number, amount, date.
                da = new OleDbDataAdapter("insert into TBLInstallmentDetails (InstalmentID,InstallmentNo,InstallmentAmt,InstallmentDate)values(?,?,?,?)", con);
                da.SelectCommand.Parameters.AddWithValue("@InstalmentID", (object)installmentid ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@InstallmentNo", (object)_installmentno ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@InstallmentAmt", updateinstall ?? string.Empty);
                da.SelectCommand.Parameters.AddWithValue("@InstallmentDate", Convert.ToString(updateddate) ?? string.Empty);
                da.Fill(ds);
                // As in updateinstallamt, the message box shows after any run that did not throw;
                // on failure the message is only returned through err.
                MessageBox.Show("updated succesfully");
                b = true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                ds = null;
            }
            finally
            {
            }
            err = error;
            return b;
        }
    }
}
