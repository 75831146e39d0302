/*
 * Reads and writes student enquiry and registration data over one OLE DB connection. Screens set
 * values through the internal properties, then call a method that reads those fields and returns
 * either a DataSet or a success flag, with the error text passed out through err. Each search
 * builds a fresh DataSet, picks one SELECT based on which filter fields are set (course, subject,
 * batch, registration id, name prefix, enquiring staff member), fills it and closes the connection
 * in finally, so a failed query still returns a DataSet rather than null. UpdateStudentsDetails
 * works in one transaction on the shared connection and command: it assigns or keeps the
 * registration id, rewrites the enquiry row as registered and, while no instalment header exists
 * for that id, replaces the student's course and subject rows from _courseids. Because every input
 * and result sits in an instance field, a value set for one call stays in place for the next one.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace CIMS
{
    partial class ClassCommand
    {
        /// <summary>
        /// One connection per instance, made from CConnectionClass. InsertHeader leaves it open
        /// with its transaction in Trans and its command in cmd for InsertInstallmentDetails, so
        /// every call on the same instance must share this one object.
        /// </summary>
        System.Data.OleDb.OleDbConnection con;
        /// <summary>
        /// UpdateStudentsDetails replaces this with a fresh command bound to con and Trans. The
        /// search methods leave it alone and run their queries through the adapter's own
        /// SelectCommand.
        /// </summary>
        System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
        /// <summary>
        /// Holds the adapter of the latest search. Each search branch assigns a new one before
        /// Fill, so the branch taken decides which query runs.
        /// </summary>
        System.Data.OleDb.OleDbDataAdapter da;
        /// <summary>
        /// Begun by UpdateStudentsDetails right after it opens con, and committed or rolled back
        /// there before the connection is closed in finally.
        /// </summary>
        System.Data.OleDb.OleDbTransaction Trans;
        // deleteinstallment, InsertHeader and SelectCoursedetailsForReporting fill ds without
        // creating it first, and deleteinstallment uses cmd without creating it.
        DataSet ds = new DataSet();
        // Never reset: a message from an earlier call is still handed out by later ones.
        string error = null;

        // Scratch fields and results shared between a method and its out parameters.
        int ID;
        /// <summary>
        /// CID and SID take the course id and subject id of each entry as UpdateStudentsDetails
        /// walks _courseids; after the call they still hold the last entry's values.
        /// </summary>
        string CID;
        string SID;
        string mode;
        string deter;
        /// <summary>
        /// Result of the paid check in UpdateStudentsDetails, handed out as registatus: null when
        /// the student had no instalment header and the course rows were rewritten, "AllreadyPaid"
        /// when a header existed and the rows were kept.
        /// </summary>
        string regist;
        byte[] image;

        // Values the methods read. The screens set them through the properties below.
        string _address;
        float _amount;
        string _areaofexp;
        string _artficialshipdetail;
        string _bankname;
        int _batchid;
        string _branch;
        DateTime _chequedate;
        string _chequeno;
        string _city;
        string _classyear;
        string _courseid;
        /// <summary>
        /// Comma-separated course and subject ids that UpdateStudentsDetails reads three items at a
        /// time. When it is null and no header exists, the student ends up with no course or
        /// subject rows, because the old rows are still deleted.
        /// </summary>
        string _courseids;
        string _coursename;
        DateTime _date;
        DateTime _dateofjion;
        string _datetimeexamdue;
        string _days;
        string _education;
        string _emailid;
        string _enrollmentno;
        int _expmn;
        int _expy;
        string _fathermbno;
        string _fname;
        string _formno;
        DateTime _fromdate;
        /// <summary>
        /// UpdateStudentsDetails writes this as the Gender column.
        /// StudentCopositeSearchEnquiryCoursewise reads it to choose between registered (false) and
        /// unregistered (true) enquiries, and sets it back to false after the unregistered query.
        /// </summary>
        bool _gender;
        float _instalamt;
        int _installmentno;
        // Two fields, not one: _InstallmentType is the "Days"/"Months" that ChequeIFPaymentIsMade
        // reads back from TBLInstallmentHeader, _InstalmentType the "quick"/"installment" that
        // InsertHeader writes to TBLPaymentDetails.
        string _InstallmentType;
        string _InstalmentType;
        DateTime _instdate;
        float _instpay;
        string _lname;
        string _mbno;
        string _mname;
        string _months;
        string _mothermbno;
        string _newstudent;
        string _oldstudent;
        DateTime _paiddate;
        float __paidamount;
        string _phno;
        string _reference;
        string _reference1;
        string _registrationid;
        string _smspassword;
        string _smssenderid;
        string _smsurl;
        string _smsusername;
        string _state;
        string _stream;
        string _subjectfee;
        int _subjectid;
        string _subjectids;
        string _subjectname;
        string _templatetitle;
        DateTime _todate;
        float __tottalamount;
        // Two fields, not one: _TrainerID is the enquiring staff member (0 means no filter),
        // _trainerID the id that each method uses in its own way (enquiry, instalment number,
        // batch, expense, other fee).
        int _TrainerID;
        int _trainerID;

        // Values the methods read under names without an underscore.
        byte[] Bytearray;
        string combo;
        string fathername;
        string mothername;
        string templatemessage;
        string updateinstall;
        DateTime updateddate;

        /// <summary>
        /// Builds the connection from the string that CConnectionClass.Connection() returns, but
        /// does not open it. The adapters open a closed connection for Fill, and
        /// UpdateStudentsDetails opens it itself.
        /// </summary>
        public ClassCommand()
        {
            Classes.CConnectionClass cls = new Classes.CConnectionClass();
            con = new System.Data.OleDb.OleDbConnection(cls.Connection());
        }

        // Each property reads and writes the field that the method it feeds reads, unchanged
        // (null included).
        internal string Address
        {
            get { return _address; }
            set { _address = value; }
        }
        // Nothing on the payment screen reads it: PayInstallment looks the header up itself.
        internal int BatchID
        {
            get { return _batchid; }
            set { _batchid = value; }
        }
        internal string CourseName
        {
            get { return _coursename; }
            set { _coursename = value; }
        }
        /// <summary>
        /// UpdateStudentsDetails writes this as DateOfBirth, formatted MM/dd/yyyy between #
        /// delimiters.
        /// </summary>
        internal DateTime Date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// UpdateStudentsDetails writes this as EnquiryDate, in the same MM/dd/yyyy literal as
        /// Date.
        /// </summary>
        internal DateTime DateOfJoin
        {
            get { return _dateofjion; }
            set { _dateofjion = value; }
        }
        // InsertHeader writes it to TBLInstallmentHeader.InstallmentType ("Days" or "Months").
        internal string Days
        {
            get { return _days; }
            set { _days = value; }
        }
        internal int ExpMn
        {
            get { return _expmn; }
            set { _expmn = value; }
        }
        // InsertHeader writes it as DiscountAmount; InsertInstallmentDetails reads it as the count
        // of instalment rows.
        internal int ExpYr
        {
            get { return _expy; }
            set { _expy = value; }
        }
        /// <summary>
        /// A non-null value makes StudentCopositeSearchNamewiseBoth match on first name and ignore
        /// Lname.
        /// </summary>
        internal string Fname
        {
            get { return _fname; }
            set { _fname = value; }
        }
        internal float InstalAmount
        {
            get { return _instalamt; }
            set { _instalamt = value; }
        }
        internal float InstalmentPay
        {
            get { return _instpay; }
            set { _instpay = value; }
        }
        internal string InstalmentType
        {
            get { return _InstalmentType; }
            set { _InstalmentType = value; }
        }
        internal string Lname
        {
            get { return _lname; }
            set { _lname = value; }
        }
        // PaymentFor of TBLInstallmentHeader ("Single" or "Multiple").
        internal string MBbno
        {
            get { return _mbno; }
            set { _mbno = value; }
        }
        internal string Mname
        {
            get { return _mname; }
            set { _mname = value; }
        }
        // The plan's duration. No method reads it.
        internal string Months
        {
            get { return _months; }
            set { _months = value; }
        }
        // The other fee total. InsertHeader takes OtherFees from InstalAmount, not from here.
        internal string MotherMBno
        {
            get { return _mothermbno; }
            set { _mothermbno = value; }
        }
        internal float PadeAmount
        {
            get { return __paidamount; }
            set { __paidamount = value; }
        }
        /// <summary>
        /// The exact text "Not -Registerd" makes UpdateStudentsDetails create a new id; any other
        /// value is kept as the id. A null value makes SelectEnquirySubjects list the enquiry's
        /// subjects by _trainerID instead of the registered subjects.
        /// </summary>
        internal string RegistrationID
        {
            get { return _registrationid; }
            set { _registrationid = value; }
        }
        // The student's state for UpdateStudentsEnquiryDetails.
        internal string State
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Zero means no subject filter in the coursewise searches. The registered branch of
        /// StudentCopositeSearchEnquiryCoursewise filters by subject only when this is above zero.
        /// </summary>
        internal int SubjectID
        {
            get { return _subjectid; }
            set { _subjectid = value; }
        }
        internal string SubjectIDS
        {
            get { return _subjectids; }
            set { _subjectids = value; }
        }
        internal string Subjectname
        {
            get { return _subjectname; }
            set { _subjectname = value; }
        }
        internal float TottalAmount
        {
            get { return __tottalamount; }
            set { __tottalamount = value; }
        }
        // PayInstallment reads it right after changing _trainerID, so it returns the field as it
        // is at that moment.
        internal int TrainerID
        {
            get { return _trainerID; }
            set { _trainerID = value; }
        }
        /// <summary>
        /// Zero drops the EnquirybyID filter from the searches, as the "- - - -ALL- - - - -"
        /// argument does. UpdateStudentsDetails stores this value as the enquiry's EnquirybyID.
        /// </summary>
        internal int TrainerID1
        {
            get { return _TrainerID; }
            set { _TrainerID = value; }
        }
        /// <summary>
        /// When this is null, StudentCopositeSearchEnquiryCoursewiseBoth filters by _subjectid
        /// instead of by course.
        /// </summary>
        internal string courseID
        {
            get { return _courseid; }
            set { _courseid = value; }
        }
        // The screen sets these two under the underscore names; updateinstallamt and
        // insertinstallamt read the names without one.
        internal string _updateinstall
        {
            get { return updateinstall; }
            set { updateinstall = value; }
        }
        internal DateTime _updateddate
        {
            get { return updateddate; }
            set { updateddate = value; }
        }
        internal string bankname
        {
            get { return _bankname; }
            set { _bankname = value; }
        }
        internal string branch
        {
            get { return _branch; }
            set { _branch = value; }
        }
        internal DateTime chequedate
        {
            get { return _chequedate; }
            set { _chequedate = value; }
        }
        internal string chequeno
        {
            get { return _chequeno; }
            set { _chequeno = value; }
        }
        internal int installmentid { get; set; }
        internal int installmentno
        {
            get { return _installmentno; }
            set { _installmentno = value; }
        }
        // Set by ModifyInstallment before ModifyPaidInstallment.
        internal DateTime instdate
        {
            get { return _instdate; }
            set { _instdate = value; }
        }
        internal DateTime paiddate
        {
            get { return _paiddate; }
            set { _paiddate = value; }
        }
        // UpdateStudentsDetails reads these names, UpdateStudentsEnquiryDetails the underscore
        // ones; both stand for the same columns.
        internal string reference1
        {
            get { return _reference1; }
            set { _reference1 = value; }
        }
        internal string artficialshipdetail
        {
            get { return _artficialshipdetail; }
            set { _artficialshipdetail = value; }
        }
        internal string datetimeexamdue
        {
            get { return _datetimeexamdue; }
            set { _datetimeexamdue = value; }
        }

        /// <summary>
        /// Lists enquiries on _courseid, optionally narrowed to _subjectid and to the staff member
        /// in _TrainerID. With _gender false it lists registered enquiries (RegistrationStatus
        /// True): a subject is matched against the subjects the enquiry chose, and without a
        /// subject the course is matched through TBLStudentRegistrationCourse. With _gender true it
        /// lists unregistered enquiries, and a subject matches any enquiry on a course that offers
        /// it, because TBLCourseSubject is joined on CourseID only. Both groups return the same
        /// columns, CourseName included.
        /// </summary>
        internal DataSet StudentCopositeSearchEnquiryCoursewise(out string err,string ALL)
        {
            try
            {
              
                ds = new DataSet();
                if (_gender == false)
                {
                    if (_courseid != null && _subjectid > 0 )
                    {
                        // The staff filter is dropped when _TrainerID is 0 or ALL equals "- - -
                        // -ALL- - - - -" exactly; any other ALL text keeps the filter. The same
                        // rule applies in every branch below.
                        if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                        {
                            // Adding true to the string gives the text True, so the condition
                            // reads RegistrationStatus=True. The subject and staff ids go into the
                            // text as their decimal digits, while the course id is passed as a
                            // parameter.
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLCourse AS TC INNER JOIN TBLStudentEnquirySubject AS TSRC ON TC.CourseID = TSRC.CourseID) ON TSED.EnquiryID = TSRC.EnquiryID  where TC.CourseID=@CourseID and TSRC.SubjectID=" + _subjectid + " and TSED.RegistrationStatus=" + true + "", con);
                        }
                        else
                        {
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLCourse AS TC INNER JOIN TBLStudentEnquirySubject AS TSRC ON TC.CourseID = TSRC.CourseID) ON TSED.EnquiryID = TSRC.EnquiryID  where TC.CourseID=@CourseID and TSRC.SubjectID=" + _subjectid + " and TSED.EnquirybyID=" + _TrainerID + " and TSED.RegistrationStatus=" + true + "", con);
                           
                        }
                        // OLE DB binds parameters by position, not by name, so @CourseID must
                        // remain the only placeholder in each of these texts.
                        da.SelectCommand.Parameters.AddWithValue("@CourseID", _courseid);
                    }
                    else if (_courseid != null)
                    {
                        if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                        {
                            // Registered enquiries without a subject are found through
                            // TBLStudentRegistrationCourse, joined on EnquiryID and CourseID.
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLCourse AS TC INNER JOIN TBLStudentRegistrationCourse AS TSRC ON TC.CourseID = TSRC.CourseID) ON TSED.EnquiryID = TSRC.EnquiryID where TC.CourseID=@CourseID  and TSED.RegistrationStatus=" + true + "", con);
                        }
                        else
                        {
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLCourse AS TC INNER JOIN TBLStudentRegistrationCourse AS TSRC ON TC.CourseID = TSRC.CourseID) ON TSED.EnquiryID = TSRC.EnquiryID where TC.CourseID=@CourseID and TSED.EnquirybyID=" + _TrainerID + "  and TSED.RegistrationStatus=" + true + "", con);
                        }
                        da.SelectCommand.Parameters.AddWithValue("@CourseID", _courseid);
                    }
                    
                    // Fill opens con when it is closed and closes it again afterwards; the finally
                    // block closes it in any case.
                    da.Fill(ds);
                }
                else
                {
                    if (_courseid != null && _subjectid > 0)
                    {
                        if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                        {
                            // An enquiry for the course appears once for each matching
                            // TBLCourseSubject row, whether or not the enquiry picked that
                            // subject.
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TCS.CourseID=@CourseID and TCS.SubjectID=" + _subjectid + " and TSED.RegistrationStatus=" + false + "", con);
                        }
                        else
                        {
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TCS.CourseID=@CourseID and TCS.SubjectID=" + _subjectid + " and TSED.EnquirybyID=" + _TrainerID + " and TSED.RegistrationStatus=" + false + "", con);
                        }
                        da.SelectCommand.Parameters.AddWithValue("@CourseID", _courseid);
                    }
                    else if (_courseid != null && _subjectid == 0)
                    {
                        if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                        {
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLStudentEnquiryCourse AS TSEC INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) ON TSED.EnquiryID = TSEC.EnquiryID where TSEC.CourseID=@CourseID  and TSED.RegistrationStatus=" + false + "", con);
                        }
                        else
                        {
                            da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address,TC.CourseName, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED INNER JOIN (TBLStudentEnquiryCourse AS TSEC INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) ON TSED.EnquiryID = TSEC.EnquiryID where TSEC.CourseID=@CourseID and TSED.EnquirybyID=" + _TrainerID + "  and TSED.RegistrationStatus=" + false + "", con);
                        }
                        da.SelectCommand.Parameters.AddWithValue("@CourseID", _courseid);

                    } 
                    // The flag is reset before Fill, so it is already false if Fill throws. The
                    // next call runs the registered queries unless the screen sets _gender again.
                    _gender = false;
                    da.Fill(ds);
                }
                
            }
            catch (Exception exp)
            {
                // The message goes into the field and out through err, and the DataSet created at
                // the start is still returned.
                error = exp.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        
        
        /// <summary>
        /// Registered students in batch _batchid, matched through TBLBatchStudents on RegStudentID.
        /// An enquiry with no registration id therefore cannot match a batch row.
        /// </summary>
        internal DataSet StudentCopositeSearchEnquiryBatchwise(out string err)
        {
            try
            {
                ds = new DataSet();
                if (_batchid > 0)
                {
                    da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.EnquiryID, TSED.FullName, TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED INNER JOIN TBLBatchStudents AS TBS ON TSED.RegStudentID = TBS.RegStudentID  where TBS.BatchID=" + _batchid + " and TSED.RegistrationStatus=" + true + "", con);
                }
                da.Fill(ds);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
       
        /// <summary>
        /// Every enquiry row whose RegStudentID equals _registrationid, registered or not. A null
        /// id is sent as an empty string rather than as null.
        /// </summary>
        internal DataSet StudentCompositeSearchRegNoWiseBoth(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED where TSED.RegStudentID=@RegStudentID", con);
                da.SelectCommand.Parameters.AddWithValue("@RegStudentID", _registrationid ?? string.Empty);
                da.Fill(ds);
            }
            catch (Exception expobj)
            {

                error = expobj.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
           
            return ds;
        }
        /// <summary>
        /// Prefix search on first or last name, across all registration statuses, returning a short
        /// set of columns. _fname wins when both names are set: "Ra" is sent as "Ra%" and matches
        /// every FirstName that starts with Ra.
        /// </summary>
        internal DataSet StudentCopositeSearchNamewiseBoth(out string err)
        {
            try
            {
                ds = new DataSet();
                if (_fname != null)
                {
                    da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,  TSED.Address, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.EmailID, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED where TSED.FirstName like  @FirstName", con);
                    da.SelectCommand.Parameters.AddWithValue("@FirstName", _fname + "%");
                }
                else if (_lname != null)
                {
                    da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,  TSED.Address, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.EmailID, TSED.RegistrationStatus FROM TBLStudentEnquiryDetails AS TSED where TSED.LastName like  @LastName", con);
                    da.SelectCommand.Parameters.AddWithValue("@LastName", _lname + "%");
                }
                da.Fill(ds);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Enquiries of any registration status on _courseid or, when that is null, on any course
        /// that offers _subjectid. The subject form adds SubjectID and SubjectName to the columns.
        /// The staff filter follows the same ALL rule as the other coursewise search.
        /// </summary>
        internal DataSet StudentCopositeSearchEnquiryCoursewiseBoth(out string err,string ALL)
        {
            try
            {
                ds = new DataSet();
                if (_courseid != null)
                {
                    if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                    {
                        da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,  TSED.Address, TSED.EnquiryDate, TSED.PersonalMobileNo,TSED.FathersMobileNo,TSED.MothersMobileNo, TSED.EmailID, TSED.RegistrationStatus, TC.CourseID, TC.CourseName FROM (TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID where TSEC.CourseID=@CourseID", con);
                    }
                    else
                    {
                        da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,  TSED.Address, TSED.EnquiryDate, TSED.PersonalMobileNo,TSED.FathersMobileNo,TSED.MothersMobileNo, TSED.EmailID, TSED.RegistrationStatus, TC.CourseID, TC.CourseName FROM (TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID where TSEC.CourseID=@CourseID and TSED.EnquirybyID=" + _TrainerID + "", con);
                    }
                    da.SelectCommand.Parameters.AddWithValue("@CourseID", _courseid);
                }
                else if (_subjectid != 0)
                {
                    // The subject is matched through TBLCourseSubject on CourseID, so the rows are
                    // enquiries on every course that contains the subject, one row per such
                    // course.
                    if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                    {
                        da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,  TSED.Address, TSED.EnquiryDate, TSED.PersonalMobileNo,TSED.FathersMobileNo,TSED.MothersMobileNo, TSED.EmailID, TSED.RegistrationStatus, TC.CourseID, TC.CourseName, TCS.SubjectID, TCS.SubjectName FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TCS.SubjectID=" + _subjectid + "", con);
                    }
                    else
                    {
                        da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName,  TSED.Address, TSED.EnquiryDate, TSED.PersonalMobileNo,TSED.FathersMobileNo,TSED.MothersMobileNo, TSED.EmailID, TSED.RegistrationStatus, TC.CourseID, TC.CourseName, TCS.SubjectID, TCS.SubjectName FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TSED.EnquirybyID=" + _TrainerID + " and  TCS.SubjectID=" + _subjectid + "", con);
                    }
                }
                da.Fill(ds);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Enquiries on _courseid whose course offers _subjectid, across all registration statuses
        /// and staff members; both filters apply together. A null course id is sent as an empty
        /// string.
        /// </summary>
        internal DataSet StudentCopositeSearchEnquiryBoth(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.EnquiryID, TSED.RegStudentID, TSED.FullName, TSED.Address, TSED.City, TSED.State, TSED.Gender, TSED.DateOfBirth, TSED.EnquiryDate, TSED.PersonalMobileNo, TSED.PhoneNo, TSED.MothersMobileNo, TSED.FathersMobileNo, TSED.EmailID, TSED.Reference, TSED.SchoolName, TSED.ClassYear, TSED.Stream, TSED.RegistrationStatus FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLCourse AS TC ON TSEC.CourseID = TC.CourseID) INNER JOIN TBLCourseSubject AS TCS ON TC.CourseID = TCS.CourseID where TCS.CourseID=@CourseID and TCS.SubjectID=" + _subjectid + "", con);
                da.SelectCommand.Parameters.AddWithValue("@CourseID", _courseid ?? string.Empty);
                da.Fill(ds);
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }
        /// <summary>
        /// Every enquiry, or only those of the staff member in _TrainerID, with just the ids, full
        /// name, email and mobile numbers.
        /// </summary>
        internal DataSet StudentCopositeSearchEnquiryBoth2(out string err,string ALL)
        {
            try
            {
                if (_TrainerID == 0 || ALL == "- - - -ALL- - - - -")
                {
                    ds = new DataSet();
                    da = new System.Data.OleDb.OleDbDataAdapter("SELECT TBLStudentEnquiryDetails.EnquiryID,TBLStudentEnquiryDetails.RegStudentID, TBLStudentEnquiryDetails.FullName, TBLStudentEnquiryDetails.PersonalMobileNo,TBLStudentEnquiryDetails.EmailID,TBLStudentEnquiryDetails.MothersMobileNo, TBLStudentEnquiryDetails.FathersMobileNo FROM TBLStudentEnquiryDetails", con);
                    da.Fill(ds);
                }
                else
                {
                    ds = new DataSet();
                    da = new System.Data.OleDb.OleDbDataAdapter("SELECT TBLStudentEnquiryDetails.EnquiryID,TBLStudentEnquiryDetails.RegStudentID, TBLStudentEnquiryDetails.FullName, TBLStudentEnquiryDetails.PersonalMobileNo,TBLStudentEnquiryDetails.EmailID,TBLStudentEnquiryDetails.MothersMobileNo, TBLStudentEnquiryDetails.FathersMobileNo FROM TBLStudentEnquiryDetails where TBLStudentEnquiryDetails.EnquirybyID=" + _TrainerID + "", con);
                    da.Fill(ds);
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
            
        }

        

        /// <summary>
        /// Subjects of one student, with their fees and duration, either as chosen at enquiry or as
        /// registered. Both queries return CourseID, CourseName, SubjectID, SubjectName,
        /// SubjectFees and Duration, so the caller can read either result the same way.
        /// </summary>
        internal DataSet SelectEnquirySubjects(out string err)
        {
            try
            {
                ds = new DataSet();
                // With no registration id, _trainerID is taken as the EnquiryID. The subjects come
                // from TBLStudentEnquirySubject, matched to the enquiry's courses on both CourseID
                // and EnquiryID, so a subject is listed only under a course the enquiry holds.
                if (_registrationid == null)
                    da = new System.Data.OleDb.OleDbDataAdapter("SELECT TC.CourseID, TC.CourseName, TSM.SubjectID, TSM.SubjectName, TSM.SubjectFees, TSM.Duration FROM ((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentEnquiryCourse AS TSEC ON TSED.EnquiryID = TSEC.EnquiryID) INNER JOIN TBLStudentEnquirySubject AS TSES ON (TSEC.CourseID = TSES.CourseID) AND (TSEC.EnquiryID = TSES.EnquiryID)) INNER JOIN (TBLCourse AS TC INNER JOIN TBLCourseSubject AS TSM ON TC.CourseID = TSM.CourseID) ON TSES.SubjectID = TSM.SubjectID where TSED.EnquiryID=" + _trainerID + "", con);
                else
                {
                    // With an id, the subjects come from the registration tables by RegStudentID.
                    // TBLCourseSubject is joined on SubjectID alone, so a SubjectID listed under
                    // two courses gives one row per course.
                    da = new System.Data.OleDb.OleDbDataAdapter("SELECT TC.CourseID, TC.CourseName, TSM.SubjectID, TSM.SubjectName, TSM.SubjectFees, TSM.Duration FROM (((TBLStudentEnquiryDetails AS TSED INNER JOIN TBLStudentRegistrationCourse AS TSRC ON TSED.RegStudentID = TSRC.RegStudentID) INNER JOIN TBLStudentRegistrationSubject AS TSR ON (TSRC.CourseID = TSR.CourseID) AND (TSRC.RegStudentID = TSR.RegStudentID)) INNER JOIN TBLCourseSubject AS TSM ON TSR.SubjectID = TSM.SubjectID) INNER JOIN TBLCourse AS TC ON TSM.CourseID = TC.CourseID  where TSED.RegStudentID=@RegStudentID", con);
                    da.SelectCommand.Parameters.AddWithValue("@RegStudentID", _registrationid);
                }
                da.Fill(ds);
                
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// The registered students (RegistrationStatus True), one row each: RegStudentID, FullName
        /// as "Name (RegStudentID)" and the number of the student's instalment headers (0 when no
        /// plan exists), which the screen reads as "installments created". The space before "("
        /// matters: the receipt takes the name as the text before " (". The screen sets
        /// _fname to "Registered" before every call; no other list is known, so registered
        /// students are listed whatever it holds. Never null: on error the DataSet is empty.
        /// </summary>
        internal DataSet SelectAllStudents(out string err)
        {
            try
            {
                ds = new DataSet();
                // The LEFT JOIN keeps students without a header; Count of the header ids gives 0
                // for them. The alias FullName needs the table prefix on the column it is built
                // from.
                da = new System.Data.OleDb.OleDbDataAdapter("SELECT TSED.RegStudentID, TSED.FullName + ' (' + TSED.RegStudentID + ')' AS FullName, Count(TIH.InstalmentID) AS total FROM TBLStudentEnquiryDetails AS TSED LEFT JOIN TBLInstallmentHeader AS TIH ON TSED.RegStudentID = TIH.RegStudentID WHERE TSED.RegistrationStatus=? GROUP BY TSED.RegStudentID, TSED.FullName", con);
                // The ? placeholder is bound by position, and the name here is only a label.
                // Because true binds as a boolean, only registered students are listed and
                // counted.
                da.SelectCommand.Parameters.AddWithValue("@RegistrationStatus", true);
                // Naming the table lets the caller read it as ds.Tables["Students"].
                da.Fill(ds, "Students");
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// The subjects the student in _registrationid is registered for, as SubjectID and
        /// SubjectName, from TBLStudentRegistrationSubject. It does not depend on an instalment
        /// plan, so a student without one gets the list too. The join on SubjectID is the one the
        /// fee sums use, so the listed subjects are the ones summed. Never null: on error the
        /// DataSet is empty.
        /// </summary>
        internal DataSet SelectCoursedetails(out string err)
        {
            try
            {
                ds = new DataSet();
                da = new System.Data.OleDb.OleDbDataAdapter("SELECT TCS.SubjectID, TCS.SubjectName FROM TBLStudentRegistrationSubject AS TSRS INNER JOIN TBLCourseSubject AS TCS ON TSRS.SubjectID = TCS.SubjectID WHERE TSRS.RegStudentID=?", con);
                // Bound to the single ? by position; a null id is sent as an empty string.
                da.SelectCommand.Parameters.AddWithValue("@RegStudentID", _registrationid ?? string.Empty);
                // The result table is named Subjects in the returned DataSet.
                da.Fill(ds, "Subjects");
            }
            catch (Exception e)
            {
                error = e.Message;
            }
            finally
            {
                con.Close();
            }
            err = error;
            return ds;
        }

        /// <summary>
        /// Registers the enquiry whose EnquiryID is _trainerID, all inside one transaction. The id
        /// used comes out through regid, the paid check through registatus and the message through
        /// err. It returns true only after the commit. On an exception the transaction is rolled
        /// back, so neither the enquiry update nor the course rows are kept. When an instalment
        /// header already exists for the id, the enquiry row is still updated and committed, but
        /// the course and subject rows stay as they were.
        /// </summary>
        internal bool UpdateStudentsDetails(out string regid, out string registatus, out string err)
        {
            string regno=null;
            bool TrusCheckOut = false;
            try
            {
                // BeginTransaction needs an open connection, so con is opened here when it is
                // closed.
                if (con.State == System.Data.ConnectionState.Closed)
                    con.Open();
                Trans = con.BeginTransaction();
                // A new command leaves no text or parameters from an earlier call behind. It must
                // carry Trans, because OLE DB refuses to run a command on a connection with a
                // pending local transaction unless the command is enlisted in it.
                cmd = new System.Data.OleDb.OleDbCommand();
                cmd.Connection = con;
                cmd.Transaction = Trans;
               
                cmd.Connection = con;
                // AddStudentId receives the command already bound to the transaction. "S101" is
                // used when it returns null.
                if(_registrationid == "Not -Registerd")
                {
                    regno = AddStudentId(ref cmd);
                    if (regno == null)
                    {
                        regno = "S101";
                    }
                }
                else
                {
                    regno = _registrationid;
                }

                    // Dates go in as #MM/dd/yyyy# with the invariant culture, so day 5 of month 3
                    // always reads 03/05 before the year, whatever the machine's culture. Gender
                    // and RegistrationStatus go in as True or False, EnquirybyID as the digits of
                    // TrainerID1, and the row is found by EnquiryID = _trainerID.
                    cmd.CommandText = "Update TBLStudentEnquiryDetails set RegStudentID=@RegStudentID, FirstName=@FirstName,MiddleName=@MiddleName,LastName=@LastName,Address=@Address,City=@City,State=@State,Gender=" + _gender +",DateOfBirth=#" + _date.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,EnquiryDate=#" + _dateofjion.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#,PersonalMobileNo=@PersonalMobileNo,PhoneNo=@PhoneNo,MothersMobileNo=@MothersMobileNo,FathersMobileNo=@FathersMobileNo,EmailID=@EmailID,Reference=@Reference,SchoolName=@SchoolName,ClassYear=@ClassYear,Stream=@StreamName,RegistrationStatus="+true +", Photograph=@stream, formno=@formno, enrollmentno=@enrollmentno, MotherName=@MotherName, FatherName=@FatherName,Reference1=@Reference1,Artificalshipdetail=@Artificalshipdetail,EnquirybyID="+TrainerID1+",ExamDue=@ExamDue where EnquiryID=" + _trainerID + "";

                    // OLE DB binds by position, so these calls must stay in the order the
                    // placeholders appear in the text, from RegStudentID first to ExamDue last.
                    // Null text fields are sent as empty strings.
                    cmd.Parameters.AddWithValue("@RegStudentID", regno);
                    cmd.Parameters.AddWithValue("@FirstName", _fname ?? string.Empty);
                    cmd.Parameters.AddWithValue("@MiddleName", _mname ?? string.Empty);
                    cmd.Parameters.AddWithValue("@LastName", _lname ?? string.Empty);
                    cmd.Parameters.AddWithValue("@Address", _address ?? string.Empty);
                    cmd.Parameters.AddWithValue("@City", _city ?? string.Empty);
                    cmd.Parameters.AddWithValue("@State", _state ?? string.Empty);
                    cmd.Parameters.AddWithValue("@PersonalMobileNo", _mbno ?? string.Empty);
                    cmd.Parameters.AddWithValue("@PhoneNo", _phno ?? string.Empty);
                    cmd.Parameters.AddWithValue("@MothersMobileNo", _mothermbno ?? string.Empty);
                    cmd.Parameters.AddWithValue("@FathersMobileNo", _fathermbno ?? string.Empty);
                    cmd.Parameters.AddWithValue("@EmailID", _emailid ?? string.Empty);
                    cmd.Parameters.AddWithValue("@Reference", _reference ?? string.Empty);
                    cmd.Parameters.AddWithValue("@SchoolName", _education ?? string.Empty);
                    cmd.Parameters.AddWithValue("@ClassYear", _classyear ?? string.Empty);
                    cmd.Parameters.AddWithValue("@StreamName", _stream ?? string.Empty);
                    // The photograph bytes go to Photograph through @stream, while @StreamName
                    // above carries the Stream column.
                    cmd.Parameters.AddWithValue("@stream",Bytearray);
                    cmd.Parameters.AddWithValue("@formno", _formno ?? string.Empty);
                    cmd.Parameters.AddWithValue("@enrollmentno", _enrollmentno ?? string.Empty);
                    cmd.Parameters.AddWithValue("@MotherName", mothername ?? string.Empty);
                    cmd.Parameters.AddWithValue("@FatherName", fathername ?? string.Empty);
                    cmd.Parameters.AddWithValue("@Reference1", reference1 ?? string.Empty);
                    cmd.Parameters.AddWithValue("@Artificalshipdetail", artficialshipdetail ?? string.Empty);
                    cmd.Parameters.AddWithValue("@ExamDue", datetimeexamdue ?? string.Empty);
                    cmd.ExecuteNonQuery();
                    // After clearing, @RegStudentID is the only parameter, and the paid check and
                    // both deletes use it.
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@RegStudentID", regno);
                    cmd.CommandText = "Select PaymentFor   From TBLInstallmentHeader where RegStudentID=@RegStudentID" ;
                    // ExecuteScalar returns null when no header row exists for the id. Only then
                    // are the course and subject rows deleted and written again; a student with a
                    // header keeps the existing rows.
                    if (cmd.ExecuteScalar() == null)
                    {
                        regist = null;
                        cmd.CommandText = "Delete from TBLStudentRegistrationCourse where  RegStudentID=@RegStudentID";
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = "Delete from TBLStudentRegistrationSubject where  RegStudentID=@RegStudentID";
                        cmd.ExecuteNonQuery();

                        if (_courseids != null)
                        {
                            string[] ast;
                            string[] split = { "," };
                            ast = _courseids.Split(split[0].ToCharArray());
                            // Each pass reads items j and j+1 as course id and subject id, then
                            // skips one more item. For "C1,5,x,C1,6,y", j is 0 and then 3, giving
                            // (C1,5) and (C1,6). The bound Length - 1 stops before a trailing lone
                            // item. Convert.ToInt32 needs the subject item to be a whole number;
                            // otherwise the whole call rolls back.
                            for (int j = 0; j < ast.Length - 1; j++)
                            {
                                CID = ast[j].ToString();
                                j++;
                                SID = ast[j].ToString();
                                j++;

                                cmd.Parameters.Clear();
                                cmd.Parameters.AddWithValue("@RegStudentID", regno);
                                cmd.Parameters.AddWithValue("@CourseID", CID);

                                // identifer holds the course of the previous entry. A course row
                                // is inserted for the first entry and then only when the course
                                // changes, so entries for one course must be next to each other to
                                // get a single course row. A subject row is inserted for every
                                // entry.
                                if (identifer == null)
                                {
                                    cmd.CommandText = "Select True From TBLStudentRegistrationCourse where RegStudentID=@RegStudentID and CourseID=@CourseID";
                                    cmd.ExecuteScalar();
                                    // EnquiryID goes in as the digits of _trainerID, and
                                    // @RegStudentID and @CourseID bind by position in that order.
                                    cmd.CommandText = "INSERT INTO TBLStudentRegistrationCourse (EnquiryID,RegStudentID,CourseID) Values(" + _trainerID + ",@RegStudentID,@CourseID)";
                                    cmd.ExecuteNonQuery();
                                    identifer = CID;
                                }
                                else if (identifer != CID)
                                {
                                    cmd.CommandText = "INSERT INTO TBLStudentRegistrationCourse (EnquiryID,RegStudentID,CourseID) Values(" + _trainerID + ",@RegStudentID,@CourseID)";
                                    cmd.ExecuteNonQuery();
                                    identifer = CID;
                                }
                                // The subject id is converted to an integer and written into the
                                // text, so only @RegStudentID and @CourseID are bound, in that
                                // order.
                                cmd.CommandText =  "INSERT INTO TBLStudentRegistrationSubject (EnquiryID,RegStudentID,CourseID,SubjectID) Values(" + _trainerID + ",@RegStudentID,@CourseID," + Convert.ToInt32(SID) + ")";
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                    else
                    {
                        regist = "AllreadyPaid";
                    }

                Trans.Commit();
                // Cleared after the commit, and again after a rollback, so the next call starts
                // comparing from no course.
                identifer = null;
                TrusCheckOut = true;
            }
            catch (Exception e)
            {
                // Rolling back undoes the enquiry update and any deletes or inserts already made
                // in this call.
                Trans.Rollback();
                error = e.Message;
                identifer = null;
            }
            finally
            {
                con.Close();
            }
            // regid is set even when the call failed; only a true return means the id was stored.
            registatus = regist;
            regid = regno;
            err = error;
            return TrusCheckOut;
        }
       
    }
}
