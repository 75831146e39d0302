/*
 * Tests the database backup and restore helper and the keystroke and field validators. Each backup
 * test works in its own temporary folder. The constructor makes that folder the current directory,
 * so the relative CIMS.mdb lands there, and Dispose restores the old directory and deletes the
 * folder. Validator tests call the handlers directly with a null sender and count the message
 * boxes each one raises through Dialogs.Answer.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DalveNo;
using VallaNo;
using Xunit;

namespace CIMS.Tests
{
    public class BackupRestoreTests : IDisposable
    {
        /// <summary>
        /// A new Guid per instance, and xUnit builds one instance per test, so no two tests share a
        /// folder.
        /// </summary>
        readonly string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cims-" + Guid.NewGuid())).FullName;
        readonly string saved = Environment.CurrentDirectory;

        public BackupRestoreTests()
        {
            Directory.CreateDirectory(Path.Combine(work, "backup"));
            Environment.CurrentDirectory = work;
        }

        public void Dispose()
        {
            // Put back before the delete, so the folder being removed is no longer the current
            // directory.
            Environment.CurrentDirectory = saved;
            Directory.Delete(work, true);
        }

        [Fact]
        public void BackUpThenRestoreCopiesTheDatabasesBothWays()
        {
            File.WriteAllText("CIMS.mdb", "first");
            // Not an .mdb file; the assertion below checks that the backup leaves it behind.
            File.WriteAllText("notes.txt", "not a database");
            var backup = new BackupRestore { FolderPath = Path.Combine(work, "backup") };

            backup.BackUpDB(out string err);
            Assert.Null(err);
            Assert.Equal("first", File.ReadAllText(Path.Combine(work, "backup", "CIMS.mdb")));
            Assert.False(File.Exists(Path.Combine(work, "backup", "notes.txt")));

            File.WriteAllText("CIMS.mdb", "changed");
            // Restore copies the backup over the working file, so "changed" becomes "first" again.
            backup.RestoreDB(out err);
            Assert.Null(err);
            Assert.Equal("first", File.ReadAllText("CIMS.mdb"));
        }

        [Fact]
        public void AMissingFolderGivesTheErrorText()
        {
            File.WriteAllText("CIMS.mdb", "first");
            var backup = new BackupRestore { FolderPath = Path.Combine(work, "missing") };

            backup.BackUpDB(out string err);
            // The error text carries the exception's type name, and a failed restore leaves the
            // working file as it was.
            Assert.Contains("DirectoryNotFoundException", err);
            backup.RestoreDB(out err);
            Assert.Contains("DirectoryNotFoundException", err);
            Assert.Equal("first", File.ReadAllText("CIMS.mdb"));

            // Once the folder is there, the next calls succeed and say so.
            backup.FolderPath = Path.Combine(work, "backup");
            backup.BackUpDB(out err);
            Assert.Null(err);
            backup.RestoreDB(out err);
            Assert.Null(err);
        }
    }

    public class ValidationsTests
    {
        readonly Validations validate = new Validations();

        /// <summary>
        /// True when the handler set Handled, meaning the key is refused; it also asserts how many
        /// boxes the handler showed.
        /// </summary>
        static bool Refused(KeyPressEventHandler handler, char key, int boxes)
        {
            var e = new KeyPressEventArgs(key);
            var texts = Dialogs.Answer(() => handler(null, e));
            Assert.Equal(boxes, texts.Count);
            return e.Handled;
        }

        [Fact]
        public void CheckNumericLetsDigitsAndPointThroughAndRefusesLettersWithAMessage()
        {
            Assert.False(Refused(validate.CheckNumeric, '7', 0));
            Assert.False(Refused(validate.CheckNumeric, '.', 0));
            Assert.True(Refused(validate.CheckNumeric, 'a', 1));
        }

        [Fact]
        public void ValidateNumericWithDecimalLetsDigitsAndPointThroughSilently()
        {
            Assert.False(Refused(validate.ValidateNumericWithDecimal, '7', 0));
            Assert.False(Refused(validate.ValidateNumericWithDecimal, '.', 0));
            // Unlike CheckNumeric, the letter is refused without any box.
            Assert.True(Refused(validate.ValidateNumericWithDecimal, 'x', 0));
        }

        [Fact]
        public void EmailAndMobileChecksCancelOnlyBadInput()
        {
            var e = new CancelEventArgs();
            Assert.Empty(Dialogs.Answer(() => validate.IsValidEmail(null, e, "ravi.k@mail.co.in")));
            Assert.False(e.Cancel);
            // The same args object is reused: an empty address neither cancels nor shows a box.
            Assert.Empty(Dialogs.Answer(() => validate.IsValidEmail(null, e, "")));
            Assert.False(e.Cancel);
            Assert.Single(Dialogs.Answer(() => validate.IsValidEmail(null, e, "ravi.k@mail")));
            Assert.True(e.Cancel);

            e = new CancelEventArgs();
            Assert.Empty(Dialogs.Answer(() => validate.ValidateMobileNuber(null, e, "9876543210")));
            Assert.False(e.Cancel);
            // Nine and eleven digits are both refused; only the ten-digit number passes.
            foreach (string bad in new[] { "987654321", "98765432101" })
            {
                e = new CancelEventArgs();
                Assert.Single(Dialogs.Answer(() => validate.ValidateMobileNuber(null, e, bad)));
                Assert.True(e.Cancel);
            }
        }
    }
}
