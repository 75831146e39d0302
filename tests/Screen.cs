/*
 * Builds a throwaway SQLite database for one test from the CIMS.sql script beside the test
 * assembly. It seeds a course, two subjects, three enquiries, other fees, tax and company details,
 * then opens StudentPaymentFrm over the database with the test folder as working directory. Tests
 * reach the form's private controls and handlers through reflection (Get, Call, TickFee, Choose)
 * and read or change the database with Exec, Query and Scalar. Disposing the Screen restores the
 * directory and deletes the folder. Calls that can raise message boxes go through Dialogs.Answer
 * so those boxes get answered.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Mono.Data.Sqlite;

namespace CIMS.Tests
{
    /// <summary>
    /// A fresh CIMS.mdb from CIMS.sql in a working directory of its own, a few students in it, and
    /// the payment screen opened there as Program opens it.
    /// </summary>
    public class Screen : IDisposable
    {
        /// <summary>
        /// Instance members of either visibility, so reflection reaches the form's private controls
        /// and event handlers.
        /// </summary>
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// Captured when the Screen is created, before the constructor changes the directory, so
        /// Dispose can put it back.
        /// </summary>
        readonly string saved = Environment.CurrentDirectory;
        /// <summary>
        /// A new folder under the temp path for each Screen, named with a fresh GUID, so two
        /// Screens never work on the same database file.
        /// </summary>
        public readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cims-" + Guid.NewGuid())).FullName;
        /// <summary>
        /// Null until Open runs; Dispose disposes it only when it has been set.
        /// </summary>
        public StudentPaymentFrm Form;

        public Screen()
        {
            // Runs the whole schema script in one call. Opening a connection to Folder's CIMS.mdb
            // creates the file, so this must come before any other query.
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CIMS.sql")));
            // From here on the process's working directory is the test folder, so the screen
            // opened later works from it; Exec still names the file by its full path.
            Environment.CurrentDirectory = Folder;
            // Seed data the tests rely on: S101 is registered for both subjects, S102 for Physics
            // only, S103 not at all. The two UPDATEs change rows CIMS.sql must already hold, since
            // UPDATE adds none, and later receipts expect these company values.
            Exec(@"INSERT INTO TBLCourse (CourseID, CourseName) VALUES ('C1', 'Engineering');
                INSERT INTO TBLCourseSubject (CourseID, SubjectID, SubjectName, SubjectFees) VALUES ('C1', 1, 'Physics', 12000);
                INSERT INTO TBLCourseSubject (CourseID, SubjectID, SubjectName, SubjectFees) VALUES ('C1', 2, 'Chemistry', 8000);
                INSERT INTO TBLStudentEnquiryDetails (EnquiryID, RegStudentID, FullName, RegistrationStatus) VALUES (1, 'S101', 'Asha Rao', 1);
                INSERT INTO TBLStudentEnquiryDetails (EnquiryID, RegStudentID, FullName, RegistrationStatus) VALUES (2, 'S102', 'Ravi Kumar', 1);
                INSERT INTO TBLStudentEnquiryDetails (EnquiryID, RegStudentID, FullName, RegistrationStatus) VALUES (3, 'S103', 'Mina Shah', 0);
                INSERT INTO TBLStudentRegistrationSubject (EnquiryID, RegStudentID, CourseID, SubjectID) VALUES (1, 'S101', 'C1', 1);
                INSERT INTO TBLStudentRegistrationSubject (EnquiryID, RegStudentID, CourseID, SubjectID) VALUES (1, 'S101', 'C1', 2);
                INSERT INTO TBLStudentRegistrationSubject (EnquiryID, RegStudentID, CourseID, SubjectID) VALUES (2, 'S102', 'C1', 1);
                INSERT INTO TBLOtherFeesMaster (OtherFeesID, FeesType, Amount) VALUES (1, 'Library', 500);
                INSERT INTO TBLOtherFeesMaster (OtherFeesID, FeesType, Amount) VALUES (2, 'Lab', 1000);
                UPDATE TBLTaxSetting SET Tax = 10;
                UPDATE TBLCompanyDetails SET CompanyName = 'Bright Minds', Address = 'MG Road', PhNo1 = '0202555';");
        }

        /// <summary>Creates and shows the screen as Program does, answering any box its start shows.</summary>
        public StudentPaymentFrm Open()
        {
            // Construction and Show both run inside Dialogs.Answer, so a message box raised while
            // the form loads is answered.
            Dialogs.Answer(() =>
            {
                Form = new StudentPaymentFrm();
                Form.Show();
            });
            return Form;
        }

        public void Dispose()
        {
            if (Form != null)
                Form.Dispose();
            Environment.CurrentDirectory = saved;
            // Pooled SQLite connections may still hold the database file; clearing them first lets
            // the recursive delete remove the folder.
            SqliteConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }

        /// <summary>A control or field of the screen, by its name in the code.</summary>
        public T Get<T>(string name)
        {
            // GetField gives null for a name that is not a field, which ends in a
            // NullReferenceException; a wrong T throws InvalidCastException.
            return (T)typeof(StudentPaymentFrm).GetField(name, Members).GetValue(Form);
        }

        /// <summary>Runs a handler of the screen by its name, answering the boxes it shows; gives their texts.</summary>
        public System.Collections.Generic.List<string> Call(string handler, EventArgs e = null, DialogResult answer = DialogResult.OK, Action<Form> dialog = null)
        {
            // Found by name only, so the name must be unique among the form's instance methods;
            // otherwise GetMethod throws AmbiguousMatchException.
            MethodInfo method = typeof(StudentPaymentFrm).GetMethod(handler, Members);
            // A handler with parameters is taken to be (sender, e): sender is passed as null and e
            // defaults to EventArgs.Empty.
            object[] args = method.GetParameters().Length == 0 ? new object[0] : new object[] { null, e ?? EventArgs.Empty };
            return Dialogs.Answer(() =>
            {
                try
                {
                    method.Invoke(Form, args);
                }
                catch (TargetInvocationException ex)
                {
                    // Rethrows the handler's own exception, so tests see its type and message
                    // rather than the reflection wrapper.
                    throw ex.InnerException;
                }
            }, answer, dialog);
        }

        /// <summary>Chooses a student in the payment tab's list by RegStudentID.</summary>
        public void Choose(string regStudentId)
        {
            // The selection is set inside Dialogs.Answer so boxes shown by the combo's change
            // handlers are answered.
            Dialogs.Answer(() => Get<ComboBox>("cbstudentname").SelectedValue = regStudentId);
        }

        /// <summary>Clicks an other fee's tick box as a user does: the edit is left for the handler to commit.</summary>
        public void TickFee(int row, bool on)
        {
            var grid = Get<DataGridView>("GRDotherfees");
            // BeginEdit acts on the current cell, so the tick column of that row is made current
            // first.
            grid.CurrentCell = grid["Chbx", row];
            grid.BeginEdit(false);
            ((IDataGridViewEditingCell)grid.CurrentCell).EditingCellFormattedValue = on;
            // The new value sits only in the editing cell. Marking it dirty flags the change but
            // does not commit it, which is left to the handler called next with column 0 and the
            // row.
            grid.NotifyCurrentCellDirty(true);
            Call("GRDotherfees_CellContentClick_1", new DataGridViewCellEventArgs(0, row));
        }

        /// <summary>Runs the action with the machine's culture set to the named one.</summary>
        public static void InCulture(string name, Action action)
        {
            // Saved before the change and restored in finally, so the thread's culture comes back
            // even when the action throws or an assertion fails.
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        public void Exec(string sql)
        {
            // Each call opens its own connection and closes it on return, so no connection
            // outlives the statement.
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Folder, "CIMS.mdb")))
            {
                con.Open();
                // The whole string goes to one ExecuteNonQuery, which runs multi-statement scripts
                // such as CIMS.sql or the seed block.
                new SqliteCommand(sql, con).ExecuteNonQuery();
            }
        }

        public DataTable Query(string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Folder, "CIMS.mdb")))
            {
                var table = new DataTable();
                // The adapter opens and closes the connection itself, so no Open is needed. The
                // rows are already loaded when the connection is disposed.
                new SqliteDataAdapter(sql, con).Fill(table);
                return table;
            }
        }

        public object Scalar(string sql)
        {
            using (var con = new SqliteConnection("Data Source=" + Path.Combine(Folder, "CIMS.mdb")))
            {
                con.Open();
                // Gives the first column of the first row, or null when there is none. SQLite
                // counts come back as long, which is why tests compare them with 1L.
                return new SqliteCommand(sql, con).ExecuteScalar();
            }
        }
    }
}
