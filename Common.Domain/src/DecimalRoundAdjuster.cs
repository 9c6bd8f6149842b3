/*
 * Rounds a value to the nearest multiple of a fixed non-negative step, with exact halfway cases
 * going away from zero. It divides by the step and takes the whole quotients on either side. It
 * multiplies both back by the step and returns whichever candidate lies closer.
 */
using System;

namespace Common.Domain
{
    public class DecimalRoundAdjuster : IDecimalAdjuster
    {
        private DecimalOperand itsRoundToNumber;

        public DecimalRoundAdjuster(decimal roundToNumber)
        {
            // Zero is accepted and makes Adjust return its input unchanged.
            if (roundToNumber < 0)
                throw new ArgumentException("Cannot pass a negative number to the constructor.");

            this.itsRoundToNumber = new DecimalOperand(new DecimalFactory().Create(roundToNumber));
        }

        public decimal Adjust(decimal valueToAdjust)
        {
            DecimalOperand valueToAdjustDO = new DecimalOperand(
                new DecimalFactory().Create(valueToAdjust));

            DecimalFactory decimalFactory = new DecimalFactory();

            // Checked before dividing, so a zero step never reaches the division.
            if (this.itsRoundToNumber.Value.Value == 0)
                return valueToAdjust;

            IDecimal newValue = (valueToAdjustDO / this.itsRoundToNumber);
            IDecimal roundedUpValue = decimalFactory.Create(
                Math.Ceiling(newValue.Value));
            // For negative input the roles swap: "up" becomes the floor, which is farther from
            // zero, and "down" becomes the ceiling.
            if (valueToAdjustDO < new DecimalOperand(new NormalDecimal(0m)))
                roundedUpValue = decimalFactory.Create(
                    Math.Floor(newValue.Value));
            IDecimal roundedDownValue = decimalFactory.Create(
                Math.Floor(newValue.Value));
            if (valueToAdjustDO < new DecimalOperand(new NormalDecimal(0m)))
                roundedDownValue = decimalFactory.Create(
                    Math.Ceiling(newValue.Value));

            IDecimal roundedUpCandidate = this.itsRoundToNumber * new DecimalOperand(roundedUpValue);
            IDecimal roundedDownCandidate = this.itsRoundToNumber * new DecimalOperand(roundedDownValue);

            // Ties go to the candidate farther from zero. With step 0.25, 1.1 gives 4.4,
            // candidates 1.25 and 1.00, distances 0.15 and 0.10, so the result is 1.00. The value
            // 1.125 gives 1.25, and -1.125 gives -1.25.
            if (valueToAdjustDO >= new DecimalOperand(new NormalDecimal(0m)) &&
                new DecimalOperand(new DecimalOperand(roundedUpCandidate) - valueToAdjustDO) <= new DecimalOperand(valueToAdjustDO - new DecimalOperand(roundedDownCandidate)))
                return roundedUpCandidate.Value;
            else if (valueToAdjustDO < new DecimalOperand(new NormalDecimal(0m)) && new DecimalOperand(new DecimalOperand(roundedDownCandidate) - valueToAdjustDO) >= new DecimalOperand(valueToAdjustDO - new DecimalOperand(roundedUpCandidate)))
                return roundedUpCandidate.Value;
            else
                return roundedDownCandidate.Value;
        }
    }
}
