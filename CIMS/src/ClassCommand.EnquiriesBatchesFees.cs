/*
 * Data-access methods for student enquiries, registration IDs, batches, expenses and fees, all run
 * against an OleDb database through the shared con connection. Each method reads its inputs from
 * instance fields set by the caller (_trainerID, _courseid, _subjectid and others), and these
 * fields carry different meanings in different methods. Each method builds its query, fills the
 * shared ds through the shared da adapter or runs the shared cmd, and closes con in a finally
 * block. Failures are caught, and the message goes into the shared error field and is handed back
 * through an out parameter. Writes that touch several tables run in a transaction held in Trans.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Resources;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace CIMS
{
    partial class ClassCommand
    {

        /// <summary>
        /// Works out the next registration ID by taking the highest numeric part of all registered
        /// IDs and adding one. For example, rows "ABC12" and "ABC7" give r = 3, numbers 12 and 7,
        /// maximum 12, and the result "ABC13". Only cmd.CommandText is replaced; the caller's
        /// command supplies the connection that the adapter uses. Any failure, such as a numeric
        /// part that Convert.ToInt64 cannot parse, returns null.
        /// </summary>
        public string AddStudentId(ref OleDbCommand cmd)
        {

            DataSet ds = new DataSet();

            string registrationstatus_withID;
            string prefix=null;
            int r;

            // Rows whose RegStudentID equals the literal 'Not -Registerd' are skipped, so only
            // real registration IDs feed the maximum.
            cmd.CommandText = "SELECT  RegStudentID FROM TBLStudentEnquiryDetails WHERE  RegStudentID  not in ('Not -Registerd')";
            try
            {
                da = new OleDbDataAdapter(cmd);
                da.Fill(ds, "enquiryid");
                String s;
                long l;


                // With no rows, c is forced to 1 so that s1[0] exists and holds 0. prefix then
                // stays null, so prefix.ToString() throws and the catch returns null. Callers must
                // therefore handle null for an empty table.
                int c = ds.Tables["enquiryid"].Rows.Count; //count the number of rows
                long[] s1; // creating array
                if (c != 0)
                    s1 = new long[c]; // putting count of rows in array
                else
                {
                    c = 1;
                    s1 = new long[c];
                }
                // When the table is empty, c was forced to 1 and the row check below skips the
                // body, so s1[0] keeps its default of 0.
                for (int i = 0; i <= c - 1; i++)
                {
                    // r is the number of letters anywhere in the ID, and the first r characters
                    // are taken as the prefix. The split is only correct when all letters come
                    // before the digits. The prefix that is used in the end is the one from the
                    // last row read.
                    if (ds.Tables["enquiryid"].Rows.Count > 0)
                    {
                        // full data
                        registrationstatus_withID = ds.Tables["enquiryid"].Rows[i][0].ToString();
                        //check exact position of data
                        r = Regex.Matches(registrationstatus_withID, "[a-zA-Z]").Count;
                        //getting other data on postion wise
                        prefix = registrationstatus_withID.Substring(0, r);
                        //numeric data
                        s = registrationstatus_withID.Substring(r);
                        //convert numeric data into numeric
                        l = Convert.ToInt64(s);
                        //storing in array
                        s1[i] = l;

                    }
                }
                //assigning arry value to variable
                long a = s1[0];
                // Linear scan for the maximum. It starts from s1[0], so a table with one row
                // returns that row's number plus one.
                for (int i = 0; i <= c - 1; i++)
                {
                    //compare no with no
                    if (s1[i] > a)
                    {
                        a = s1[i];
                    }

                }
                //adding for new no
                l = a + 1;
                registrationstatus_withID = prefix.ToString() + l.ToString();
            }
            catch
            {
                //if not found id null
                registrationstatus_withID = null;
            }
            return registrationstatus_withID;
        }
        
        /// <summary>
        /// Loads enquiry rows into table "grd" of a fresh DataSet. _emailid acts as a mode switch
        /// here: "All" returns every enquiry and "Registered" returns registered ones. null,
        /// together with the combo sentinel, returns all unregistered ones. Anything else returns
        /// unregistered enquiries taken by _TrainerID. Errors are reported through err, and the
        /// DataSet is returned either way.
        /// </summary>
        internal DataSet SelectAllEnquiryStudents(out string err)
        {
            try
            {
               ds = new DataSet();
                if (_emailid == "All")
                {
                    da = new OleDbDataAdapter("SELECT EnquiryID,RegStudentID,FullName,PersonalMobileNo,PhoneNo,EmailID from  TBLStudentEnquiryDetails order by EnquiryID", con);

                    da.Fill(ds, "grd");
                }
                else if (_emailid == "Registered")
                {
                    da = new OleDbDataAdapter("SELECT EnquiryID,RegStudentID,FullName,PersonalMobileNo,PhoneNo,EmailID from  TBLStudentEnquiryDetails where RegistrationStatus=true order by EnquiryID", con);

                    da.Fill(ds, "grd");
                }
                else if (_emailid == null && combo == "- - - -ALL- - - - -")
                {
                    da = new OleDbDataAdapter("SELECT EnquiryID,RegStudentID,FullName,PersonalMobileNo,PhoneNo,EmailID, Address from  TBLStudentEnquiryDetails where RegistrationStatus=false order by EnquiryID", con);

                    da.Fill(ds, "grd");
                }
                else
                {
                    // _TrainerID is concatenated into the SQL as a number. This is the only branch
                    // that also returns EnquirybyID, so callers binding columns must expect a
                    // different column set per mode.
                    da = new OleDbDataAdapter("SELECT EnquiryID,RegStudentID,FullName,PersonalMobileNo,PhoneNo,EmailID, Address,EnquirybyID from  TBLStudentEnquiryDetails where RegistrationStatus=false and EnquirybyID=" + _TrainerID + " order by EnquiryID ", con);

                    da.Fill(ds, "grd");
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
            return ds; //Return DataSet
        }

        /// <summary>
        /// Creates a batch and assigns students to it in one transaction. Fields are reused with
        /// these meanings: _subjectfee is the batch name, _city the begin time, _address the end
        /// time, _date the start date, _dateofjion the end date and _subjectids a comma-separated
        /// list of RegStudentIDs. On success err holds the TrainerID of an existing match, or "0"
        /// when a new batch was inserted. Callers tell "created" from "already exists" by that
        /// string, because both return true.
        /// </summary>
        internal bool CreateBatch(out string err)
        {

            int foundTrainerID=0;
            try
            {
                //connection open
                if (con.State == ConnectionState.Closed)
                    con.Open();
                //starting transaction
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                  cmd.Connection = con;
                  // A duplicate is either an identical trainer/course/subject/name/time slot, or
                  // any batch with the same name whatever its other values. The name is bound
                  // twice because OleDb binds parameters by position, not by name.
                  cmd.CommandText = "SELECT TrainerID FROM TBLBatchAllotment where (TrainerID=" + _trainerID + " and CourseID=@Cid and SubjectID=" +_subjectid+ " and BatchName=@BachN and BeginTime=@beginTm and EndTime=@EndTm) OR (BatchName=@BachN2)";
                  cmd.Parameters.AddWithValue("@Cid", _courseid ?? "");
                  cmd.Parameters.AddWithValue("@BachN", _subjectfee ?? "");
                  cmd.Parameters.AddWithValue("@beginTm", _city ?? "");
                  cmd.Parameters.AddWithValue("@EndTm", _address ?? "");
                  cmd.Parameters.AddWithValue("@BachN2", _subjectfee ?? "");
                  // ExecuteScalar returns null when no row matches, and Convert.ToInt32(null)
                  // gives 0, so 0 means "no duplicate found".
                  foundTrainerID = Convert.ToInt32(cmd.ExecuteScalar());
                  if (foundTrainerID == 0)
                  {
                      cmd.Parameters.Clear();
                      // The parameters must be added in the same order as the VALUES placeholders,
                      // because OleDb matches them by position. The name of the last parameter has
                      // no effect on binding.
                      cmd.CommandText = "INSERT INTO TBLBatchAllotment (TrainerID,CourseID,SubjectID,BatchName,BeginTime,EndTime,StartDate,EndDate) values (@Tid,@Cid,@Sid,@BachN,@beginTm,@EndTm,@StarDt,@EndDt)";
                      cmd.Parameters.AddWithValue("@Tid", _trainerID);
                      cmd.Parameters.AddWithValue("@Cid", _courseid);
                      cmd.Parameters.AddWithValue("@Sid", _subjectid);
                      cmd.Parameters.AddWithValue("@BachN", _subjectfee);
                      cmd.Parameters.AddWithValue("@beginTm", _city);
                      cmd.Parameters.AddWithValue("@EndTm", _address);
                      cmd.Parameters.AddWithValue("@StarDt", _date);
                      cmd.Parameters.AddWithValue("@StEndDtarDt", _dateofjion);

                      cmd.ExecuteNonQuery();

                      // @@Identity is read on the same connection and transaction right after the
                      // insert, so it yields the new BatchID used for the student rows below.
                      cmd.CommandText = "Select @@Identity";
                      ID = Convert.ToInt32(cmd.ExecuteScalar());

                      // Each ID is upper-cased before use, so "abc12" and "ABC12" refer to the
                      // same student. An empty list or a trailing comma produces an empty string
                      // that is still processed as an ID.
                      string[] s = _subjectids.Split(",".ToCharArray());

                      for (int i = 0; i < s.Length; i++)
                      {

                          cmd.Parameters.Clear();
                          // Marks the student's registration for this course and subject as
                          // allotted, so the same subject is flagged before the batch-membership
                          // row is added.
                          cmd.CommandText = "update  TBLStudentRegistrationSubject set BatchAlloted=true where RegStudentID=@regid and CourseID=@Cid And SubjectID=" + _subjectid;
                          cmd.Parameters.AddWithValue("@regid", s[i].ToUpper());
                          cmd.Parameters.AddWithValue("@Cid", _courseid ?? "");
                          cmd.ExecuteNonQuery();


                          cmd.Parameters.Clear();
                          cmd.CommandText = "INSERT INTO TBLBatchStudents(BatchID,RegStudentID)values(" + ID + ",@regid)";
                          cmd.Parameters.AddWithValue("@regid", s[i].ToUpper());
                          cmd.ExecuteNonQuery();

                      }
                  }
                  
                // Commit is reached even when foundTrainerID is non-zero. In that case nothing was written
                // and the transaction is simply closed.
                Trans.Commit();
               
            }
            
            catch (Exception ex)
            {
                // Any failure undoes the batch insert and all student updates together.
                Trans.Rollback();
                error = ex.Message;

            }
            finally
            {
                con.Close();
            }

            // Success is decided by whether the shared error field is null after the call, not by
            // a local flag.
            if (error == null)
            {
                err = foundTrainerID.ToString();
                return true;
            }
            else
            {
                err = error;
                return false;

            }

        }


       

        /// <summary>
        /// Deletes an enquiry row by registration ID. The DELETE statement is run as the adapter's
        /// select command through Fill, so no rows come back and res only signals that no exception
        /// occurred. When _registrationid is null, no new adapter is built and Fill runs whatever
        /// da currently holds. The connection is not closed here.
        /// </summary>
        internal bool DeleteStudentsDetails(out string err)
        {
            bool res = false;
            try
            {
                ds = new DataSet();
                if (_registrationid != null)
                {
                    da = new OleDbDataAdapter("Delete From TBLStudentEnquiryDetails where RegStudentID=@regid", con);
                    da.SelectCommand.Parameters.AddWithValue("@regid", _registrationid);
                }
                da.Fill(ds);
                res = true;

            }
            catch (Exception ex)
            {
                error = ex.Message;
            }
            err = error;
            return res;
        }

        /// <summary>
        /// Returns all batch IDs and names. Unlike the other select methods, it returns null rather
        /// than an empty DataSet on error, so callers must check for null.
        /// </summary>
        internal System.Data.DataSet SelectBatch(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT BatchID,BatchName  from  TBLBatchAllotment ", con);

                da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
                ds = null;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }
        /// <summary>
        /// Returns one batch with its trainer, subject and course, joined through TBLCourseSubject
        /// on both CourseID and SubjectID. Here _trainerID holds the BatchID to look up.
        /// </summary>
        internal DataSet SelectSelectedTrainerDetails(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT TTRD.TrainerID, TTRD.FullName, TBA.BatchID, TBA.BatchName, TBA.BeginTime, TBA.EndTime, TBA.StartDate, TBA.EndDate,TCS.SubjectID, TCS.SubjectName, TC.CourseName, TCS.CourseID FROM ((TBLBatchAllotment AS TBA INNER JOIN TBLCourseSubject AS TCS ON (TBA.CourseID = TCS.CourseID) AND (TBA.SubjectID = TCS.SubjectID)) INNER JOIN TBLTrainerRegistrationDetails AS TTRD ON TBA.TrainerID = TTRD.TrainerID) INNER JOIN TBLCourse AS TC ON TCS.CourseID = TC.CourseID where TBA.BatchID=" + _trainerID + "", con);

                    da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }
        /// <summary>
        /// Same joins as the single-batch lookup but with no filter, so it lists every batch. A
        /// batch whose trainer, course/subject pair or course is missing from its table is dropped
        /// by the inner joins.
        /// </summary>
        internal DataSet SelectBatchDetails(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT TTRD.TrainerID, TTRD.FullName, TBA.BatchID, TBA.BatchName, TBA.BeginTime, TBA.EndTime, TBA.StartDate, TBA.EndDate,TCS.SubjectID, TCS.SubjectName, TC.CourseName, TC.CourseID FROM ((TBLBatchAllotment AS TBA INNER JOIN TBLCourseSubject AS TCS ON (TBA.CourseID = TCS.CourseID) AND (TBA.SubjectID = TCS.SubjectID)) INNER JOIN TBLTrainerRegistrationDetails AS TTRD ON TBA.TrainerID = TTRD.TrainerID) INNER JOIN TBLCourse AS TC ON TCS.CourseID = TC.CourseID", con);

                da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }
        /// <summary>
        /// Lists unregistered enquiries for one course, restricted to those where the course has
        /// the subject _subjectid. The C# false is concatenated as the text "False", which the
        /// database reads as a boolean literal. The course ID is bound as a parameter and the
        /// subject ID as a number.
        /// </summary>
        internal DataSet StudentCopositeSearchEnquirySubjectCoursewise(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                    da = new OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,TSED.PersonalMobileNo,TC.CourseName,TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate,  TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TCS.CourseID=@cid and TCS.SubjectID=" + _subjectid + " and TSED.RegistrationStatus=" + false + "", con);
                    da.SelectCommand.Parameters.AddWithValue("@cid", _courseid ?? "");

                    da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }

        /// <summary>
        /// Lists unregistered enquiries, either all of them or only those taken by _TrainerID. The
        /// first branch is used when _TrainerID is 0 or ALL equals the combo sentinel. The join to
        /// TBLCourseSubject yields one row per subject of each course, and GROUP BY over every
        /// selected column folds those back into one row per enquiry and course.
        /// </summary>
        internal DataSet StudentSearchEnquiryall(out string err, string ALL)
        {
            try
            {
                if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                {
                    //creating ne dataset for sorting
                    ds = new DataSet();

                        da = new OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.PersonalMobileNo,TC.CourseName,TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate,  TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TSED.RegistrationStatus=" + false + "   group by TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,TC.CourseName, TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus ", con);

                        da.Fill(ds);
                }
                else
                {
                 //creating ne dataset for sorting
                ds = new DataSet();

                    da = new OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,TSED.PersonalMobileNo,TC.CourseName, TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate,  TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TSED.RegistrationStatus=" + false + " and TSED.EnquirybyID=" + _TrainerID + "  group by TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,TC.CourseName, TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus ", con);

                    da.Fill(ds);

                }
                    
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }

        

        /// <summary>
        /// Rewrites an enquiry and rebuilds its course and subject links in one transaction: update
        /// the details, delete the old links, then insert the new ones. _trainerID holds the
        /// EnquiryID, and _areaofexp supplies FullName. If any step fails, the update and the
        /// deletes are rolled back together, so the enquiry never loses its links halfway.
        /// </summary>
        internal bool UpdateStudentsEnquiryDetails(out string err)
        {
            bool res=false;
            try
            {
                //connection open
                if (con.State == ConnectionState.Closed)
                    con.Open();
                //starting transaction
                Trans = con.BeginTransaction();
                cmd = new OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
                    cmd.Connection = con;
                    cmd.CommandText = "Update TBLStudentEnquiryDetails set  FullName=@fullname, FirstName=@fname,MiddleName=@mname,LastName=@lname,Address=@address,City=@city,State=@state,Gender=@gender,DateOfBirth=@BDate,EnquiryDate=@Edate,PersonalMobileNo=@pmbno,PhoneNo=@phno,MothersMobileNo=@mmbno,FathersMobileNo=@fmbno,EmailID=@email,Reference=@ref,SchoolName=@Edu,ClassYear=@class,Stream=@stream,Reference1=@reference1,artificalshipdetail=@Artificalshipdetail,EnquirybyID=@EnquirybyID,ExamDue=@datetimeexamdue where EnquiryID=@Enquiryid";
                   
                    // Parameters are added in the exact order of the placeholders in the UPDATE,
                    // with @Enquiryid last, because OleDb binds them by position.
                    cmd.Parameters.AddWithValue("@fullname",_areaofexp);
                     cmd.Parameters.AddWithValue("@fname",_fname);
                    cmd.Parameters.AddWithValue("@mname",_mname);
                    cmd.Parameters.AddWithValue("@lname",_lname);
                    cmd.Parameters.AddWithValue("@address",_address);
                    cmd.Parameters.AddWithValue("@city",_city);
                    cmd.Parameters.AddWithValue("@state",_state);
                    cmd.Parameters.AddWithValue("@gender",_gender);
                    cmd.Parameters.AddWithValue("@BDate",_date);
                    cmd.Parameters.AddWithValue("@Edate",_dateofjion);
                    cmd.Parameters.AddWithValue("@pmbno",_mbno);
                    cmd.Parameters.AddWithValue("@phno", _phno);
                    cmd.Parameters.AddWithValue("@mmbno",_mothermbno);
                    cmd.Parameters.AddWithValue("@fmbno",_fathermbno);
                    cmd.Parameters.AddWithValue("@email",_emailid);
                
                    cmd.Parameters.AddWithValue("@ref",_reference);
                    cmd.Parameters.AddWithValue("@Edu",_education);
                    cmd.Parameters.AddWithValue("@class",_classyear);
                    cmd.Parameters.AddWithValue("@stream",_stream);
                    cmd.Parameters.AddWithValue("@reference1",_reference1);
                    cmd.Parameters.AddWithValue("@artificalshipdetail", _artficialshipdetail);
                    cmd.Parameters.AddWithValue("@EnquirybyID", _TrainerID);
                    cmd.Parameters.AddWithValue("@datetimeexamdue", _datetimeexamdue);
                    
                    cmd.Parameters.AddWithValue("@Enquiryid", _trainerID);
                    cmd.ExecuteNonQuery();

                    cmd.CommandText = "Delete from TBLStudentEnquiryCourse where  EnquiryID=" + _trainerID + "";
                    cmd.ExecuteNonQuery();
                    cmd.CommandText = "Delete from TBLStudentEnquirySubject where  EnquiryID=" + _trainerID + "";
                    cmd.ExecuteNonQuery();
                    if (_courseids != null)
                    {
                        // _courseids alternates CourseID and SubjectID, such as "C1,3,C1,5,C2,7".
                        // The loop reads two items per pass, with the extra i++ inside the body. A
                        // trailing unpaired item is ignored by the s.Length - 1 bound.
                        string[] s = _courseids.Split(",".ToCharArray());

                        for (int i = 0; i < s.Length - 1; i++)
                        {
                            CID = s[i].ToString();
                            i++;
                            SID = s[i].ToString();
                            // identifer holds the last course inserted, so consecutive pairs for
                            // the same course add only one course row. For "C1,3,C1,5,C2,7" this
                            // gives course rows C1 and C2 and subject rows (C1,3), (C1,5) and
                            // (C2,7). A course that reappears after a different one would be
                            // inserted again.
                            if (identifer == null)
                            {
                                cmd.Parameters.Clear();
                                cmd.CommandText = "INSERT INTO TBLStudentEnquiryCourse (EnquiryID,CourseID) Values(" + _trainerID + ",@cid)";
                                cmd.Parameters.AddWithValue("@cid", CID);
                                cmd.ExecuteNonQuery();
                                identifer = CID;
                            }
                            else
                            {
                                if (identifer != CID)
                                {
                                    cmd.Parameters.Clear();
                                    cmd.CommandText = "INSERT INTO TBLStudentEnquiryCourse (EnquiryID,CourseID) Values(" + _trainerID + ",@cid)";
                                    cmd.Parameters.AddWithValue("@cid", CID);
                                    cmd.ExecuteNonQuery();
                                    identifer = CID;
                                }
                            }
                           
                            cmd.Parameters.Clear();
                            cmd.CommandText = "INSERT INTO TBLStudentEnquirySubject (EnquiryID,CourseID,SubjectID) Values(" + _trainerID + ",@cid,@sid)";
                            cmd.Parameters.AddWithValue("@cid", CID);
                            // SubjectID must parse as an integer. A non-numeric item throws and
                            // rolls back the whole update.
                            cmd.Parameters.AddWithValue("@sid", Convert.ToInt32(SID));
                            cmd.ExecuteNonQuery();
                        }
                    }
                   
                Trans.Commit();
                // identifer is cleared after commit and after rollback so the next call starts
                // with no remembered course.
                identifer = null;
                res = true;
            }
            catch (Exception ex)
            {
                Trans.Rollback();
                error = ex.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }

           
            err = error;

         return  res;
        }


        /// <summary>
        /// Deletes a trainer by _trainerID. con.Open is called without a state check, so con must
        /// be closed on entry, as the other methods leave it after their finally blocks. res
        /// becomes true even if no row matched.
        /// </summary>
        internal bool DeleteTrainersDeatils(out string err)
        {
            bool res = false;
            try
            {
                cmd = new OleDbCommand("Delete From TBLTrainerRegistrationDetails where TrainerID=" + _trainerID, con);
                con.Open();

                cmd.ExecuteNonQuery();


                //if no errors
                res = true;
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
            return res;
        }

        /// <summary>
        /// One method for add, delete and rename of an expense type. When _trainerID is 0 it
        /// inserts _fname. Otherwise _trainerID is the ExpenseID, and _lname equal to "Delete"
        /// removes that row while any other value renames it to _fname. res is true whenever no
        /// exception occurs, even if no row matched.
        /// </summary>
        internal bool InsertExpenseDeatils(out string err)
        {
            bool res = false;
            try
            {
                if (_trainerID == 0)
                {
                    cmd = new OleDbCommand("INSERT INTO TBLExpenseMaster (ExpenseType) Values(@type)", con);
                    cmd.Parameters.AddWithValue("@type", _fname ?? "");
                }
                else
                {
                    if (_lname == "Delete")
                        cmd = new OleDbCommand("delete from TBLExpenseMaster where ExpenseID=" + _trainerID + "", con);
                    else
                    {
                        cmd = new OleDbCommand("update TBLExpenseMaster set ExpenseType=@type where ExpenseID=" + _trainerID + "", con);
                        cmd.Parameters.AddWithValue("@type", _fname ?? "");
                    }
                }
                //open connection
                con.Open();

                cmd.ExecuteNonQuery();


                //if no errors
                res = true;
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
            return res;
        }


        /// <summary>
        /// Returns every expense type with its ID. On error the DataSet is still returned, possibly
        /// empty.
        /// </summary>
        internal DataSet SelectExpenseDetails(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT ExpenseID, ExpenseType FROM TBLExpenseMaster", con);

                da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }
        /// <summary>
        /// Returns every other-fee entry with its type and amount.
        /// </summary>
        internal DataSet SelectOtherFeesDetails(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT OtherFeesID, FeesType, Amount FROM TBLOtherFeesMaster", con);

                da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }
        

        /// <summary>
        /// Same add/delete/update switch as the expense method, on TBLOtherFeesMaster with
        /// _trainerID as the OtherFeesID. Here res is true only when at least one row was affected,
        /// so an update or delete of a missing ID reports false without an error message.
        /// </summary>
        internal bool InsertOtherFeesDetails(out string err)
        {
            bool res = false;
            try
            {
                int reccount;

                if (_trainerID == 0)
                {
                    cmd = new OleDbCommand("INSERT INTO TBLOtherFeesMaster (FeesType,Amount) Values(@type,@amount)", con);
                    cmd.Parameters.AddWithValue("@type", _fname ?? "");
                    // _amount is sent as its string form, leaving the database to convert it to
                    // the column's type.
                    cmd.Parameters.AddWithValue("@amount", Convert.ToString(_amount) ?? "");
                }
                else
                {
                    if (_lname == "Delete")
                        cmd = new OleDbCommand("delete from TBLOtherFeesMaster where OtherFeesID=" + _trainerID + "", con);
                    else
                    {
                        cmd = new OleDbCommand("update TBLOtherFeesMaster set FeesType=@type,Amount=@amount where OtherFeesID=" + _trainerID + "", con);
                        cmd.Parameters.AddWithValue("@type", _fname ?? "");
                        cmd.Parameters.AddWithValue("@amount", Convert.ToString(_amount) ?? "");
                    }
                }
                //open connection
                con.Open();

                reccount = cmd.ExecuteNonQuery();
                if (reccount > 0)
                    res = true;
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
            return res;
        }

        /// <summary>
        /// Returns the fee of subject _subjectid if student _registrationid is registered for it.
        /// The join is on SubjectID only, so one row comes back per matching registration row.
        /// </summary>
        internal DataSet SelectSubjectFees(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT TCS.SubjectFees FROM TBLCourseSubject AS TCS INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TCS.SubjectID = TSRS.SubjectID WHERE (((TSRS.SubjectID)=" + _subjectid + ") AND ((TSRS.RegStudentID)=@regid))", con);
                da.SelectCommand.Parameters.AddWithValue("@regid", _registrationid ?? "");

                da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;
        }

        /// <summary>
        /// Totals the subject fees across all of a student's registered subjects. An SQL Sum over
        /// no rows still returns one row with a null value, so callers should check for DBNull
        /// rather than for an empty table.
        /// </summary>
        internal DataSet SelectSumOfFeesForSelectedStudent(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT Sum(TCS.SubjectFees) AS SubjectFees FROM TBLCourseSubject AS TCS INNER JOIN TBLStudentRegistrationSubject AS TSRS ON TCS.SubjectID = TSRS.SubjectID WHERE TSRS.RegStudentID=@regid", con);
                da.SelectCommand.Parameters.AddWithValue("@regid", _registrationid ?? "");

                da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;



        }

        /// <summary>
        /// Returns the fee of every subject in TBLCourseSubject, with no course or student filter.
        /// </summary>
        internal DataSet SelectInstalmentRaw(out string err)
        {
            try
            {
                //creating ne dataset for sorting
                ds = new DataSet();

                da = new OleDbDataAdapter("SELECT  SubjectFees FROM TBLCourseSubject", con);

                da.Fill(ds);
            }
            catch (Exception ex)
            {
                //if error
                error = ex.Message;
            }
            //closing connection
            finally { con.Close(); }
            //sending error if no errors
            err = error;
            //sending dataset
            return ds;



        }
    }

}
