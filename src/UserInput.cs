/*
 * Modal prompt form: loading shows InputLabel as the label, and Ok (or Enter, through the accept
 * button) copies the text box into UserInputString and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace AlphaVial
{
    public partial class UserInput : Form
    {
        public string UserInputString { get; set; }
        public string InputLabel { get; set; }
        public UserInput()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            UserInputString = txtInput.Text;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void UserInput_Load(object sender, EventArgs e)
        {
            lbUserInputLabel.Text = InputLabel;
        }
    }
}
