/*
 * Holds task classes built on the Chronos plugin interfaces: tray position conversion, message
 * boxes, a user prompt and date splitting. AlphaVialConvert does its work in property getters
 * rather than in Execute. Depending on ConverstionType, reading AlphaVial derives a letter-number
 * label from the stored vial number, or reading VialNumber parses the stored label back into a
 * serial number. The other property just returns what was set. Each successful conversion also
 * rewrites the text that GetTaskAction returns. ShowMessageBox and GetUserInput open Windows Forms
 * dialogs during validation or at run time, and DateMonthExtract cuts fixed-width pieces out of a
 * date string.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxelSemrau.Chronos;
using AxelSemrau.Chronos.Plugin;
using AxelSemrau.Chronos.Method;
using AxelSemrau.Chronos.Validation;

namespace AlphaVial
{
    /// <summary>
    /// Serial numbers count along a row in blocks of NumCols, so vial n sits in block (n - 1) /
    /// NumCols + 1 at position (n - 1) % NumCols + 1. RowIsAlpha picks whether the block or the
    /// position is written as the letter.
    /// </summary>
    public class AlphaVialConvert : ITask, IDemoAwareTask
    {
        /// <summary>
        /// Left empty because the conversion runs inside the AlphaVial and VialNumber getters, so
        /// reading the output property is what does the work.
        /// </summary>
        public void Execute()
        {
        }

        /// <summary>
        /// Chooses which of AlphaVial and VialNumber is computed; the other one just echoes its
        /// stored value.
        /// </summary>
        public enum AVConversion
        {
            VialToAlphaNumeric,
            AlphanumericToVial
        }

        /// <summary>
        /// Starts as a description and is overwritten with "Converted X to Y" after each successful
        /// conversion, so GetTaskAction reports the last result.
        /// </summary>
        private string getTaskAction = "Converts Serial Tray position to Alpha-Numeric";
        public string GetTaskAction()
        {
            return getTaskAction;
        }

        /// <summary>
        /// Default tray is 6 rows by 8 columns.
        /// </summary>
        private uint numrows = 6;
        public uint NumRows
        {
            get { return numrows; }
            set { numrows = value; }
        }

        private uint numcols = 8;
        public uint NumCols
        {
            get { return numcols; }
            set { numcols = value; }
        }

        /// <summary>
        /// For vial 11 on an 8-column tray, true gives B3 (the letter is the row and the number is
        /// the column), and false gives C2 (the letter is the column and the number is the row).
        /// </summary>
        private bool rowIsAlpha = true;
        public bool RowIsAlpha
        {
            get { return rowIsAlpha; }
            set { rowIsAlpha = value; }
        }

        public AVConversion ConverstionType{ get; set; }

        /// <summary>
        /// Letter lookup table: a letter's 1-based position in it is the row or column index, which
        /// caps the lettered axis at 26.
        /// </summary>
        static readonly string[] Rows = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

        private string alphavial;
        public string AlphaVial {

            get
            {
                // In this direction the label is the input, so the stored text is returned
                // untouched.
                if (ConverstionType == AVConversion.AlphanumericToVial)
                {
                    return alphavial;
                }

                uint row = 0; 
                uint col = 0; 
                Int64 remainder = 0;


                // Vials are counted along a row first, so the divisor is the column count.
                // Example with 8 columns: vial 11 gives quotient 1 and remainder 3, so row 2,
                // column 3.
                row = Convert.ToUInt32(Math.DivRem(Convert.ToInt32(vialnumber) , Convert.ToInt32(NumCols) , out remainder));
                // DivRem gives a 0-based block, and adding one makes it 1-based before the
                // zero-remainder correction below.
                row++; 

                col = Convert.ToUInt32 (remainder); 
                // A zero remainder means the vial is the last one in the previous block. With 8
                // columns, vial 16 gives quotient 2 and remainder 0, so row becomes 3 and then
                // drops back to 2, with column 8, which gives the label B8.
                if (col == 0)
                {
                    col = NumCols; 
                    row--; 
                }

                // The limits are checked after the division, so they test the computed row as well
                // as the settings. A vial past NumRows * NumCols yields a row beyond NumRows and
                // fails the last check.
                if (RowIsAlpha)
                {
                    if (row > 26)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumRows is {0}. Maximum is 26", row));
                    if (NumRows == 0 || NumRows > 26)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumRows is {0}. Must be between 1 and 26", NumRows));
                    if (NumCols == 0)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumCol must be greater than 0."));
                    if (row == 0 || row > NumRows)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: VialNumber is {0}. Must be between 1 and {1}", vialnumber, NumRows * NumCols));

                    // The checks above keep row within 1..NumRows, where NumRows is at most 26, so
                    // row - 1 indexes Rows.
                    string alphrow = Rows[row-1]; 
                    alphavial = string.Format("{0}{1}", alphrow, col);

                    getTaskAction = string.Format("Converted {0} to {1}", vialnumber, alphavial);
                }
                else
                {
                    // Here the letter comes from the remainder-derived column, so NumCols rather
                    // than NumRows is limited to 26. After the correction, col is in 1..NumCols.
                    if (col > 26)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumCols is {0}. Maximum is 26", col));
                    if (NumCols == 0 || NumCols > 26)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumCols is {0}. Must be between 1 and 26", NumCols));
                    if (NumRows == 0)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumRows must be greater than 0."));
                    // Vial 0 gives row 0 after the correction, and too large a vial overshoots
                    // NumRows. Both cases report the valid range 1..NumRows * NumCols.
                    if (row == 0 || row > NumRows)
                        throw new ArgumentException(string.Format("AlphaTrayConvert Error: VialNumber is {0}. Must be between 1 and {1}", vialnumber, NumRows * NumCols));

                    string alphcol = Rows[col - 1];
                    alphavial = string.Format("{0}{1}", alphcol, row);
                    getTaskAction = string.Format("Converted {0} to {1}", vialnumber, alphavial);
                }
                
                return alphavial;
            }
            set { alphavial = value;  }
        }
        private uint vialnumber = 1;
        /// <summary>
        /// Reverses AlphaVial: the label is split into one leading character and a numeric tail,
        /// and the serial number is rebuilt as (row - 1) * NumCols + column.
        /// </summary>
        public uint VialNumber
        {
            get
            {
                // In the forward direction the number is the input, so it is returned as set.
                if (ConverstionType == AVConversion.VialToAlphaNumeric)
                {
                    return vialnumber;
                }

                uint row = 0;
                uint col = 0;

                // alphavial must hold at least one character here. Substring on a null or empty
                // label throws before any of the ArgumentException checks.
                if (RowIsAlpha)
                {
                    //First character is alpha character
                    string strrow = alphavial.Substring(0, 1);
                    //Second character(s) is numeric
                    string strcol = alphavial.Substring(1);
                    try
                    {
                        // Any parse failure, such as an empty, non-numeric or out-of-range tail,
                        // becomes the same ArgumentException naming the label.
                        col = UInt32.Parse(strcol);
                    }
                    catch (Exception)
                    {
                        throw new ArgumentException(string.Format("alphavialConvert Error: alphavial incorrect. {0}", alphavial));
                    }
                    // The column must be between 1 and NumCols, so a label cannot point past the
                    // end of its row.
                    if (col == 0 || col > NumCols)
                        throw new ArgumentException(string.Format("alphavialConvert Error: alphavial incorrect. {0}", alphavial));

                    //uppercase the alpha
                    strrow = strrow.ToUpper();

                    // The first piece is a single character, so the count is 0 or 1; a digit or
                    // symbol there gives 0 and is rejected. Because the piece was upper-cased
                    // first, b3 is read like B3.
                    int entries = Regex.Matches(strrow, "[A-Z]").Count;
                    if (entries == 1)
                    {
                        //find row value from Alpha character
                        uint rowval = 1;
                        uint entry = 1;
                        // The regex check means the letter is found in Rows, so the loop sets
                        // rowval. With 8 columns, C5 gives rowval 3 and vial (3 - 1) * 8 + 5 = 21.
                        foreach (string a in Rows)
                        {
                            if (strrow == a)
                            {
                                rowval = entry;
                                break;
                            }
                            entry++;
                        }

                        //calcualte vialnumber

                        vialnumber = ((rowval - 1) * NumCols) + col;

                    }
                    else
                    {
                        throw new ArgumentException(string.Format("alphavialConvert Error: alphavial incorrect. {0}", alphavial));
                    }
                }
                else
                {//First character is alpha character
                    // In the column-letter layout the leading letter is the column, and the
                    // numeric tail is the row, which must be at least 1.
                    string strcol = alphavial.Substring(0,1);
                    //Second character(s) is numeric
                    string strrow = alphavial.Substring(1);
                    try
                    {
                        row = UInt32.Parse(strrow);
                    }
                    catch (Exception)
                    {
                        throw new ArgumentException(string.Format("alphavialConvert Error: alphavial incorrect. {0}", alphavial));
                    }
                    if (row == 0)
                        throw new ArgumentException(string.Format("alphavialConvert Error: alphavial incorrect. {0}", alphavial));

                    //uppercase the alpha
                    strcol = strcol.ToUpper();

                    int entries = Regex.Matches(strcol, "[A-Z]").Count;
                    if (entries == 1)
                    {
                        //find col value from Alpha character
                        uint colval = 1;
                        uint entry = 1;
                        // With 8 columns, C2 gives colval 3 and vial (2 - 1) * 8 + 3 = 11, the
                        // inverse of the forward example.
                        foreach (string a in Rows)
                        {
                            if (strcol == a)
                            {
                                colval = entry;
                                break;
                            }
                            entry++;
                        }

                        //calcualte vialnumber
                        vialnumber = ((row - 1) * NumCols) + colval;
                    }
                    else
                    {
                        throw new ArgumentException(string.Format("alphavialConvert Error: alphavial incorrect. {0}", alphavial));
                    }
                }

                // This is reached only after a successful parse, so a conversion that throws
                // leaves the previous task action text in place.
                getTaskAction = string.Format("Converted {0} to {1}", alphavial, vialnumber);
                return vialnumber;
            }
            set
            {
                vialnumber = value;
            }

        }

        public void PostValidate()
        { }

        /// <summary>
        /// Checks the tray settings before the run in both layouts. NumRows must be 1..26 even when
        /// the letters name columns, and NumCols must be above 0, which the forward division relies
        /// on.
        /// </summary>
        public void PreValidate()
        {
            if (NumRows > 26)
                throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumRows is {0}. Maximum is 26", NumRows));
            if (NumRows == 0)
                throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumRows is {0}. Must be between 1 and 26", NumRows));
            if (NumCols == 0)
                throw new ArgumentException(string.Format("AlphaTrayConvert Error: NumCol must be greater than 0."));
        }

        /// <summary>
        /// Demo mode runs the same empty Execute, so demo runs and real runs behave alike.
        /// </summary>
        public void DemoExecute()
        { Execute(); }
    }

    /// <summary>
    /// Shows Message either at run time or during validation, as chosen by UseInValidationOnly.
    /// When CancelsMethod is set, it stops the method by throwing once the modal box is closed.
    /// </summary>
    public class ShowMessageBox : ITask
    {
        public void Execute()
        {
            // This is the run-time path only; with UseInValidationOnly set, the box appears in
            // PreValidate instead. A null Message shows nothing, while an empty one still opens a
            // box.
            if (!UseInValidationOnly)
            {
                if (Message != null)
                {
                    //We are in Exectue
                    System.Windows.Forms.MessageBox.Show(Message);
                    if (CancelsMethod)
                        throw new ArgumentException(Message);
                }
            }
        }

        public string GetTaskAction()
        {
            return "Shows a message box and will hold method until closed.";
        }

        private bool validateOnly = false;
        public bool UseInValidationOnly
        {
            get { return validateOnly; }
            set { validateOnly = value; }
        }

        public string Message { get; set; }

        public void PostValidate()
        {
        }

        public void PreValidate()
        {
            // ValidateTest suppresses the validation-time box. Unlike in Execute, an empty Message
            // is skipped here as well.
            if (UseInValidationOnly && !ValidateTest)
            {
                if (Message != null && Message != string.Empty)
                {
                    //We are in Validation
                    System.Windows.Forms.MessageBox.Show(Message);
                    if (CancelsMethod)
                        throw new ArgumentException(Message);
                }
            }
        }

        private bool cancelsMethod = false;
        public bool CancelsMethod
        {
            get { return cancelsMethod; }
            set { cancelsMethod = value; }
        }
        private bool validateTest = false;
        public bool ValidateTest
        {
            get { return validateTest; }
            set { validateTest = value; }
        }
    }

    /// <summary>
    /// Asks the user for a string once, during validation, and exposes it through Results.
    /// </summary>
    public class GetUserInput : ITask
    {
        public void Execute()
        {
 
        }

        public string GetTaskAction()
        {
            return TaskAction;
        }
        private string TaskAction = "Prompts user for input which is useable in Schedule";

        public string Prompt { get; set; }

        private string results = ""; 
        public string Results
        {
            get { return results; }
            set { results = value; }
        }

        public void PostValidate()
        {
        }

        /// <summary>
        /// This per-instance flag makes the dialog appear on the first PreValidate only, so later
        /// validations keep the first answer in Results.
        /// </summary>
        private bool IveUsedThis = false;
        public void PreValidate()
        {
            if (IveUsedThis == false)
            {
                IveUsedThis = true;
                UserInput frmUserInput = new UserInput();
                frmUserInput.InputLabel = Prompt;
                frmUserInput.StartPosition = FormStartPosition.CenterScreen;
                // ShowDialog blocks until the form closes. If the form is closed without the Ok
                // button, UserInputString is never set, so results becomes null instead of the
                // initial empty string.
                frmUserInput.ShowDialog(); 
                results = frmUserInput.UserInputString;
                // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
                // disposed here after its text has been read.
                frmUserInput.Dispose();
            }
        }
    }

    /// <summary>
    /// Splits DateString by fixed positions into a four-digit year, a two-digit month and a
    /// two-digit day, with no separators. A null or empty string gives empty parts.
    /// </summary>
    public class DateMonthExtract : ITask
    {
        public void Execute()
        { }

        public string GetTaskAction()
        {
            return "Converts Date string to Year, month, day";
        }

        public string DateString { get; set; }
        public string Year
        {
            get
            {
                if (DateString == string.Empty || DateString == null)
                    return "";

                // Substring throws if the string is shorter than the end of the part being read: 4
                // characters for the year, 6 for the month and 8 for the day.
                return DateString.Substring(0, 4);
            }
        }
        public string Month
        {
            get
            {
                if (DateString == string.Empty || DateString == null)
                    return "";

                return DateString.Substring(4, 2);
            }
        }
        public string Day
        {
            get
            {
                if (DateString == string.Empty || DateString == null)
                    return "";

                // Strings longer than 8 characters are accepted, and the extra characters are
                // ignored.
                return DateString.Substring(6, 2);
            }
        }

        public void PostValidate()
        {
        }

        public void PreValidate()
        {
        }
    }
}
