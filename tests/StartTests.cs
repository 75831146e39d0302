/*
 * Checks that opening the screen, after one student has been given an installment header row,
 * fills the student lists, the other-fees grid and the tax label from the database.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CIMS.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsTheRegisteredStudentsOtherFeesAndTax()
        {
            using (var screen = new Screen())
            {
                // Inserted before Open so the load sees it; this row is what sets S102 apart from
                // S101 in the names below.
                screen.Exec("INSERT INTO TBLInstallmentHeader (RegStudentID, EnquiryID) VALUES ('S102', 2);");
                screen.Open();

                var names = ((DataTable)screen.Get<ComboBox>("cbstudentname").DataSource).Rows.Cast<DataRow>().Select(r => r["FullName"].ToString()).ToList();
                Assert.Equal(new[] { "- -Select- -", "Asha Rao (S101) - installments not created", "Ravi Kumar (S102) - installments created" }, names);
                // Three, the same count as the name list checked above.
                Assert.Equal(3, screen.Get<ComboBox>("cbsearchname").Items.Count);
                Assert.Equal(3, screen.Get<ComboBox>("cbstdentlist").Items.Count);
                Assert.Equal(2, screen.Get<DataGridView>("GRDotherfees").Rows.Count);
                Assert.Equal("10", screen.Get<Label>("lbltax").Text);
            }
        }
    }
}
