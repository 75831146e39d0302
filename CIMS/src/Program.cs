/*
 * Runs the student payment screen as the main form; closing it ends the program.
 */
using System;
using System.Windows.Forms;

namespace CIMS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new StudentPaymentFrm());
        }
    }
}
