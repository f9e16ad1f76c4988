/*
 * Checks that Knob scales between knob positions and values in both directions, including
 * truncation and failure on a zero scale. Also checks that the knob holding and input register
 * addresses run consecutively in the same order.
 */
using CANSim;
using Xunit;
using H = CANSim.RegiestersAdresses.HoldingRegisters;
using I = CANSim.RegiestersAdresses.InputRegisters;

public class BoardTests
{
    [Fact]
    public void Knob2ValueScalesTwelveBitPosition()
    {
        var speed = new Knob(Knob.SpeedMaxValue);
        Assert.Equal(120, speed.Knob2Value(2048));
        // Knob.knobMax reads back as the full 240, so Speed's full scale is 240.
        Assert.Equal(240, speed.Knob2Value(Knob.knobMax));
    }

    [Fact]
    public void Value2KnobTruncatesAndFailsOnZeroScale()
    {
        var speed = new Knob(Knob.SpeedMaxValue);
        // Each direction truncates, so a round trip can lose one unit: 100 becomes 1706, which
        // reads back as 99.
        Assert.Equal(1706, speed.Value2Knob(100));
        Assert.Equal(99, speed.Knob2Value(1706));
        // A zero full scale makes Value2Knob divide by zero.
        Assert.Throws<DivideByZeroException>(() => new Knob(0).Value2Knob(1));
    }

    [Fact]
    public void KnobRegistersFollowOnByOne()
    {
        string[] knobs = { "Backlight", "Steering", "P5", "P6", "Rpm", "Speed" };
        for (int i = 0; i < knobs.Length; i++)
        {
            // The knob registers sit at 40001 to 40006 and 30001 to 30006 in this order, and the
            // voltage register follows at 30007.
            Assert.Equal(40001 + i, (int)Enum.Parse<H>(knobs[i] + "KnobPosition"));
            Assert.Equal(30001 + i, (int)Enum.Parse<I>(knobs[i] + "KnobPosition"));
        }
        Assert.Equal(30007, (int)I.PowerInputVoltage);
    }
}
