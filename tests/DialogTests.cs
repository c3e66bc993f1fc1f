/*
 * Drives ShowMessageBox and GetUserInput through the stub host's validation and run steps while
 * real Windows Forms dialogs appear, with a timer acting as the operator. xUnit creates a new
 * instance for each test, so shown starts at zero every time; the tests check how many dialogs
 * were answered and which step threw.
 */
using System;
using System.Windows.Forms;
using AxelSemrau.Chronos.Method;
using AxelSemrau.Chronos.Validation;
using Xunit;

namespace AlphaVial.Tests
{
    // The dialogs are shown for real; a timer answers each one as the operator would.
    public class DialogTests
    {
        /// <summary>
        /// Counts the ticks that found an open form, and because every answer here closes the form,
        /// each count is one dialog.
        /// </summary>
        private int shown = 0;

        private Timer Operator(Action<Form> answer)
        {
            // A Windows Forms timer ticks through the thread's message loop, so it can answer only
            // while a dialog keeps that loop running on the test thread.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                if (Application.OpenForms.Count == 0)
                    return;
                shown++;
                // Only the first open form is answered, and an answer that left it open would be
                // counted again on the next tick.
                answer(Application.OpenForms[0]);
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void MessageHoldsExecuteAndCancelsTheMethod()
        {
            ShowMessageBox task = new ShowMessageBox { Message = "Hello", CancelsMethod = true };
            using (Operator(form => form.Close()))
            {
                TaskValidator.Validate(task);
                Assert.Equal(0, shown);
                // Validation must show nothing. The dialog appears only during the run, and after
                // it closes the run must throw ArgumentException carrying the message text.
                ArgumentException e = Assert.Throws<ArgumentException>(() => TaskRunner.Run(task, false));
                Assert.Equal("Hello", e.Message);
            }
            Assert.Equal(1, shown);
        }

        [Fact]
        public void NullMessageShowsNothing()
        {
            using (Operator(form => form.Close()))
                TaskRunner.Run(new ShowMessageBox { CancelsMethod = true }, false);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void ValidationOnlyMessageShowsAtPreValidateNeverAtExecute()
        {
            ShowMessageBox task = new ShowMessageBox { Message = "Hello", CancelsMethod = true, UseInValidationOnly = true };
            using (Operator(form => form.Close()))
            {
                // With UseInValidationOnly, the dialog and the exception happen during validation
                // instead, and the later run must neither show a dialog nor throw.
                Assert.Throws<ArgumentException>(() => TaskValidator.Validate(task));
                TaskRunner.Run(task, false);
            }
            Assert.Equal(1, shown);
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("Hello", true)]
        public void ValidationOnlyMessageStaysHidden(string message, bool validateTest)
        {
            ShowMessageBox task = new ShowMessageBox { Message = message, CancelsMethod = true, UseInValidationOnly = true, ValidateTest = validateTest };
            using (Operator(form => form.Close()))
                TaskValidator.Validate(task);
            Assert.Equal(0, shown);
        }

        [Fact]
        public void FirstValidationAsksThePromptAndKeepsTheAnswer()
        {
            GetUserInput task = new GetUserInput { Prompt = "Date" };
            string label = null;
            using (Operator(form =>
            {
                label = form.Controls["lbUserInputLabel"].Text;
                form.Controls["txtInput"].Text = "20261213";
                form.AcceptButton.PerformClick();
            }))
            {
                TaskValidator.Validate(task);
                // The second validation must not open the dialog again, so the answer from the
                // first one stays in Results.
                TaskValidator.Validate(task);
            }
            Assert.Equal(1, shown);
            Assert.Equal("Date", label);
            Assert.Equal("20261213", task.Results);
        }

        [Fact]
        public void ClosingWithoutOkLeavesNoResults()
        {
            GetUserInput task = new GetUserInput { Prompt = "Date" };
            using (Operator(form =>
            {
                form.Controls["txtInput"].Text = "20261213";
                // Closing the form skips the AcceptButton, so the typed text must not reach
                // Results.
                form.Close();
            }))
                TaskValidator.Validate(task);
            Assert.Equal(1, shown);
            Assert.Null(task.Results);
        }
    }
}
