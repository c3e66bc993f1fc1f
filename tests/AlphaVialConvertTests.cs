/*
 * Checks AlphaVialConvert in both directions, from vial number to letter-and-number label and
 * back, by passing each task through the stub host's validation and run steps and then reading its
 * properties. Tray size errors are expected from validation, while bad labels are expected to
 * throw only when the converted property is read.
 */
using System;
using AxelSemrau.Chronos.Method;
using AxelSemrau.Chronos.Validation;
using Xunit;

namespace AlphaVial.Tests
{
    public class AlphaVialConvertTests
    {
        // Validates and runs the task as the host does before it reads the properties back.
        private static AlphaVialConvert Host(AlphaVialConvert task, bool demo = false)
        {
            TaskValidator.Validate(task);
            TaskRunner.Run(task, demo);
            return task;
        }

        /// <summary>
        /// Only VialNumber and RowIsAlpha are set, so the tray size and the conversion direction
        /// keep the task's defaults; the same vial 11 is expected to give B3 or C2 depending on
        /// RowIsAlpha.
        /// </summary>
        [Theory]
        [InlineData(11u, true, "B3")]
        [InlineData(16u, true, "B8")]
        [InlineData(11u, false, "C2")]
        public void VialNumberGivesLabel(uint vial, bool rowIsAlpha, string label)
        {
            AlphaVialConvert task = Host(new AlphaVialConvert { VialNumber = vial, RowIsAlpha = rowIsAlpha });

            Assert.Equal(label, task.AlphaVial);
            Assert.Equal(string.Format("Converted {0} to {1}", vial, label), task.GetTaskAction());
        }

        [Theory]
        [InlineData(300u, 8u, true)]
        [InlineData(11u, 30u, false)]
        public void LabelPastTheLastLetterThrows(uint vial, uint numCols, bool rowIsAlpha)
        {
            AlphaVialConvert task = Host(new AlphaVialConvert { VialNumber = vial, NumCols = numCols, RowIsAlpha = rowIsAlpha });

            // Host must return without throwing for the test to get here, so the error is expected
            // only when AlphaVial is read, not during validation or the run.
            Assert.Throws<ArgumentException>(() => task.AlphaVial);
        }

        [Theory]
        [InlineData("B3", true)]
        [InlineData("b3", true)]
        [InlineData("C2", false)]
        public void LabelGivesVialNumber(string label, bool rowIsAlpha)
        {
            // Setting ConverstionType to AlphanumericToVial makes AlphaVial the input and
            // VialNumber the output; "B3" and "b3" must both give 11.
            AlphaVialConvert task = Host(new AlphaVialConvert { ConverstionType = AlphaVialConvert.AVConversion.AlphanumericToVial, AlphaVial = label, RowIsAlpha = rowIsAlpha });

            Assert.Equal(11u, task.VialNumber);
            Assert.Equal(string.Format("Converted {0} to 11", label), task.GetTaskAction());
        }

        [Theory]
        [InlineData("B", true)]
        [InlineData("Bx", true)]
        [InlineData("B-1", true)]
        [InlineData("12", false)]
        public void LabelWithoutLetterOrNumberThrows(string label, bool rowIsAlpha)
        {
            AlphaVialConvert task = Host(new AlphaVialConvert { ConverstionType = AlphaVialConvert.AVConversion.AlphanumericToVial, AlphaVial = label, RowIsAlpha = rowIsAlpha });

            ArgumentException e = Assert.Throws<ArgumentException>(() => task.VialNumber);
            // The test also requires the rejected label to appear in the exception message.
            Assert.Contains(label, e.Message);
        }

        [Theory]
        [InlineData(0u, 8u)]
        [InlineData(27u, 8u)]
        [InlineData(6u, 0u)]
        public void BadTrayStopsValidation(uint numRows, uint numCols)
        {
            Assert.Throws<ArgumentException>(() => TaskValidator.Validate(new AlphaVialConvert { NumRows = numRows, NumCols = numCols }));
        }

        [Fact]
        public void DemoRunConvertsAsARealRun()
        {
            // The second argument makes TaskRunner.Run call DemoExecute when the task implements
            // IDemoAwareTask and plain Execute otherwise, and either way the result must match a
            // real run.
            AlphaVialConvert task = Host(new AlphaVialConvert { ConverstionType = AlphaVialConvert.AVConversion.AlphanumericToVial, AlphaVial = "b3" }, true);

            Assert.Equal(11u, task.VialNumber);
        }
    }
}
